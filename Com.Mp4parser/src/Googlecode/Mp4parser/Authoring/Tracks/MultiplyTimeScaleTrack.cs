/*
 * Forwards a Java track object's calls through JNI so that .NET code can read its samples, sample
 * durations, sync samples, edits, metadata and boxes, and can close it. Each Java method has the
 * same three parts. There is a method ID in a static field, looked up on first use. There is a
 * managed getter or method that calls into Java. There is a static n_ callback with a lazily built
 * delegate, so that Java can reach a managed override. Each member uses virtual dispatch when the
 * object is exactly this type, and otherwise uses nonvirtual dispatch pinned to the Java class.
 * The class handle and all method IDs are shared by every instance.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Tracks {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']"
    [global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/MultiplyTimeScaleTrack", DoNotGenerateAcw=true)]
    public class MultiplyTimeScaleTrack : global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.ITrack, global::Java.IO.ICloseable {
        /// <summary>
        /// Holds the Java class handle once FindClass has resolved it. It stays zero until
        /// class_ref is first read.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Resolves the Java class by its JNI name on the first read and reuses the handle in
        /// java_class_handle after that. Every method ID lookup below starts from this handle.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/MultiplyTimeScaleTrack", ref java_class_handle);
            }
        }
        
        /// <summary>
        /// This is the Java class that nonvirtual calls are pinned to when the managed object is a
        /// subclass. It works together with ThresholdType.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }
        
        /// <summary>
        /// Every member compares this with GetType(). Equality means the object is a plain
        /// MultiplyTimeScaleTrack and not a managed subclass, which decides between virtual and
        /// nonvirtual dispatch.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (MultiplyTimeScaleTrack); }
        }
        
        /// <summary>
        /// Wraps an existing Java reference. transfer says whether this wrapper takes over that
        /// reference or leaves it with the caller. The constructor is protected, so only the
        /// runtime and subclasses create wrappers this way.
        /// </summary>
        protected MultiplyTimeScaleTrack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
        
        static IntPtr id_ctor_Lcom_googlecode_mp4parser_authoring_Track_I;
        
        /// <summary>
        /// Delegate for Java-to-managed calls of getCompositionTimeEntries. It is built once and
        /// then kept in this static field.
        /// </summary>
        static Delegate cb_getCompositionTimeEntries;
#pragma warning disable 0169
        /// <summary>
        /// Method ID for getCompositionTimeEntries. It is zero until the getter first runs, and is
        /// then reused by every instance.
        /// </summary>
        static IntPtr id_getCompositionTimeEntries;
        
        /// <summary>
        /// The Register attribute on CompositionTimeEntries names this handler. The runtime asks it
        /// for the callback delegate, and it creates that delegate only on the first request.
        /// </summary>
        static Delegate GetGetCompositionTimeEntriesHandler ()
        {
            if (cb_getCompositionTimeEntries == null)
                cb_getCompositionTimeEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCompositionTimeEntries);
            return cb_getCompositionTimeEntries;
        }
        
        /// <summary>
        /// Entry point for calls coming from Java. It finds the managed wrapper for native__this
        /// without taking ownership of the reference, so the Java caller keeps it. It then reads
        /// CompositionTimeEntries, which lets any managed override run, and returns the list as a
        /// new local JNI reference.
        /// </summary>
        static IntPtr n_GetCompositionTimeEntries (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.ToLocalJniHandle (__this.CompositionTimeEntries);
        }
        
#pragma warning restore 0169
        
        /// <summary>
        /// Returns the Java list as an IList of CompositionTimeToSample.Entry. The wrapper is
        /// backed by the Java list object.
        /// </summary>
        public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> CompositionTimeEntries {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getCompositionTimeEntries' and count(parameter)=0]"
            [Register ("getCompositionTimeEntries", "()Ljava/util/List;", "GetGetCompositionTimeEntriesHandler")]
            get {
                // Looks up the method ID against class_ref only once. Later reads reuse the cached
                // ID.
                if (id_getCompositionTimeEntries == IntPtr.Zero)
                    id_getCompositionTimeEntries = JNIEnv.GetMethodID (class_ref, "getCompositionTimeEntries", "()Ljava/util/List;");
                try {
                    
                    // For the exact type, a normal virtual call lets Java's own dispatch apply.
                    // For a managed subclass, the call is nonvirtual and fixed to this Java class,
                    // so an override that calls base reaches the Java code instead of looping back
                    // through n_GetCompositionTimeEntries. That branch looks up its method ID on
                    // each call. TransferLocalRef lets the JavaList wrapper own and release the
                    // returned local reference.
                    if (GetType () == ThresholdType)
                        return JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getCompositionTimeEntries), JniHandleOwnership.TransferLocalRef);
                    else
                        return JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCompositionTimeEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Cached callback delegate for getDuration. GetGetDurationHandler fills it on first use.
        /// </summary>
        static Delegate cb_getDuration;
#pragma warning disable 0169
        static IntPtr id_getDuration;
        
        static Delegate GetGetDurationHandler ()
        {
            if (cb_getDuration == null)
                cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDuration);
            return cb_getDuration;
        }
        
        /// <summary>
        /// Hands the managed Duration back as a plain long. No JNI reference is created or released
        /// here, unlike the callbacks that return objects.
        /// </summary>
        static long n_GetDuration (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Duration;
        }
        
#pragma warning restore 0169
        
        /// <summary>
        /// Duration of the track as a Java long. The unit is whatever the Java side reports.
        /// </summary>
        public virtual unsafe long Duration {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getDuration' and count(parameter)=0]"
            [Register ("getDuration", "()J", "GetGetDurationHandler")]
            get {
                // The signature ()J stands for a Java long, which maps straight onto a C# long.
                if (id_getDuration == IntPtr.Zero)
                    id_getDuration = JNIEnv.GetMethodID (class_ref, "getDuration", "()J");
                try {
                    
                    // Uses the same dispatch choice as the other members. CallLongMethod returns
                    // the primitive directly, with no wrapper and no ownership transfer.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod (Handle, id_getDuration);
                    else
                        return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDuration", "()J"));
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Callback delegate for getEdits, held for reuse after its first creation.
        /// </summary>
        static Delegate cb_getEdits;
#pragma warning disable 0169
        static IntPtr id_getEdits;
        
        static Delegate GetGetEditsHandler ()
        {
            if (cb_getEdits == null)
                cb_getEdits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEdits);
            return cb_getEdits;
        }
        
        /// <summary>
        /// Reads the managed Edits value and converts it to a local reference to a java.util.List
        /// for the Java caller.
        /// </summary>
        static IntPtr n_GetEdits (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.ToLocalJniHandle (__this.Edits);
        }
        
#pragma warning restore 0169
        
        /// <summary>
        /// The list elements are Edit wrappers over the Java edit objects.
        /// </summary>
        public virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.Edit> Edits {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getEdits' and count(parameter)=0]"
            [Register ("getEdits", "()Ljava/util/List;", "GetGetEditsHandler")]
            get {
                // Cached against class_ref on the first read only.
                if (id_getEdits == IntPtr.Zero)
                    id_getEdits = JNIEnv.GetMethodID (class_ref, "getEdits", "()Ljava/util/List;");
                try {
                    
                    // FromJniHandle wraps the returned java.util.List as an IList of Edit. Under
                    // TransferLocalRef the wrapper owns that local reference.
                    if (GetType () == ThresholdType)
                        return JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getEdits), JniHandleOwnership.TransferLocalRef);
                    else
                        return JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEdits", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Callback delegate for getHandler, created by GetGetHandlerHandler on first request.
        /// </summary>
        static Delegate cb_getHandler;
#pragma warning disable 0169
        static IntPtr id_getHandler;
        
        static Delegate GetGetHandlerHandler ()
        {
            if (cb_getHandler == null)
                cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
            return cb_getHandler;
        }
        
        /// <summary>
        /// Strings cross JNI as Java strings. NewString creates one from the managed Handler value
        /// and returns its reference to Java.
        /// </summary>
        static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Handler);
        }
        
#pragma warning restore 0169
        
        /// <summary>
        /// Returns the Java handler string as a .NET string.
        /// </summary>
        public virtual unsafe string Handler {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getHandler' and count(parameter)=0]"
            [Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
            get {
                // Uses the signature ()Ljava/lang/String;, so the method ID is resolved only for a
                // no-argument String getter.
                if (id_getHandler == IntPtr.Zero)
                    id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
                try {
                    
                    // GetString turns the returned java.lang.String into a .NET string and, under
                    // TransferLocalRef, releases the local reference afterwards.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Callback delegate for getName, kept in a static field after it is first built.
        /// </summary>
        static Delegate cb_getName;
#pragma warning disable 0169
        static IntPtr id_getName;
        
        static Delegate GetGetNameHandler ()
        {
            if (cb_getName == null)
                cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
            return cb_getName;
        }
        
        /// <summary>
        /// Builds a new Java string from the managed Name so that Java receives a string reference.
        /// </summary>
        static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Name);
        }
        
#pragma warning restore 0169
        
        /// <summary>
        /// Read the same way as Handler. Only the Java method called differs.
        /// </summary>
        public virtual unsafe string Name {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getName' and count(parameter)=0]"
            [Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
            get {
                // Resolves the method ID once, on the first read of Name.
                if (id_getName == IntPtr.Zero)
                    id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
                try {
                    
                    // Virtual call for the exact type, nonvirtual for subclasses. GetString then
                    // converts the result and frees the local reference.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Callback delegate for getSampleDependencies.
        /// </summary>
        static Delegate cb_getSampleDependencies;
#pragma warning disable 0169
        static IntPtr id_getSampleDependencies;
        
        static Delegate GetGetSampleDependenciesHandler ()
        {
            if (cb_getSampleDependencies == null)
                cb_getSampleDependencies = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDependencies);
            return cb_getSampleDependencies;
        }
        
        /// <summary>
        /// Converts the managed list of SampleDependencyTypeBox.Entry values into a local
        /// java.util.List reference for Java.
        /// </summary>
        static IntPtr n_GetSampleDependencies (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.ToLocalJniHandle (__this.SampleDependencies);
        }
        
#pragma warning restore 0169
        
        /// <summary>
        /// The element type is the nested Entry class of SampleDependencyTypeBox. The Java
        /// signature only says List, so this declaration fixes the element type on the managed
        /// side.
        /// </summary>
        public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> SampleDependencies {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getSampleDependencies' and count(parameter)=0]"
            [Register ("getSampleDependencies", "()Ljava/util/List;", "GetGetSampleDependenciesHandler")]
            get {
                // Cached method ID, looked up on first access.
                if (id_getSampleDependencies == IntPtr.Zero)
                    id_getSampleDependencies = JNIEnv.GetMethodID (class_ref, "getSampleDependencies", "()Ljava/util/List;");
                try {
                    
                    // The list wrapper takes the returned local reference. With a subclass, the
                    // Java implementation is called directly instead of the managed override.
                    if (GetType () == ThresholdType)
                        return JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSampleDependencies), JniHandleOwnership.TransferLocalRef);
                    else
                        return JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDependencies", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Callback delegate for getSampleDescriptionBox.
        /// </summary>
        static Delegate cb_getSampleDescriptionBox;
#pragma warning disable 0169
        static IntPtr id_getSampleDescriptionBox;
        
        static Delegate GetGetSampleDescriptionBoxHandler ()
        {
            if (cb_getSampleDescriptionBox == null)
                cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
            return cb_getSampleDescriptionBox;
        }
        
        /// <summary>
        /// ToLocalJniHandle gives Java a local reference to the Java object behind the managed box
        /// wrapper returned by SampleDescriptionBox.
        /// </summary>
        static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
        }
        
#pragma warning restore 0169
        
        /// <summary>
        /// Unlike the list members, this returns a single wrapped Java object.
        /// </summary>
        public virtual unsafe global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getSampleDescriptionBox' and count(parameter)=0]"
            [Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
            get {
                // The signature names the return class exactly, so the method ID lookup needs the
                // full SampleDescriptionBox type path.
                if (id_getSampleDescriptionBox == IntPtr.Zero)
                    id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
                try {
                    
                    // GetObject returns the managed wrapper for the returned box object, reusing
                    // an existing peer or creating one, and takes ownership of the local
                    // reference.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Callback delegate for getSampleGroups.
        /// </summary>
        static Delegate cb_getSampleGroups;
#pragma warning disable 0169
        static IntPtr id_getSampleGroups;
        
        static Delegate GetGetSampleGroupsHandler ()
        {
            if (cb_getSampleGroups == null)
                cb_getSampleGroups = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleGroups);
            return cb_getSampleGroups;
        }
        
        /// <summary>
        /// Builds a java.util.Map from the managed dictionary, with GroupEntry keys and long-array
        /// values, and returns it to Java as a local reference.
        /// </summary>
        static IntPtr n_GetSampleGroups (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.ToLocalJniHandle (__this.SampleGroups);
        }
        
#pragma warning restore 0169
        
        /// <summary>
        /// The Java signature only says Map. The GroupEntry key type and long[] value type come
        /// from this declaration, so JavaDictionary converts entries to those types when they are
        /// read.
        /// </summary>
        public virtual unsafe global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]> SampleGroups {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getSampleGroups' and count(parameter)=0]"
            [Register ("getSampleGroups", "()Ljava/util/Map;", "GetGetSampleGroupsHandler")]
            get {
                // Method ID cached once for getSampleGroups.
                if (id_getSampleGroups == IntPtr.Zero)
                    id_getSampleGroups = JNIEnv.GetMethodID (class_ref, "getSampleGroups", "()Ljava/util/Map;");
                try {
                    
                    // JavaDictionary wraps the returned map and owns its local reference because
                    // of TransferLocalRef.
                    if (GetType () == ThresholdType)
                        return JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSampleGroups), JniHandleOwnership.TransferLocalRef);
                    else
                        return JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleGroups", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Callback delegate for getSamples.
        /// </summary>
        static Delegate cb_getSamples;
#pragma warning disable 0169
        static IntPtr id_getSamples;
        
        static Delegate GetGetSamplesHandler ()
        {
            if (cb_getSamples == null)
                cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
            return cb_getSamples;
        }
        
        /// <summary>
        /// Passes the managed Samples list to Java as a java.util.List reference of ISample
        /// objects.
        /// </summary>
        static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
        }
        
#pragma warning restore 0169
        
        /// <summary>
        /// Elements are exposed through the ISample interface, not a concrete class.
        /// </summary>
        public virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getSamples' and count(parameter)=0]"
            [Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
            get {
                // Resolved against class_ref on first read, then reused.
                if (id_getSamples == IntPtr.Zero)
                    id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
                try {
                    
                    // Uses the same virtual or nonvirtual choice. The JavaList wrapper owns the
                    // returned reference.
                    if (GetType () == ThresholdType)
                        return JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
                    else
                        return JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Callback delegate for getSubsampleInformationBox.
        /// </summary>
        static Delegate cb_getSubsampleInformationBox;
#pragma warning disable 0169
        static IntPtr id_getSubsampleInformationBox;
        
        static Delegate GetGetSubsampleInformationBoxHandler ()
        {
            if (cb_getSubsampleInformationBox == null)
                cb_getSubsampleInformationBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSubsampleInformationBox);
            return cb_getSubsampleInformationBox;
        }
        
        /// <summary>
        /// Returns a local reference to the Java object behind the managed SubSampleInformationBox
        /// value.
        /// </summary>
        static IntPtr n_GetSubsampleInformationBox (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SubsampleInformationBox);
        }
        
#pragma warning restore 0169
        
        /// <summary>
        /// Note the spelling difference: the property and Java method use Subsample, while the box
        /// type is SubSampleInformationBox.
        /// </summary>
        public virtual unsafe global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox SubsampleInformationBox {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getSubsampleInformationBox' and count(parameter)=0]"
            [Register ("getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;", "GetGetSubsampleInformationBoxHandler")]
            get {
                // The signature must match the Java return type exactly, or GetMethodID will not
                // find the method.
                if (id_getSubsampleInformationBox == IntPtr.Zero)
                    id_getSubsampleInformationBox = JNIEnv.GetMethodID (class_ref, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;");
                try {
                    
                    // GetObject wraps the returned box and takes over its local reference.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallObjectMethod (Handle, id_getSubsampleInformationBox), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Callback delegate for getTrackMetaData.
        /// </summary>
        static Delegate cb_getTrackMetaData;
#pragma warning disable 0169
        static IntPtr id_getTrackMetaData;
        
        static Delegate GetGetTrackMetaDataHandler ()
        {
            if (cb_getTrackMetaData == null)
                cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
            return cb_getTrackMetaData;
        }
        
        /// <summary>
        /// Returns a local reference to the Java object behind the managed TrackMetaData value.
        /// </summary>
        static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
        }
        
#pragma warning restore 0169
        
        /// <summary>
        /// Exposes the Java TrackMetaData object through its managed wrapper.
        /// </summary>
        public virtual unsafe global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getTrackMetaData' and count(parameter)=0]"
            [Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
            get {
                // Cached on the first read of TrackMetaData.
                if (id_getTrackMetaData == IntPtr.Zero)
                    id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
                try {
                    
                    // The result is wrapped by GetObject, which owns the local reference under
                    // TransferLocalRef.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Callback delegate for close. It uses an Action because the Java method returns void.
        /// </summary>
        static Delegate cb_close;
#pragma warning disable 0169
        static IntPtr id_close;
        
        static Delegate GetCloseHandler ()
        {
            if (cb_close == null)
                cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
            return cb_close;
        }
        
        /// <summary>
        /// There is no result to convert. The callback only runs the managed Close on the wrapper
        /// for native__this.
        /// </summary>
        static void n_Close (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Close ();
        }
        
#pragma warning restore 0169
        
        // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='close' and count(parameter)=0]"
        [Register ("close", "()V", "GetCloseHandler")]
        public virtual unsafe void Close ()
        {
            // Looks up the method ID for the no-argument void close once, then reuses it.
            if (id_close == IntPtr.Zero)
                id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
            try {
                
                // Uses the same dispatch choice as the getters, but there is no return value to
                // wrap. The managed wrapper is not disposed here.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (Handle, id_close);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
            } finally {
            }
        }
        
        /// <summary>
        /// Callback delegate for getSampleDurations.
        /// </summary>
        static Delegate cb_getSampleDurations;
#pragma warning disable 0169
        static IntPtr id_getSampleDurations;
        
        static Delegate GetGetSampleDurationsHandler ()
        {
            if (cb_getSampleDurations == null)
                cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
            return cb_getSampleDurations;
        }
        
        /// <summary>
        /// NewArray builds a Java long[] from the managed array returned by GetSampleDurations, and
        /// that reference goes back to Java.
        /// </summary>
        static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray (__this.GetSampleDurations ());
        }
        
#pragma warning restore 0169
        
        // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getSampleDurations' and count(parameter)=0]"
        [Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
        public virtual unsafe long[] GetSampleDurations ()
        {
            // The signature ()[J means a Java long array with no parameters.
            if (id_getSampleDurations == IntPtr.Zero)
                id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
            try {
                
                // GetArray returns a System.Array, hence the cast. typeof(long) tells it which
                // element type to build from the Java long[].
                if (GetType () == ThresholdType)
                    return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
                else
                    return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
            } finally {
            }
        }
        
        /// <summary>
        /// Callback delegate for getSyncSamples.
        /// </summary>
        static Delegate cb_getSyncSamples;
#pragma warning disable 0169
        static IntPtr id_getSyncSamples;
        
        static Delegate GetGetSyncSamplesHandler ()
        {
            if (cb_getSyncSamples == null)
                cb_getSyncSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSyncSamples);
            return cb_getSyncSamples;
        }
        
        /// <summary>
        /// Turns the managed sync-sample array into a Java long[] and returns its reference.
        /// </summary>
        static IntPtr n_GetSyncSamples (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.MultiplyTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray (__this.GetSyncSamples ());
        }
        
#pragma warning restore 0169
        
        // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='MultiplyTimeScaleTrack']/method[@name='getSyncSamples' and count(parameter)=0]"
        [Register ("getSyncSamples", "()[J", "GetGetSyncSamplesHandler")]
        public virtual unsafe long[] GetSyncSamples ()
        {
            // Shares the ()[J signature with getSampleDurations, but uses its own cached ID.
            if (id_getSyncSamples == IntPtr.Zero)
                id_getSyncSamples = JNIEnv.GetMethodID (class_ref, "getSyncSamples", "()[J");
            try {
                
                // Converted the same way as GetSampleDurations. The local reference from Java is
                // owned by the conversion under TransferLocalRef.
                if (GetType () == ThresholdType)
                    return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getSyncSamples), JniHandleOwnership.TransferLocalRef, typeof (long));
                else
                    return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSyncSamples", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
            } finally {
            }
        }
    }
}
