/*
 * Exposes a Java media-sample object to C# by forwarding each member through JNI to the matching
 * Java method. Every outgoing call resolves the Java class through class_ref, caches a method ID
 * in a static field on first use, and then chooses virtual or nonvirtual dispatch by comparing the
 * runtime type with ThresholdType. Each n_ method runs the other way. When Java invokes a method
 * on an object backed by a managed subclass, it finds the managed peer and calls the C# virtual
 * member, so overrides written in C# take effect. The Get…Handler methods create those callbacks
 * once and cache them.
 */
using System;

using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring {
	[Register ("com/googlecode/mp4parser/authoring/SampleImpl", DoNotGenerateAcw=true)]
	public class SampleImpl : global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.ISample {
		/// <summary>
		/// Holds the JNI class reference that FindClass fills in on the first read of class_ref;
		/// later reads reuse it instead of looking the class up again.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/SampleImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// This property and ThresholdType together let each call detect whether the instance is
		/// exactly SampleImpl or a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SampleImpl); }
		}

		static IntPtr id_ctor_Ljava_nio_ByteBuffer_;
		static IntPtr id_ctor_arrayLjava_nio_ByteBuffer_;
		static IntPtr id_ctor_JJLjava_nio_ByteBuffer_;
		static IntPtr id_ctor_JJLcom_coremedia_iso_boxes_Container_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='SampleImpl']/method[@name='getSize' and count(parameter)=0]"
		public virtual unsafe long Size {
			[Register ("getSize", "()J", "GetGetSizeHandler")]
			get {
				// A zero ID means getSize has not been looked up yet, so the lookup runs at most
				// once per ID while the field stays set.
				if (id_getSize == IntPtr.Zero)
					id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()J");
				try {

					// For an exact SampleImpl a normal virtual call is enough. A managed subclass
					// instead gets a nonvirtual call to the Java implementation, because virtual
					// dispatch could land back in the C# override through n_GetSize and recurse.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getSize;
		static IntPtr id_getSize;
#pragma warning disable 0169
		static Delegate GetGetSizeHandler ()
		{
			// Caching the delegate means the same instance is handed out on every request and is
			// kept referenced by the static field.
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSize);
			return cb_getSize;
		}

		static long n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the incoming reference owned by the Java caller, and the
			// managed peer is only looked up, not given ownership.
			global::Com.Googlecode.Mp4parser.Authoring.SampleImpl __this = Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.SampleImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading the virtual property here means a C# override of Size answers the Java call.
			return __this.Size;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='SampleImpl']/method[@name='asByteBuffer' and count(parameter)=0]"
		[Register ("asByteBuffer", "()Ljava/nio/ByteBuffer;", "GetAsByteBufferHandler")]
		public virtual unsafe global::Java.Nio.ByteBuffer AsByteBuffer ()
		{
			if (id_asByteBuffer == IntPtr.Zero)
				id_asByteBuffer = JNIEnv.GetMethodID (class_ref, "asByteBuffer", "()Ljava/nio/ByteBuffer;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (JNIEnv.CallObjectMethod  (Handle, id_asByteBuffer), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "asByteBuffer", "()Ljava/nio/ByteBuffer;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_asByteBuffer;
		static IntPtr id_asByteBuffer;
#pragma warning disable 0169
		static Delegate GetAsByteBufferHandler ()
		{
			if (cb_asByteBuffer == null)
				cb_asByteBuffer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsByteBuffer);
			return cb_asByteBuffer;
		}

		static IntPtr n_AsByteBuffer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.SampleImpl __this = Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.SampleImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned back into a local JNI reference that the Java caller
			// receives as the method's return value.
			return JNIEnv.ToLocalJniHandle (__this.AsByteBuffer ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='SampleImpl']/method[@name='ensureData' and count(parameter)=0]"
		[Register ("ensureData", "()V", "GetEnsureDataHandler")]
		protected virtual unsafe void EnsureData ()
		{
			if (id_ensureData == IntPtr.Zero)
				id_ensureData = JNIEnv.GetMethodID (class_ref, "ensureData", "()V");
			try {

				// EnsureData is protected and takes no arguments, but it uses the same ID caching
				// and dispatch rule as the public members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_ensureData);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "ensureData", "()V"));
			} finally {
			}
		}

		static Delegate cb_ensureData;
		static IntPtr id_ensureData;
#pragma warning disable 0169
		static Delegate GetEnsureDataHandler ()
		{
			if (cb_ensureData == null)
				cb_ensureData = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EnsureData);
			return cb_ensureData;
		}

		static void n_EnsureData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.SampleImpl __this = Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.SampleImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnsureData ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='SampleImpl']/method[@name='writeTo' and count(parameter)=1 and parameter[1][@type='java.nio.channels.WritableByteChannel']]"
		[Register ("writeTo", "(Ljava/nio/channels/WritableByteChannel;)V", "GetWriteTo_Ljava_nio_channels_WritableByteChannel_Handler")]
		public virtual unsafe void WriteTo (global::Java.Nio.Channels.IWritableByteChannel p0)
		{
			if (id_writeTo_Ljava_nio_channels_WritableByteChannel_ == IntPtr.Zero)
				id_writeTo_Ljava_nio_channels_WritableByteChannel_ = JNIEnv.GetMethodID (class_ref, "writeTo", "(Ljava/nio/channels/WritableByteChannel;)V");
			// The channel is converted to a local reference before the try block, so the finally
			// block can always release it.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				// A single stack-allocated JValue carries the one argument and needs no heap
				// allocation or cleanup.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_writeTo_Ljava_nio_channels_WritableByteChannel_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeTo", "(Ljava/nio/channels/WritableByteChannel;)V"), __args);
			} finally {
				// The local reference is deleted whether the Java call returns normally or throws,
				// so repeated WriteTo calls do not leak local references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_writeTo_Ljava_nio_channels_WritableByteChannel_;
		static IntPtr id_writeTo_Ljava_nio_channels_WritableByteChannel_;
#pragma warning disable 0169
		static Delegate GetWriteTo_Ljava_nio_channels_WritableByteChannel_Handler ()
		{
			if (cb_writeTo_Ljava_nio_channels_WritableByteChannel_ == null)
				cb_writeTo_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_WriteTo_Ljava_nio_channels_WritableByteChannel_);
			return cb_writeTo_Ljava_nio_channels_WritableByteChannel_;
		}

		static void n_WriteTo_Ljava_nio_channels_WritableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.SampleImpl __this = Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.SampleImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The channel wrapper is built without taking ownership because the reference belongs
			// to the Java frame that made the call.
			global::Java.Nio.Channels.IWritableByteChannel p0 = Java.Lang.Object.GetObject<Java.Nio.Channels.IWritableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.WriteTo (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The runtime calls this constructor to wrap an existing Java object, and transfer states
		/// whether the new wrapper takes ownership of javaReference.
		/// </summary>
		protected SampleImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
