/*
 * Binds a Java sample entry class to a managed class with three string properties, each with a
 * getter and a setter that call the Java accessors through JNI. It also has callbacks that let
 * Java reach managed GetBox and Parse. The constructor creates the Java object. For a managed
 * subclass, it creates an instance of that subclass's own Java class, so calls from Java come back
 * to managed overrides. Method IDs and callback delegates are kept in static fields and filled on
 * first use. Every call compares GetType() with ThresholdType: an exact match makes a virtual Java
 * call, and a subclass makes a nonvirtual call on ThresholdClass.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Mp4parser.Iso14496.Part30
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mp4parser.iso14496.part30']/class[@name='XMLSubtitleSampleEntry']"
	[global::Android.Runtime.Register ("com/mp4parser/iso14496/part30/XMLSubtitleSampleEntry", DoNotGenerateAcw=true)]
	public partial class XMLSubtitleSampleEntry : global::Com.Coremedia.Iso.Boxes.Sampleentry.AbstractSampleEntry {
		/// <summary>
		/// JNI class reference that FindClass fills through the ref parameter on first access. The
		/// new modifier hides the base class field of the same name, so this class keeps its own.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mp4parser/iso14496/part30/XMLSubtitleSampleEntry", ref java_class_handle);
			}
		}

		/// <summary>
		/// Both members feed the exact-type test that picks virtual or nonvirtual Java calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (XMLSubtitleSampleEntry); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer states whether
		/// the peer takes ownership of the reference.
		/// </summary>
		protected XMLSubtitleSampleEntry (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>
		/// JNI ID of the Java no-argument constructor; it is used only when the exact type is being
		/// constructed.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.mp4parser.iso14496.part30']/class[@name='XMLSubtitleSampleEntry']/constructor[@name='XMLSubtitleSampleEntry' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe XMLSubtitleSampleEntry () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor received a zero handle, so no Java object exists yet; if a
			// handle is already set when this body runs, the constructor returns without creating
			// a second object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass gets an instance of its own Java class, found from GetType(),
				// so that Java calls to overridden members come back to managed code; "()V"
				// selects that class's no-argument constructor.
				if (GetType () != typeof (XMLSubtitleSampleEntry)) {
					// Creation is done in two steps. StartCreateInstance allocates the Java object
					// without running its constructor, and SetHandle binds the object to this
					// peer. FinishCreateInstance then runs the constructor, so any callback made
					// during Java construction already finds the managed peer.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The exact-type path uses the cached constructor ID on the bound class.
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
		/// Callback delegates (cb_) and JNI method IDs (id_) for each bound getter, setter and
		/// method; they stay empty until first use.
		/// </summary>
		static Delegate cb_getAuxiliaryMimeTypes;
		static Delegate cb_setAuxiliaryMimeTypes_Ljava_lang_String_;
		static IntPtr id_getAuxiliaryMimeTypes;
		static IntPtr id_setAuxiliaryMimeTypes_Ljava_lang_String_;
		static Delegate cb_getNamespace;
		static Delegate cb_setNamespace_Ljava_lang_String_;
		static IntPtr id_getNamespace;
		static IntPtr id_setNamespace_Ljava_lang_String_;
		static Delegate cb_getSchemaLocation;
		static Delegate cb_setSchemaLocation_Ljava_lang_String_;
		static IntPtr id_getSchemaLocation;
		static IntPtr id_setSchemaLocation_Ljava_lang_String_;
		static Delegate cb_getBox_Ljava_nio_channels_WritableByteChannel_;
		static IntPtr id_getBox_Ljava_nio_channels_WritableByteChannel_;
		static Delegate cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
		static IntPtr id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;

		/// <summary>
		/// Connector named in the Register attribute on the AuxiliaryMimeTypes getter; it creates
		/// the delegate once and reuses it afterwards.
		/// </summary>
		static Delegate GetGetAuxiliaryMimeTypesHandler ()
		{
			if (cb_getAuxiliaryMimeTypes == null)
				cb_getAuxiliaryMimeTypes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAuxiliaryMimeTypes);
			return cb_getAuxiliaryMimeTypes;
		}

		/// <summary>
		/// Java-to-managed getter callback: it resolves the peer without taking the caller's
		/// reference, reads the possibly overridden property, and returns the value as a new Java
		/// string.
		/// </summary>
		static IntPtr n_GetAuxiliaryMimeTypes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.AuxiliaryMimeTypes);
		}

		static Delegate GetSetAuxiliaryMimeTypes_Ljava_lang_String_Handler ()
		{
			if (cb_setAuxiliaryMimeTypes_Ljava_lang_String_ == null)
				cb_setAuxiliaryMimeTypes_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAuxiliaryMimeTypes_Ljava_lang_String_);
			return cb_setAuxiliaryMimeTypes_Ljava_lang_String_;
		}

		/// <summary>
		/// Setter callback: it reads the string argument with DoNotTransfer because the reference
		/// belongs to the Java caller. It then assigns through the property, so a managed
		/// override's setter runs.
		/// </summary>
		static void n_SetAuxiliaryMimeTypes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AuxiliaryMimeTypes = p0;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mp4parser.iso14496.part30']/class[@name='XMLSubtitleSampleEntry']/method[@name='getAuxiliaryMimeTypes' and count(parameter)=0]"
		public virtual unsafe string AuxiliaryMimeTypes {
			[Register ("getAuxiliaryMimeTypes", "()Ljava/lang/String;", "GetGetAuxiliaryMimeTypesHandler")]
			get {
				if (id_getAuxiliaryMimeTypes == IntPtr.Zero)
					id_getAuxiliaryMimeTypes = JNIEnv.GetMethodID (class_ref, "getAuxiliaryMimeTypes", "()Ljava/lang/String;");
				try {

					// The exact type calls virtually; a subclass calls this class's
					// getAuxiliaryMimeTypes nonvirtually, so that a base call from an override
					// does not loop back through Java.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAuxiliaryMimeTypes), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAuxiliaryMimeTypes", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setAuxiliaryMimeTypes", "(Ljava/lang/String;)V", "GetSetAuxiliaryMimeTypes_Ljava_lang_String_Handler")]
			set {
				if (id_setAuxiliaryMimeTypes_Ljava_lang_String_ == IntPtr.Zero)
					id_setAuxiliaryMimeTypes_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAuxiliaryMimeTypes", "(Ljava/lang/String;)V");
				// NewString creates a Java string local reference for the value. The reference
				// must live until the call returns, so it is deleted only in the finally block.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// One JValue holds the single argument; it lives on the stack and is valid
					// only during this call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setAuxiliaryMimeTypes_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAuxiliaryMimeTypes", "(Ljava/lang/String;)V"), __args);
				} finally {
					// Deleting in finally releases the string reference even when the Java call
					// throws; otherwise local references would build up until the native frame
					// returns.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate GetGetNamespaceHandler ()
		{
			if (cb_getNamespace == null)
				cb_getNamespace = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNamespace);
			return cb_getNamespace;
		}

		/// <summary>
		/// Same callback shape as the other getters, here for getNamespace.
		/// </summary>
		static IntPtr n_GetNamespace (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Namespace);
		}

		static Delegate GetSetNamespace_Ljava_lang_String_Handler ()
		{
			if (cb_setNamespace_Ljava_lang_String_ == null)
				cb_setNamespace_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNamespace_Ljava_lang_String_);
			return cb_setNamespace_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the incoming Java string and passes it to the Namespace setter.
		/// </summary>
		static void n_SetNamespace_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Namespace = p0;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mp4parser.iso14496.part30']/class[@name='XMLSubtitleSampleEntry']/method[@name='getNamespace' and count(parameter)=0]"
		public virtual unsafe string Namespace {
			[Register ("getNamespace", "()Ljava/lang/String;", "GetGetNamespaceHandler")]
			get {
				if (id_getNamespace == IntPtr.Zero)
					id_getNamespace = JNIEnv.GetMethodID (class_ref, "getNamespace", "()Ljava/lang/String;");
				try {

					// Getter dispatch for getNamespace; TransferLocalRef releases the returned
					// string reference after conversion.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getNamespace), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNamespace", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setNamespace", "(Ljava/lang/String;)V", "GetSetNamespace_Ljava_lang_String_Handler")]
			set {
				if (id_setNamespace_Ljava_lang_String_ == IntPtr.Zero)
					id_setNamespace_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setNamespace", "(Ljava/lang/String;)V");
				// The setter follows the same steps as AuxiliaryMimeTypes: create the string
				// reference, pass it in a one-slot JValue array, and delete it in finally.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setNamespace_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNamespace", "(Ljava/lang/String;)V"), __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate GetGetSchemaLocationHandler ()
		{
			if (cb_getSchemaLocation == null)
				cb_getSchemaLocation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSchemaLocation);
			return cb_getSchemaLocation;
		}

		/// <summary>
		/// Java-side read of SchemaLocation goes through the managed property, so a managed
		/// override runs.
		/// </summary>
		static IntPtr n_GetSchemaLocation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SchemaLocation);
		}

		static Delegate GetSetSchemaLocation_Ljava_lang_String_Handler ()
		{
			if (cb_setSchemaLocation_Ljava_lang_String_ == null)
				cb_setSchemaLocation_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSchemaLocation_Ljava_lang_String_);
			return cb_setSchemaLocation_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the incoming Java string and passes it to the SchemaLocation setter.
		/// </summary>
		static void n_SetSchemaLocation_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SchemaLocation = p0;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mp4parser.iso14496.part30']/class[@name='XMLSubtitleSampleEntry']/method[@name='getSchemaLocation' and count(parameter)=0]"
		public virtual unsafe string SchemaLocation {
			[Register ("getSchemaLocation", "()Ljava/lang/String;", "GetGetSchemaLocationHandler")]
			get {
				if (id_getSchemaLocation == IntPtr.Zero)
					id_getSchemaLocation = JNIEnv.GetMethodID (class_ref, "getSchemaLocation", "()Ljava/lang/String;");
				try {

					// Getter dispatch for getSchemaLocation, matching the other two string
					// properties.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSchemaLocation), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSchemaLocation", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setSchemaLocation", "(Ljava/lang/String;)V", "GetSetSchemaLocation_Ljava_lang_String_Handler")]
			set {
				if (id_setSchemaLocation_Ljava_lang_String_ == IntPtr.Zero)
					id_setSchemaLocation_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSchemaLocation", "(Ljava/lang/String;)V");
				// The local string reference for the new schema location is released in the
				// finally block below.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setSchemaLocation_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSchemaLocation", "(Ljava/lang/String;)V"), __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// getBox returns void and takes one object argument, so the delegate is an Action over the
		/// JNI environment, this, and the channel handle.
		/// </summary>
		static Delegate GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler ()
		{
			if (cb_getBox_Ljava_nio_channels_WritableByteChannel_ == null)
				cb_getBox_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetBox_Ljava_nio_channels_WritableByteChannel_);
			return cb_getBox_Ljava_nio_channels_WritableByteChannel_;
		}

		/// <summary>
		/// The channel is wrapped as IWritableByteChannel without taking over the Java reference
		/// and passed to GetBox, which may be a managed override.
		/// </summary>
		static void n_GetBox_Ljava_nio_channels_WritableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.Channels.IWritableByteChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IWritableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetBox (p0);
		}

		/// <summary>
		/// The delegate's parameters follow the JNI signature: environment, this, DataSource,
		/// ByteBuffer, the Java long (J) as a plain long, and BoxParser. A change in their order or
		/// types would no longer match the native method.
		/// </summary>
		static Delegate GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler ()
		{
			if (cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ == null)
				cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, long, IntPtr>) n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_);
			return cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
		}

		/// <summary>
		/// Each object argument is resolved to its managed wrapper with DoNotTransfer because the
		/// references belong to the Java caller. The long p2 passes through unchanged, and Parse
		/// receives the arguments in the Java parameter order.
		/// </summary>
		static void n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2, IntPtr native_p3)
		{
			global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.XMLSubtitleSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.DataSource p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.DataSource> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.BoxParser p3 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.BoxParser> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.Parse (p0, p1, p2, p3);
		}

	}
}
