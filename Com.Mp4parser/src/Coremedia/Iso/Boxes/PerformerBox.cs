/*
 * Exposes a Java full-box object to managed code. Construction, content size, language and
 * performer are forwarded through JNI to the Java class, and static n_ callbacks let Java reach
 * managed overrides of those same members. Method IDs and callback delegates are looked up on
 * first use and kept in static fields. Each property accessor makes a virtual call when the
 * object's type is exactly PerformerBox, and a nonvirtual call on this class's Java method when it
 * is a managed subclass.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {
	[global::Android.Runtime.RegisterAttribute ("com/coremedia/iso/boxes/PerformerBox", DoNotGenerateAcw=true)]
	public partial class PerformerBox : global::Com.Googlecode.Mp4parser.AbstractFullBox {
		/// <summary>
		/// Holds the Java class reference once FindClass has resolved it. class_ref passes the
		/// field by ref, so the lookup runs only while the field is still zero.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/PerformerBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether the new wrapper takes
		/// over that reference.
		/// </summary>
		protected PerformerBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID of the Java no-argument constructor, resolved on the first direct construction
		/// and reused after that.
		/// </summary>
		static IntPtr id_ctor;
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public PerformerBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already bound, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own peer class, so creation goes
				// by GetType() rather than by this class's constructor ID.
				if (GetType () != typeof (PerformerBox)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// For the exact type, the constructor ID is resolved once. StartCreateInstance
				// then allocates the object, FinishCreateInstance runs the constructor, and
				// TransferLocalRef hands the local reference to this wrapper.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the class whose Java methods this wrapper binds;
		/// the accessors compare GetType() against ThresholdType to choose how to call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PerformerBox); }
		}

		/// <summary>
		/// Delegate for Java's call into managed getContentSize. The handler named in the Register
		/// attribute below creates it once, and it is reused after that.
		/// </summary>
		static Delegate cb_getContentSize;
#pragma warning disable 0169
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Entry point from Java: finds the managed peer for the Java this without taking over its
		/// reference and returns its ContentSize, so a managed override is what answers.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.PerformerBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.PerformerBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}
#pragma warning restore 0169

		static IntPtr id_getContentSize;
		protected override unsafe long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {

					// A managed subclass gets a nonvirtual call on this class's Java method. A
					// virtual call would reach the subclass's Java override, which routes back
					// into the managed override and would loop whenever that override calls base.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getLanguage;
#pragma warning disable 0169
		static Delegate GetGetLanguageHandler ()
		{
			if (cb_getLanguage == null)
				cb_getLanguage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLanguage);
			return cb_getLanguage;
		}

		/// <summary>
		/// Copies the managed Language into a new Java string local reference, which becomes the
		/// return value to Java.
		/// </summary>
		static IntPtr n_GetLanguage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.PerformerBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.PerformerBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Language);
		}
#pragma warning restore 0169

		static Delegate cb_setLanguage_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetLanguage_Ljava_lang_String_Handler ()
		{
			if (cb_setLanguage_Ljava_lang_String_ == null)
				cb_setLanguage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLanguage_Ljava_lang_String_);
			return cb_setLanguage_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the Java string without taking ownership, because the Java caller still owns that
		/// reference, then assigns it through the managed setter.
		/// </summary>
		static void n_SetLanguage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.PerformerBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.PerformerBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Language = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getLanguage;
		static IntPtr id_setLanguage_Ljava_lang_String_;
		/// <summary>
		/// Language has no managed storage; each get or set is a JNI call on the Java object.
		/// </summary>
		public virtual unsafe string Language {
			[Register ("getLanguage", "()Ljava/lang/String;", "GetGetLanguageHandler")]
			get {
				if (id_getLanguage == IntPtr.Zero)
					id_getLanguage = JNIEnv.GetMethodID (class_ref, "getLanguage", "()Ljava/lang/String;");
				try {

					// GetString with TransferLocalRef converts the returned Java string and
					// releases its local reference.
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
				// The value is copied into a new Java string local reference, and the finally
				// block deletes it whether or not the call throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// The single JValue argument lives on the stack for the duration of this call
					// only.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setLanguage_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLanguage", "(Ljava/lang/String;)V"), __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getPerformer;
#pragma warning disable 0169
		static Delegate GetGetPerformerHandler ()
		{
			if (cb_getPerformer == null)
				cb_getPerformer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPerformer);
			return cb_getPerformer;
		}

		static IntPtr n_GetPerformer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.PerformerBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.PerformerBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Performer);
		}
#pragma warning restore 0169

		static Delegate cb_setPerformer_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPerformer_Ljava_lang_String_Handler ()
		{
			if (cb_setPerformer_Ljava_lang_String_ == null)
				cb_setPerformer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPerformer_Ljava_lang_String_);
			return cb_setPerformer_Ljava_lang_String_;
		}

		static void n_SetPerformer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.PerformerBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.PerformerBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Performer = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getPerformer;
		static IntPtr id_setPerformer_Ljava_lang_String_;
		/// <summary>
		/// Performer follows the same pattern as Language: a Java string fetched or stored on each
		/// access, with local references released afterwards.
		/// </summary>
		public virtual unsafe string Performer {
			[Register ("getPerformer", "()Ljava/lang/String;", "GetGetPerformerHandler")]
			get {
				if (id_getPerformer == IntPtr.Zero)
					id_getPerformer = JNIEnv.GetMethodID (class_ref, "getPerformer", "()Ljava/lang/String;");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getPerformer), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPerformer", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setPerformer", "(Ljava/lang/String;)V", "GetSetPerformer_Ljava_lang_String_Handler")]
			set {
				if (id_setPerformer_Ljava_lang_String_ == IntPtr.Zero)
					id_setPerformer_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setPerformer", "(Ljava/lang/String;)V");
				// As in the Language setter, this local reference is freed in the finally block
				// below.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setPerformer_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPerformer", "(Ljava/lang/String;)V"), __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Delegate through which Java hands a ByteBuffer to the managed _parseDetails; it is
		/// created once and cached.
		/// </summary>
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.PerformerBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.PerformerBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The ByteBuffer is wrapped with DoNotTransfer because the Java caller keeps ownership
			// of it.
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}
#pragma warning restore 0169

		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Forwards Java's getContent call with its ByteBuffer to the managed GetContent; nothing
		/// is returned to Java.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.PerformerBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.PerformerBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}
#pragma warning restore 0169

		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
	}
}
