/*
 * Binds the Java class com/coremedia/iso/boxes/FileTypeBox to managed code through JNI, exposing
 * its major brand, minor version, compatible brands and content size as properties. Each managed
 * member looks up a Java method ID once, caches it in a static field, and calls the Java object
 * held in Handle. The static n_ methods run the other way: Java calls them through delegates
 * returned by the Get…Handler methods named in each Register attribute, and they forward to the
 * managed members. A Java peer must exist before any property is used, which the parameterless
 * constructor ensures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='FileTypeBox']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/FileTypeBox", DoNotGenerateAcw=true)]
	public partial class FileTypeBox : global::Com.Googlecode.Mp4parser.AbstractBox {
		/// <summary>
		/// Hides the base class's field of the same name so this type caches its own Java class
		/// handle; class_ref fills it on first lookup.
		/// </summary>
		internal new static IntPtr java_class_handle;

		static IntPtr id_ctor_Ljava_lang_String_JLjava_util_List_;
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='FileTypeBox']/constructor[@name='FileTypeBox' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public FileTypeBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already attached, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;


			try {
				// For a managed subclass, the instance is created from the runtime type rather
				// than from FileTypeBox's class, so the Java object matches the subclass; the
				// "()V" signature selects the no-argument Java constructor.
				if (GetType () != typeof (FileTypeBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is resolved only on first use and reused by every later
				// construction.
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
		/// Every method-ID lookup and the ThresholdClass override go through this property, so they
		/// all resolve against the same Java class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/FileTypeBox", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FileTypeBox); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes ownership
		/// of that reference.
		/// </summary>
		protected FileTypeBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_getCompatibleBrands;
		static Delegate cb_setCompatibleBrands_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is built on first request and kept in a static field, so the same instance
		/// stays reachable for as long as Java may call it.
		/// </summary>
		static Delegate GetGetCompatibleBrandsHandler ()
		{
			if (cb_getCompatibleBrands == null)
				cb_getCompatibleBrands = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCompatibleBrands);
			return cb_getCompatibleBrands;
		}

		/// <summary>
		/// Called from Java; the managed wrapper is fetched without taking ownership of
		/// native__this, and the managed list is turned into a new Java list reference that is
		/// returned to the caller.
		/// </summary>
		static IntPtr n_GetCompatibleBrands (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.FileTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.FileTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.CompatibleBrands);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetCompatibleBrands_Ljava_util_List_Handler ()
		{
			if (cb_setCompatibleBrands_Ljava_util_List_ == null)
				cb_setCompatibleBrands_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCompatibleBrands_Ljava_util_List_);
			return cb_setCompatibleBrands_Ljava_util_List_;
		}

		static void n_SetCompatibleBrands_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.FileTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.FileTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java list is wrapped without taking ownership of native_p0, because that
			// reference belongs to the Java caller.
			global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CompatibleBrands = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getCompatibleBrands;
		static IntPtr id_setCompatibleBrands_Ljava_util_List_;
		/// <summary>
		/// Both the getter and the setter are bound here. The setter callback calls the
		/// CompatibleBrands setter.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<string> CompatibleBrands {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='FileTypeBox']/method[@name='getCompatibleBrands' and count(parameter)=0]"
			[Register ("getCompatibleBrands", "()Ljava/util/List;", "GetGetCompatibleBrandsHandler")]
			get {
				if (id_getCompatibleBrands == IntPtr.Zero)
					id_getCompatibleBrands = JNIEnv.GetMethodID (class_ref, "getCompatibleBrands", "()Ljava/util/List;");
				try {

					// When the object is exactly a FileTypeBox, an ordinary virtual call is made.
					// For a managed subclass, say MyBox, GetType() is MyBox, so the call is made
					// non-virtually on FileTypeBox's Java class. This runs the Java implementation
					// instead of dispatching back into a managed override, which could call this
					// getter again without end.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getCompatibleBrands), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCompatibleBrands", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='FileTypeBox']/method[@name='setCompatibleBrands' and count(parameter)=1]"
			[Register ("setCompatibleBrands", "(Ljava/util/List;)V", "GetSetCompatibleBrands_Ljava_util_List_Handler")]
			set {
				if (id_setCompatibleBrands_Ljava_util_List_ == IntPtr.Zero)
					id_setCompatibleBrands_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setCompatibleBrands", "(Ljava/util/List;)V");
				// The managed list is turned into a local Java reference before the call; the
				// finally block releases it.
				IntPtr native_value = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (value);
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setCompatibleBrands_Ljava_util_List_, new JValue (native_value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCompatibleBrands", "(Ljava/util/List;)V"), new JValue (native_value));
				} finally {
					// Runs even if the Java call throws, so each set releases its one local
					// reference instead of leaving it in the thread's local-reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getContentSize;
#pragma warning disable 0169
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Lets Java read the size through the managed ContentSize, so an override in a subclass is
		/// what Java sees.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.FileTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.FileTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}
#pragma warning restore 0169

		static IntPtr id_getContentSize;
		/// <summary>
		/// Overrides the base member; the getter follows the same exact-type or non-virtual rule as
		/// CompatibleBrands.
		/// </summary>
		protected override unsafe long ContentSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='FileTypeBox']/method[@name='getContentSize' and count(parameter)=0]"
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getMajorBrand;
		static Delegate cb_setMajorBrand_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetMajorBrandHandler ()
		{
			if (cb_getMajorBrand == null)
				cb_getMajorBrand = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMajorBrand);
			return cb_getMajorBrand;
		}

		static IntPtr n_GetMajorBrand (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.FileTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.FileTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is converted into a new Java string reference that is handed back
			// to the Java caller.
			return JNIEnv.NewString (__this.MajorBrand);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetMajorBrand_Ljava_lang_String_Handler ()
		{
			if (cb_setMajorBrand_Ljava_lang_String_ == null)
				cb_setMajorBrand_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMajorBrand_Ljava_lang_String_);
			return cb_setMajorBrand_Ljava_lang_String_;
		}

		static void n_SetMajorBrand_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.FileTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.FileTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string without taking ownership of
			// native_p0.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.MajorBrand = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getMajorBrand;
		static IntPtr id_setMajorBrand_Ljava_lang_String_;
		/// <summary>
		/// As with CompatibleBrands, the setter callback calls the setter this property declares
		/// here.
		/// </summary>
		public virtual unsafe string MajorBrand {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='FileTypeBox']/method[@name='getMajorBrand' and count(parameter)=0]"
			[Register ("getMajorBrand", "()Ljava/lang/String;", "GetGetMajorBrandHandler")]
			get {
				if (id_getMajorBrand == IntPtr.Zero)
					id_getMajorBrand = JNIEnv.GetMethodID (class_ref, "getMajorBrand", "()Ljava/lang/String;");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getMajorBrand), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMajorBrand", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='FileTypeBox']/method[@name='setMajorBrand' and count(parameter)=1]"
			[Register ("setMajorBrand", "(Ljava/lang/String;)V", "GetSetMajorBrand_Ljava_lang_String_Handler")]
			set {
				if (id_setMajorBrand_Ljava_lang_String_ == IntPtr.Zero)
					id_setMajorBrand_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setMajorBrand", "(Ljava/lang/String;)V");
				// A Java string is created from value for the call and released in the finally
				// block.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setMajorBrand_Ljava_lang_String_, new JValue (native_value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMajorBrand", "(Ljava/lang/String;)V"), new JValue (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getMinorVersion;
		static Delegate cb_setMinorVersion_I;
#pragma warning disable 0169
		static Delegate GetGetMinorVersionHandler ()
		{
			if (cb_getMinorVersion == null)
				cb_getMinorVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetMinorVersion);
			return cb_getMinorVersion;
		}

		/// <summary>
		/// Returns a long, matching the "()J" signature of getMinorVersion.
		/// </summary>
		static long n_GetMinorVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.FileTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.FileTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MinorVersion;
		}
#pragma warning restore 0169

		static IntPtr id_getMinorVersion;
		/// <summary>
		/// Read-only here; the value is written through SetMinorVersion, which takes an int rather
		/// than a long.
		/// </summary>
		public virtual unsafe long MinorVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='FileTypeBox']/method[@name='getMinorVersion' and count(parameter)=0]"
			[Register ("getMinorVersion", "()J", "GetGetMinorVersionHandler")]
			get {
				if (id_getMinorVersion == IntPtr.Zero)
					id_getMinorVersion = JNIEnv.GetMethodID (class_ref, "getMinorVersion", "()J");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getMinorVersion);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMinorVersion", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Forwards a Java ByteBuffer to the managed _parseDetails. The buffer is wrapped without
		/// taking ownership, so the Java caller keeps its reference.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.FileTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.FileTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Same forwarding as the _parseDetails callback, but it calls GetContent with the wrapped
		/// buffer.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.FileTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.FileTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}
#pragma warning restore 0169

		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;

#pragma warning disable 0169
		static Delegate GetSetMinorVersion_IHandler ()
		{
			if (cb_setMinorVersion_I == null)
				cb_setMinorVersion_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMinorVersion_I);
			return cb_setMinorVersion_I;
		}

		/// <summary>
		/// Java's int argument arrives as p0 and goes to the managed SetMinorVersion, so a subclass
		/// override of that method is the one Java reaches.
		/// </summary>
		static void n_SetMinorVersion_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.FileTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.FileTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMinorVersion (p0);
		}

		/// <summary>
		/// Passes p0 as a Java int; for example SetMinorVersion(512) sends new JValue(512) to
		/// setMinorVersion(I)V. For a managed subclass it uses the same non-virtual path as the
		/// property getters.
		/// </summary>
		[Register ("setMinorVersion", "(I)V", "GetSetMinorVersion_IHandler")]
		public virtual unsafe void SetMinorVersion (int p0)
		{
			if (id_setMinorVersion_I == IntPtr.Zero)
				id_setMinorVersion_I = JNIEnv.GetMethodID (class_ref, "setMinorVersion", "(I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setMinorVersion_I, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMinorVersion", "(I)V"), new JValue (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Being static, this field is set before any use no matter where it is declared; it is
		/// filled on the first SetMinorVersion call.
		/// </summary>
		static IntPtr id_setMinorVersion_I;
	}
}
