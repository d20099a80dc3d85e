/*
 * Wraps a Java movie object so that managed code can read and change its matrix, time scale and
 * tracks, and can add or look up tracks by id. Each member looks up its Java method ID once, keeps
 * it in a static field, and calls it through JNI on Handle. Calls run in two directions. Managed
 * callers reach Java through the accessors. Java calls made on a managed subclass's peer come back
 * through the n_ callbacks, whose delegates the Get...Handler methods build on first request and
 * keep in the cb_ fields. Every accessor compares the runtime type with ThresholdType to choose
 * between a virtual call and a nonvirtual call to Movie's own Java method.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring {
    /// <summary>
    /// Represents a movie with its <see cref="P:Com.Googlecode.Mp4parser.Authoring.Movie.Matrix" />, <see cref="P:Com.Googlecode.Mp4parser.Authoring.Movie.Timescale" />, list of tracks
    /// </summary>
    [Register("com/googlecode/mp4parser/authoring/Movie", DoNotGenerateAcw=true)]
    public partial class Movie : global::Java.Lang.Object {
        /// <summary>
        /// Holds the JNI class reference that FindClass fills in on the first read of class_ref, so
        /// later reads reuse it. The new modifier hides a base-class member of the same name.
        /// </summary>
        internal static new IntPtr java_class_handle;
        
        static IntPtr id_ctor_Ljava_util_List_;
        
        /// <summary>
        /// Wraps an existing Java reference; transfer tells the base whether this wrapper takes
        /// over that reference and later releases it, or leaves it with the caller.
        /// </summary>
        protected Movie (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
        
        /// <summary>
        /// Method ID of the Java no-argument constructor, looked up only on the plain Movie path of
        /// the default constructor.
        /// </summary>
        static IntPtr id_ctor;
        [Register (".ctor", "()V", "")]
        public Movie () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A Java object is created only if base construction attached no handle; a non-zero
            // Handle means a peer already exists and nothing more is done.
            if (Handle == IntPtr.Zero) {
                // A managed subclass needs an instance of its own generated Java type rather than
                // of Movie, so creation goes by GetType() and the "()V" signature; a class derived
                // from Movie thus gets its own Java peer class.
                if (GetType () != typeof (Movie)) {
                    SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
                    global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
                // On the plain Movie path the constructor ID is cached, then the Java object is
                // created and initialized, and this wrapper takes ownership of the returned local
                // reference.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            }
        }
        
        /// <summary>
        /// Resolves the Java class through FindClass, which stores the result in java_class_handle,
        /// so only the first read performs a lookup.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/Movie", ref java_class_handle);
            }
        }
        
        /// <summary>
        /// ThresholdClass and ThresholdType mark where the binding ends; accessors compare
        /// GetType() against ThresholdType to decide how to call Java.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }
        
        protected override global::System.Type ThresholdType {
            get { return typeof (Movie); }
        }
        
        /// <summary>
        /// Cached delegate for the Java-to-managed getMatrix callback; it stays null until
        /// GetGetMatrixHandler first runs.
        /// </summary>
        static Delegate cb_getMatrix;
#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate only once, wrapping n_GetMatrix with JNINativeWrapper so that Java
        /// can reach the managed Matrix getter; later calls return the cached instance.
        /// </summary>
        static Delegate GetGetMatrixHandler ()
        {
            if (cb_getMatrix == null)
                cb_getMatrix = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMatrix);
            return cb_getMatrix;
        }
        
        /// <summary>
        /// Runs when Java calls getMatrix on a managed subclass's peer. It finds the wrapper for
        /// native__this without taking ownership, reads Matrix (which may be overridden) and
        /// returns a new local reference for Java.
        /// </summary>
        static IntPtr n_GetMatrix (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Movie __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Matrix);
        }
#pragma warning restore 0169
        
        static Delegate cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_;
#pragma warning disable 0169
        static Delegate GetSetMatrix_Lcom_googlecode_mp4parser_util_Matrix_Handler ()
        {
            if (cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ == null)
                cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMatrix_Lcom_googlecode_mp4parser_util_Matrix_);
            return cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_;
        }
        
        /// <summary>
        /// Bridges a Java setMatrix call into the managed Matrix property's setter.
        /// </summary>
        static void n_SetMatrix_Lcom_googlecode_mp4parser_util_Matrix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Movie __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Googlecode.Mp4parser.Util.Matrix p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Util.Matrix> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Matrix = p0;
        }
#pragma warning restore 0169
        
        /// <summary>
        /// Cached JNI method IDs for getMatrix and setMatrix; each stays zero until its accessor
        /// first runs.
        /// </summary>
        static IntPtr id_getMatrix;
        static IntPtr id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_;
        public virtual global::Com.Googlecode.Mp4parser.Util.Matrix Matrix {
            [Register ("getMatrix", "()Lcom/googlecode/mp4parser/util/Matrix;", "GetGetMatrixHandler")] get {
                if (id_getMatrix == IntPtr.Zero)
                    id_getMatrix = JNIEnv.GetMethodID (class_ref, "getMatrix", "()Lcom/googlecode/mp4parser/util/Matrix;");

                // For an exact Movie this is an ordinary virtual call. For a subclass it is a
                // nonvirtual call on ThresholdClass, so Java runs Movie's own getMatrix instead of
                // dispatching back into a managed override that calls base, which would recurse.
                // The nonvirtual path looks up its method ID again on each call.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Util.Matrix> (JNIEnv.CallObjectMethod (Handle, id_getMatrix), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Util.Matrix> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMatrix", "()Lcom/googlecode/mp4parser/util/Matrix;")), JniHandleOwnership.TransferLocalRef);
            }
        	[Register ("setMatrix", "(Lcom/googlecode/mp4parser/util/Matrix;)V", "GetSetMatrixHandler")]
        	set {
        		if (id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ == IntPtr.Zero)
        			id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ = JNIEnv.GetMethodID (class_ref, "setMatrix", "(Lcom/googlecode/mp4parser/util/Matrix;)V");
        		// Uses the same virtual/nonvirtual split as the getter, and passes value to Java
        		// as a JValue built from the wrapper.
        		if (GetType () == ThresholdType)
        			JNIEnv.CallVoidMethod (Handle, id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_, new JValue (value));
        		else
        			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMatrix", "(Lcom/googlecode/mp4parser/util/Matrix;)V"), new JValue (value));
        	}
        }
        
        static Delegate cb_getNextTrackId;
#pragma warning disable 0169
        static Delegate GetGetNextTrackIdHandler ()
        {
            if (cb_getNextTrackId == null)
                cb_getNextTrackId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetNextTrackId);
            return cb_getNextTrackId;
        }
        
        /// <summary>
        /// Java-to-managed callback for getNextTrackId; it returns the managed NextTrackId of the
        /// wrapper for native__this as a plain long.
        /// </summary>
        static long n_GetNextTrackId (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Movie __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.NextTrackId;
        }
#pragma warning restore 0169
        
        static IntPtr id_getNextTrackId;
        /// <summary>
        /// Read-only property that asks the Java movie for its next track id through signature
        /// "()J". The Java long is returned directly with no wrapping or ownership transfer.
        /// </summary>
        public virtual long NextTrackId {
            [Register ("getNextTrackId", "()J", "GetGetNextTrackIdHandler")] get {
                if (id_getNextTrackId == IntPtr.Zero)
                    id_getNextTrackId = JNIEnv.GetMethodID (class_ref, "getNextTrackId", "()J");

                if (GetType () == ThresholdType)
                    return JNIEnv.CallLongMethod (Handle, id_getNextTrackId);
                else
                    return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNextTrackId", "()J"));
            }
        }
        
        static Delegate cb_getTimescale;
#pragma warning disable 0169
        static Delegate GetGetTimescaleHandler ()
        {
            if (cb_getTimescale == null)
                cb_getTimescale = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTimescale);
            return cb_getTimescale;
        }
        
        static long n_GetTimescale (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Movie __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Timescale;
        }
#pragma warning restore 0169
        
        static IntPtr id_getTimescale;
        /// <summary>
        /// Gets the movie time scale as a Java long in the same way as NextTrackId, with a cached
        /// ID and a nonvirtual call for subclasses.
        /// </summary>
        public virtual long Timescale {
            [Register ("getTimescale", "()J", "GetGetTimescaleHandler")] get {
                if (id_getTimescale == IntPtr.Zero)
                    id_getTimescale = JNIEnv.GetMethodID (class_ref, "getTimescale", "()J");

                if (GetType () == ThresholdType)
                    return JNIEnv.CallLongMethod (Handle, id_getTimescale);
                else
                    return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimescale", "()J"));
            }
        }
        
        static Delegate cb_getTracks;
#pragma warning disable 0169
        static Delegate GetGetTracksHandler ()
        {
            if (cb_getTracks == null)
                cb_getTracks = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTracks);
            return cb_getTracks;
        }
        
        static IntPtr n_GetTracks (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Movie __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the managed track list into a Java list local reference that the Java
            // caller receives.
            return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ITrack>.ToLocalJniHandle (__this.Tracks);
        }
#pragma warning restore 0169
        
        static Delegate cb_setTracks_Ljava_util_List_;
#pragma warning disable 0169
        static Delegate GetSetTracks_Ljava_util_List_Handler ()
        {
            if (cb_setTracks_Ljava_util_List_ == null)
                cb_setTracks_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTracks_Ljava_util_List_);
            return cb_setTracks_Ljava_util_List_;
        }
        
        static void n_SetTracks_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Movie __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming java.util.List as a managed IList without taking ownership of
            // Java's reference, then assigns it through the Tracks setter.
            global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ITrack> p0 = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ITrack>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Tracks = p0;
        }
#pragma warning restore 0169
        
        static IntPtr id_getTracks;
        static IntPtr id_setTracks_Ljava_util_List_;
        /// <summary>
        /// Tracks crosses JNI as java.util.List. The getter wraps the returned list in a JavaList,
        /// and the setter first turns the managed list into a Java local reference.
        /// </summary>
        public virtual global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ITrack> Tracks {
            [Register ("getTracks", "()Ljava/util/List;", "GetGetTracksHandler")] get {
                if (id_getTracks == IntPtr.Zero)
                    id_getTracks = JNIEnv.GetMethodID (class_ref, "getTracks", "()Ljava/util/List;");

                // The JavaList wrapper takes over the local reference that getTracks returns.
                if (GetType () == ThresholdType)
                    return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ITrack>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getTracks), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ITrack>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTracks", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
            }
        	[Register ("setTracks", "(Ljava/util/List;)V", "GetSetTracksHandler")]
        	set {
        		if (id_setTracks_Ljava_util_List_ == IntPtr.Zero)
        			id_setTracks_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setTracks", "(Ljava/util/List;)V");
        		// The conversion happens once, before the type check, so both call paths pass the
        		// same native_value.
        		IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ITrack>.ToLocalJniHandle (value);
        		if (GetType () == ThresholdType)
        			JNIEnv.CallVoidMethod (Handle, id_setTracks_Ljava_util_List_, new JValue (native_value));
        		else
        			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTracks", "(Ljava/util/List;)V"), new JValue (native_value));
        	}
        }
        
        static Delegate cb_addTrack_Lcom_googlecode_mp4parser_authoring_Track_;
#pragma warning disable 0169
        static Delegate GetAddTrack_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
        {
            if (cb_addTrack_Lcom_googlecode_mp4parser_authoring_Track_ == null)
                cb_addTrack_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddTrack_Lcom_googlecode_mp4parser_authoring_Track_);
            return cb_addTrack_Lcom_googlecode_mp4parser_authoring_Track_;
        }
        
        /// <summary>
        /// Java-to-managed callback for addTrack. It wraps the Track argument as ITrack without
        /// taking ownership, then calls the managed AddTrack.
        /// </summary>
        static void n_AddTrack_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Movie __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AddTrack (p0);
        }

        /// <summary>
        /// Passes p0 to Java addTrack. The signature names the Java Track class, which the ITrack
        /// binding stands for on this side.
        /// </summary>
        [Register ("addTrack", "(Lcom/googlecode/mp4parser/authoring/Track;)V", "GetAddTrack_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
        public virtual unsafe void AddTrack (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0)
        {
        	if (id_addTrack_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
        		id_addTrack_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "addTrack", "(Lcom/googlecode/mp4parser/authoring/Track;)V");
        	// For subclasses, the nonvirtual call keeps an overriding AddTrack that calls base
        	// from looping back through n_AddTrack.
        	if (GetType () == ThresholdType)
        		JNIEnv.CallVoidMethod (Handle, id_addTrack_Lcom_googlecode_mp4parser_authoring_Track_, new JValue (p0));
        	else
        		JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addTrack", "(Lcom/googlecode/mp4parser/authoring/Track;)V"), new JValue (p0));
        }
#pragma warning restore 0169
        
        /// <summary>
        /// Cached method ids for addTrack and gcd. The gcd member that would use its id is not in
        /// this part of the class.
        /// </summary>
        static IntPtr id_addTrack_Lcom_googlecode_mp4parser_authoring_Track_;
        
        static IntPtr id_gcd_JJ;
        
        static Delegate cb_getTrackByTrackId_J;
#pragma warning disable 0169
        static Delegate GetGetTrackByTrackId_JHandler ()
        {
            if (cb_getTrackByTrackId_J == null)
                cb_getTrackByTrackId_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetTrackByTrackId_J);
            return cb_getTrackByTrackId_J;
        }
        
        /// <summary>
        /// Java-to-managed callback for getTrackByTrackId. The id p0 arrives as a plain long, and
        /// the managed result goes back as a new local reference.
        /// </summary>
        static IntPtr n_GetTrackByTrackId_J (IntPtr jnienv, IntPtr native__this, long p0)
        {
            global::Com.Googlecode.Mp4parser.Authoring.Movie __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.GetTrackByTrackId (p0));
        }

        /// <summary>
        /// Looks up a track by the id p0 through Java getTrackByTrackId and wraps the returned
        /// Track as ITrack, taking over its local reference; which track comes back, if any, is
        /// decided by the Java method.
        /// </summary>
        [Register ("getTrackByTrackId", "(J)Lcom/googlecode/mp4parser/authoring/Track;", "GetGetTrackByTrackId_JHandler")]
        public virtual unsafe global::Com.Googlecode.Mp4parser.Authoring.ITrack GetTrackByTrackId (long p0)
        {
        	if (id_getTrackByTrackId_J == IntPtr.Zero)
        		id_getTrackByTrackId_J = JNIEnv.GetMethodID (class_ref, "getTrackByTrackId", "(J)Lcom/googlecode/mp4parser/authoring/Track;");
        	if (GetType () == ThresholdType)
        		return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (JNIEnv.CallObjectMethod (Handle, id_getTrackByTrackId_J, new JValue (p0)), JniHandleOwnership.TransferLocalRef);

        	// This is the subclass path, reached by falling through with no else. It repeats the
        	// method lookup on ThresholdClass on every call.
        	return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackByTrackId", "(J)Lcom/googlecode/mp4parser/authoring/Track;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
        }
#pragma warning restore 0169
        
        /// <summary>
        /// Cached method ID for getTrackByTrackId; it stays zero until the first call.
        /// </summary>
        static IntPtr id_getTrackByTrackId_J;
    }
}
