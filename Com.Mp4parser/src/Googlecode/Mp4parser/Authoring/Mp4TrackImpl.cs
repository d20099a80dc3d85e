/*
 * Wraps a Java track object and overrides the AbstractTrack members so that reading the handler
 * name, sample description box, samples, track metadata and sample durations, and closing the
 * track, all run in Java. Each member caches its Java method ID in a static field on first use and
 * calls it through JNI on Handle. An exact Mp4TrackImpl gets a virtual call; a managed subclass
 * gets a nonvirtual call on ThresholdClass, which stops a base call from re-entering the override.
 * Java calls on a subclass peer return through the n_ callbacks, whose delegates the Get...Handler
 * methods create once and keep in the cb_ fields. Values are converted at the boundary: strings
 * through GetString and NewString, lists through JavaList, long arrays through GetArray and
 * NewArray, and other objects as wrappers.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring {
    /// <summary>
    /// Factory class that creates a track from an MP4 file.
    /// </summary>
    /// <remarks>
    /// Factory class that creates a track from an MP4 file.
    /// </remarks>
    [Register("com/googlecode/mp4parser/authoring/Mp4TrackImpl", DoNotGenerateAcw=true)]
    public partial class Mp4TrackImpl : global::Com.Googlecode.Mp4parser.Authoring.AbstractTrack {
        /// <summary>
        /// Holds the JNI class reference that class_ref fills on first use, separate from the
        /// handle that AbstractTrack's binding keeps.
        /// </summary>
        internal static new IntPtr java_class_handle;
        
        /// <summary>
        /// Wraps an existing Java reference; transfer decides whether this wrapper owns that
        /// reference and later releases it.
        /// </summary>
        protected Mp4TrackImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
        
        static IntPtr id_ctor_Ljava_lang_String_Lcom_coremedia_iso_boxes_TrackBox_arrayLcom_coremedia_iso_IsoFile_;
        
        /// <summary>
        /// Finds the Java class once and keeps it in java_class_handle, so each member resolves its
        /// method IDs against this class rather than AbstractTrack.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/Mp4TrackImpl", ref java_class_handle);
            }
        }
        
        /// <summary>
        /// These overrides move the dispatch boundary down to Mp4TrackImpl, so that its subclasses
        /// call this class's Java methods nonvirtually.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }
        
        protected override global::System.Type ThresholdType {
            get { return typeof (Mp4TrackImpl); }
        }
        
        static Delegate cb_getHandler;
#pragma warning disable 0169
        /// <summary>
        /// Creates the getHandler callback delegate on first request only, wrapped by
        /// JNINativeWrapper for Java to invoke.
        /// </summary>
        static Delegate GetGetHandlerHandler ()
        {
            if (cb_getHandler == null)
                cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
            return cb_getHandler;
        }
        
        /// <summary>
        /// Runs when Java calls getHandler on a managed subclass's peer; it reads the managed
        /// Handler, which may be overridden.
        /// </summary>
        static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString builds a Java string from the managed result, because Java expects a
            // java.lang.String reference rather than a managed string.
            return JNIEnv.NewString (__this.Handler);
        }
#pragma warning restore 0169
        
        static IntPtr id_getHandler;
        /// <summary>
        /// Returns the track's handler as a managed string; the method ID is resolved lazily
        /// against class_ref.
        /// </summary>
        public override unsafe string Handler {
            [Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")] get {
                if (id_getHandler == IntPtr.Zero)
                    id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");

                // GetString converts the returned java.lang.String into a managed string and takes
                // over the local reference.
                if (GetType () == ThresholdType)
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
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
        
        static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
        }
#pragma warning restore 0169
        
        static IntPtr id_getSampleDescriptionBox;
        /// <summary>
        /// Returns the sample description box object from Java as a managed wrapper of
        /// SampleDescriptionBox.
        /// </summary>
        public override global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
            [Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")] get {
                if (id_getSampleDescriptionBox == IntPtr.Zero)
                    id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");

                // The wrapper takes over the returned local reference; subclasses reach the Java
                // method nonvirtually, so a base call does not loop.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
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
        /// Callback that hands the managed Samples list to Java as a Java list local reference
        /// built by JavaList.
        /// </summary>
        static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
        }
#pragma warning restore 0169
        
        static IntPtr id_getSamples;
        /// <summary>
        /// The samples come from Java getSamples as a java.util.List, and the getter wraps them as
        /// an IList of ISample.
        /// </summary>
        public override unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
            [Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")] get {
                if (id_getSamples == IntPtr.Zero)
                    id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");

                // FromJniHandle wraps the returned list and takes over its local reference on both
                // call paths.
                if (GetType () == ThresholdType)
                    return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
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
        
        static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Turns the managed TrackMetaData into a local reference that Java can use.
            return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
        }
#pragma warning restore 0169
        
        static IntPtr id_getTrackMetaData;
        /// <summary>
        /// Gets the track metadata object from Java and wraps it as TrackMetaData.
        /// </summary>
        public override unsafe global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
            [Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")] get {
                if (id_getTrackMetaData == IntPtr.Zero)
                    id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");

                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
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
        /// Java-to-managed callback for close; it finds the wrapper without taking ownership and
        /// calls the managed Close, which may be overridden.
        /// </summary>
        static void n_Close (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Close ();
        }
#pragma warning restore 0169
        
        static IntPtr id_close;
        /// <summary>
        /// Calls Java close() on this track's Java object and returns nothing to managed code.
        /// </summary>
        [Register ("close", "()V", "GetCloseHandler")]
        public override unsafe void Close ()
        {
            if (id_close == IntPtr.Zero)
                id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");

            // For a subclass, the nonvirtual call runs this class's Java close, so an override
            // that calls base does not re-enter itself.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_close);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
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
        /// Callback that turns the managed duration array into a Java long array with NewArray
        /// before returning it to Java.
        /// </summary>
        static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray (__this.GetSampleDurations ());
        }
#pragma warning restore 0169
        
        static IntPtr id_getSampleDurations;
        /// <summary>
        /// Gets the sample durations as a Java long array through signature "()[J".
        /// </summary>
        [Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
        public override unsafe long[] GetSampleDurations ()
        {
            if (id_getSampleDurations == IntPtr.Zero)
                id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");

            // GetArray reads the returned Java array as elements of typeof(long) and takes over
            // the local reference; the cast to long[] matches that element type.
            if (GetType () == ThresholdType)
                return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
            else
                return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
        }
    }
}
