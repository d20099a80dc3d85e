/*
 * Exposes a Java MP3 track object to .NET through JNI. Each managed member looks up its Java
 * method ID once, keeps it in a static field, and invokes it on the wrapped object's Handle. The
 * n_* methods and their Get*Handler delegate factories work in the other direction. When Java
 * calls into a managed override, they find the managed wrapper for the native pointer, call the
 * managed member, and turn the result back into a JNI handle. Every outgoing call checks whether
 * the runtime type is exactly MP3TrackImpl, which decides between a virtual and a nonvirtual Java
 * call.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Tracks {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MP3TrackImpl']"
	[Register ("com/googlecode/mp4parser/authoring/tracks/MP3TrackImpl", DoNotGenerateAcw=true)]
	public class MP3TrackImpl : AbstractTrack {

		/// <summary>
		/// Holds the Java class reference. It starts as IntPtr.Zero and is filled by FindClass
		/// through the ref argument on first access, so later reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every cached method ID below is resolved against this class, so the class must exist in
		/// the loaded Java code or the first member access fails.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/MP3TrackImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// The class used for nonvirtual calls when a managed subclass is calling into this type's
		/// Java implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each member: equality means the object is a plain
		/// MP3TrackImpl and needs no nonvirtual dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (MP3TrackImpl); }
		}

		/// <summary>
		/// Wraps an existing Java reference. The transfer argument tells the base wrapper whether
		/// it takes ownership of that reference or must leave it to the caller.
		/// </summary>
		protected MP3TrackImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_googlecode_mp4parser_DataSource_Ljava_lang_String_;

		static IntPtr id_ctor_Lcom_googlecode_mp4parser_DataSource_;

		/// <summary>
		/// Delegate cached so that repeated registration hands Java the same callable.
		/// </summary>
		static Delegate cb_getHandler;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Handler, so the runtime calls it when a managed
		/// subclass overrides Handler and Java needs the native entry point.
		/// </summary>
		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null)
				cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
			return cb_getHandler;
		}

		/// <summary>
		/// Java calls this with its own pointer. DoNotTransfer leaves that reference owned by the
		/// caller. NewString builds a Java string from the managed result for the return value.
		/// </summary>
		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.MP3TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MP3TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Handler);
		}
#pragma warning restore 0169

		static IntPtr id_getHandler;
		/// <summary>
		/// Reads the Java getHandler result and converts the returned local reference into a
		/// managed string, releasing that reference through TransferLocalRef.
		/// </summary>
		public override unsafe string Handler {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MP3TrackImpl']/method[@name='getHandler' and count(parameter)=0]"
			[Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
			get {
				// Method ID lookup is done once per process. The zero check makes the first caller
				// pay for GetMethodID.
				if (id_getHandler == IntPtr.Zero)
					id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
				try {

					// A virtual call would reach the subclass's own Java override. The else branch
					// instead calls the ThresholdClass implementation nonvirtually, looking its
					// method ID up again on every call rather than caching it.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSampleDescriptionBox;
#pragma warning disable 0169
		static Delegate GetGetSampleDescriptionBoxHandler ()
		{
			if (cb_getSampleDescriptionBox == null)
				cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
			return cb_getSampleDescriptionBox;
		}

		/// <summary>
		/// Returns the managed box as a new local JNI handle, so Java receives a reference it can
		/// use after this call returns.
		/// </summary>
		static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.MP3TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MP3TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}
#pragma warning restore 0169

		static IntPtr id_getSampleDescriptionBox;
		/// <summary>
		/// The Java result is wrapped or matched to a managed SampleDescriptionBox by GetObject.
		/// TransferLocalRef hands the local reference to that wrapper.
		/// </summary>
		public override unsafe global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MP3TrackImpl']/method[@name='getSampleDescriptionBox' and count(parameter)=0]"
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSamples;
#pragma warning disable 0169
		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples == null)
				cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
			return cb_getSamples;
		}

		/// <summary>
		/// JavaList converts the managed IList into a Java list handle so Java code that overrides
		/// or calls getSamples gets a java.util.List.
		/// </summary>
		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.MP3TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MP3TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
		}
#pragma warning restore 0169

		static IntPtr id_getSamples;
		/// <summary>
		/// FromJniHandle presents the returned java.util.List as an IList of ISample, with elements
		/// converted as they are read.
		/// </summary>
		public override unsafe IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MP3TrackImpl']/method[@name='getSamples' and count(parameter)=0]"
			[Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
			get {
				if (id_getSamples == IntPtr.Zero)
					id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
				try {

					if (GetType () == ThresholdType)
						return JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
					else
						return JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getTrackMetaData;
#pragma warning disable 0169
		static Delegate GetGetTrackMetaDataHandler ()
		{
			if (cb_getTrackMetaData == null)
				cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
			return cb_getTrackMetaData;
		}

		/// <summary>
		/// Same round trip as the other callbacks: recover the wrapper without taking ownership,
		/// read the property, and return a fresh local handle.
		/// </summary>
		static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.MP3TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MP3TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
		}
#pragma warning restore 0169

		static IntPtr id_getTrackMetaData;
		/// <summary>
		/// Returns the Java TrackMetaData object wrapped as its managed counterpart.
		/// </summary>
		public override unsafe global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MP3TrackImpl']/method[@name='getTrackMetaData' and count(parameter)=0]"
			[Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
			get {
				if (id_getTrackMetaData == IntPtr.Zero)
					id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod  (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Forwards a Java close() call to the managed Close, which for a subclass may be an
		/// override.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.MP3TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MP3TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		static IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MP3TrackImpl']/method[@name='close' and count(parameter)=0]"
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

		static Delegate cb_getSampleDurations;
#pragma warning disable 0169
		static Delegate GetGetSampleDurationsHandler ()
		{
			if (cb_getSampleDurations == null)
				cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
			return cb_getSampleDurations;
		}

		/// <summary>
		/// NewArray creates a Java long[] from the managed array returned by GetSampleDurations so
		/// it can be passed back as the "[J" result.
		/// </summary>
		static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.MP3TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MP3TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetSampleDurations ());
		}
#pragma warning restore 0169

		static IntPtr id_getSampleDurations;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MP3TrackImpl']/method[@name='getSampleDurations' and count(parameter)=0]"
		[Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
		public override unsafe long[] GetSampleDurations ()
		{
			if (id_getSampleDurations == IntPtr.Zero)
				id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
			try {

				// GetArray converts the Java long[] handle into a managed array, and the cast is
				// needed because it returns a plain Array. For example, a Java result of {1152,
				// 1152} becomes a two-element long[] with the same values.
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

		/// <summary>
		/// Binds the nested Java MP3Header class. Only the wrapping constructor is exposed, so
		/// instances arise from existing Java references and carry no members beyond those of
		/// Java.Lang.Object.
		/// </summary>
		[Register ("com/googlecode/mp4parser/authoring/tracks/MP3TrackImpl$MP3Header", DoNotGenerateAcw=true)]
		public class MP3Header : global::Java.Lang.Object {

			protected MP3Header (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
