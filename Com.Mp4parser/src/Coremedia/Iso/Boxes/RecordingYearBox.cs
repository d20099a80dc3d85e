/*
 * Exposes the Java RecordingYearBox class to .NET through JNI, so managed code can create the box
 * and read or write its integer recording year and its content size. It uses the same scheme as
 * the other box bindings. JNI method IDs are cached in static fields, and calls are virtual for
 * the exact type but non-virtual for managed subclasses so overrides cannot recurse. Static
 * handler getters cache delegates over n_ methods, which route Java calls back to the managed
 * peer.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RecordingYearBox']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/RecordingYearBox", DoNotGenerateAcw=true)]
	public partial class RecordingYearBox : global::Com.Googlecode.Mp4parser.AbstractFullBox {

		/// <summary>
		/// Per-class JNI class reference, filled on first use by FindClass through class_ref.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/RecordingYearBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used as the target class for non-virtual calls made on behalf of managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RecordingYearBox); }
		}

		/// <summary>
		/// Wraps an already existing Java RecordingYearBox. The transfer argument tells whether
		/// this peer takes over the JNI reference.
		/// </summary>
		protected RecordingYearBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RecordingYearBox']/constructor[@name='RecordingYearBox' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public RecordingYearBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already bound, so constructing from Java does
			// not create a second object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A subclass needs a Java object of its own Java type for its overrides to be
				// reachable. The exact type uses the cached constructor ID instead.
				if (GetType () != typeof (RecordingYearBox)) {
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
				// The handle is registered before the Java constructor runs, so callbacks made
				// during construction find this peer.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_getContentSize;
		static IntPtr id_getContentSize;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RecordingYearBox']/method[@name='getContentSize' and count(parameter)=0]"
		protected override long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					// Virtual call only for the exact type. Otherwise RecordingYearBox's Java
					// getContentSize is called non-virtually, so a subclass calling
					// base.ContentSize does not loop back into itself.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.RecordingYearBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RecordingYearBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		static Delegate cb_getRecordingYear;
		static IntPtr id_getRecordingYear;
		static Delegate cb_setRecordingYear_I;
		static IntPtr id_setRecordingYear_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RecordingYearBox']/method[@name='getRecordingYear' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='RecordingYearBox']/method[@name='setRecordingYear' and count(parameter)=1 and parameter[1][@type='int']]"
		public virtual unsafe int RecordingYear {
			[Register ("getRecordingYear", "()I", "GetGetRecordingYearHandler")]
			get {
				if (id_getRecordingYear == IntPtr.Zero)
					id_getRecordingYear = JNIEnv.GetMethodID (class_ref, "getRecordingYear", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getRecordingYear);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRecordingYear", "()I"));
				} finally {
				}
			}
			[Register ("setRecordingYear", "(I)V", "GetSetRecordingYear_IHandler")]
			set {
				if (id_setRecordingYear_I == IntPtr.Zero)
					id_setRecordingYear_I = JNIEnv.GetMethodID (class_ref, "setRecordingYear", "(I)V");
				// The int goes to Java directly inside a JValue. Unlike the string setters, no
				// local reference is created and nothing needs to be released afterwards.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setRecordingYear_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRecordingYear", "(I)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Creates the callback delegate once and holds it statically so native code keeps a live
		/// target.
		/// </summary>
		static Delegate GetGetRecordingYearHandler ()
		{
			if (cb_getRecordingYear == null)
				cb_getRecordingYear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRecordingYear);
			return cb_getRecordingYear;
		}

		static int n_GetRecordingYear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.RecordingYearBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RecordingYearBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads through the virtual property so that a managed override decides the value Java
			// receives.
			return __this.RecordingYear;
		}

		static Delegate GetSetRecordingYear_IHandler ()
		{
			if (cb_setRecordingYear_I == null)
				cb_setRecordingYear_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRecordingYear_I);
			return cb_setRecordingYear_I;
		}

		/// <summary>
		/// Java passes the int by value, so it is assigned directly through the property, running
		/// any override of the setter.
		/// </summary>
		static void n_SetRecordingYear_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.RecordingYearBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RecordingYearBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RecordingYear = p0;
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
		/// Wraps the Java ByteBuffer without taking its reference, then calls _parseDetails on the
		/// managed instance.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.RecordingYearBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RecordingYearBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
		/// Routes a Java getContent(ByteBuffer) call to the managed GetContent, with both
		/// references left owned by Java.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.RecordingYearBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.RecordingYearBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}
	}
}
