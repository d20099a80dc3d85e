/*
 * Exposes the Java class H264TrackImpl and its nested classes to managed code through JNI. Each
 * bound instance method follows one pattern. A static field caches the looked-up method ID on
 * first use. The managed member calls Java virtually, or nonvirtually against ThresholdClass when
 * the runtime type is a managed subclass. A static n_ trampoline, reached through a lazily built
 * delegate, lets Java call into managed overrides named in the Register attribute. SliceHeader
 * reads and writes Java instance fields directly, and SliceType reads enum constants from static
 * fields.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Tracks {
	[Register ("com/googlecode/mp4parser/authoring/tracks/H264TrackImpl", DoNotGenerateAcw=true)]
	public partial class H264TrackImpl : global::Com.Googlecode.Mp4parser.Authoring.AbstractTrack {
		/// <summary>
		/// Cached reference to the Java class. It starts as IntPtr.Zero and is filled by
		/// JNIEnv.FindClass through the ref argument the first time class_ref is read.
		/// </summary>
		static IntPtr java_class_handle;
		/// <summary>
		/// Hides the base class's class_ref, so every method ID looked up in this type is resolved
		/// against H264TrackImpl rather than AbstractTrack.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				// FindClass does the lookup only while the handle is still zero. After that, each
				// access costs one comparison.
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/H264TrackImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// Compared with GetType() in every bound call. When they differ, the instance is a managed
		/// subclass, and calls go nonvirtually to this Java class's implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type that counts as not subclassed. Any class deriving from H264TrackImpl
		/// makes GetType() differ from this value, which switches every bound call to the
		/// nonvirtual path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (H264TrackImpl); }
		}

		/// <summary>
		/// Wraps an existing Java object handle. transfer says whether this wrapper takes over the
		/// reference or leaves it with the caller. The runtime uses this constructor when a Java
		/// instance first crosses into managed code.
		/// </summary>
		protected H264TrackImpl (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer) {}

		/// <summary>
		/// Cache slots for constructor method IDs, one per Java constructor overload. Each name
		/// spells its JNI parameter list; the second one, for example, takes a DataSource, a
		/// String, a long (J) and an int (I).
		/// </summary>
		static IntPtr id_ctor_Lcom_googlecode_mp4parser_DataSource_;
		static IntPtr id_ctor_Lcom_googlecode_mp4parser_DataSource_Ljava_lang_String_JI;
		static IntPtr id_ctor_Lcom_googlecode_mp4parser_DataSource_Ljava_lang_String_;

		/// <summary>
		/// Delegate used when Java calls getHandler on a generated subclass. It is kept in a static
		/// field, which keeps it alive for as long as the type is loaded.
		/// </summary>
		static Delegate cb_getHandler;
#pragma warning disable 1591
		/// <summary>
		/// Trampoline from Java into managed code. It finds the managed wrapper for native__this
		/// without taking ownership of that reference, reads the possibly overridden Handler
		/// property, and returns the string to Java as a new Java string reference.
		/// </summary>
		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Handler);
		}
#pragma warning restore 1591

		/// <summary>
		/// Connector method named in the Register attribute on Handler; the runtime calls it by
		/// name when it registers native methods for a managed subclass. CreateDelegate wraps
		/// n_GetHandler so that managed exceptions are marshalled back to Java instead of crossing
		/// the JNI boundary raw.
		/// </summary>
		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null) {
				cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
			}
			return cb_getHandler;
		}

		/// <summary>
		/// jmethodID for getHandler with signature ()Ljava/lang/String;. It is looked up against
		/// class_ref and shared by all instances.
		/// </summary>
		static IntPtr id_getHandler;
		public override unsafe string Handler {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl']/method[@name='getHandler' and count(parameter)=0]"
			[Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
			get {
				// The lookup runs only on first use. A JNI method ID stays valid while its class
				// is loaded, so a static cache is enough.
				if (id_getHandler == IntPtr.Zero)
					id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
				try {

					// On an exact type match this is an ordinary virtual call, so a Java-side
					// override is honoured. Otherwise a managed subclass is calling its base and
					// the call must be nonvirtual, pinned to ThresholdClass; a virtual call would
					// route back through the Java wrapper into the managed override and recurse.
					// The nonvirtual branch looks up its method ID on each call instead of using
					// the cache.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback delegate for getSampleDescriptionBox. It is built on demand by the handler
		/// below and then reused.
		/// </summary>
		static Delegate cb_getSampleDescriptionBox;
#pragma warning disable 1591
		/// <summary>
		/// Returns the managed SampleDescriptionBox to Java as a local reference made by
		/// ToLocalJniHandle; Java owns that reference from then on.
		/// </summary>
		static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}
#pragma warning restore 1591

		static Delegate GetGetSampleDescriptionBoxHandler ()
		{
			if (cb_getSampleDescriptionBox == null) {
				cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
			}
			return cb_getSampleDescriptionBox;
		}

		static IntPtr id_getSampleDescriptionBox;
		/// <summary>
		/// Overrides AbstractTrack's property. Each read crosses JNI, and nothing is cached on the
		/// managed side.
		/// </summary>
		public override unsafe global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl']/method[@name='getSampleDescriptionBox' and count(parameter)=0]"
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
				try {

					// GetObject receives the returned local reference with TransferLocalRef, so
					// the resulting wrapper takes that reference over. A null Java result gives
					// null here.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate slot for getSamples. Like the other cb_ fields, it stays null until the
		/// connector is first asked for it.
		/// </summary>
		static Delegate cb_getSamples;
#pragma warning disable 1591
		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed IList of ISample into a java.util.List local reference for the
			// Java caller.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
		}
#pragma warning restore 1591

		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples == null) {
				cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
			}
			return cb_getSamples;
		}

		static IntPtr id_getSamples;
		/// <summary>
		/// The result wraps the Java list returned by getSamples. FromJniHandle takes ownership of
		/// the local reference, and element access goes through the wrapped Java list.
		/// </summary>
		public override unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl']/method[@name='getSamples' and count(parameter)=0]"
			[Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
			get {
				if (id_getSamples == IntPtr.Zero)
					id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
				try {

					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getTrackMetaData;
#pragma warning disable 1591
		/// <summary>
		/// Java-to-managed entry for getTrackMetaData. It returns the possibly overridden
		/// TrackMetaData as a local reference.
		/// </summary>
		static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
		}
#pragma warning restore 1591

		static Delegate GetGetTrackMetaDataHandler ()
		{
			if (cb_getTrackMetaData == null) {
				cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
			}
			return cb_getTrackMetaData;
		}

		static IntPtr id_getTrackMetaData;
		public override unsafe global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl']/method[@name='getTrackMetaData' and count(parameter)=0]"
			[Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
			get {
				if (id_getTrackMetaData == IntPtr.Zero)
					id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
				try {

					// Same exact-type dispatch as Handler. The returned TrackMetaData wrapper owns
					// the local reference it was given.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod  (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate slot for cleanBuffer, a method that takes an InputStream and returns an
		/// InputStream.
		/// </summary>
		static Delegate cb_cleanBuffer_Ljava_io_InputStream_;
#pragma warning disable 1591
		/// <summary>
		/// Java passes an InputStream. InputStreamInvoker presents it as a System.IO.Stream without
		/// owning it, the possibly overridden CleanBuffer runs, and InputStreamAdapter turns the
		/// resulting Stream back into a Java InputStream local reference.
		/// </summary>
		static IntPtr n_CleanBuffer_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.IntPtr __ret = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (__this.CleanBuffer (p0));
			return __ret;
		}

		/// <summary>
		/// Register ties this virtual method to Java cleanBuffer, so a managed subclass can
		/// override it and be called from Java.
		/// </summary>
		[Register ("cleanBuffer", "(Ljava/io/InputStream;)Ljava/io/InputStream;", "GetCleanBuffer_Ljava_io_InputStream_Handler")]
		public virtual unsafe global::System.IO.Stream CleanBuffer (global::System.IO.Stream p0)
		{
			// Its cache field is declared further down. That order does not matter, because static
			// fields start at IntPtr.Zero before any method runs.
			if (id_cleanBuffer_Ljava_io_InputStream_ == IntPtr.Zero)
				id_cleanBuffer_Ljava_io_InputStream_ = JNIEnv.GetMethodID (class_ref, "cleanBuffer", "(Ljava/io/InputStream;)Ljava/io/InputStream;");
			// The managed Stream has to reach Java as an InputStream, so InputStreamAdapter
			// produces a local reference that is passed as the single JValue argument.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			// Dispatch follows the same rule as Handler. The InputStream Java returns becomes a
			// managed Stream through InputStreamInvoker, which owns the returned reference.
			if (GetType () == ThresholdType)
				return global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_cleanBuffer_Ljava_io_InputStream_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			return global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cleanBuffer", "(Ljava/io/InputStream;)Ljava/io/InputStream;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
		}
#pragma warning restore 1591

		/// <summary>
		/// Connector for CleanBuffer. Its delegate type has three IntPtr parameters because the
		/// Java method takes one object argument besides the environment and this.
		/// </summary>
		static Delegate GetCleanBuffer_Ljava_io_InputStream_Handler ()
		{
			if (cb_cleanBuffer_Ljava_io_InputStream_ == null) {
				cb_cleanBuffer_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CleanBuffer_Ljava_io_InputStream_);
			}
			return cb_cleanBuffer_Ljava_io_InputStream_;
		}

		/// <summary>
		/// jmethodID cache for cleanBuffer, used by CleanBuffer above.
		/// </summary>
		static IntPtr id_cleanBuffer_Ljava_io_InputStream_;

		static Delegate cb_close;
#pragma warning disable 1591
		/// <summary>
		/// A Java-side close() on a generated subclass arrives here and runs the managed Close
		/// override; nothing is returned to Java.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 1591

		static Delegate GetCloseHandler ()
		{
			if (cb_close == null) {
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			}
			return cb_close;
		}

		static IntPtr id_close;
		/// <summary>
		/// Overrides AbstractTrack's Close and forwards to Java close()V. When a managed subclass
		/// calls base.Close, the ThresholdType test makes the call reach this Java class's
		/// implementation rather than loop into the override.
		/// </summary>
		[Register ("close", "()V", "GetCloseHandler")]
		public override unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			} finally {
			}
		}

		static Delegate cb_createSampleObject_Ljava_util_List_;
#pragma warning disable 1591
		/// <summary>
		/// Java passes a java.util.List of ByteBuffer, which JavaList wraps without taking
		/// ownership. The Box returned by the managed CreateSampleObject goes back to Java as a new
		/// local reference.
		/// </summary>
		static IntPtr n_CreateSampleObject_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Java.Nio.ByteBuffer> p0 = global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateSampleObject (p0));
			return __ret;
		}

		[Register ("createSampleObject", "(Ljava/util/List;)Lcom/coremedia/iso/boxes/Box;", "GetCreateSampleObject_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateSampleObject (global::System.Collections.Generic.IList<global::Java.Nio.ByteBuffer> p0)
		{
			if (id_createSampleObject_Ljava_util_List_ == IntPtr.Zero)
				id_createSampleObject_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "createSampleObject", "(Ljava/util/List;)Lcom/coremedia/iso/boxes/Box;");
			// Converts the managed list to a Java List local reference so it can be passed as the
			// only JValue argument. The Box that Java returns is wrapped by GetObject, which owns
			// that reference.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.ToLocalJniHandle (p0);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createSampleObject_Ljava_util_List_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createSampleObject", "(Ljava/util/List;)Lcom/coremedia/iso/boxes/Box;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
		}
#pragma warning restore 1591

		/// <summary>
		/// Connector for CreateSampleObject. It follows the same build-once check as the other
		/// handlers.
		/// </summary>
		static Delegate GetCreateSampleObject_Ljava_util_List_Handler ()
		{
			if (cb_createSampleObject_Ljava_util_List_ == null) {
				cb_createSampleObject_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateSampleObject_Ljava_util_List_);
			}
			return cb_createSampleObject_Ljava_util_List_;
		}

		static IntPtr id_createSampleObject_Ljava_util_List_;

		static Delegate cb_getSampleDurations;
#pragma warning disable 1591
		/// <summary>
		/// JNIEnv.NewArray copies the managed long[] into a new Java long[] for the Java caller.
		/// </summary>
		static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetSampleDurations ());
		}
#pragma warning restore 1591

		static Delegate GetGetSampleDurationsHandler ()
		{
			if (cb_getSampleDurations == null) {
				cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
			}
			return cb_getSampleDurations;
		}

		static IntPtr id_getSampleDurations;
		/// <summary>
		/// The JNI return type [J is a Java long[]. This method replaces AbstractTrack's version.
		/// </summary>
		[Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
		public override unsafe long[] GetSampleDurations ()
		{
			if (id_getSampleDurations == IntPtr.Zero)
				id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
			try {

				// GetArray copies the Java long[] into a new managed long[] and, under
				// TransferLocalRef, releases the local reference. Later changes to the managed
				// array therefore do not reach Java.
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

		static Delegate cb_toByteArray_Ljava_io_InputStream_;
#pragma warning disable 1591
		/// <summary>
		/// Trampoline for toByteArray. It wraps the incoming Java stream as a Stream, calls the
		/// managed ToByteArray, and copies the byte[] result into a new Java byte array.
		/// </summary>
		static IntPtr n_ToByteArray_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.IntPtr __ret = JNIEnv.NewArray (__this.ToByteArray (p0));
			return __ret;
		}

		/// <summary>
		/// Passes the managed Stream to Java as an InputStream and copies the Java byte[] result
		/// ([B) into a managed byte[].
		/// </summary>
		[Register ("toByteArray", "(Ljava/io/InputStream;)[B", "GetToByteArray_Ljava_io_InputStream_Handler")]
		public virtual unsafe byte[] ToByteArray (global::System.IO.Stream p0)
		{
			if (id_toByteArray_Ljava_io_InputStream_ == IntPtr.Zero)
				id_toByteArray_Ljava_io_InputStream_ = JNIEnv.GetMethodID (class_ref, "toByteArray", "(Ljava/io/InputStream;)[B");
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			// Exact-type dispatch as in Handler; both branches convert the result with GetArray
			// using typeof(byte).
			if (GetType () == ThresholdType)
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_toByteArray_Ljava_io_InputStream_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toByteArray", "(Ljava/io/InputStream;)[B"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}
#pragma warning restore 1591

		/// <summary>
		/// Connector for ToByteArray. It is named in the Register attribute, so renaming it would
		/// break the subclass registration.
		/// </summary>
		static Delegate GetToByteArray_Ljava_io_InputStream_Handler ()
		{
			if (cb_toByteArray_Ljava_io_InputStream_ == null) {
				cb_toByteArray_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ToByteArray_Ljava_io_InputStream_);
			}
			return cb_toByteArray_Ljava_io_InputStream_;
		}

		static IntPtr id_toByteArray_Ljava_io_InputStream_;

		/// <summary>
		/// Binding for the nested Java class H264TrackImpl$ByteBufferBackedInputStream; the dollar
		/// sign marks a nested class in JNI names. It derives from Java.IO.InputStream, so its
		/// Read() overrides the single-byte read.
		/// </summary>
		[Register ("com/googlecode/mp4parser/authoring/tracks/H264TrackImpl$ByteBufferBackedInputStream", DoNotGenerateAcw=true)]
		public class ByteBufferBackedInputStream : global::Java.IO.InputStream {
			static IntPtr java_class_handle;
			/// <summary>
			/// Its own class_ref, separate from the outer class's, so method IDs resolve against
			/// the nested Java class.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/H264TrackImpl$ByteBufferBackedInputStream", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (H264TrackImpl.ByteBufferBackedInputStream); }
			}

			protected ByteBufferBackedInputStream (IntPtr javaReference, JniHandleOwnership transfer) : 
					base (javaReference, transfer) {}

			/// <summary>
			/// Constructor ID cache. The name encodes a Java constructor that takes the enclosing
			/// H264TrackImpl and a ByteBuffer, which is the usual shape of a non-static inner class
			/// constructor.
			/// </summary>
			static IntPtr id_ctor_Lcom_googlecode_mp4parser_authoring_tracks_H264TrackImpl_Ljava_nio_ByteBuffer_;

			static Delegate cb_read;
#pragma warning disable 1591
			/// <summary>
			/// Returns the int from the managed Read straight to Java; a primitive needs no
			/// conversion.
			/// </summary>
			static int n_Read (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl.ByteBufferBackedInputStream __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl.ByteBufferBackedInputStream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Read ();
			}
#pragma warning restore 1591

			static Delegate GetReadHandler ()
			{
				if (cb_read == null) {
					cb_read = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Read);
				}
				return cb_read;
			}

			static IntPtr id_read;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.ByteBufferBackedInputStream']/method[@name='read' and count(parameter)=0]"
			[Register ("read", "()I", "GetReadHandler")]
			public override unsafe int Read ()
			{
				if (id_read == IntPtr.Zero)
					id_read = JNIEnv.GetMethodID (class_ref, "read", "()I");
				try {

					// Whatever int Java read() yields, including the -1 that InputStream uses for
					// end of stream, is returned unchanged.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_read);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "read", "()I"));
				} finally {
				}
			}

		}

		/// <summary>
		/// Binding for H264TrackImpl$LookAhead, a plain Java object that exposes Nal and FillBuffer
		/// through the same JNI dispatch pattern.
		/// </summary>
		[Register ("com/googlecode/mp4parser/authoring/tracks/H264TrackImpl$LookAhead", DoNotGenerateAcw=true)]
		public class LookAhead : global::Java.Lang.Object {
			static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/H264TrackImpl$LookAhead", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (H264TrackImpl.LookAhead); }
			}

			protected LookAhead (IntPtr javaReference, JniHandleOwnership transfer) : 
					base (javaReference, transfer) {}

			static Delegate cb_getNal;
#pragma warning disable 1591
			/// <summary>
			/// Hands the managed Nal ByteBuffer back to Java as a local reference.
			/// </summary>
			static IntPtr n_GetNal (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl.LookAhead __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl.LookAhead> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Nal);
			}
#pragma warning restore 1591

			static Delegate GetGetNalHandler ()
			{
				if (cb_getNal == null) {
					cb_getNal = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNal);
				}
				return cb_getNal;
			}

			static IntPtr id_getNal;
			/// <summary>
			/// Each read crosses JNI and returns a wrapper for the ByteBuffer the Java object hands
			/// back at that moment; the managed side keeps no copy.
			/// </summary>
			public virtual unsafe global::Java.Nio.ByteBuffer Nal {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.LookAhead']/method[@name='getNal' and count(parameter)=0]"
				[Register ("getNal", "()Ljava/nio/ByteBuffer;", "GetGetNalHandler")]
				get {
					if (id_getNal == IntPtr.Zero)
						id_getNal = JNIEnv.GetMethodID (class_ref, "getNal", "()Ljava/nio/ByteBuffer;");
					try {

						if (GetType () == ThresholdType)
							return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallObjectMethod  (Handle, id_getNal), JniHandleOwnership.TransferLocalRef);
						else
							return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNal", "()Ljava/nio/ByteBuffer;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			static Delegate cb_fillBuffer;
#pragma warning disable 1591
			/// <summary>
			/// Java-to-managed entry for fillBuffer. It runs the managed FillBuffer and returns
			/// nothing.
			/// </summary>
			static void n_FillBuffer (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl.LookAhead __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl.LookAhead> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.FillBuffer ();
			}
#pragma warning restore 1591

			static Delegate GetFillBufferHandler ()
			{
				if (cb_fillBuffer == null) {
					cb_fillBuffer = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_FillBuffer);
				}
				return cb_fillBuffer;
			}

			static IntPtr id_fillBuffer;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.LookAhead']/method[@name='fillBuffer' and count(parameter)=0]"
			[Register ("fillBuffer", "()V", "GetFillBufferHandler")]
			public virtual unsafe void FillBuffer ()
			{
				if (id_fillBuffer == IntPtr.Zero)
					id_fillBuffer = JNIEnv.GetMethodID (class_ref, "fillBuffer", "()V");
				try {

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_fillBuffer);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fillBuffer", "()V"));
				} finally {
				}
			}

		}
		/// <summary>
		/// SEIMessage exposes only the handle constructor. Managed code can hold and pass such
		/// objects but can reach none of their members through this binding.
		/// </summary>
		[Register ("com/googlecode/mp4parser/authoring/tracks/H264TrackImpl$SEIMessage", DoNotGenerateAcw=true)]
		public class SEIMessage : global::Java.Lang.Object {
			protected SEIMessage (IntPtr javaReference, JniHandleOwnership transfer) : 
					base (javaReference, transfer) {}
		}
		[Register ("com/googlecode/mp4parser/authoring/tracks/H264TrackImpl$SliceHeader", DoNotGenerateAcw=true)]
		public class SliceHeader : global::Java.Lang.Object {
			/// <summary>
			/// jfieldID caches, one per bound Java field. Each is filled by whichever of its getter
			/// or setter runs first.
			/// </summary>
			static IntPtr bottom_field_flag_jfieldId;
			static IntPtr colour_plane_id_jfieldId;
			static IntPtr delta_pic_order_cnt_0_jfieldId;
			static IntPtr delta_pic_order_cnt_1_jfieldId;
			static IntPtr delta_pic_order_cnt_bottom_jfieldId;
			static IntPtr field_pic_flag_jfieldId;
			static IntPtr first_mb_in_slice_jfieldId;
			static IntPtr frame_num_jfieldId;
			static IntPtr idr_pic_id_jfieldId;
			static IntPtr pic_order_cnt_lsb_jfieldId;
			static IntPtr pic_parameter_set_id_jfieldId;
			static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/H264TrackImpl$SliceHeader", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (H264TrackImpl.SliceHeader); }
			}

			protected SliceHeader (IntPtr javaReference, JniHandleOwnership transfer) : 
					base (javaReference, transfer) {}
			/// <summary>
			/// Java enum SliceHeader$SliceType, nested two levels deep and bound as a sealed
			/// Java.Lang.Enum subclass. Its constants live in static fields of the Java class.
			/// </summary>
			[Register ("com/googlecode/mp4parser/authoring/tracks/H264TrackImpl$SliceHeader$SliceType", DoNotGenerateAcw=true)]
			public sealed class SliceType : global::Java.Lang.Enum {
				static IntPtr B_jfieldId;
				static IntPtr I_jfieldId;
				static IntPtr P_jfieldId;
				static IntPtr SI_jfieldId;
				static IntPtr SP_jfieldId;
				static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/H264TrackImpl$SliceHeader$SliceType", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (H264TrackImpl.SliceHeader.SliceType); }
				}

				/// <summary>
				/// Internal, so code outside this assembly cannot construct instances. They come
				/// from Values() or from the constant properties.
				/// </summary>
				internal SliceType (IntPtr javaReference, JniHandleOwnership transfer) : 
						base (javaReference, transfer) {}
				static IntPtr id_valueOf_Ljava_lang_String_;
				static IntPtr id_values;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader.SliceType']/method[@name='values' and count(parameter)=0]"
				[Register ("values", "()[Lcom/googlecode/mp4parser/authoring/tracks/H264TrackImpl$SliceHeader$SliceType;", "")]
				public static unsafe H264TrackImpl.SliceHeader.SliceType[] Values ()
				{
					// values() is static, so it uses GetStaticMethodID and CallStaticObjectMethod
					// on class_ref. There is no ThresholdType test, since a static method cannot
					// be overridden.
					if (id_values == IntPtr.Zero)
						id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/googlecode/mp4parser/authoring/tracks/H264TrackImpl$SliceHeader$SliceType;");
					try {
						// GetArray builds a managed array of SliceType wrappers from the Java
						// object array, one per constant in Java declaration order, and releases
						// the array's local reference.
						return (H264TrackImpl.SliceHeader.SliceType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (H264TrackImpl.SliceHeader.SliceType));
					} finally {
					}
				}

				/// <summary>
				/// Each constant getter re-reads the static field on every call and caches only the
				/// field ID. GetObject then wraps the returned local reference and takes ownership
				/// of it.
				/// </summary>
				[Register ("B")]
				public static H264TrackImpl.SliceHeader.SliceType B {
					// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader.SliceType']/field[@name='B']"
					get {
						if (B_jfieldId == IntPtr.Zero)
							B_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "B", "Lcom/googlecode/mp4parser/authoring/tracks/H264TrackImpl$SliceHeader$SliceType;");
						IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, B_jfieldId);
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl.SliceHeader.SliceType> (__ret, JniHandleOwnership.TransferLocalRef);
					}
				}

				[Register ("I")]
				public static H264TrackImpl.SliceHeader.SliceType I {
					// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader.SliceType']/field[@name='I']"
					get {
						if (I_jfieldId == IntPtr.Zero)
							I_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "I", "Lcom/googlecode/mp4parser/authoring/tracks/H264TrackImpl$SliceHeader$SliceType;");
						IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, I_jfieldId);
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl.SliceHeader.SliceType> (__ret, JniHandleOwnership.TransferLocalRef);
					}
				}

				[Register ("P")]
				public static H264TrackImpl.SliceHeader.SliceType P {
					// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader.SliceType']/field[@name='P']"
					get {
						if (P_jfieldId == IntPtr.Zero)
							P_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "P", "Lcom/googlecode/mp4parser/authoring/tracks/H264TrackImpl$SliceHeader$SliceType;");
						IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, P_jfieldId);
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl.SliceHeader.SliceType> (__ret, JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// The managed name Si maps to the Java constant SI; the Register attribute and the
				/// field lookup keep the Java spelling.
				/// </summary>
				[Register ("SI")]
				public static H264TrackImpl.SliceHeader.SliceType Si {
					// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader.SliceType']/field[@name='SI']"
					get {
						if (SI_jfieldId == IntPtr.Zero)
							SI_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SI", "Lcom/googlecode/mp4parser/authoring/tracks/H264TrackImpl$SliceHeader$SliceType;");
						IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SI_jfieldId);
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl.SliceHeader.SliceType> (__ret, JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Sp maps to the Java constant SP in the same way as Si.
				/// </summary>
				[Register ("SP")]
				public static H264TrackImpl.SliceHeader.SliceType Sp {
					// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader.SliceType']/field[@name='SP']"
					get {
						if (SP_jfieldId == IntPtr.Zero)
							SP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SP", "Lcom/googlecode/mp4parser/authoring/tracks/H264TrackImpl$SliceHeader$SliceType;");
						IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SP_jfieldId);
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H264TrackImpl.SliceHeader.SliceType> (__ret, JniHandleOwnership.TransferLocalRef);
					}
				}

			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader']/field[@name='bottom_field_flag']"
			[Register ("bottom_field_flag")]
			public bool BottomFieldFlag {
				// GetBooleanField reads the Java boolean directly from the object. No method is
				// called, so no virtual dispatch or ThresholdType check applies.
				get {
					if (bottom_field_flag_jfieldId == IntPtr.Zero)
						bottom_field_flag_jfieldId = JNIEnv.GetFieldID (class_ref, "bottom_field_flag", "Z");
					return JNIEnv.GetBooleanField (Handle, bottom_field_flag_jfieldId);
				}
				// The setter writes the field through JNIEnv.SetField; the bool overload matches
				// the Z type used in the lookup.
				set {
					if (bottom_field_flag_jfieldId == IntPtr.Zero)
						bottom_field_flag_jfieldId = JNIEnv.GetFieldID (class_ref, "bottom_field_flag", "Z");
					try {
						JNIEnv.SetField (Handle, bottom_field_flag_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader']/field[@name='colour_plane_id']"
			[Register ("colour_plane_id")]
			public int ColourPlaneId {
				// colour_plane_id is an int field (I). Reads and writes go straight to the Java
				// object, so a value set here is seen at once by Java code holding this header.
				get {
					if (colour_plane_id_jfieldId == IntPtr.Zero)
						colour_plane_id_jfieldId = JNIEnv.GetFieldID (class_ref, "colour_plane_id", "I");
					return JNIEnv.GetIntField (Handle, colour_plane_id_jfieldId);
				}
				set {
					if (colour_plane_id_jfieldId == IntPtr.Zero)
						colour_plane_id_jfieldId = JNIEnv.GetFieldID (class_ref, "colour_plane_id", "I");
					try {
						JNIEnv.SetField (Handle, colour_plane_id_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader']/field[@name='delta_pic_order_cnt_0']"
			[Register ("delta_pic_order_cnt_0")]
			public int DeltaPicOrderCnt0 {
				// The Java int maps exactly to C# int, so every 32-bit signed value round-trips
				// without range checks or conversion.
				get {
					if (delta_pic_order_cnt_0_jfieldId == IntPtr.Zero)
						delta_pic_order_cnt_0_jfieldId = JNIEnv.GetFieldID (class_ref, "delta_pic_order_cnt_0", "I");
					return JNIEnv.GetIntField (Handle, delta_pic_order_cnt_0_jfieldId);
				}
				set {
					if (delta_pic_order_cnt_0_jfieldId == IntPtr.Zero)
						delta_pic_order_cnt_0_jfieldId = JNIEnv.GetFieldID (class_ref, "delta_pic_order_cnt_0", "I");
					try {
						JNIEnv.SetField (Handle, delta_pic_order_cnt_0_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader']/field[@name='delta_pic_order_cnt_1']"
			[Register ("delta_pic_order_cnt_1")]
			public int DeltaPicOrderCnt1 {
				get {
					if (delta_pic_order_cnt_1_jfieldId == IntPtr.Zero)
						delta_pic_order_cnt_1_jfieldId = JNIEnv.GetFieldID (class_ref, "delta_pic_order_cnt_1", "I");
					return JNIEnv.GetIntField (Handle, delta_pic_order_cnt_1_jfieldId);
				}
				set {
					if (delta_pic_order_cnt_1_jfieldId == IntPtr.Zero)
						delta_pic_order_cnt_1_jfieldId = JNIEnv.GetFieldID (class_ref, "delta_pic_order_cnt_1", "I");
					try {
						JNIEnv.SetField (Handle, delta_pic_order_cnt_1_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader']/field[@name='delta_pic_order_cnt_bottom']"
			[Register ("delta_pic_order_cnt_bottom")]
			public int DeltaPicOrderCntBottom {
				// Reads delta_pic_order_cnt_bottom as a 32-bit int. The cache is shared with the
				// setter below.
				get {
					if (delta_pic_order_cnt_bottom_jfieldId == IntPtr.Zero)
						delta_pic_order_cnt_bottom_jfieldId = JNIEnv.GetFieldID (class_ref, "delta_pic_order_cnt_bottom", "I");
					return JNIEnv.GetIntField (Handle, delta_pic_order_cnt_bottom_jfieldId);
				}
				set {
					if (delta_pic_order_cnt_bottom_jfieldId == IntPtr.Zero)
						delta_pic_order_cnt_bottom_jfieldId = JNIEnv.GetFieldID (class_ref, "delta_pic_order_cnt_bottom", "I");
					try {
						JNIEnv.SetField (Handle, delta_pic_order_cnt_bottom_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader']/field[@name='field_pic_flag']"
			[Register ("field_pic_flag")]
			public bool FieldPicFlag {
				// Boolean field read with type code Z, like BottomFieldFlag.
				get {
					if (field_pic_flag_jfieldId == IntPtr.Zero)
						field_pic_flag_jfieldId = JNIEnv.GetFieldID (class_ref, "field_pic_flag", "Z");
					return JNIEnv.GetBooleanField (Handle, field_pic_flag_jfieldId);
				}
				set {
					if (field_pic_flag_jfieldId == IntPtr.Zero)
						field_pic_flag_jfieldId = JNIEnv.GetFieldID (class_ref, "field_pic_flag", "Z");
					try {
						JNIEnv.SetField (Handle, field_pic_flag_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader']/field[@name='first_mb_in_slice']"
			[Register ("first_mb_in_slice")]
			public int FirstMbInSlice {
				// The getter and setter go through the same static field ID, so the first access
				// of either kind does the lookup.
				get {
					if (first_mb_in_slice_jfieldId == IntPtr.Zero)
						first_mb_in_slice_jfieldId = JNIEnv.GetFieldID (class_ref, "first_mb_in_slice", "I");
					return JNIEnv.GetIntField (Handle, first_mb_in_slice_jfieldId);
				}
				set {
					if (first_mb_in_slice_jfieldId == IntPtr.Zero)
						first_mb_in_slice_jfieldId = JNIEnv.GetFieldID (class_ref, "first_mb_in_slice", "I");
					try {
						JNIEnv.SetField (Handle, first_mb_in_slice_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader']/field[@name='frame_num']"
			[Register ("frame_num")]
			public int FrameNum {
				// frame_num is read and written as a plain Java int field. Nothing on the managed
				// side limits its range.
				get {
					if (frame_num_jfieldId == IntPtr.Zero)
						frame_num_jfieldId = JNIEnv.GetFieldID (class_ref, "frame_num", "I");
					return JNIEnv.GetIntField (Handle, frame_num_jfieldId);
				}
				set {
					if (frame_num_jfieldId == IntPtr.Zero)
						frame_num_jfieldId = JNIEnv.GetFieldID (class_ref, "frame_num", "I");
					try {
						JNIEnv.SetField (Handle, frame_num_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader']/field[@name='idr_pic_id']"
			[Register ("idr_pic_id")]
			public int IdrPicId {
				// Direct int field access; nothing crosses a Java method, so Java getters or
				// setters, if any exist, are bypassed.
				get {
					if (idr_pic_id_jfieldId == IntPtr.Zero)
						idr_pic_id_jfieldId = JNIEnv.GetFieldID (class_ref, "idr_pic_id", "I");
					return JNIEnv.GetIntField (Handle, idr_pic_id_jfieldId);
				}
				set {
					if (idr_pic_id_jfieldId == IntPtr.Zero)
						idr_pic_id_jfieldId = JNIEnv.GetFieldID (class_ref, "idr_pic_id", "I");
					try {
						JNIEnv.SetField (Handle, idr_pic_id_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader']/field[@name='pic_order_cnt_lsb']"
			[Register ("pic_order_cnt_lsb")]
			public int PicOrderCntLsb {
				// pic_order_cnt_lsb is fetched with GetIntField on each read, so the value always
				// reflects the Java object's current state.
				get {
					if (pic_order_cnt_lsb_jfieldId == IntPtr.Zero)
						pic_order_cnt_lsb_jfieldId = JNIEnv.GetFieldID (class_ref, "pic_order_cnt_lsb", "I");
					return JNIEnv.GetIntField (Handle, pic_order_cnt_lsb_jfieldId);
				}
				set {
					if (pic_order_cnt_lsb_jfieldId == IntPtr.Zero)
						pic_order_cnt_lsb_jfieldId = JNIEnv.GetFieldID (class_ref, "pic_order_cnt_lsb", "I");
					try {
						JNIEnv.SetField (Handle, pic_order_cnt_lsb_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H264TrackImpl.SliceHeader']/field[@name='pic_parameter_set_id']"
			[Register ("pic_parameter_set_id")]
			public int PicParameterSetId {
				// Last bound field. Like the others, it needs a live Handle, because every access
				// goes through JNI on this object.
				get {
					if (pic_parameter_set_id_jfieldId == IntPtr.Zero)
						pic_parameter_set_id_jfieldId = JNIEnv.GetFieldID (class_ref, "pic_parameter_set_id", "I");
					return JNIEnv.GetIntField (Handle, pic_parameter_set_id_jfieldId);
				}
				set {
					if (pic_parameter_set_id_jfieldId == IntPtr.Zero)
						pic_parameter_set_id_jfieldId = JNIEnv.GetFieldID (class_ref, "pic_parameter_set_id", "I");
					try {
						JNIEnv.SetField (Handle, pic_parameter_set_id_jfieldId, value);
					} finally {
					}
				}
			}

		}
	}
}
