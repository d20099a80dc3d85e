/*
 * Gives managed code read access to three child boxes of a Java container box: the handler box,
 * the media header box and the media information box. Each getter calls the matching Java method
 * through JNI and wraps the returned object in its managed binding type. The class reference and
 * method IDs are looked up once and kept in static fields. The n_ callbacks let Java reach managed
 * overrides of these getters. As in the other bindings, a managed subclass is served by nonvirtual
 * calls into this class's Java methods.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes
{
	[Register ("com/coremedia/iso/boxes/MediaBox", DoNotGenerateAcw = true)]
	public class MediaBox : Com.Googlecode.Mp4parser.AbstractContainerBox
	{
		/// <summary>
		/// Filled by JNIEnv.FindClass on the first read of class_ref; the id_ fields start at
		/// IntPtr.Zero and are resolved on first use.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		static Delegate cb_getHandlerBox;
		static IntPtr id_getHandlerBox;
		static Delegate cb_getMediaHeaderBox;
		static IntPtr id_getMediaHeaderBox;
		static Delegate cb_getMediaInformationBox;
		static IntPtr id_getMediaInformationBox;

		protected MediaBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public MediaBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already attached Java peer means construction is done.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created through its own generated Java class so that Java
				// calls reach its overrides; this exact type uses the cached no-argument
				// constructor.
				if (GetType () != typeof (MediaBox)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
			} finally {
			}
		}

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/coremedia/iso/boxes/MediaBox", ref java_class_handle); }
		}

		/// <summary>
		/// The getters compare GetType() with ThresholdType to spot a subclass and use
		/// ThresholdClass for nonvirtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (MediaBox); }
		}

		static Delegate GetGetHandlerBoxHandler ()
		{
			// Built on the first request and then reused, for Java classes that override
			// getHandlerBox in managed code.
			if (cb_getHandlerBox == null)
				cb_getHandlerBox = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetHandlerBox));
			return cb_getHandlerBox;
		}

		static IntPtr n_GetHandlerBox (IntPtr jnienv, IntPtr native__this)
		{
			MediaBox __this = Java.Lang.Object.GetObject<MediaBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The child box's Java object goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.HandlerBox);
		}

		public virtual HandlerBox HandlerBox {
			[Register ("getHandlerBox", "()Lcom/coremedia/iso/boxes/HandlerBox;", "GetGetHandlerBoxHandler")]
			get {
				if (id_getHandlerBox == IntPtr.Zero)
					id_getHandlerBox = JNIEnv.GetMethodID (class_ref, "getHandlerBox", "()Lcom/coremedia/iso/boxes/HandlerBox;");
				try {
					// TransferLocalRef lets the wrapper take over the returned local reference,
					// and GetObject finds or makes the managed HandlerBox.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<HandlerBox> (JNIEnv.CallObjectMethod (Handle, id_getHandlerBox), JniHandleOwnership.TransferLocalRef);
					// The nonvirtual path looks its method ID up on every call; it keeps a
					// subclass override's base call from recursing through Java.
					return Java.Lang.Object.GetObject<HandlerBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandlerBox", "()Lcom/coremedia/iso/boxes/HandlerBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetMediaHeaderBoxHandler ()
		{
			if (cb_getMediaHeaderBox == null)
				cb_getMediaHeaderBox = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetMediaHeaderBox));
			return cb_getMediaHeaderBox;
		}

		static IntPtr n_GetMediaHeaderBox (IntPtr jnienv, IntPtr native__this)
		{
			MediaBox __this = Java.Lang.Object.GetObject<MediaBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The media header box's Java object is returned as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.MediaHeaderBox);
		}

		public virtual MediaHeaderBox MediaHeaderBox {
			[Register ("getMediaHeaderBox", "()Lcom/coremedia/iso/boxes/MediaHeaderBox;", "GetGetMediaHeaderBoxHandler")]
			get {
				if (id_getMediaHeaderBox == IntPtr.Zero)
					id_getMediaHeaderBox = JNIEnv.GetMethodID (class_ref, "getMediaHeaderBox", "()Lcom/coremedia/iso/boxes/MediaHeaderBox;");
				try {
					// The same virtual or nonvirtual split applies, with the result wrapped as a
					// MediaHeaderBox.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<MediaHeaderBox> (JNIEnv.CallObjectMethod (Handle, id_getMediaHeaderBox), JniHandleOwnership.TransferLocalRef);
					return Java.Lang.Object.GetObject<MediaHeaderBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMediaHeaderBox", "()Lcom/coremedia/iso/boxes/MediaHeaderBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetMediaInformationBoxHandler ()
		{
			if (cb_getMediaInformationBox == null)
				cb_getMediaInformationBox = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetMediaInformationBox));
			return cb_getMediaInformationBox;
		}

		static IntPtr n_GetMediaInformationBox (IntPtr jnienv, IntPtr native__this)
		{
			MediaBox __this = Java.Lang.Object.GetObject<MediaBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed property, possibly overridden, supplies the box, and its Java object
			// goes back to the caller.
			return JNIEnv.ToLocalJniHandle (__this.MediaInformationBox);
		}

		public virtual MediaInformationBox MediaInformationBox {
			[Register ("getMediaInformationBox", "()Lcom/coremedia/iso/boxes/MediaInformationBox;", "GetGetMediaInformationBoxHandler")]
			get {
				if (id_getMediaInformationBox == IntPtr.Zero)
					id_getMediaInformationBox = JNIEnv.GetMethodID (class_ref, "getMediaInformationBox", "()Lcom/coremedia/iso/boxes/MediaInformationBox;");
				try {
					// A virtual call is made for this exact type; a subclass gets a nonvirtual
					// call to this class's getMediaInformationBox.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<MediaInformationBox> (JNIEnv.CallObjectMethod (Handle, id_getMediaInformationBox), JniHandleOwnership.TransferLocalRef);
					return Java.Lang.Object.GetObject<MediaInformationBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMediaInformationBox", "()Lcom/coremedia/iso/boxes/MediaInformationBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
