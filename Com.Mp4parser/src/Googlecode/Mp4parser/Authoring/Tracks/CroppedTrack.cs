/*
 * Presents a Java track object to .NET as an AbstractTrack: each overridden property or method
 * forwards to the Java method of matching name through JNI and turns the returned reference into a
 * .NET string, wrapper, list or long array. The Java class reference and each method ID are looked
 * up on first use and kept in static fields, so class_ref has to resolve before any method ID can.
 * Each member also has an n_ callback and a handler factory, named in its Register attribute,
 * through which Java reaches a .NET subclass override; the GetType check in each member keeps such
 * an override from being re-entered.
 */
using Android.Runtime;
using System;
using System.Collections.Generic;
using Com.Coremedia.Iso.Boxes;
using Java.IO;
using Java.Lang;

namespace Com.Googlecode.Mp4parser.Authoring.Tracks
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CroppedTrack']"
    [global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/CroppedTrack", DoNotGenerateAcw=true)]
    public class CroppedTrack : global::Com.Googlecode.Mp4parser.Authoring.AbstractTrack
    {

        /// <summary>
        /// Holds the cached class reference; zero until class_ref first runs, after which FindClass
        /// fills it through the ref parameter.
        /// </summary>
        internal static IntPtr java_class_handle;

        static IntPtr id_ctor_Lcom_googlecode_mp4parser_authoring_Track_JJ;
        /// <summary>
        /// Used when a Java reference has to be surfaced as a CroppedTrack; transfer tells the base
        /// class whether to take ownership of that reference.
        /// </summary>
        protected CroppedTrack (IntPtr javaReference, JniHandleOwnership transfer) 
            : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Looks the class up by its JNI name on the first access and returns the cached handle
        /// afterwards; every GetMethodID below is resolved against it.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/CroppedTrack", ref java_class_handle);
            }
        }

        /// <summary>
        /// The Java class that the nonvirtual calls target when this object is an instance of a
        /// .NET subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Each member compares GetType() with this; equality means the object is exactly
        /// CroppedTrack, so a plain virtual Java call is enough.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (CroppedTrack); }
        }

        /// <summary>
        /// Built once by GetGetHandlerHandler and reused for every call from Java into the .NET
        /// getter.
        /// </summary>
        static Delegate cb_getHandler;
        /// <summary>
        /// Method ID for getHandler; zero until the getter first runs, and only the virtual branch
        /// reads it.
        /// </summary>
        static IntPtr id_getHandler;
        /// <summary>
        /// Runs when Java calls getHandler on an object whose .NET type supplies Handler: it finds
        /// the wrapper and hands its value back as a new Java string.
        /// </summary>
        static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer, because the this reference belongs to the Java caller and must not be
            // released by the wrapper.
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.CroppedTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CroppedTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Handler);
        }

        /// <summary>
        /// Named as the connector in the Register attribute on Handler, so the runtime calls it to
        /// obtain the native callback.
        /// </summary>
        static Delegate GetGetHandlerHandler ()
        {
            // Created lazily on the first request; every later request returns the same delegate.
            if (cb_getHandler == null)
                cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
            return cb_getHandler;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CroppedTrack']/method[@name='getHandler' and count(parameter)=0]"
        public override unsafe global::System.String Handler
        {
            // Binds the getter to getHandler with JNI signature ()Ljava/lang/String;, meaning no
            // arguments and a String result.
            [Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
            get
            {
                // On the first call only, resolves the ID against class_ref and keeps it for all
                // later calls.
                if (id_getHandler == IntPtr.Zero)
                    id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
                try {

                    // Example: for a .NET class deriving from CroppedTrack, GetType() differs from
                    // ThresholdType, so the else branch calls CroppedTrack's own Java getHandler
                    // nonvirtually; a virtual call could route back into the .NET override.
                    // TransferLocalRef lets GetString release the local reference after reading
                    // it.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached callback delegate for getSampleDescriptionBox, filled by the factory below.
        /// </summary>
        static Delegate cb_getSampleDescriptionBox;
        static IntPtr id_getSampleDescriptionBox;
        static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.CroppedTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CroppedTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle gives Java a local reference to the Java object behind the returned
            // box.
            return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
        }

        /// <summary>
        /// Factory named in the Register attribute of SampleDescriptionBox.
        /// </summary>
        static Delegate GetGetSampleDescriptionBoxHandler ()
        {
            if (cb_getSampleDescriptionBox == null)
                cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
            return cb_getSampleDescriptionBox;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CroppedTrack']/method[@name='getSampleDescriptionBox' and count(parameter)=0]"
        public override unsafe global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox
        {
            [Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
            get
            {
                // Resolved once and cached; the nonvirtual branch looks its own ID up on each call
                // instead.
                if (id_getSampleDescriptionBox == IntPtr.Zero)
                    id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
                try {

                    // GetObject wraps the returned reference as a SampleDescriptionBox and takes
                    // over the local reference, as TransferLocalRef requests.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached callback delegate and method ID for getSamples.
        /// </summary>
        static Delegate cb_getSamples;
        static IntPtr id_getSamples;
        static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.CroppedTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CroppedTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaList.ToLocalJniHandle turns the .NET sample list into a Java List reference for
            // the Java caller.
            return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
        }

        /// <summary>
        /// Factory named in the Register attribute of Samples.
        /// </summary>
        static Delegate GetGetSamplesHandler ()
        {
            if (cb_getSamples == null)
                cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
            return cb_getSamples;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CroppedTrack']/method[@name='getSamples' and count(parameter)=0]"
        public override unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples
        {
            [Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
            get
            {
                // The signature returns a raw java.util.List, so the ISample element type comes
                // from the .NET declaration rather than from JNI.
                if (id_getSamples == IntPtr.Zero)
                    id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
                try {

                    // FromJniHandle presents the returned Java list as an IList of ISample, taking
                    // ownership of the local reference; the same virtual or nonvirtual choice
                    // applies.
                    if (GetType () == ThresholdType)
                        return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached callback delegate and method ID for getTrackMetaData.
        /// </summary>
        static Delegate cb_getTrackMetaData;
        static IntPtr id_getTrackMetaData;
        static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.CroppedTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CroppedTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns a local reference to the Java object behind the .NET metadata wrapper.
            return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
        }

        /// <summary>
        /// Factory named in the Register attribute of TrackMetaData.
        /// </summary>
        static Delegate GetGetTrackMetaDataHandler ()
        {
            if (cb_getTrackMetaData == null)
                cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
            return cb_getTrackMetaData;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CroppedTrack']/method[@name='getTrackMetaData' and count(parameter)=0]"
        public override unsafe global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData
        {
            [Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
            get
            {
                // Resolved against class_ref on the first read and reused afterwards.
                if (id_getTrackMetaData == IntPtr.Zero)
                    id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
                try {

                    // Wraps the returned reference as a TrackMetaData, taking over the local
                    // reference.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod  (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached callback delegate and method ID for close.
        /// </summary>
        static Delegate cb_close;
        static IntPtr id_close;
        /// <summary>
        /// Runs when Java calls close on an object whose .NET type overrides Close; no value goes
        /// back to Java.
        /// </summary>
        static void n_Close (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.CroppedTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CroppedTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls the virtual Close, so a .NET override runs if there is one.
            __this.Close ();
        }

        /// <summary>
        /// Action rather than Func, because close returns void.
        /// </summary>
        static Delegate GetCloseHandler ()
        {
            if (cb_close == null)
                cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
            return cb_close;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CroppedTrack']/method[@name='close' and count(parameter)=0]"
        [Register ("close", "()V", "GetCloseHandler")]
        public override unsafe void Close ()
        {
            // Signature ()V: no arguments and no result.
            if (id_close == IntPtr.Zero)
                id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
            try {

                // CallVoidMethod is used here since nothing is returned; the check on GetType() is
                // the same as in the getters.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_close);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
            } finally {
            }
        }

        /// <summary>
        /// Cached callback delegate and method ID for getSampleDurations.
        /// </summary>
        static Delegate cb_getSampleDurations;
        static IntPtr id_getSampleDurations;
        static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.CroppedTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CroppedTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewArray builds a Java long[] from the managed array so Java receives an array
            // reference.
            return JNIEnv.NewArray (__this.GetSampleDurations ());
        }

        /// <summary>
        /// Factory named in the Register attribute of GetSampleDurations.
        /// </summary>
        static Delegate GetGetSampleDurationsHandler ()
        {
            if (cb_getSampleDurations == null)
                cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
            return cb_getSampleDurations;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CroppedTrack']/method[@name='getSampleDurations' and count(parameter)=0]"
        [Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
        public override unsafe long[] GetSampleDurations ()
        {
            // Signature ()[J: no arguments, and a Java long array as the result.
            if (id_getSampleDurations == IntPtr.Zero)
                id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
            try {

                // GetArray with typeof(long) turns the returned array reference into a managed
                // long[]; a Java array of n durations gives n elements.
                if (GetType () == ThresholdType)
                    return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
                else
                    return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
            } finally {
            }
        }

    }
}
