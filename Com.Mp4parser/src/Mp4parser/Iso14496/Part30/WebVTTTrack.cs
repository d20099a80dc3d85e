/*
 * Binds a Java track class to a managed class. Each override calls the Java method of the same
 * name through JNI, looks up the method ID once and keeps it in a static field, and converts the
 * result to a managed value. Each n_ method is a callback that Java invokes to reach the managed
 * member, which may be a managed override. The Get…Handler connector named in each Register
 * attribute creates that callback's delegate on first use. Every call first compares GetType()
 * with ThresholdType. An exact match makes an ordinary virtual Java call; a managed subclass makes
 * a nonvirtual call to this class's Java method.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Mp4parser.Iso14496.Part30
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.mp4parser.iso14496.part30']/class[@name='WebVTTTrack']"
	[global::Android.Runtime.Register ("com/mp4parser/iso14496/part30/WebVTTTrack", DoNotGenerateAcw=true)]
	public class WebVTTTrack : global::Com.Googlecode.Mp4parser.Authoring.AbstractTrack {
		/// <summary>
		/// Holds the JNI class reference; it starts as zero and FindClass fills it through the ref
		/// parameter on first access, so later reads reuse it. The new modifier hides the base
		/// class field of the same name, so each bound class keeps its own handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/mp4parser/iso14496/part30/WebVTTTrack", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together choose the dispatch path: when the runtime
		/// type equals ThresholdType the call is virtual, otherwise it is made nonvirtually on
		/// ThresholdClass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WebVTTTrack); }
		}

		static IntPtr id_ctor_Lcom_googlecode_mp4parser_DataSource_;
		/// <summary>
		/// Wraps an existing Java object when the runtime needs a managed peer for a Java
		/// reference; transfer states whether this peer takes ownership of that reference.
		/// </summary>
		protected WebVTTTrack (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>
		/// Each cb_ field keeps the delegate given to Java for one method, and each id_ field keeps
		/// that method's JNI ID; both stay null or zero until first use.
		/// </summary>
		static Delegate cb_getHandler;
		static IntPtr id_getHandler;
		static Delegate cb_getSampleDescriptionBox;
		static IntPtr id_getSampleDescriptionBox;
		static Delegate cb_getSamples;
		static IntPtr id_getSamples;
		static Delegate cb_getTrackMetaData;
		static IntPtr id_getTrackMetaData;
		static Delegate cb_close;
		static IntPtr id_close;
		static Delegate cb_getSampleDurations;
		static IntPtr id_getSampleDurations;

		/// <summary>
		/// Connector named in the Register attribute on the Handler getter; it wraps n_GetHandler
		/// for native calls once and returns the same delegate on later calls.
		/// </summary>
		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null)
				cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
			return cb_getHandler;
		}

		/// <summary>
		/// Runs when Java calls getHandler on an object with a managed peer. It finds the peer with
		/// DoNotTransfer because the incoming reference belongs to the Java caller. It reads
		/// Handler, which may be a managed override, and returns the value as a new Java string.
		/// </summary>
		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTTrack __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Handler);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mp4parser.iso14496.part30']/class[@name='WebVTTTrack']/method[@name='getHandler' and count(parameter)=0]"
		public override unsafe string Handler {
			[Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
			get {
				// The cached ID is looked up on this class and serves only the virtual path.
				if (id_getHandler == IntPtr.Zero)
					id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
				try {

					// For a managed subclass, a virtual call would dispatch back to the subclass's
					// override, so a base.Handler call inside that override would recurse; the
					// nonvirtual call reaches this class's Java code. That branch looks up its
					// method ID on each call. TransferLocalRef lets GetString release the returned
					// local reference after converting it.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetSampleDescriptionBoxHandler ()
		{
			if (cb_getSampleDescriptionBox == null)
				cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
			return cb_getSampleDescriptionBox;
		}

		/// <summary>
		/// Same callback pattern; ToLocalJniHandle gives Java a local reference to the Java object
		/// behind the managed SampleDescriptionBox.
		/// </summary>
		static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTTrack __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mp4parser.iso14496.part30']/class[@name='WebVTTTrack']/method[@name='getSampleDescriptionBox' and count(parameter)=0]"
		public override unsafe global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
				try {

					// GetObject with TransferLocalRef builds or finds the managed wrapper and
					// takes over the returned local reference, so nothing is deleted here.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples == null)
				cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
			return cb_getSamples;
		}

		/// <summary>
		/// ToLocalJniHandle turns the managed sample list into a Java java.util.List handle for the
		/// Java caller.
		/// </summary>
		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTTrack __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mp4parser.iso14496.part30']/class[@name='WebVTTTrack']/method[@name='getSamples' and count(parameter)=0]"
		public override unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
			[Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
			get {
				if (id_getSamples == IntPtr.Zero)
					id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
				try {

					// FromJniHandle wraps the returned Java list as a managed IList of ISample; it
					// takes over the local reference.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetTrackMetaDataHandler ()
		{
			if (cb_getTrackMetaData == null)
				cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
			return cb_getTrackMetaData;
		}

		/// <summary>
		/// Hands Java a local reference to the Java object behind the managed TrackMetaData.
		/// </summary>
		static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTTrack __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mp4parser.iso14496.part30']/class[@name='WebVTTTrack']/method[@name='getTrackMetaData' and count(parameter)=0]"
		public override unsafe global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
			[Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
			get {
				if (id_getTrackMetaData == IntPtr.Zero)
					id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
				try {

					// Same dispatch as the other getters; the metadata object is wrapped through
					// GetObject.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod  (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// close has no result, so this callback only resolves the peer and calls Close, which may
		/// be a managed override.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTTrack __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mp4parser.iso14496.part30']/class[@name='WebVTTTrack']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public override unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {

				// Void calls use CallVoidMethod and CallNonvirtualVoidMethod and follow the same
				// exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			} finally {
			}
		}

		static Delegate GetGetSampleDurationsHandler ()
		{
			if (cb_getSampleDurations == null)
				cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
			return cb_getSampleDurations;
		}

		/// <summary>
		/// NewArray copies the managed long[] into a new Java long array; for example, {1000, 2000}
		/// becomes a two-element Java array.
		/// </summary>
		static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Mp4parser.Iso14496.Part30.WebVTTTrack __this = global::Java.Lang.Object.GetObject<global::Com.Mp4parser.Iso14496.Part30.WebVTTTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetSampleDurations ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mp4parser.iso14496.part30']/class[@name='WebVTTTrack']/method[@name='getSampleDurations' and count(parameter)=0]"
		[Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
		public override unsafe long[] GetSampleDurations ()
		{
			if (id_getSampleDurations == IntPtr.Zero)
				id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
			try {

				// GetArray with element type long turns the returned Java long array ("[J") into a
				// managed array and releases the local reference; the cast to long[] relies on
				// that element type.
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

	}
}
