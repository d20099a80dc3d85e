/*
 * Wraps the Java GroupEntry base class. Type and Get are left abstract for subclasses to supply,
 * while Parse is bound to Java's parse and dispatched through the usual cached-ID rule.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping
{
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/GroupEntry", DoNotGenerateAcw=true)]
	public abstract partial class GroupEntry : global::Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/GroupEntry", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GroupEntry); }
		}

		protected GroupEntry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// There is no body here, so every concrete subclass must implement getType; the Register
		/// handler lets Java calls reach that implementation.
		/// </summary>
		public abstract string Type {
			[Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler")] get;
		}

		/// <summary>
		/// Get is likewise abstract; "()Ljava/nio/ByteBuffer;" means a subclass returns a Java
		/// ByteBuffer and takes no arguments.
		/// </summary>
		[Register ("get", "()Ljava/nio/ByteBuffer;", "GetGetHandler")]
		public abstract global::Java.Nio.ByteBuffer Get ();

		static IntPtr id_parse_Ljava_nio_ByteBuffer_;
		[Register ("parse", "(Ljava/nio/ByteBuffer;)V", "GetParse_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe void Parse (global::Java.Nio.ByteBuffer p0)
		{
			if (id_parse_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_parse_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "parse", "(Ljava/nio/ByteBuffer;)V");
			// A managed subclass gets the nonvirtual call, so Java runs ThresholdClass's parse on
			// the buffer instead of an override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_parse_Ljava_nio_ByteBuffer_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", "(Ljava/nio/ByteBuffer;)V"), new JValue (p0));
		}
	}
}
