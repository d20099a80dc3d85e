/*
 * Defines ISample, a C# view of a Java sample that has a byte size, a ByteBuffer view of its data
 * and a way to write itself to a channel. ISampleInvoker forwards those calls to a Java object
 * through JNI. Its constructor checks that the handle is an instance of the Java Sample type, then
 * keeps a global reference to the object's actual class and resolves method IDs against it on
 * first use. The static n_ callbacks run the other way: Java calls them with raw handles, and they
 * find the managed ISample and invoke its member. Dispose releases the class reference.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.IO;
using Java.Nio;
using Java.Nio.Channels;

namespace Com.Googlecode.Mp4parser.Authoring {
	// This interface and ISampleInvoker were generated from 'com/googlecode/mp4parser/authoring/Sample'
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/Sample", DoNotGenerateAcw=true)]
	public interface ISample : global::Java.Lang.IObject {

		/// <summary>
		/// The third Register argument names the handler factory and the type that holds it, so
		/// callbacks for managed implementations come from ISampleInvoker.
		/// </summary>
		[Register ("getSize", "()J", "GetGetSizeHandler:Com.Googlecode.Mp4parser.Authoring.ISampleInvoker, mp4parser")]
		long Size { get; }

		[Register ("asByteBuffer", "()Ljava/nio/ByteBuffer;", "GetAsByteBufferHandler:Com.Googlecode.Mp4parser.Authoring.ISampleInvoker, mp4parser")]
		Java.Nio.ByteBuffer AsByteBuffer ();

		[Register ("writeTo", "(Ljava/nio/channels/WritableByteChannel;)V", "GetWriteTo_Ljava_nio_channels_WritableByteChannel_Handler:Com.Googlecode.Mp4parser.Authoring.ISampleInvoker, mp4parser")]
		void WriteTo (Java.Nio.Channels.IWritableByteChannel p0);

	}

	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/Sample", DoNotGenerateAcw=true)]
	internal partial class ISampleInvoker : global::Java.Lang.Object, ISample {
		/// <summary>
		/// Resolved once when the type initializes; only Validate uses it, for the instance check.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/Sample");

		/// <summary>
		/// Global reference to the wrapped object's runtime class rather than the interface; this
		/// instance owns it and frees it in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for handle, with transfer saying whether ownership of the
		/// reference passes to it.
		/// </summary>
		public static ISample GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISample> (handle, transfer);
		}

		/// <summary>
		/// Validate runs before the base constructor, so a handle of the wrong type throws
		/// InvalidCastException before anything is wrapped.
		/// </summary>
		public ISampleInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local reference is promoted to a global one so that it outlives the current JNI
			// frame, and the local reference is then deleted.
			IntPtr local_ref  = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.googlecode.mp4parser.authoring.Sample"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Checking and then zeroing class_ref means repeated Dispose calls release the global
			// reference only once.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISampleInvoker); }
		}

		static Delegate cb_getSize;

		/// <summary>
		/// Method IDs are instance fields because they are resolved against this instance's
		/// class_ref, which can differ between wrapped objects.
		/// </summary>
		IntPtr id_getSize;

		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSize);
			return cb_getSize;
		}

		static long n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ISample __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ISample> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Size;
		}

		public long Size {
			get {
				if (id_getSize == IntPtr.Zero)
					id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()J");
				// Plain virtual call, so the Java object's own implementation of getSize runs.
				return JNIEnv.CallLongMethod  (((global::Java.Lang.Object) this).Handle, id_getSize);
			}
		}

		static Delegate cb_asByteBuffer;

		IntPtr id_asByteBuffer;

		static Delegate GetAsByteBufferHandler ()
		{
			if (cb_asByteBuffer == null)
				cb_asByteBuffer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsByteBuffer);
			return cb_asByteBuffer;
		}

		static IntPtr n_AsByteBuffer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ISample __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ISample> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned buffer is handed to Java as a local JNI handle.
			return JNIEnv.ToLocalJniHandle (__this.AsByteBuffer ());
		}

		public Java.Nio.ByteBuffer AsByteBuffer ()
		{
			if (id_asByteBuffer == IntPtr.Zero)
				id_asByteBuffer = JNIEnv.GetMethodID (class_ref, "asByteBuffer", "()Ljava/nio/ByteBuffer;");
			// TransferLocalRef lets the wrapper take over the local reference returned by
			// CallObjectMethod, so it is neither leaked nor released twice.
			return Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_asByteBuffer), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_writeTo_Ljava_nio_channels_WritableByteChannel_;

		IntPtr id_writeTo_Ljava_nio_channels_WritableByteChannel_;

		static Delegate GetWriteTo_Ljava_nio_channels_WritableByteChannel_Handler ()
		{
			if (cb_writeTo_Ljava_nio_channels_WritableByteChannel_ == null)
				cb_writeTo_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_WriteTo_Ljava_nio_channels_WritableByteChannel_);
			return cb_writeTo_Ljava_nio_channels_WritableByteChannel_;
		}

		static void n_WriteTo_Ljava_nio_channels_WritableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ISample __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ISample> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The channel argument is wrapped without taking ownership, since the Java caller
			// still holds that reference.
			global::Java.Nio.Channels.IWritableByteChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IWritableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.WriteTo (p0);
		}

		public void WriteTo (Java.Nio.Channels.IWritableByteChannel p0)
		{
			if (id_writeTo_Ljava_nio_channels_WritableByteChannel_ == IntPtr.Zero)
				id_writeTo_Ljava_nio_channels_WritableByteChannel_ = JNIEnv.GetMethodID (class_ref, "writeTo", "(Ljava/nio/channels/WritableByteChannel;)V");
			// The channel is passed to Java as a JValue built from p0.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_writeTo_Ljava_nio_channels_WritableByteChannel_, new JValue (p0));
		}
	}
	
}
