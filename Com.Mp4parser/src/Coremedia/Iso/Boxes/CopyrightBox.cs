using System;
using System.Text;
using Android.Runtime;
using Java.Lang;
using Java.Nio;

namespace Com.Coremedia.Iso.Boxes
{
	[Register("com/coremedia/iso/boxes/CopyrightBox", DoNotGenerateAcw = true)]
	public partial class CopyrightBox : Com.Googlecode.Mp4parser.AbstractFullBox
	{
		/// <summary>
		/// Class reference filled by JNIEnv.FindClass the first time class_ref is read, then reused
		/// on every later read.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		/// <summary>
		/// Each cb_ field keeps the delegate its Get...Handler method builds on first request, so
		/// later requests return the same delegate; each id_ field caches a Java method ID and
		/// stays IntPtr.Zero until its first lookup.
		/// </summary>
		static Delegate cb_getContentSize;
		static IntPtr id_getContentSize;
		static Delegate cb_getCopyright;
		static Delegate cb_setCopyright_Ljava_lang_String_;
		static IntPtr id_getCopyright;
		static IntPtr id_setCopyright_Ljava_lang_String_;
		static Delegate cb_getLanguage;
		static Delegate cb_setLanguage_Ljava_lang_String_;
		static IntPtr id_getLanguage;
		static IntPtr id_setLanguage_Ljava_lang_String_;
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;

