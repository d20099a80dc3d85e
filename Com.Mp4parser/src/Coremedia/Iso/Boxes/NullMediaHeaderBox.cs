/*
 * Lets .NET code create and use a Java NullMediaHeaderBox object, and lets Java call back into its
 * managed members. The public constructor builds the Java peer and keeps its handle. class_ref
 * finds the Java class once and caches it in java_class_handle, and each id_ field caches a method
 * ID after its first lookup. The static n_ methods are entry points Java calls with raw JNI
 * handles; each resolves the managed wrapper and forwards to the managed member. The Get...Handler
 * methods, named in the Register attributes, hand out cached delegates to those entry points.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Com.Googlecode.Mp4parser.Util;
using Java.Nio;
using Com.Coremedia.Iso;
using Com.Coremedia.Iso.Boxes;
using Java.IO;

namespace Com.Coremedia.Iso.Boxes
{
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/NullMediaHeaderBox", DoNotGenerateAcw=true)]
	public partial class NullMediaHeaderBox : Com.Coremedia.Iso.Boxes.AbstractMediaHeaderBox {
		/// <summary>
		/// Shared by all instances; JNIEnv.FindClass in class_ref fills it on first use and reads
		/// it afterwards.
		/// </summary>
		internal new static IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells whether this wrapper takes over
		/// the JNI reference.
		/// </summary>
		protected NullMediaHeaderBox (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register(".ctor", "()V", "")]
		public NullMediaHeaderBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means the Java peer exists, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				
				// A managed subclass gets a Java instance built from its own type, and the early
				// return skips creating a plain NullMediaHeaderBox.
				if (GetType () != typeof (NullMediaHeaderBox)) {
					SetHandle (
						Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
					Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// The new local reference passes to this wrapper, which owns it from here on.
				SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}


		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/NullMediaHeaderBox", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (NullMediaHeaderBox); }
		}

		static Delegate cb_getContentSize;
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// DoNotTransfer leaves the JNI reference with the Java caller; the wrapper only reads
		/// through it.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			NullMediaHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.NullMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		static IntPtr id_getContentSize;
		protected override long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					// Example: on a plain NullMediaHeaderBox the types match and Java dispatches
					// normally; on a managed subclass the call runs this class's Java
					// getContentSize directly instead of the subclass's override.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Wraps both the box and the buffer without taking their references, then runs the managed
		/// _parseDetails.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			NullMediaHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.NullMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}

		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;

		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			NullMediaHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.NullMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}

		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
	}
}
