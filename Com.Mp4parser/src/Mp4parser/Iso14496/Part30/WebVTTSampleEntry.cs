/*
 * Suppresses the missing XML documentation warning for the file and exposes two Java classes to C#
 * through JNI: a WebVTT sample entry and the source label box it returns. Each managed member
 * looks up a Java method ID once, caches it in a static field, and calls it on the wrapped Java
 * object's Handle. Each static n_ method runs the other way: Java calls it when a managed subclass
 * overrides a member, and it finds the managed peer and forwards the call. The matching
 * Get...Handler method builds the callback delegate on first use and caches it. That handler is
 * named as the third argument of a Register attribute so the runtime can bind it.
 */
#pragma warning disable 1591

namespace Com.Mp4parser.Iso14496.Part30 {
	using System;
	using Android.Runtime;

	[global::Android.Runtime.Register ("com/mp4parser/iso14496/part30/WebVTTSampleEntry", DoNotGenerateAcw=true)]
	public partial class WebVTTSampleEntry : global::Com.Coremedia.Iso.Boxes.Sampleentry.AbstractSampleEntry {
		/// <summary>
		/// Cached Java class reference. FindClass fills it through the ref argument the first time
		/// class_ref is read and returns the cached value after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mp4parser/iso14496/part30/WebVTTSampleEntry", ref java_class_handle);
			}
		}

		/// <summary>
		/// Compared against the runtime type in each getter. For an exact WebVTTSampleEntry the
		/// call dispatches virtually. For a managed subclass it calls this Java class's method
		/// nonvirtually, so an override that calls base does not loop back through Java into
		/// itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WebVTTSampleEntry); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes ownership of javaReference.
		/// </summary>
		protected WebVTTSampleEntry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public unsafe WebVTTSampleEntry () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means the Java peer exists, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass has its own Java type, so the instance is created from
				// GetType() with the "()V" signature instead of from class_ref.
				if (GetType () != typeof (WebVTTSampleEntry)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor method ID is fetched once and reused by later constructions.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Allocation and the constructor call are split so the handle is set on this
				// wrapper before the Java constructor runs.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed getConfig callback, created lazily by
		/// GetGetConfigHandler.
		/// </summary>
		static Delegate cb_getConfig;
		static IntPtr id_getConfig;
		/// <summary>
		/// Resolves the managed peer without taking ownership of native__this, reads Config, and
		/// returns a new local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Config);
		}

		/// <summary>
		/// Referenced by name in the Register attribute on the Config getter and returns the same
		/// cached delegate on every call.
		/// </summary>
		static Delegate GetGetConfigHandler ()
		{
			if (cb_getConfig == null)
				cb_getConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConfig);
			return cb_getConfig;
		}

		/// <summary>
		/// The Java method returns a local reference; TransferLocalRef hands it to the wrapper that
		/// GetObject returns.
		/// </summary>
		public virtual unsafe global::Com.Mp4parser.Iso14496.Part30.WebVTTConfigurationBox Config {
			[Register ("getConfig", "()Lcom/mp4parser/iso14496/part30/WebVTTConfigurationBox;", "GetGetConfigHandler")]
			get {
				if (id_getConfig == IntPtr.Zero)
					id_getConfig = JNIEnv.GetMethodID (class_ref, "getConfig", "()Lcom/mp4parser/iso14496/part30/WebVTTConfigurationBox;");
				try {

					// For example, a plain WebVTTSampleEntry takes the CallObjectMethod branch
					// with the cached id. A subclass instance looks the ID up on ThresholdClass
					// again and calls it nonvirtually.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTConfigurationBox> (JNIEnv.CallObjectMethod  (Handle, id_getConfig), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTConfigurationBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConfig", "()Lcom/mp4parser/iso14496/part30/WebVTTConfigurationBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback state for getSourceLabel, which here returns a WebVTTSourceLabelBox rather than
		/// a string.
		/// </summary>
		static Delegate cb_getSourceLabel;
		static IntPtr id_getSourceLabel;
		/// <summary>
		/// Same pattern as n_GetConfig: it finds the peer, reads SourceLabel and converts the
		/// managed box to a local handle.
		/// </summary>
		static IntPtr n_GetSourceLabel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SourceLabel);
		}

		static Delegate GetGetSourceLabelHandler ()
		{
			if (cb_getSourceLabel == null)
				cb_getSourceLabel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSourceLabel);
			return cb_getSourceLabel;
		}

		/// <summary>
		/// Follows the same virtual or nonvirtual choice and local reference transfer as Config.
		/// </summary>
		public virtual unsafe global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox SourceLabel {
			[Register ("getSourceLabel", "()Lcom/mp4parser/iso14496/part30/WebVTTSourceLabelBox;", "GetGetSourceLabelHandler")]
			get {
				if (id_getSourceLabel == IntPtr.Zero)
					id_getSourceLabel = JNIEnv.GetMethodID (class_ref, "getSourceLabel", "()Lcom/mp4parser/iso14496/part30/WebVTTSourceLabelBox;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox> (JNIEnv.CallObjectMethod  (Handle, id_getSourceLabel), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSourceLabel", "()Lcom/mp4parser/iso14496/part30/WebVTTSourceLabelBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getBox_Ljava_nio_channels_WritableByteChannel_;
		static IntPtr id_getBox_Ljava_nio_channels_WritableByteChannel_;
		/// <summary>
		/// The channel argument belongs to the Java caller, so it is wrapped with DoNotTransfer and
		/// only read here before GetBox is called on the peer.
		/// </summary>
		static void n_GetBox_Ljava_nio_channels_WritableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.Channels.IWritableByteChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IWritableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetBox (p0);
		}

		/// <summary>
		/// Builds an Action delegate because the Java method returns void.
		/// </summary>
		static Delegate GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler ()
		{
			if (cb_getBox_Ljava_nio_channels_WritableByteChannel_ == null)
				cb_getBox_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetBox_Ljava_nio_channels_WritableByteChannel_);
			return cb_getBox_Ljava_nio_channels_WritableByteChannel_;
		}



		static Delegate cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
		static IntPtr id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
		/// <summary>
		/// The long p2 is a JNI primitive and is passed through unchanged. The three object handles
		/// are each wrapped with DoNotTransfer because the caller keeps them.
		/// </summary>
		static void n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2, IntPtr native_p3)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.DataSource p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.DataSource> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.BoxParser p3 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.BoxParser> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.Parse (p0, p1, p2, p3);
		}

		/// <summary>
		/// Delegate signature: JNIEnv pointer, this, DataSource, ByteBuffer, long, BoxParser.
		/// </summary>
		static Delegate GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler ()
		{
			if (cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ == null)
				cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, long, IntPtr>) n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_);
			return cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
		}
	}

	[global::Android.Runtime.Register ("com/mp4parser/iso14496/part30/WebVTTSourceLabelBox", DoNotGenerateAcw=true)]
	public partial class WebVTTSourceLabelBox : global::Com.Googlecode.Mp4parser.AbstractBox {
		/// <summary>
		/// Cached Java class reference for WebVTTSourceLabelBox, filled by FindClass on first read
		/// of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mp4parser/iso14496/part30/WebVTTSourceLabelBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// Same dispatch threshold as in WebVTTSampleEntry: the exact type calls virtually and
		/// subclasses call this class's Java method nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WebVTTSourceLabelBox); }
		}

		/// <summary>
		/// Wraps an existing Java object; ownership follows transfer.
		/// </summary>
		protected WebVTTSourceLabelBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public unsafe WebVTTSourceLabelBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java object creation when a handle has already been assigned.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Subclass instances are created from their own Java type by the managed type and
				// "()V".
				if (GetType () != typeof (WebVTTSourceLabelBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The method ID is looked up once and kept in id_ctor.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// The handle is set between allocation and the constructor call, matching the
				// sample entry constructor.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_getContentSize;
		static IntPtr id_getContentSize;
		/// <summary>
		/// Forwards Java's getContentSize to the managed ContentSize; a long needs no handle
		/// conversion.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Protected because the base box declares it protected; the primitive result is returned
		/// directly from the JNI call with no reference to release.
		/// </summary>
		protected override unsafe long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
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

		static Delegate cb_getSourceLabel;
#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate for the string-typed getSourceLabel callback.
		/// </summary>
		static Delegate GetGetSourceLabelHandler ()
		{
			if (cb_getSourceLabel == null)
				cb_getSourceLabel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSourceLabel);
			return cb_getSourceLabel;
		}

		/// <summary>
		/// NewString builds a fresh Java string local reference from the managed SourceLabel for
		/// the Java caller.
		/// </summary>
		static IntPtr n_GetSourceLabel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SourceLabel);
		}
