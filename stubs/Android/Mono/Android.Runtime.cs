// Stand-in of the Android host (Android.Runtime): no JVM behind it; JNI calls return defaults and never throw.
using System;
using System.Collections;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, DoNotRegister = 16, TransferGlobalRef = 2 }

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
		public string Name { get; set; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	[AttributeUsage (AttributeTargets.ReturnValue | AttributeTargets.Parameter)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	[AttributeUsage (AttributeTargets.All)]
	public sealed class PreserveAttribute : Attribute
	{
		public bool Conditional;
	}

	public struct JValue
	{
		public static readonly JValue Zero = default;
		readonly long value;
		public JValue (bool v) { value = v ? 1 : 0; }
		public JValue (sbyte v) { value = v; }
		public JValue (char v) { value = v; }
		public JValue (short v) { value = v; }
		public JValue (int v) { value = v; }
		public JValue (long v) { value = v; }
		public JValue (float v) { value = BitConverter.SingleToInt32Bits (v); }
		public JValue (double v) { value = BitConverter.DoubleToInt64Bits (v); }
		public JValue (IntPtr v) { value = (long) v; }
		public JValue (IJavaObject v) { value = (long) (v?.Handle ?? IntPtr.Zero); }
	}

	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) { }
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface) : base (jniPeerTypeName, managedPeerType) { }
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Returns the delegate unchanged; in Xamarin.Android the delegate comes back wrapped so
		/// that a managed exception thrown from a Java callback goes to the runtime's
		/// unhandled-exception handling.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class ResourceIdManager
	{
		/// <summary>
		/// Does nothing here, whereas Xamarin.Android updates the app's generated resource id
		/// fields.
		/// </summary>
		public static void UpdateIdValues () { }
	}

	public static class Extensions
	{
		/// <summary>
		/// Uses a plain as-cast, so an instance whose managed type does not already implement
		/// TResult gives null. Xamarin.Android instead checks the Java object's class, returns a
		/// new TResult wrapper, and throws InvalidCastException when the class does not match.
		/// </summary>
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject => instance as TResult;
	}

	public static class JNIEnv
	{
		public static IntPtr Handle => IntPtr.Zero;
		public static IntPtr FindClass (string classname) => IntPtr.Zero;
		/// <summary>
		/// Hands back the cache unchanged and never fills it, so a zero cache stays zero.
		/// Xamarin.Android looks the class up when the cache is zero and stores a global reference
		/// there.
		/// </summary>
		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle) => cachedJniClassHandle;
		public static IntPtr FindClass (Type type) => IntPtr.Zero;
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => IntPtr.Zero;
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => IntPtr.Zero;
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => IntPtr.Zero;
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => IntPtr.Zero;
		public static IntPtr GetObjectClass (IntPtr jobject) => IntPtr.Zero;
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => false;
		public static string GetClassNameFromInstance (IntPtr jobject) => null;
		/// <summary>
		/// Returns zero rather than a new global reference, so code that keeps the result and later
		/// passes it to DeleteGlobalRef holds a null handle.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr jobject) => IntPtr.Zero;
		public static void DeleteGlobalRef (IntPtr jobject) { }
		public static void DeleteLocalRef (IntPtr jobject) { }

		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue [] constructorParameters) => IntPtr.Zero;
		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters) => IntPtr.Zero;
		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue [] constructorParameters) => IntPtr.Zero;
		public static unsafe IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, JValue* constructorParameters) => IntPtr.Zero;
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters) => IntPtr.Zero;
		public static unsafe IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => IntPtr.Zero;
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue [] constructorParameters) { }
		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters) { }
		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }
		public static IntPtr NewObject (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => IntPtr.Zero;
		public static unsafe IntPtr NewObject (IntPtr jclass, IntPtr jmethod, JValue* parms) => IntPtr.Zero;

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) { }
		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { }
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => false;
		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => false;
		public static sbyte CallByteMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe sbyte CallByteMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
		public static char CallCharMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => '\0';
		public static unsafe char CallCharMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => '\0';
		public static short CallShortMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe short CallShortMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
		public static float CallFloatMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe float CallFloatMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
		public static double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => IntPtr.Zero;
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => IntPtr.Zero;

		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) { }
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { }
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => false;
		public static unsafe bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => false;
		public static sbyte CallNonvirtualByteMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe sbyte CallNonvirtualByteMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;
		public static char CallNonvirtualCharMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => '\0';
		public static unsafe char CallNonvirtualCharMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => '\0';
		public static short CallNonvirtualShortMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe short CallNonvirtualShortMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;
		public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;
		public static float CallNonvirtualFloatMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe float CallNonvirtualFloatMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;
		public static double CallNonvirtualDoubleMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe double CallNonvirtualDoubleMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => IntPtr.Zero;
		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => IntPtr.Zero;

		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) { }
		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { }
		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => false;
		public static unsafe bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => false;
		public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;
		public static long CallStaticLongMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe long CallStaticLongMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => IntPtr.Zero;
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => IntPtr.Zero;

		public static bool GetBooleanField (IntPtr jobject, IntPtr jfieldID) => false;
		public static int GetIntField (IntPtr jobject, IntPtr jfieldID) => 0;
		public static long GetLongField (IntPtr jobject, IntPtr jfieldID) => 0;
		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) => IntPtr.Zero;
		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) => IntPtr.Zero;
		public static void SetField (IntPtr jobject, IntPtr jfieldID, bool val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, sbyte val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, char val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, short val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, int val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, long val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, float val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, double val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) { }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, int val) { }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, IntPtr val) { }

		/// <summary>
		/// Gives null for every handle, so text does not round-trip through NewString and back. On
		/// Android this returns the Java string's characters.
		/// </summary>
		public static string GetString (IntPtr value, JniHandleOwnership transfer) => null;
		public static IntPtr NewString (string text) => IntPtr.Zero;
		public static IntPtr NewString (Java.Lang.ICharSequence text) => IntPtr.Zero;
		public static IntPtr ToLocalJniHandle (IJavaObject value) => IntPtr.Zero;

		public static IntPtr NewArray<T> (T [] array) => IntPtr.Zero;
		public static IntPtr NewArray (Array value, Type elementType) => IntPtr.Zero;
		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) => null;
		public static T [] GetArray<T> (IntPtr array_ptr) => null;
		public static void CopyArray<T> (IntPtr src, T [] dest) { }
		public static void CopyArray<T> (T [] src, IntPtr dest) { }
		public static void CopyArray (IntPtr src, Array dest, Type elementType) { }
		public static void CopyArray (Array src, Type elementType, IntPtr dest) { }
	}

	/// <summary>A managed value handed to Java (as an adapter's item), which gives it back by its Instance.</summary>
	sealed class JavaObject : Java.Lang.Object
	{
		public JavaObject (object instance) { Instance = instance; }
		public object Instance { get; }
		public override string ToString () => Instance.ToString ();
	}

	/// <summary>
	/// Keeps its items in a managed ArrayList rather than in a Java list, so nothing added here can
	/// be reached through a JNI handle. FromJniHandle gives null instead of a wrapper over the Java
	/// list.
	/// </summary>
	public class JavaList : Java.Lang.Object, IList
	{
		readonly ArrayList items = new ArrayList ();
		public JavaList () { }
		public JavaList (IEnumerable items) { foreach (var i in items) this.items.Add (i); }
		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => null;
		public static IntPtr ToLocalJniHandle (IList items) => IntPtr.Zero;
		public object this [int index] { get => items [index]; set => items [index] = value; }
		public bool IsFixedSize => false;
		public bool IsReadOnly => false;
		public int Count => items.Count;
		public bool IsSynchronized => false;
		public object SyncRoot => items;
		public int Add (object value) => items.Add (value);
		public void Clear () => items.Clear ();
		public bool Contains (object value) => items.Contains (value);
		public void CopyTo (Array array, int index) => items.CopyTo (array, index);
		public IEnumerator GetEnumerator () => items.GetEnumerator ();
		public int IndexOf (object value) => items.IndexOf (value);
		public void Insert (int index, object value) => items.Insert (index, value);
		public void Remove (object value) => items.Remove (value);
		public void RemoveAt (int index) => items.RemoveAt (index);
	}

	public class JavaList<T> : JavaList, IList<T>
	{
		public JavaList () { }
		public JavaList (IEnumerable<T> items) : base (items) { }
		public new static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => null;
		public static IntPtr ToLocalJniHandle (IList<T> items) => IntPtr.Zero;
		public new T this [int index] { get => (T) base [index]; set => base [index] = value; }
		public void Add (T item) => base.Add (item);
		public bool Contains (T item) => base.Contains (item);
		public void CopyTo (T [] array, int arrayIndex) => base.CopyTo (array, arrayIndex);
		public int IndexOf (T item) => base.IndexOf (item);
		public void Insert (int index, T item) => base.Insert (index, item);
		public bool Remove (T item) { bool had = base.Contains (item); base.Remove (item); return had; }
		IEnumerator<T> IEnumerable<T>.GetEnumerator () { foreach (var i in this) yield return (T) i; }
	}

	public class JavaDictionary : Java.Lang.Object
	{
		public static IDictionary FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => null;
		public static IntPtr ToLocalJniHandle (IDictionary dictionary) => IntPtr.Zero;
	}

	public class JavaDictionary<K, V> : JavaDictionary
	{
		public new static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => null;
		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary) => IntPtr.Zero;
	}

	public static class InputStreamInvoker
	{
		public static System.IO.Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => null;
	}

	public static class InputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle (System.IO.Stream value) => IntPtr.Zero;
	}

	public static class OutputStreamInvoker
	{
		public static System.IO.Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => null;
	}

	public static class OutputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle (System.IO.Stream value) => IntPtr.Zero;
	}
}
