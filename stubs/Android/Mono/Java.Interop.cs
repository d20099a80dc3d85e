// Stand-in of the Android host (Java.Interop): there is no JVM; every call returns a default value.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Interop
{
	public struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle) { Handle = handle; }
		public IntPtr Handle { get; }
		public bool IsValid => Handle != IntPtr.Zero;
	}

	public struct JniArgumentValue
	{
		readonly long value;
		public JniArgumentValue (bool v) { value = v ? 1 : 0; }
		public JniArgumentValue (sbyte v) { value = v; }
		public JniArgumentValue (char v) { value = v; }
		public JniArgumentValue (short v) { value = v; }
		public JniArgumentValue (int v) { value = v; }
		public JniArgumentValue (long v) { value = v; }
		public JniArgumentValue (float v) { value = BitConverter.SingleToInt32Bits (v); }
		public JniArgumentValue (double v) { value = BitConverter.DoubleToInt64Bits (v); }
		public JniArgumentValue (IntPtr v) { value = (long) v; }
		public JniArgumentValue (JniObjectReference v) { value = (long) v.Handle; }
		public JniArgumentValue (IJavaPeerable v) { value = (long) (v?.PeerReference.Handle ?? IntPtr.Zero); }
	}

	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }
		JniPeerMembers JniPeerMembers { get; }
	}

	public class JniType
	{
		public JniType (string name) { Name = name; }
		public string Name { get; }
		public JniObjectReference PeerReference => default;
	}

	public class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods ();
			StaticMethods = new JniStaticMethods ();
			InstanceFields = new JniInstanceFields ();
			StaticFields = new JniStaticFields ();
		}
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface) : this (jniPeerTypeName, managedPeerType) { }
		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }
	}

	public sealed unsafe class JniInstanceMethods
	{
		public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters) => default;
		public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }
		public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
		public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
		public int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
	}

	public sealed unsafe class JniStaticMethods
	{
		public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) { }
		public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => false;
	}

	public sealed class JniInstanceFields
	{
		public int GetInt32Value (string encodedMember, IJavaPeerable self) => 0;
		public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => false;
		public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => default;
		public void SetValue (string encodedMember, IJavaPeerable self, int value) { }
		public void SetValue (string encodedMember, IJavaPeerable self, bool value) { }
		public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) { }
	}

	public sealed class JniStaticFields
	{
		/// <summary>
		/// Int and bool static fields set through SetValue are kept here and read back; object
		/// values are dropped and read as an invalid reference.
		/// </summary>
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public int GetInt32Value (string encodedMember) => values.TryGetValue (encodedMember, out var v) ? (int) v : 0;
		public bool GetBooleanValue (string encodedMember) => values.TryGetValue (encodedMember, out var v) && (bool) v;
		public JniObjectReference GetObjectValue (string encodedMember) => default;
		public void SetValue (string encodedMember, int value) => values [encodedMember] = value;
		public void SetValue (string encodedMember, bool value) => values [encodedMember] = value;
		public void SetValue (string encodedMember, JniObjectReference value) { }
	}

	public static class TypeManager
	{
		/// <summary>
		/// Registers nothing; the lookups are never called.
		/// </summary>
		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups) { }
		public static string LookupTypeMapping (string [] mappings, string javaType)
		{
			if (mappings == null)
				return null;
			foreach (var m in mappings) {
				int i = m.IndexOf (':');
				if (i > 0 && m.Substring (0, i) == javaType)
					return m.Substring (i + 1);
			}
			return null;
		}
	}

	public static class JavaObjectExtensions
	{
		/// <summary>
		/// Android's JavaCast checks the Java type and throws InvalidCastException on a mismatch;
		/// this returns null when the object is not a TResult.
		/// </summary>
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject => instance as TResult;
	}

	[AttributeUsage (AttributeTargets.Method, AllowMultiple = false)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute () { }
		public ExportAttribute (string name) { Name = name; }
		public string Name { get; set; }
	}
}
