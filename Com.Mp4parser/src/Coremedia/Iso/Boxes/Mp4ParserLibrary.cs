/*
 * Two C# classes wrap Java box classes over JNI, so managed code can create them, read their
 * values and override their Java methods. Each managed-to-Java member looks up a Java method ID
 * once, keeps it in a static field and calls into Java. Each n_ method is the reverse path: Java
 * reaches it through the delegate that its Get...Handler builds once, and it maps the raw handles
 * back to managed wrappers before calling the managed member. class_ref resolves the Java class
 * lazily into java_class_handle, and every method-ID lookup and nonvirtual call depends on it.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SoundMediaHeaderBox']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/SoundMediaHeaderBox", DoNotGenerateAcw=true)]
	public partial class SoundMediaHeaderBox : global::Com.Coremedia.Iso.Boxes.AbstractMediaHeaderBox {
		/// <summary>
		/// Holds this class's JNI class handle once class_ref has resolved it; 'new' hides the base
		/// class field, so each bound class keeps its own handle.
		/// </summary>
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the JNI reference it is given.
		/// </summary>
		protected SoundMediaHeaderBox (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID of the Java no-argument constructor, looked up on the first direct
		/// construction of exactly this type and reused after that.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SoundMediaHeaderBox']/constructor[@name='SoundMediaHeaderBox' and count(parameter)=0]"
		[Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public SoundMediaHeaderBox ()
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given IntPtr.Zero, so a non-zero Handle here means a Java
			// peer is already attached, and creating another would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java instance is created from the subclass type
				// rather than the bound class, and construction ends here.
				if (GetType () != typeof (SoundMediaHeaderBox)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands ownership of the local reference from StartCreateInstance
				// to this wrapper.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object allocated by StartCreateInstance; both
				// calls are needed, in this order.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Every getter and setter below resolves its method ID against this class reference, so
		/// the Java class must be loadable before any member is used.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/SoundMediaHeaderBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType decide dispatch: an instance whose runtime type equals
		/// ThresholdType gets virtual Java calls, and any subclass gets nonvirtual calls against
		/// ThresholdClass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SoundMediaHeaderBox); }
		}

		static Delegate cb_getBalance;
		static IntPtr id_getBalance;
		/// <summary>
		/// Builds the Java-to-managed callback for getBalance on first request and returns the
		/// cached delegate afterwards.
		/// </summary>
		static Delegate GetGetBalanceHandler ()
		{
			if (cb_getBalance == null)
				cb_getBalance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetBalance);
			return cb_getBalance;
		}

		/// <summary>
		/// Java reaches this when getBalance dispatches to a managed override; it finds the wrapper
		/// for native__this without taking ownership of the reference and returns its Balance.
		/// </summary>
		static float n_GetBalance (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.SoundMediaHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.SoundMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Balance;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SoundMediaHeaderBox']/method[@name='getBalance' and count(parameter)=0]"
		public virtual unsafe float Balance {
			[Register ("getBalance", "()F", "GetGetBalanceHandler")]
			get {
				// Looked up lazily, so only the first read pays the GetMethodID cost.
				if (id_getBalance == IntPtr.Zero)
					id_getBalance = JNIEnv.GetMethodID (class_ref, "getBalance", "()F");
				try {

					// For a plain SoundMediaHeaderBox the call is virtual. For a subclass whose
					// Balance override calls base.Balance, the nonvirtual call runs Java's own
					// getBalance, while a virtual call would dispatch back to the override and
					// recurse. The nonvirtual branch looks its method ID up on every call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_getBalance);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBalance", "()F"));
				} finally {
				}
			}
		}

		static Delegate cb_getContentSize;
		static IntPtr id_getContentSize;
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Reverse path for getContentSize: lets Java read a managed override of ContentSize
		/// through the same handle-to-wrapper lookup as n_GetBalance.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.SoundMediaHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.SoundMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SoundMediaHeaderBox']/method[@name='getContentSize' and count(parameter)=0]"
		protected override unsafe long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				// Follows the same dispatch rule as Balance, with a long result.
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Java reaches this for _parseDetails: both handles become wrappers without taking
		/// ownership, so a managed override receives the same Java ByteBuffer object.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Coremedia.Iso.Boxes.SoundMediaHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.SoundMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}

		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Same pattern for getContent: a managed override writes into the Java ByteBuffer that
		/// Java passed in.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Coremedia.Iso.Boxes.SoundMediaHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.SoundMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}

	}
}

namespace Com.Coremedia.Iso.Boxes {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='StaticChunkOffsetBox']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/StaticChunkOffsetBox", DoNotGenerateAcw=true)]
	public partial class StaticChunkOffsetBox : global::Com.Coremedia.Iso.Boxes.ChunkOffsetBox {
		/// <summary>
		/// Class handle for StaticChunkOffsetBox, kept apart from the ChunkOffsetBox handle by
		/// 'new'.
		/// </summary>
		internal static new IntPtr java_class_handle;

		protected StaticChunkOffsetBox (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='StaticChunkOffsetBox']/constructor[@name='StaticChunkOffsetBox' and count(parameter)=0]"
		[Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public StaticChunkOffsetBox ()
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass gets its Java instance from its own type; the exact type uses
				// the cached no-argument constructor ID.
				if (GetType () != typeof (StaticChunkOffsetBox)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/StaticChunkOffsetBox", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (StaticChunkOffsetBox); }
		}

		static Delegate cb_getContentSize;
		static IntPtr id_getContentSize;
		static Delegate GetGetContentSizeHandler ()
		{
			// Built once on first request and cached, like every handler getter in both classes.
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.StaticChunkOffsetBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.StaticChunkOffsetBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='StaticChunkOffsetBox']/method[@name='getContentSize' and count(parameter)=0]"
		protected override unsafe long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {

					// Same virtual-or-nonvirtual choice as SoundMediaHeaderBox.ContentSize, here
					// against StaticChunkOffsetBox's Java class.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Coremedia.Iso.Boxes.StaticChunkOffsetBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.StaticChunkOffsetBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Hands the Java buffer to a managed _parseDetails override.
			__this._parseDetails (p0);
		}

		static Delegate cb_getChunkOffsets;
		static IntPtr id_getChunkOffsets;
		static Delegate GetGetChunkOffsetsHandler ()
		{
			if (cb_getChunkOffsets == null)
				cb_getChunkOffsets = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChunkOffsets);
			return cb_getChunkOffsets;
		}

		/// <summary>
		/// Converts the managed long[] returned by GetChunkOffsets into a new Java long[] for the
		/// Java caller.
		/// </summary>
		static IntPtr n_GetChunkOffsets (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.StaticChunkOffsetBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.StaticChunkOffsetBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetChunkOffsets ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='StaticChunkOffsetBox']/method[@name='getChunkOffsets' and count(parameter)=0]"
		[Register ("getChunkOffsets", "()[J", "GetGetChunkOffsetsHandler")]
		public override unsafe long[] GetChunkOffsets ()
		{
			if (id_getChunkOffsets == IntPtr.Zero)
				id_getChunkOffsets = JNIEnv.GetMethodID (class_ref, "getChunkOffsets", "()[J");
			try {

				// GetArray copies the returned Java long[] into a new managed long[] and takes
				// over the local reference, so the caller holds a copy, and changing it does not
				// alter the Java box.
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getChunkOffsets), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChunkOffsets", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Coremedia.Iso.Boxes.StaticChunkOffsetBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.StaticChunkOffsetBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the Java buffer to a managed GetContent override without taking ownership of
			// either handle.
			__this.GetContent (p0);
		}

		static Delegate cb_setChunkOffsets_arrayJ;
		static IntPtr id_setChunkOffsets_arrayJ;
		static Delegate GetSetChunkOffsets_arrayJHandler ()
		{
			if (cb_setChunkOffsets_arrayJ == null)
				cb_setChunkOffsets_arrayJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetChunkOffsets_arrayJ);
			return cb_setChunkOffsets_arrayJ;
		}

		/// <summary>
		/// Reverse path for setChunkOffsets: the Java array is copied into a managed long[] and
		/// passed to the managed setter.
		/// </summary>
		static void n_SetChunkOffsets_arrayJ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Coremedia.Iso.Boxes.StaticChunkOffsetBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.StaticChunkOffsetBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			long[] p0 = (long[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (long));
			__this.SetChunkOffsets (p0);
			// After the setter returns, the managed array is copied back into the Java array, so
			// Java sees any element changes the override made; a null array skips this step.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		[Register ("setChunkOffsets", "([J)V", "GetSetChunkOffsets_arrayJHandler")]
		public virtual unsafe void SetChunkOffsets (long[] p0)
		{
			if (id_setChunkOffsets_arrayJ == IntPtr.Zero)
				id_setChunkOffsets_arrayJ = JNIEnv.GetMethodID (class_ref, "setChunkOffsets", "([J)V");
			// NewArray gives Java a fresh copy of p0, so later writes to p0 in managed code do not
			// reach the Java box.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// Subclasses call Java's setChunkOffsets nonvirtually, so a managed override that
			// calls the base setter does not recurse.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setChunkOffsets_arrayJ, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setChunkOffsets", "([J)V"), new JValue (native_p0));
		}

	}
}
