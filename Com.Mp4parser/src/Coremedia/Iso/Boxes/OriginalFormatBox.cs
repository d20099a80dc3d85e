/*
 * Lets .NET code create a Java OriginalFormatBox and read or write its data format string. It also
 * lets Java call the managed getters, setter, content size, _parseDetails and GetContent through
 * static n_ entry points. The constructor builds the Java peer, class_ref caches the Java class in
 * java_class_handle, and each id_ field caches a method ID after its first lookup. Each
 * Get...Handler method builds its delegate once and returns that same delegate later; the Register
 * attributes name these handlers. Every member that calls Java compares GetType() with
 * ThresholdType. It calls virtually for this exact type and nonvirtually on this class for managed
 * subclasses.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Com.Googlecode.Mp4parser.Util;
using Java.Nio;
using Com.Coremedia.Iso;
using Com.Coremedia.Iso.Boxes;
using Java.IO;

namespace Com.Coremedia.Iso.Boxes
{
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/OriginalFormatBox", DoNotGenerateAcw=true)]
	public partial class OriginalFormatBox : Com.Googlecode.Mp4parser.AbstractBox {
		/// <summary>
		/// Filled by FindClass the first time class_ref is read, and reused afterwards by every
		/// instance.
		/// </summary>
		internal new static IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists, for subclasses and the runtime; transfer
		/// decides whether the JNI reference now belongs to this wrapper.
		/// </summary>
		protected OriginalFormatBox (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register(".ctor", "()V", "")]
		public OriginalFormatBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				
				// For a managed subclass, the Java instance is built from the subclass type so
				// Java sees that type, and the early return skips the base-class path.
				if (GetType () != typeof (OriginalFormatBox)) {
					SetHandle (
						Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
					Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The <init>()V method ID is looked up once and shared by later constructions.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}


		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/OriginalFormatBox", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (OriginalFormatBox); }
		}

		/// <summary>
		/// Cached on first request so Java gets the same delegate each time.
		/// </summary>
		static Delegate cb_getContentSize;
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			OriginalFormatBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.OriginalFormatBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		static IntPtr id_getContentSize;
		protected override long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					// Example: on an OriginalFormatBox itself the call dispatches through Java
					// normally; on a managed subclass it runs this class's Java getContentSize
					// directly and skips the subclass's override.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getDataFormat;
		static Delegate GetGetDataFormatHandler ()
		{
			if (cb_getDataFormat == null)
				cb_getDataFormat = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDataFormat);
			return cb_getDataFormat;
		}

		/// <summary>
		/// Called from Java: reads the managed DataFormat and returns it as a new Java string
		/// reference.
		/// </summary>
		static IntPtr n_GetDataFormat (IntPtr jnienv, IntPtr native__this)
		{
			OriginalFormatBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.OriginalFormatBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DataFormat);
		}

		static Delegate cb_setDataFormat_Ljava_lang_String_;
		static Delegate GetSetDataFormat_Ljava_lang_String_Handler ()
		{
			if (cb_setDataFormat_Ljava_lang_String_ == null)
				cb_setDataFormat_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDataFormat_Ljava_lang_String_);
			return cb_setDataFormat_Ljava_lang_String_;
		}

		/// <summary>
		/// Called from Java: converts the Java string to a managed string without taking its
		/// reference, then assigns it through the managed setter.
		/// </summary>
		static void n_SetDataFormat_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			OriginalFormatBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.OriginalFormatBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DataFormat = p0;
		}

		static IntPtr id_getDataFormat;
		static IntPtr id_setDataFormat_Ljava_lang_String_;
		public virtual string DataFormat {
			[Register ("getDataFormat", "()Ljava/lang/String;", "GetGetDataFormatHandler")]
			get {
				if (id_getDataFormat == IntPtr.Zero)
					id_getDataFormat = JNIEnv.GetMethodID (class_ref, "getDataFormat", "()Ljava/lang/String;");
				try {
					// TransferLocalRef lets GetString release the local reference returned by the
					// Java call once it has been turned into a .NET string.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDataFormat), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDataFormat", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setDataFormat", "(Ljava/lang/String;)V", "GetSetDataFormat_Ljava_lang_String_Handler")]
			set {
				if (id_setDataFormat_Ljava_lang_String_ == IntPtr.Zero)
					id_setDataFormat_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDataFormat", "(Ljava/lang/String;)V");
				// The Java string made from value is a local reference that this setter owns and
				// must release.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// setDataFormat takes one argument, so the array holds exactly the string
					// reference.
					JValue[] __args = new JValue [1];
					__args [0] = new JValue (native_value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setDataFormat_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDataFormat", "(Ljava/lang/String;)V"), __args);
				} finally {
					// Runs even if the Java call throws, so each set releases the local reference
					// it made.
					JNIEnv.DeleteLocalRef (native_value);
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
		/// Wraps the box and the buffer without taking their references, then runs the managed
		/// _parseDetails on them.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			OriginalFormatBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.OriginalFormatBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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

		/// <summary>
		/// Same pattern as the _parseDetails entry point, forwarding the wrapped buffer to
		/// GetContent.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			OriginalFormatBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.OriginalFormatBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}

		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
	}
}
