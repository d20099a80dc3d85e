/*
 * Binds the Java class Ovc1VisualSampleEntryImpl, a subclass of AbstractSampleEntry, to managed
 * code through JNI. Managed calls go out through Java method IDs that are looked up on first use
 * and kept in static fields. The static n_ methods are the entry points Java uses to reach managed
 * overrides, and each is wrapped in a delegate built once by the handler method named in its
 * Register attribute. Byte arrays cross the boundary as copies. The class reference behind
 * class_ref is shared by all instances and is resolved before any method ID lookup, since every
 * lookup passes it.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes.Sampleentry {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes.sampleentry']/class[@name='Ovc1VisualSampleEntryImpl']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/sampleentry/Ovc1VisualSampleEntryImpl", DoNotGenerateAcw=true)]
	public partial class Ovc1VisualSampleEntryImpl : global::Com.Coremedia.Iso.Boxes.Sampleentry.AbstractSampleEntry {
		/// <summary>
		/// Starts at zero; FindClass fills it through the ref argument on the first read of
		/// class_ref and reuses it afterwards, so the class is found once per process.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/sampleentry/Ovc1VisualSampleEntryImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the base which Java class to call nonvirtually when a managed subclass calls into
		/// the Java implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each call wrapper; any other result means the instance is a
		/// managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Ovc1VisualSampleEntryImpl); }
		}

		/// <summary>
		/// Used when an existing Java object is wrapped; transfer says whether this wrapper takes
		/// over the given reference.
		/// </summary>
		protected Ovc1VisualSampleEntryImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes.sampleentry']/class[@name='Ovc1VisualSampleEntryImpl']/constructor[@name='Ovc1VisualSampleEntryImpl' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Ovc1VisualSampleEntryImpl () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already bound to this instance, so no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Subclasses go through their own peer class so their overrides are reached from
				// Java; the plain type uses the Java class's constructor directly.
				if (GetType () != typeof (Ovc1VisualSampleEntryImpl)) {
					// Creation is split in two steps: the object is allocated and bound to this
					// wrapper first, and then its Java constructor runs. That way, callbacks made
					// during construction find this managed instance.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// Zero means not yet looked up; the ID is then kept for every later construction
				// of the exact type.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}
		/// <summary>
		/// Kept in a static field so the delegate stays reachable while Java may still call through
		/// it.
		/// </summary>
		static Delegate cb_getBox_Ljava_nio_channels_WritableByteChannel_;
		static Delegate GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler ()
		{
			if (cb_getBox_Ljava_nio_channels_WritableByteChannel_ == null)
				cb_getBox_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetBox_Ljava_nio_channels_WritableByteChannel_);
			return cb_getBox_Ljava_nio_channels_WritableByteChannel_;
		}

		/// <summary>
		/// Called by Java for a managed override of getBox. DoNotTransfer leaves both incoming
		/// references owned by the Java caller.
		/// </summary>
		static void n_GetBox_Ljava_nio_channels_WritableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Finds or creates the managed wrapper for the Java object that received the call.
			global::Com.Coremedia.Iso.Boxes.Sampleentry.Ovc1VisualSampleEntryImpl __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Sampleentry.Ovc1VisualSampleEntryImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.Channels.IWritableByteChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IWritableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetBox (p0);
		}

		/// <summary>
		/// Holds the cached method ID for getBox. It starts at zero, so the first lookup still has
		/// to fill it.
		/// </summary>
		static IntPtr id_getBox_Ljava_nio_channels_WritableByteChannel_;

		/// <summary>
		/// Built on first request like the other handler delegates, then reused for every Java call
		/// to getVc1Content.
		/// </summary>
		static Delegate cb_getVc1Content;
		static Delegate GetGetVc1ContentHandler ()
		{
			if (cb_getVc1Content == null)
				cb_getVc1Content = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVc1Content);
			return cb_getVc1Content;
		}

		/// <summary>
		/// The managed byte array is copied into a new Java array for the caller, so later changes
		/// on either side are not shared.
		/// </summary>
		static IntPtr n_GetVc1Content (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.Sampleentry.Ovc1VisualSampleEntryImpl __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Sampleentry.Ovc1VisualSampleEntryImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetVc1Content ());
		}

		static IntPtr id_getVc1Content;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes.sampleentry']/class[@name='Ovc1VisualSampleEntryImpl']/method[@name='getVc1Content' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getVc1Content", "()[B", "GetGetVc1ContentHandler")]
		public virtual unsafe byte[] GetVc1Content ()
		{
			// Looked up against class_ref, not ThresholdClass, so the cached ID always belongs to
			// the Java class itself.
			if (id_getVc1Content == IntPtr.Zero)
				id_getVc1Content = JNIEnv.GetMethodID (class_ref, "getVc1Content", "()[B");
			try {
				// For the exact type a virtual call is made; for a managed subclass a nonvirtual
				// call on the Java class is made so a subclass override calling the base does not
				// come back into itself.
				if (GetType () == ThresholdType)
					return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getVc1Content), JniHandleOwnership.TransferLocalRef, typeof (byte));
				else
					return (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVc1Content", "()[B")), JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		/// <summary>
		/// Its delegate takes six arguments because the Java signature passes a long offset by
		/// value between three object references.
		/// </summary>
		static Delegate cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
		static Delegate GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler ()
		{
			if (cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ == null)
				cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, long, IntPtr>) n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_);
			return cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
		}

		/// <summary>
		/// Converts each object argument to its managed wrapper without taking ownership, then
		/// passes the long unchanged to the managed Parse.
		/// </summary>
		static void n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2, IntPtr native_p3)
		{
			global::Com.Coremedia.Iso.Boxes.Sampleentry.Ovc1VisualSampleEntryImpl __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Sampleentry.Ovc1VisualSampleEntryImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.DataSource p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.DataSource> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.BoxParser p3 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.BoxParser> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.Parse (p0, p1, p2, p3);
		}

		static IntPtr id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;

		/// <summary>
		/// Handler for Java calls to a managed override of setVc1Content.
		/// </summary>
		static Delegate cb_setVc1Content_arrayB;
		static Delegate GetSetVc1Content_arrayBHandler ()
		{
			if (cb_setVc1Content_arrayB == null)
				cb_setVc1Content_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetVc1Content_arrayB);
			return cb_setVc1Content_arrayB;
		}

		/// <summary>
		/// The Java array is copied into a managed array, and after the call any changes are copied
		/// back so the Java caller sees edits made by the managed override.
		/// </summary>
		static void n_SetVc1Content_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.Sampleentry.Ovc1VisualSampleEntryImpl __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Sampleentry.Ovc1VisualSampleEntryImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetVc1Content (p0);
			// A null Java array gives a null managed array, and then there is nothing to copy
			// back.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		/// <summary>
		/// The third argument names the handler that Java uses when a managed subclass overrides
		/// this method.
		/// </summary>
		[Register ("setVc1Content", "([B)V", "GetSetVc1Content_arrayBHandler")]
		public virtual unsafe void SetVc1Content (byte[] p0)
		{
			// Zero means the method ID has not been looked up yet.
			if (id_setVc1Content_arrayB == IntPtr.Zero)
				id_setVc1Content_arrayB = JNIEnv.GetMethodID (class_ref, "setVc1Content", "([B)V");
			// Java receives a copy of p0. Nothing is copied back after the call, so changes made
			// on the Java side do not reach the managed array.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setVc1Content_arrayB, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVc1Content", "([B)V"), new JValue (native_p0));
		}

		/// <summary>
		/// Set on the first call to SetVc1Content and shared by every instance.
		/// </summary>
		static IntPtr id_setVc1Content_arrayB;
	}
}
