// Stand-in of the Android host (Java.Lang): managed objects without a JVM; handles stay zero.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	/// <summary>
	/// Only identity is compared in this stub, so two String objects with the same text are not
	/// equal; in Xamarin.Android this calls the Java equals method, which compares a string's
	/// characters.
	/// </summary>
	public interface IObject : IJavaObject { }
	public interface ICloneable : IJavaObject { }
	public interface IComparable : IJavaObject { int CompareTo (Java.Lang.Object o); }
	public interface IIterable : IJavaObject { }
	public interface IAppendable : IJavaObject { }

	public interface IRunnable : IJavaObject
	{
		void Run ();
	}

	public interface ICharSequence : IJavaObject, IEnumerable<char>
	{
		char CharAt (int index);
		int Length ();
		ICharSequence SubSequenceFormatted (int start, int end);
		string ToString ();
	}

	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IObject, IJavaPeerable, IDisposable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));
		IntPtr handle;
		internal object managedValue;

		public Object () { }
		public Object (IntPtr handle, JniHandleOwnership transfer) { this.handle = handle; }

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => typeof (Object);
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer) { handle = value; }
		public Class Class => Class.FromType (GetType ());

		public void Dispose () { Dispose (true); GC.SuppressFinalize (this); }
		/// <summary>
		/// Releases nothing in this stub; in Xamarin.Android, disposing a peer frees its JNI
		/// reference.
		/// </summary>
		protected virtual void Dispose (bool disposing) { }
		public virtual bool Equals (Object obj) => ReferenceEquals (this, obj);
		public override string ToString () => managedValue != null ? Convert.ToString (managedValue, System.Globalization.CultureInfo.InvariantCulture) : GetType ().FullName;
		public virtual Object Clone () => (Object) MemberwiseClone ();

		/// <summary>
		/// Every GetObject overload returns null in this stub, whatever the handle, unlike
		/// Xamarin.Android, which gives the managed peer wrapping a non-zero handle.
		/// </summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;
		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;
		public static Object GetObject (IntPtr handle, JniHandleOwnership transfer) => null;
		public static IJavaObject GetObject (IntPtr handle, JniHandleOwnership transfer, Type type) => null;

		static Object Box (object v) => new Object { managedValue = v };
		public static implicit operator Object (bool value) => Box (value);
		public static implicit operator Object (int value) => Box (value);
		public static implicit operator Object (long value) => Box (value);
		public static implicit operator Object (float value) => Box (value);
		public static implicit operator Object (double value) => Box (value);
		public static implicit operator Object (string value) => value == null ? null : new String (value);
		public static explicit operator bool (Object value) => Convert.ToBoolean (value.managedValue);
		public static explicit operator int (Object value) => Convert.ToInt32 (value.managedValue);
		public static explicit operator long (Object value) => Convert.ToInt64 (value.managedValue);
		public static explicit operator float (Object value) => Convert.ToSingle (value.managedValue);
		public static explicit operator double (Object value) => Convert.ToDouble (value.managedValue);
		public static explicit operator string (Object value) => value?.ToString ();
	}

	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed class String : Object, ICharSequence, IComparable
	{
		readonly string value;
		public String (string value) { this.value = value ?? ""; managedValue = this.value; }
		public char CharAt (int index) => value [index];
		public int Length () => value.Length;
		public ICharSequence SubSequenceFormatted (int start, int end) => new String (value.Substring (start, end - start));
		public override string ToString () => value;
		public int CompareTo (Object o) => string.CompareOrdinal (value, o?.ToString ());
		public IEnumerator<char> GetEnumerator () => value.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => value.GetEnumerator ();
	}

	public static class CharSequence
	{
	}

	public static class ICharSequenceExtensions
	{
	}

	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed class Class : Object
	{
		readonly Type type;
		Class (Type type) { this.type = type; }
		public static Class FromType (Type type) => new Class (type);
		internal Type Type => type;
		public string Name => type?.FullName;
	}

	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));
		IntPtr handle;
		public Throwable () { }
		public Throwable (string message) : base (message) { }
		public Throwable (string message, Throwable cause) : base (message, cause) { }
		public Throwable (Throwable cause) : base (cause?.Message, cause) { }
		public Throwable (IntPtr javaReference, JniHandleOwnership transfer) { handle = javaReference; }
		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => typeof (Throwable);
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer) { handle = value; }
		public Class Class => Class.FromType (GetType ());
		public void Dispose () { Dispose (true); GC.SuppressFinalize (this); }
		protected virtual void Dispose (bool disposing) { }
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable
	{
		public Exception () { }
		public Exception (string message) : base (message) { }
		public Exception (string message, Throwable cause) : base (message, cause) { }
		public Exception (Throwable cause) : base (cause) { }
		public Exception (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException () { }
		public RuntimeException (string message) : base (message) { }
		public RuntimeException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException () { }
		public UnsupportedOperationException (string message) : base (message) { }
		public UnsupportedOperationException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException () { }
		public IllegalStateException (string message) : base (message) { }
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException () { }
		public IllegalArgumentException (string message) : base (message) { }
	}

	public class Error : Throwable
	{
		public Error () { }
		public Error (string message) : base (message) { }
	}

	public class OutOfMemoryError : Error
	{
		public OutOfMemoryError () { }
		public OutOfMemoryError (string message) : base (message) { }
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract class Enum : Object, IComparable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Enum", typeof (Enum));
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => IntPtr.Zero;
		protected override Type ThresholdType => typeof (Enum);
		/// <summary>
		/// Always 0 here, so CompareTo below always gives 0; a Java enum constant's ordinal is its
		/// position in the declaration.
		/// </summary>
		public virtual int Ordinal () => 0;
		public virtual string Name () => ToString ();
		public int CompareTo (Object o) => Ordinal () - ((o as Enum)?.Ordinal () ?? 0);
	}

	[Register ("java/lang/Runnable", DoNotGenerateAcw = true)]
	public sealed class Runnable : Object, IRunnable
	{
		readonly Action handler;
		public Runnable (Action handler) { this.handler = handler; }
		public void Run () => handler?.Invoke ();
	}

	public class Thread : Object
	{
		readonly Action action;
		public Thread (Action action) { this.action = action; }
		public Thread (IRunnable runnable) { action = runnable.Run; }
		public void Start () => new System.Threading.Thread (() => action ()) { IsBackground = true }.Start ();
		public static void Sleep (long millis) => System.Threading.Thread.Sleep ((int) millis);
	}

	public sealed class Runtime : Object
	{
		static readonly Runtime current = new Runtime ();
		Runtime () { }
		public static Runtime GetRuntime () => current;
		public long MaxMemory () => GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes;
	}

	public sealed class StringBuilder : Object, ICharSequence, IAppendable
	{
		readonly System.Text.StringBuilder sb = new System.Text.StringBuilder ();
		public StringBuilder () { }
		public StringBuilder (string s) { sb.Append (s); }
		public StringBuilder Append (string s) { sb.Append (s); return this; }
		public StringBuilder Append (ICharSequence s) { sb.Append (s?.ToString ()); return this; }
		public StringBuilder Append (Object o) { sb.Append (o?.ToString ()); return this; }
		public StringBuilder Append (char c) { sb.Append (c); return this; }
		public StringBuilder Append (int i) { sb.Append (i); return this; }
		public StringBuilder Append (long i) { sb.Append (i); return this; }
		public char CharAt (int index) => sb [index];
		public int Length () => sb.Length;
		public ICharSequence SubSequenceFormatted (int start, int end) => new String (sb.ToString (start, end - start));
		public override string ToString () => sb.ToString ();
		public IEnumerator<char> GetEnumerator () => sb.ToString ().GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}

	public sealed class Integer : Object
	{
		public Integer (int value) { managedValue = value; }
		public static Integer ValueOf (int value) => new Integer (value);
	}

	public sealed class Long : Object
	{
		public Long (long value) { managedValue = value; }
		public long LongValue () => (long) managedValue;
		public static Long ValueOf (long value) => new Long (value);
	}

	public sealed class Boolean : Object
	{
		public Boolean (bool value) { managedValue = value; }
		public static Boolean ValueOf (bool value) => new Boolean (value);
	}

	public sealed class Double : Object
	{
		public Double (double value) { managedValue = value; }
	}

	/// <summary>Java-style format strings (%s, %d, %1$s, %%) applied with .NET formatting.</summary>
	public static class JavaFormat
	{
		public static string Format (string format, params object [] args)
		{
			// A null format or an empty argument list returns the format untouched, so "%%" stays
			// doubled here, while Java's String.format prints one percent sign even with no
			// arguments.
			if (format == null || args == null || args.Length == 0) return format;
			var sb = new System.Text.StringBuilder ();
			int next = 0;
			for (int i = 0; i < format.Length; i++) {
				char c = format [i];
				if (c != '%' || i + 1 >= format.Length) { sb.Append (c); continue; }
				int j = i + 1, index = -1, argumentNumber = 0; bool digits = false;
				while (j < format.Length && char.IsDigit (format [j])) { argumentNumber = argumentNumber * 10 + (format [j] - '0'); j++; digits = true; }
				if (digits && j < format.Length && format [j] == '$') { index = argumentNumber - 1; j++; } else j = i + 1;
				while (j < format.Length && ".0123456789-+, ".IndexOf (format [j]) >= 0) j++;
				if (j >= format.Length) { sb.Append (format, i, format.Length - i); break; }
				char conv = format [j];
				if (conv == '%') sb.Append ('%');
				else if (conv == 'n') sb.Append ('\n');
				else { int k = index >= 0 ? index : next++; sb.Append (k < args.Length ? Convert.ToString (args [k], System.Globalization.CultureInfo.CurrentCulture) : ""); }
				i = j;
			}
			return sb.ToString ();
		}
	}

	public static class JavaSystem
	{
		/// <summary>
		/// Always null here, while Java returns the value of the named system property when one is
		/// set.
		/// </summary>
		public static string GetProperty (string key) => null;
	}
}