#pragma warning restore 0169

		static Delegate cb_setSourceLabel_Ljava_lang_String_;
		/// <summary>
		/// Lazily builds the setter callback delegate; Action because setSourceLabel returns void.
		/// </summary>
		static Delegate GetSetSourceLabel_Ljava_lang_String_Handler ()
		{
			if (cb_setSourceLabel_Ljava_lang_String_ == null)
				cb_setSourceLabel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSourceLabel_Ljava_lang_String_);
			return cb_setSourceLabel_Ljava_lang_String_;
		}

		/// <summary>
		/// GetString uses DoNotTransfer because the string reference belongs to the Java caller.
		/// The copied managed string is then assigned to the property.
		/// </summary>
		static void n_SetSourceLabel_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SourceLabel = p0;
		}

		static IntPtr id_getSourceLabel;
		static IntPtr id_setSourceLabel_Ljava_lang_String_;
		/// <summary>
		/// String-valued label, converted to and from Java strings on each get or set.
		/// </summary>
		public virtual unsafe string SourceLabel {
			[Register ("getSourceLabel", "()Ljava/lang/String;", "GetGetSourceLabelHandler")]
			get {
				if (id_getSourceLabel == IntPtr.Zero)
					id_getSourceLabel = JNIEnv.GetMethodID (class_ref, "getSourceLabel", "()Ljava/lang/String;");
				try {

					// TransferLocalRef lets GetString release the local reference once the text is
					// copied into a managed string.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSourceLabel), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSourceLabel", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// The setter follows the same dispatch rule as the getter.
			[Register ("setSourceLabel", "(Ljava/lang/String;)V", "GetSetSourceLabel_Ljava_lang_String_Handler")]
			set {
				if (id_setSourceLabel_Ljava_lang_String_ == IntPtr.Zero)
					id_setSourceLabel_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSourceLabel", "(Ljava/lang/String;)V");
				// A new Java string local reference is made for the argument.
				IntPtr native_value = JNIEnv.NewString (value);
				try {

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setSourceLabel_Ljava_lang_String_, new JValue (native_value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSourceLabel", "(Ljava/lang/String;)V"), new JValue (native_value));
				} finally {
					// The finally block frees the string reference even if the Java call throws,
					// so repeated sets do not build up local references.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		/// <summary>
		/// Wraps the caller's buffer without taking ownership and forwards it to the managed
		/// _parseDetails.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}

		/// <summary>
		/// Delegate for the _parseDetails callback, built once and cached.
		/// </summary>
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Builds and caches the getContent callback delegate; the static fields it uses are
		/// declared below, which C# allows.
		/// </summary>
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Forwards Java's getContent call with the caller's buffer, wrapped without taking
		/// ownership.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTSourceLabelBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}

		/// <summary>
		/// Cached getContent delegate, filled by GetGetContent_Ljava_nio_ByteBuffer_Handler.
		/// </summary>
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
	}
}
#pragma warning restore 1591
