/*
 * Exposes two Java track classes to managed code through JNI. One is wrapped as is, and the other
 * is built from an array of tracks handed to its constructor. Each property getter or method looks
 * up its Java method ID, keeps it in a static field and calls the Java object behind Handle, then
 * turns the returned JNI reference into a managed string, array, list or wrapper. The n_ methods
 * carry calls the other way: Java reaches them through the delegates the Get...Handler methods
 * return, and they forward to the managed member and hand back a JNI handle. ThresholdClass and
 * ThresholdType decide whether each outgoing call is dispatched virtually or sent straight to the
 * Java implementation.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Tracks {


	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='Amf0Track']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/Amf0Track", DoNotGenerateAcw=true)]
	public class Amf0Track : global::Com.Googlecode.Mp4parser.Authoring.AbstractTrack {
		/// <summary>
		/// Cached JNI reference to the Java class. It starts as zero and is filled on the first
		/// read of class_ref. The new modifier hides the base class field, so this class keeps its
		/// own handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		new internal static IntPtr class_ref {
			get {
				// FindClass takes the field by ref, so the lookup by class name happens when the
				// field is still zero and later reads get the stored handle.
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/Amf0Track", ref java_class_handle);
			}
		}
		
		static IntPtr id_ctor_Ljava_util_Map_;

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells the base class whether it now
		/// owns javaReference or must leave it to the caller.
		/// </summary>
		protected Amf0Track (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		/// <summary>
		/// Every member below compares GetType() with ThresholdType, and when they differ it uses
		/// ThresholdClass as the class whose implementation is called directly.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (Amf0Track); }
		}

		/// <summary>
		/// Callback delegate for getHandler. It is built on first request and kept in this field
		/// for reuse.
		/// </summary>
		static Delegate cb_getHandler;
		static IntPtr id_getHandler;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the Handler getter; the runtime asks it for the
		/// native callback when Java must call a managed override of Handler.
		/// </summary>
		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null)
				cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
			return cb_getHandler;
		}

		/// <summary>
		/// Runs when Java calls getHandler on the peer of a managed object. It finds the managed
		/// wrapper for native__this and returns its Handler as a new Java string.
		/// </summary>
		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the this reference belongs to the calling Java frame, and the
			// wrapper must not delete it.
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.Amf0Track __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.Amf0Track> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Handler);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='Amf0Track']/method[@name='getHandler' and count(parameter)=0]"
		public override string Handler {
			// Ties this getter to Java getHandler with signature ()Ljava/lang/String; and names
			// the factory that supplies the callback delegate.
			[Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
			get {
				// IntPtr.Zero means the ID has not been looked up yet. The first call resolves it
				// against class_ref, and later calls reuse it.
				if (id_getHandler == IntPtr.Zero)
					id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
				try {

					// For an object whose type is exactly this class, a normal virtual call lets
					// Java dispatch. For a managed subclass, the Java peer's method can route back
					// into the managed override and recurse, so the call is made nonvirtually
					// against ThresholdClass. That branch looks up the method ID on every call
					// rather than using the cached one.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSampleDescriptionBox;
		static IntPtr id_getSampleDescriptionBox;
#pragma warning disable 0169
		static Delegate GetGetSampleDescriptionBoxHandler ()
		{
			if (cb_getSampleDescriptionBox == null)
				cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
			return cb_getSampleDescriptionBox;
		}

		static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.Amf0Track __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.Amf0Track> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed box wrapper into a local reference, which Java
			// receives as the return value.
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='Amf0Track']/method[@name='getSampleDescriptionBox' and count(parameter)=0]"
		public override global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			// Binds to Java getSampleDescriptionBox, which returns a
			// com.coremedia.iso.boxes.SampleDescriptionBox.
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
				try {

					// GetObject with TransferLocalRef takes over the local reference that
					// CallObjectMethod returns, so the caller has nothing left to free.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSamples;
		static IntPtr id_getSamples;
#pragma warning disable 0169
		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples == null)
				cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
			return cb_getSamples;
		}

		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.Amf0Track __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.Amf0Track> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList converts the managed IList of ISample into a local Java list reference for
			// the Java caller.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='Amf0Track']/method[@name='getSamples' and count(parameter)=0]"
		public override global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
			[Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
			get {
				if (id_getSamples == IntPtr.Zero)
					id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
				try {

					// FromJniHandle wraps the returned java.util.List as a managed IList of
					// ISample and takes ownership of the local reference.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getTrackMetaData;
		static IntPtr id_getTrackMetaData;
#pragma warning disable 0169
		static Delegate GetGetTrackMetaDataHandler ()
		{
			if (cb_getTrackMetaData == null)
				cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
			return cb_getTrackMetaData;
		}

		static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.Amf0Track __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.Amf0Track> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same pattern as the other object-returning callbacks: the managed TrackMetaData
			// wrapper goes back to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='Amf0Track']/method[@name='getTrackMetaData' and count(parameter)=0]"
		public override global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
			[Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
			get {
				if (id_getTrackMetaData == IntPtr.Zero)
					id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
				try {

					// Resolves the Java TrackMetaData object to its managed wrapper type, with the
					// same virtual or nonvirtual choice as the other getters.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_close;
		static IntPtr id_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Void callback. A Java close on the peer of a managed subclass lands here and runs the
		/// managed Close override, and nothing is returned.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.Amf0Track __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.Amf0Track> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='Amf0Track']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public override void Close ()
		{
			// Signature ()V is a no-argument method with no result, so the calls below use the
			// Void variants of the JNI calls.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {

				// Same dispatch rule as the getters, applied through CallVoidMethod and
				// CallNonvirtualVoidMethod.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			} finally {
			}
		}

		static Delegate cb_getSampleDurations;
		static IntPtr id_getSampleDurations;
#pragma warning disable 0169
		static Delegate GetGetSampleDurationsHandler ()
		{
			if (cb_getSampleDurations == null)
				cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
			return cb_getSampleDurations;
		}

		static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.Amf0Track __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.Amf0Track> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray copies the managed long[] into a new Java long array, which Java receives
			// as the result.
			return JNIEnv.NewArray (__this.GetSampleDurations ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='Amf0Track']/method[@name='getSampleDurations' and count(parameter)=0]"
		[Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
		public override long[] GetSampleDurations ()
		{
			// Signature ()[J means the Java method returns a long[].
			if (id_getSampleDurations == IntPtr.Zero)
				id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
			try {

				// GetArray copies the Java array into a managed long[] of the same length. For
				// example, a Java array {10, 20, 30} comes back as new long[] {10, 20, 30}.
				// TransferLocalRef makes GetArray release the Java array reference once it has
				// been copied.
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}
	}
}

namespace Com.Googlecode.Mp4parser.Authoring.Tracks {


	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='AppendTrack']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/AppendTrack", DoNotGenerateAcw=true)]
	public class AppendTrack : global::Com.Googlecode.Mp4parser.Authoring.AbstractTrack {
		/// <summary>
		/// Separate class handle for this class, hidden from the base class in the same way as in
		/// the class above.
		/// </summary>
		internal static new IntPtr java_class_handle;
		new internal static IntPtr class_ref {
			get {
				// Resolved by name on first use and cached through the ref argument.
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/AppendTrack", ref java_class_handle);
			}
		}
		
		static IntPtr id_ctor_arrayLcom_googlecode_mp4parser_authoring_Track_;

		/// <summary>
		/// Wraps an existing Java track.
		/// </summary>
		protected AppendTrack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='AppendTrack']/constructor[@name='AppendTrack' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Track...']]"
		[Register (".ctor", "([Lcom/googlecode/mp4parser/authoring/Track;)V", "")]
		public unsafe AppendTrack (params global::Com.Googlecode.Mp4parser.Authoring.ITrack[] p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If Handle is already set, a Java peer exists for this object, and building another
			// would create a second Java instance, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;
			// Builds a Java Track[] from the managed params array. For example, new AppendTrack(a,
			// b) passes a two-element Java array that holds the Java references of a and b.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// For a managed subclass, the Java object is created from the subclass's own
				// registered Java type, found through GetType(), so that Java-side calls can reach
				// its overrides. This path passes the constructor signature string and not the
				// cached method ID.
				if (GetType () != typeof (AppendTrack)) {
					// SetHandle comes between StartCreateInstance and FinishCreateInstance, so
					// Handle is already valid when the Java constructor runs on it.
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "([Lcom/googlecode/mp4parser/authoring/Track;)V", new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "([Lcom/googlecode/mp4parser/authoring/Track;)V", new JValue (native_p0));
					return;
				}
				// Constructor ID for the exact class, cached after the first lookup like the
				// method IDs.
				if (id_ctor_arrayLcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
					id_ctor_arrayLcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "<init>", "([Lcom/googlecode/mp4parser/authoring/Track;)V");
				// Two-step creation: the first call allocates the Java object and the second runs
				// its constructor with the track array.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayLcom_googlecode_mp4parser_authoring_Track_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayLcom_googlecode_mp4parser_authoring_Track_, new JValue (native_p0));
			} finally {
				// Runs whether construction succeeded or threw. CopyArray writes the Java array's
				// elements back into p0 so changes made on the Java side appear in the caller's
				// array, and the local reference to the Java array is then deleted. When p0 is
				// null both steps are skipped.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
		/// <summary>
		/// Marks this class as the point below which calls go nonvirtually to the Java
		/// implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (AppendTrack); }
		}

		/// <summary>
		/// Callback delegate for getHandler on this class, created on first request and reused
		/// afterwards.
		/// </summary>
		static Delegate cb_getHandler;
		static IntPtr id_getHandler;
#pragma warning disable 0169
		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null)
				cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
			return cb_getHandler;
		}

		/// <summary>
		/// Bridges a Java getHandler call to the managed Handler of the wrapper found for
		/// native__this, and returns it as a new Java string.
		/// </summary>
		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Handler);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='AppendTrack']/method[@name='getHandler' and count(parameter)=0]"
		public override string Handler {
			[Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
			get {
				// Lazily caches the getHandler method ID against this class's handle.
				if (id_getHandler == IntPtr.Zero)
					id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
				try {

					// Virtual call for this exact type. A managed subclass gets a nonvirtual call
					// so its override is not re-entered through Java.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSampleDescriptionBox;
		static IntPtr id_getSampleDescriptionBox;
#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate that Java uses to call a managed SampleDescriptionBox
		/// override.
		/// </summary>
		static Delegate GetGetSampleDescriptionBoxHandler ()
		{
			if (cb_getSampleDescriptionBox == null)
				cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
			return cb_getSampleDescriptionBox;
		}

		static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands the managed box back to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='AppendTrack']/method[@name='getSampleDescriptionBox' and count(parameter)=0]"
		public override global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
				try {

					// The returned Java box is wrapped with TransferLocalRef, so the wrapper owns
					// the reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSamples;
		static IntPtr id_getSamples;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory for getSamples, named in the getter's Register attribute.
		/// </summary>
		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples == null)
				cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
			return cb_getSamples;
		}

		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed sample list into a Java list reference for the Java caller.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='AppendTrack']/method[@name='getSamples' and count(parameter)=0]"
		public override global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
			[Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
			get {
				if (id_getSamples == IntPtr.Zero)
					id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
				try {

					// Wraps the Java list of samples as a managed IList, with the same dispatch
					// rule as the other getters.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getTrackMetaData;
		static IntPtr id_getTrackMetaData;
#pragma warning disable 0169
		static Delegate GetGetTrackMetaDataHandler ()
		{
			if (cb_getTrackMetaData == null)
				cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
			// Keeps the TrackMetaData callback delegate for reuse once it has been created.
			return cb_getTrackMetaData;
		}

		static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed metadata wrapper to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='AppendTrack']/method[@name='getTrackMetaData' and count(parameter)=0]"
		public override global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
			[Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
			get {
				if (id_getTrackMetaData == IntPtr.Zero)
					id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
				try {

					// The metadata object comes back as a managed TrackMetaData wrapper that owns
					// the local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_appendTracknames_arrayLcom_googlecode_mp4parser_authoring_Track_;

		static Delegate cb_close;
		static IntPtr id_close;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the callback that Java uses for close when a managed subclass overrides Close.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed Close on the wrapper found for the Java object. The Java reference
			// stays with the caller.
			__this.Close ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='AppendTrack']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public override void Close ()
		{
			// Caches the close method ID, whose signature ()V takes no arguments and returns
			// nothing.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {

				// Void dispatch. Exact type calls virtually, and a subclass calls the Java
				// implementation directly.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			} finally {
			}
		}

		static Delegate cb_getSampleDurations;
		static IntPtr id_getSampleDurations;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory for getSampleDurations, created when first requested.
		/// </summary>
		static Delegate GetGetSampleDurationsHandler ()
		{
			if (cb_getSampleDurations == null)
				cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
			return cb_getSampleDurations;
		}

		static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the managed durations into a new Java long[] for the Java caller.
			return JNIEnv.NewArray (__this.GetSampleDurations ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='AppendTrack']/method[@name='getSampleDurations' and count(parameter)=0]"
		[Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
		public override long[] GetSampleDurations ()
		{
			// Lazily resolves getSampleDurations, which returns a Java long[].
			if (id_getSampleDurations == IntPtr.Zero)
				id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
			try {

				// The Java long[] is copied element by element into a managed long[], and its
				// local reference is released through TransferLocalRef.
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}
	}
}
