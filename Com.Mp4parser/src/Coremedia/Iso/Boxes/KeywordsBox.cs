/*
 * Binds a Java box that holds a language string and an array of keyword strings. It exposes them
 * as the Language property and the GetKeywords/SetKeywords pair, along with the box's content
 * size. Managed calls go out through JNI using a class reference and method IDs cached in static
 * fields, and strings and string arrays are converted between managed and Java form on every call.
 * The static n_ callbacks serve the other direction, letting Java reach managed overrides,
 * including those that parse from a ByteBuffer and write content to one. Each wrapper makes a
 * nonvirtual call when the instance is a managed subclass and a virtual one otherwise.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes
{
	[Register ("com/coremedia/iso/boxes/KeywordsBox", DoNotGenerateAcw = true)]
	public partial class KeywordsBox : Com.Googlecode.Mp4parser.AbstractFullBox
	{
		/// <summary>
		/// Filled by JNIEnv.FindClass on the first read of class_ref and then reused.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// IDs begin at IntPtr.Zero and are resolved once on first use; the cb_ delegates are
		/// likewise built once, by their handler methods.
		/// </summary>
		static IntPtr id_ctor;
		static Delegate cb_getContentSize;
		static IntPtr id_getContentSize;
		static Delegate cb_getLanguage;
		static Delegate cb_setLanguage_Ljava_lang_String_;
		static IntPtr id_getLanguage;
		static IntPtr id_setLanguage_Ljava_lang_String_;
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
		static Delegate cb_getKeywords;
		static IntPtr id_getKeywords;
		static Delegate cb_setKeywords_arrayLjava_lang_String_;
		static IntPtr id_setKeywords_arrayLjava_lang_String_;

		/// <summary>
		/// Wraps an existing Java object; transfer decides whether its reference now belongs to
		/// this wrapper.
		/// </summary>
		protected KeywordsBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public KeywordsBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer already exists, no new Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created through its own generated Java class so that Java
				// dispatch reaches its overrides.
				if (GetType () != typeof (KeywordsBox)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
					return;
				}

				// For this exact type the cached no-argument Java constructor is used.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
			} finally {
			}
		}

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/coremedia/iso/boxes/KeywordsBox", ref java_class_handle); }
		}

		/// <summary>
		/// The wrappers compare GetType() with ThresholdType to choose the call path and use
		/// ThresholdClass for nonvirtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (KeywordsBox); }
		}

		static Delegate GetGetContentSizeHandler ()
		{
			// The runtime asks for this delegate only when Java must call a managed override of
			// getContentSize.
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, long> (n_GetContentSize));
			return cb_getContentSize;
		}

		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			KeywordsBox __this = Java.Lang.Object.GetObject<KeywordsBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		/// <summary>
		/// Read-only here; the content size arrives as a Java long (J), so no narrowing happens on
		/// the way.
		/// </summary>
		protected override long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					// A subclass gets a nonvirtual call so that its override's base call reaches
					// Java's getContentSize instead of looping back.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getContentSize);
					return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate GetGetLanguageHandler ()
		{
			if (cb_getLanguage == null)
				cb_getLanguage = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetLanguage));
			return cb_getLanguage;
		}

		static IntPtr n_GetLanguage (IntPtr jnienv, IntPtr native__this)
		{
			KeywordsBox __this = Java.Lang.Object.GetObject<KeywordsBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java expects a string object back, so the managed string is turned into a new Java
			// string.
			return JNIEnv.NewString (__this.Language);
		}

		static Delegate GetSetLanguage_Ljava_lang_String_Handler ()
		{
			if (cb_setLanguage_Ljava_lang_String_ == null)
				cb_setLanguage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetLanguage_Ljava_lang_String_));
			return cb_setLanguage_Ljava_lang_String_;
		}

		static void n_SetLanguage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			KeywordsBox __this = Java.Lang.Object.GetObject<KeywordsBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java string is read into a managed string, and DoNotTransfer leaves its
			// reference with the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Language = p0;
		}

		public virtual string Language {
			[Register ("getLanguage", "()Ljava/lang/String;", "GetGetLanguageHandler")]
			get {
				if (id_getLanguage == IntPtr.Zero)
					id_getLanguage = JNIEnv.GetMethodID (class_ref, "getLanguage", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getLanguage), JniHandleOwnership.TransferLocalRef);
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLanguage", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setLanguage", "(Ljava/lang/String;)V", "GetSetLanguageHandler")]
			set {
				if (id_setLanguage_Ljava_lang_String_ == IntPtr.Zero)
					id_setLanguage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLanguage", "(Ljava/lang/String;)V");
				// The conversion is done once, before the type check, so both call paths pass the
				// same Java string.
				IntPtr native_value = JNIEnv.NewString (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setLanguage_Ljava_lang_String_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLanguage", "(Ljava/lang/String;)V"), new JValue (native_value));
			}
		}

		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n__parseDetails_Ljava_nio_ByteBuffer_));
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			KeywordsBox __this = Java.Lang.Object.GetObject<KeywordsBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java ByteBuffer is wrapped without taking over its reference, since the Java
			// caller still owns it.
			Java.Nio.ByteBuffer p0 = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}

		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_GetContent_Ljava_nio_ByteBuffer_));
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			KeywordsBox __this = Java.Lang.Object.GetObject<KeywordsBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Nio.ByteBuffer p0 = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed GetContent, which may be an override, receives the caller's buffer to
			// write into.
			__this.GetContent (p0);
		}

		static Delegate GetGetKeywordsHandler ()
		{
			if (cb_getKeywords == null)
				cb_getKeywords = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetKeywords));
			return cb_getKeywords;
		}

		static IntPtr n_GetKeywords (IntPtr jnienv, IntPtr native__this)
		{
			KeywordsBox __this = Java.Lang.Object.GetObject<KeywordsBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed array from GetKeywords becomes a new Java String[] for the caller.
			return JNIEnv.NewArray (__this.GetKeywords ());
		}

		[Register ("getKeywords", "()[Ljava/lang/String;", "GetGetKeywordsHandler")]
		public virtual string[] GetKeywords ()
		{
			if (id_getKeywords == IntPtr.Zero)
				id_getKeywords = JNIEnv.GetMethodID (class_ref, "getKeywords", "()[Ljava/lang/String;");
			try {
				if (GetType () == ThresholdType)
					return (string[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getKeywords), JniHandleOwnership.TransferLocalRef, typeof (string));
				return (string[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getKeywords", "()[Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
			}
		}

		static Delegate GetSetKeywords_arrayLjava_lang_String_Handler ()
		{
			if (cb_setKeywords_arrayLjava_lang_String_ == null)
				cb_setKeywords_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetKeywords_arrayLjava_lang_String_));
			return cb_setKeywords_arrayLjava_lang_String_;
		}

		static void n_SetKeywords_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			KeywordsBox __this = Java.Lang.Object.GetObject<KeywordsBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java array is copied into a managed string[] before the override runs.
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			__this.SetKeywords (p0);
			// The override may edit elements of the managed copy, so those edits are copied back
			// into the caller's Java array. A null array has nothing to copy back.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		[Register ("setKeywords", "([Ljava/lang/String;)V", "GetSetKeywords_arrayLjava_lang_String_Handler")]
		public virtual unsafe void SetKeywords (string[] p0)
		{
			if (id_setKeywords_arrayLjava_lang_String_ == IntPtr.Zero)
				id_setKeywords_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setKeywords", "([Ljava/lang/String;)V");
			// The managed array is converted into a new Java String[] before either call path
			// runs.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// Virtual call for this exact type, nonvirtual call for a subclass, so an override
			// calling base does not re-enter itself.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setKeywords_arrayLjava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setKeywords", "([Ljava/lang/String;)V"), new JValue (native_p0));
		}
	}
}
