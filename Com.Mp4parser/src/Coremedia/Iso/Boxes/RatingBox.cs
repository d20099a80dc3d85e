/*
 * Exposes the Java RatingBox class to .NET through JNI, in both directions, so managed code can
 * create the object and read or write its four string fields and its content size. Every accessor
 * resolves its JNI method ID once and caches it in a static field. It then calls Java virtually
 * when the object is exactly a RatingBox, or non-virtually on this class when a managed subclass
 * exists. For calls from Java into managed code, each static handler getter creates and caches a
 * delegate over an n_ method. That method finds the managed peer and forwards to the property or
 * method, which a subclass may override.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RatingBox']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/RatingBox", DoNotGenerateAcw=true)]
	public partial class RatingBox : global::Com.Googlecode.Mp4parser.AbstractFullBox {

		/// <summary>
		/// Holds the JNI class reference once it has been looked up. The new modifier hides the
		/// base class's field, so this binding keeps its own class, distinct from
		/// AbstractFullBox's.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first call through the ref argument, so
				// later reads return the cached handle without another lookup.
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/RatingBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class used for non-virtual calls, so that a managed subclass still reaches
		/// RatingBox's own Java method bodies.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each accessor compares GetType() with this value. Equality means the instance is exactly
		/// RatingBox and a plain virtual JNI call is correct.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (RatingBox); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object in a managed peer. The transfer
		/// argument says whether this peer takes over the given JNI reference or leaves it with the
		/// caller.
		/// </summary>
		protected RatingBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached JNI ID of the no-argument Java constructor. It is resolved only on the first
		/// construction of an exact RatingBox.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RatingBox']/constructor[@name='RatingBox' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public RatingBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle here means a Java object was already bound to this peer, for
			// example when Java itself created it. Creating a second Java object would orphan the
			// first.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object must be an instance of that subclass's
				// Java type so Java calls reach its overrides. Creation therefore goes by
				// GetType() and the "()V" signature rather than by RatingBox's cached constructor
				// ID.
				if (GetType () != typeof (RatingBox)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// StartCreateInstance only allocates the object. SetHandle registers the peer
					// before FinishCreateInstance runs the Java constructor, so any callback made
					// from inside that constructor finds this managed instance.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Lazy lookup: concurrent first calls may both resolve the ID, but they store the
				// same value.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of getContentSize, and the cached method ID
		/// for managed-to-Java calls.
		/// </summary>
		static Delegate cb_getContentSize;
		static IntPtr id_getContentSize;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RatingBox']/method[@name='getContentSize' and count(parameter)=0]"
		protected override long ContentSize {
			// The Register attribute ties this getter to Java getContentSize with signature ()J. J
			// is a Java long, the same 64-bit width as C# long, and the third argument names the
			// handler getter used when a subclass overrides it.
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					// Example: a managed subclass overrides ContentSize and calls
					// base.ContentSize. A virtual JNI call would land on the subclass's Java
					// override, which calls back through n_GetContentSize into the same override
					// again and never ends. The non-virtual call runs RatingBox's own Java
					// getContentSize instead. On this path the method ID is looked up on every
					// call rather than cached.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Creates the delegate once and keeps it in a static field, so it is not collected while
		/// native code still holds a pointer to it.
		/// </summary>
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Entry point when Java calls getContentSize on an object backed by a managed subclass.
		/// DoNotTransfer is used because the reference to this belongs to the Java caller.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.RatingBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RatingBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		static Delegate cb_getLanguage;
		static IntPtr id_getLanguage;
		static Delegate cb_setLanguage_Ljava_lang_String_;
		static IntPtr id_setLanguage_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RatingBox']/method[@name='getLanguage' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RatingBox']/method[@name='setLanguage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		public virtual unsafe global::System.String Language {
			// The signature ()Ljava/lang/String; maps the Java String result to a .NET string.
			[Register ("getLanguage", "()Ljava/lang/String;", "GetGetLanguageHandler")]
			get {
				if (id_getLanguage == IntPtr.Zero)
					id_getLanguage = JNIEnv.GetMethodID (class_ref, "getLanguage", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getLanguage), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLanguage", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setLanguage", "(Ljava/lang/String;)V", "GetSetLanguage_Ljava_lang_String_Handler")]
			set {
				if (id_setLanguage_Ljava_lang_String_ == IntPtr.Zero)
					id_setLanguage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLanguage", "(Ljava/lang/String;)V");
				// Makes a Java copy of the .NET string as a local reference, which has to be
				// passed to Java as a JValue.
				IntPtr native_p0 = JNIEnv.NewString (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setLanguage_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLanguage", "(Ljava/lang/String;)V"), new JValue (native_p0));
				// Frees the local reference right after the call. Setters invoked in a loop from a
				// long-lived native frame would otherwise pile up references that are only freed
				// when the frame returns.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Same caching scheme as GetGetContentSizeHandler, here for the Language getter callback.
		/// </summary>
		static Delegate GetGetLanguageHandler ()
		{
			if (cb_getLanguage == null)
				cb_getLanguage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLanguage);
			return cb_getLanguage;
		}

		static IntPtr n_GetLanguage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.RatingBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RatingBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The new Java string goes back to Java as a local reference, which JNI frees when the
			// native method returns.
			return JNIEnv.NewString (__this.Language);
		}

		static Delegate GetSetLanguage_Ljava_lang_String_Handler ()
		{
			if (cb_setLanguage_Ljava_lang_String_ == null)
				cb_setLanguage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLanguage_Ljava_lang_String_);
			return cb_setLanguage_Ljava_lang_String_;
		}

		static void n_SetLanguage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.RatingBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RatingBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument string is owned by the Java caller, so it is copied with DoNotTransfer
			// and not deleted here.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Assigning through the property rather than a field lets a subclass's override of the
			// setter run.
			__this.Language = p0;
		}

		static Delegate cb_getRatingCriteria;
		static IntPtr id_getRatingCriteria;
		static Delegate cb_setRatingCriteria_Ljava_lang_String_;
		static IntPtr id_setRatingCriteria_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RatingBox']/method[@name='getRatingCriteria' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RatingBox']/method[@name='setRatingCriteria' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		public virtual unsafe global::System.String RatingCriteria {
			// Follows the same JNI pattern as Language, for the Java getRatingCriteria and
			// setRatingCriteria pair.
			[Register ("getRatingCriteria", "()Ljava/lang/String;", "GetGetRatingCriteriaHandler")]
			get {
				if (id_getRatingCriteria == IntPtr.Zero)
					id_getRatingCriteria = JNIEnv.GetMethodID (class_ref, "getRatingCriteria", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getRatingCriteria), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRatingCriteria", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setRatingCriteria", "(Ljava/lang/String;)V", "GetSetRatingCriteria_Ljava_lang_String_Handler")]
			set {
				if (id_setRatingCriteria_Ljava_lang_String_ == IntPtr.Zero)
					id_setRatingCriteria_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRatingCriteria", "(Ljava/lang/String;)V");
				// A new local Java string is created for each assignment and released after the
				// call.
				IntPtr native_p0 = JNIEnv.NewString (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setRatingCriteria_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRatingCriteria", "(Ljava/lang/String;)V"), new JValue (native_p0));
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetGetRatingCriteriaHandler ()
		{
			if (cb_getRatingCriteria == null)
				cb_getRatingCriteria = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRatingCriteria);
			return cb_getRatingCriteria;
		}

		static IntPtr n_GetRatingCriteria (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.RatingBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RatingBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading through the virtual property lets a managed override supply the value that
			// Java receives.
			return JNIEnv.NewString (__this.RatingCriteria);
		}

		static Delegate GetSetRatingCriteria_Ljava_lang_String_Handler ()
		{
			if (cb_setRatingCriteria_Ljava_lang_String_ == null)
				cb_setRatingCriteria_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRatingCriteria_Ljava_lang_String_);
			return cb_setRatingCriteria_Ljava_lang_String_;
		}

		static void n_SetRatingCriteria_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.RatingBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RatingBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RatingCriteria = p0;
		}

		static Delegate cb_getRatingEntity;
		static IntPtr id_getRatingEntity;
		static Delegate cb_setRatingEntity_Ljava_lang_String_;
		static IntPtr id_setRatingEntity_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RatingBox']/method[@name='getRatingEntity' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RatingBox']/method[@name='setRatingEntity' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		public virtual unsafe global::System.String RatingEntity {
			// Another string property with the same caching, dispatch and reference handling as
			// Language, bound to getRatingEntity and setRatingEntity.
			[Register ("getRatingEntity", "()Ljava/lang/String;", "GetGetRatingEntityHandler")]
			get {
				if (id_getRatingEntity == IntPtr.Zero)
					id_getRatingEntity = JNIEnv.GetMethodID (class_ref, "getRatingEntity", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getRatingEntity), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRatingEntity", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setRatingEntity", "(Ljava/lang/String;)V", "GetSetRatingEntity_Ljava_lang_String_Handler")]
			set {
				if (id_setRatingEntity_Ljava_lang_String_ == IntPtr.Zero)
					id_setRatingEntity_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRatingEntity", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (value);
				// The same exact-type test as in the getters. A subclass goes through the
				// non-virtual call so that it cannot recurse into its own override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setRatingEntity_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRatingEntity", "(Ljava/lang/String;)V"), new JValue (native_p0));
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetGetRatingEntityHandler ()
		{
			if (cb_getRatingEntity == null)
				cb_getRatingEntity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRatingEntity);
			return cb_getRatingEntity;
		}

		static IntPtr n_GetRatingEntity (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.RatingBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RatingBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.RatingEntity);
		}

		static Delegate GetSetRatingEntity_Ljava_lang_String_Handler ()
		{
			if (cb_setRatingEntity_Ljava_lang_String_ == null)
				cb_setRatingEntity_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRatingEntity_Ljava_lang_String_);
			return cb_setRatingEntity_Ljava_lang_String_;
		}

		static void n_SetRatingEntity_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the managed peer of the Java object making the call before any argument is
			// converted.
			global::Com.Coremedia.Iso.Boxes.RatingBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RatingBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RatingEntity = p0;
		}

		static Delegate cb_getRatingInfo;
		static IntPtr id_getRatingInfo;
		static Delegate cb_setRatingInfo_Ljava_lang_String_;
		static IntPtr id_setRatingInfo_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RatingBox']/method[@name='getRatingInfo' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RatingBox']/method[@name='setRatingInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		public virtual unsafe global::System.String RatingInfo {
			// String property bound to getRatingInfo and setRatingInfo, following the Language
			// pattern.
			[Register ("getRatingInfo", "()Ljava/lang/String;", "GetGetRatingInfoHandler")]
			get {
				if (id_getRatingInfo == IntPtr.Zero)
					id_getRatingInfo = JNIEnv.GetMethodID (class_ref, "getRatingInfo", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getRatingInfo), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRatingInfo", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setRatingInfo", "(Ljava/lang/String;)V", "GetSetRatingInfo_Ljava_lang_String_Handler")]
			set {
				if (id_setRatingInfo_Ljava_lang_String_ == IntPtr.Zero)
					id_setRatingInfo_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRatingInfo", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setRatingInfo_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRatingInfo", "(Ljava/lang/String;)V"), new JValue (native_p0));
				// Releases the temporary Java string. The JValue holding it is not used after this
				// line.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetGetRatingInfoHandler ()
		{
			if (cb_getRatingInfo == null)
				cb_getRatingInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRatingInfo);
			return cb_getRatingInfo;
		}

		static IntPtr n_GetRatingInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.RatingBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RatingBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the managed value in a new Java string for the Java caller.
			return JNIEnv.NewString (__this.RatingInfo);
		}

		static Delegate GetSetRatingInfo_Ljava_lang_String_Handler ()
		{
			if (cb_setRatingInfo_Ljava_lang_String_ == null)
				cb_setRatingInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRatingInfo_Ljava_lang_String_);
			return cb_setRatingInfo_Ljava_lang_String_;
		}

		static void n_SetRatingInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.RatingBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RatingBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RatingInfo = p0;
		}

		/// <summary>
		/// Callback slot for the Java _parseDetails(ByteBuffer) method.
		/// </summary>
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;

		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Called from Java with a ByteBuffer. The buffer is wrapped in a managed peer with
		/// DoNotTransfer because Java still owns the reference. The call is then forwarded to
		/// _parseDetails on the managed instance, which may be a subclass override.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.RatingBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RatingBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}

		/// <summary>
		/// Callback slot for the Java getContent(ByteBuffer) method.
		/// </summary>
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;

		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Called from Java with the buffer to write into. Both the box and the buffer are wrapped
		/// without taking their references, then GetContent runs on the managed instance.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.RatingBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RatingBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}
	}
}