		protected CopyrightBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register(".ctor", "()V", "")]
		public CopyrightBox() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this instance, so no
			// second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass the Java object is created from the subclass's own type,
				// so Java calls on it can reach the subclass's overrides.
				if (GetType() != typeof(CopyrightBox)) {
					SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
				// Setting the handle between StartCreateInstance and FinishCreateInstance ties the
				// Java object to this instance before the Java constructor runs, so calls made
				// during construction can find it.
				SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
			} finally {
			}
		}

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass("com/coremedia/iso/boxes/CopyrightBox", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the class that owns the bound Java methods;
		/// members below compare them with GetType() to choose a virtual or nonvirtual call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof(CopyrightBox); }
		}

		/// <summary>
		/// Connector named in the Register attribute on ContentSize; it wraps n_GetContentSize in a
		/// delegate on the first request and returns the cached one afterwards.
		/// </summary>
		static Delegate GetGetContentSizeHandler()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Java enters here when getContentSize runs on a managed subclass; DoNotTransfer leaves
		/// native__this owned by the caller, and reading the virtual ContentSize reaches the
		/// subclass's override.
		/// </summary>
		static long n_GetContentSize(IntPtr jnienv, IntPtr native__this)
		{
			CopyrightBox __this = Java.Lang.Object.GetObject<CopyrightBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		protected override long ContentSize {
			[Register("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID(class_ref, "getContentSize", "()J");
				try {
					// A subclass's Java override would call back into managed code, and a virtual
					// call from there could loop. The nonvirtual call runs the bound class's own
					// getContentSize instead, looking up its method ID on each call.
					if (GetType() == ThresholdType)
						return JNIEnv.CallLongMethod(Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate GetGetCopyrightHandler()
		{
			if (cb_getCopyright == null)
				cb_getCopyright = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetCopyright);
			return cb_getCopyright;
		}

		static IntPtr n_GetCopyright(IntPtr jnienv, IntPtr native__this)
		{
			CopyrightBox __this = Java.Lang.Object.GetObject<CopyrightBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is copied into a new Java string whose reference goes back to the
			// Java caller.
			return JNIEnv.NewString(__this.Copyright);
		}

		static Delegate GetSetCopyright_Ljava_lang_String_Handler()
		{
			if (cb_setCopyright_Ljava_lang_String_ == null)
				cb_setCopyright_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetCopyright_Ljava_lang_String_);
			return cb_setCopyright_Ljava_lang_String_;
		}

		static void n_SetCopyright_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CopyrightBox __this = Java.Lang.Object.GetObject<CopyrightBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer because the argument reference belongs to the Java caller; only its
			// characters are copied.
			string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Copyright = p0;
		}

		public virtual string Copyright {
			[Register("getCopyright", "()Ljava/lang/String;", "GetGetCopyrightHandler")]
			get {
				if (id_getCopyright == IntPtr.Zero)
					id_getCopyright = JNIEnv.GetMethodID(class_ref, "getCopyright", "()Ljava/lang/String;");
				try {
					// TransferLocalRef lets GetString release the local reference returned by the
					// call once its characters are copied.
					if (GetType() == ThresholdType)
						return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getCopyright), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getCopyright", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register("setCopyright", "(Ljava/lang/String;)V", "GetSetCopyright_Ljava_lang_String_Handler")]
			set {
				if (id_setCopyright_Ljava_lang_String_ == IntPtr.Zero)
					id_setCopyright_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "setCopyright", "(Ljava/lang/String;)V");
				IntPtr native_value = JNIEnv.NewString(value);
				try {
					if (GetType() == ThresholdType)
						JNIEnv.CallVoidMethod(Handle, id_setCopyright_Ljava_lang_String_, new JValue(native_value));
					else
						JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setCopyright", "(Ljava/lang/String;)V"), new JValue(native_value));
				} finally {
					// Runs whether the Java setter returns or throws, so the local reference made
					// from value is always freed.
					JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		static Delegate GetGetLanguageHandler()
		{
			if (cb_getLanguage == null)
				cb_getLanguage = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetLanguage);
			return cb_getLanguage;
		}

		static IntPtr n_GetLanguage(IntPtr jnienv, IntPtr native__this)
		{
			CopyrightBox __this = Java.Lang.Object.GetObject<CopyrightBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString(__this.Language);
		}

		static Delegate GetSetLanguage_Ljava_lang_String_Handler()
		{
			if (cb_setLanguage_Ljava_lang_String_ == null)
				cb_setLanguage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetLanguage_Ljava_lang_String_);
			return cb_setLanguage_Ljava_lang_String_;
		}

		static void n_SetLanguage_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CopyrightBox __this = Java.Lang.Object.GetObject<CopyrightBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Language = p0;
		}

		public virtual string Language {
			[Register("getLanguage", "()Ljava/lang/String;", "GetGetLanguageHandler")]
			get {
				if (id_getLanguage == IntPtr.Zero)
					id_getLanguage = JNIEnv.GetMethodID(class_ref, "getLanguage", "()Ljava/lang/String;");
				try {
					if (GetType() == ThresholdType)
						return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getLanguage), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getLanguage", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register("setLanguage", "(Ljava/lang/String;)V", "GetSetLanguage_Ljava_lang_String_Handler")]
			set {
				if (id_setLanguage_Ljava_lang_String_ == IntPtr.Zero)
					id_setLanguage_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "setLanguage", "(Ljava/lang/String;)V");
				IntPtr native_value = JNIEnv.NewString(value);
				try {
					if (GetType() == ThresholdType)
						JNIEnv.CallVoidMethod(Handle, id_setLanguage_Ljava_lang_String_, new JValue(native_value));
					else
						JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setLanguage", "(Ljava/lang/String;)V"), new JValue(native_value));
				} finally {
					JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Java enters here for _parseDetails on a managed subclass; the buffer is wrapped without
		/// taking over its reference and passed straight to the managed _parseDetails.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CopyrightBox __this = Java.Lang.Object.GetObject<CopyrightBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ByteBuffer p0 = Java.Lang.Object.GetObject<ByteBuffer>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails(p0);
		}

		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		static void n_GetContent_Ljava_nio_ByteBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CopyrightBox __this = Java.Lang.Object.GetObject<CopyrightBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ByteBuffer p0 = Java.Lang.Object.GetObject<ByteBuffer>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent(p0);
		}
	}
}
