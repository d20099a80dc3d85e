/*
 * Wraps a Java chunk-offset box class with 64-bit entries, as seen from .NET on Android, and
 * routes calls in both directions. Managed callers reach the Java methods through cached JNI
 * method ids. The calls are virtual or nonvirtual depending on whether the runtime type matches
 * ThresholdType. In the other direction, Java reaches managed overrides through static n_
 * callbacks. Each callback's delegate is built lazily by the handler that its Register attribute
 * names. The class reference, method ids and delegates are static, so every instance shares them.
 */
using System;

using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {
    [global::Android.Runtime.RegisterAttribute ("com/coremedia/iso/boxes/ChunkOffset64BitBox", DoNotGenerateAcw=true)]
    public partial class ChunkOffset64BitBox : global::Com.Coremedia.Iso.Boxes.ChunkOffsetBox {
    
    
        /// <summary>
        /// Keeps this class's own cached Java class reference; `new` hides the base class's field
        /// so each binding resolves its own class.
        /// </summary>
        internal  new static IntPtr java_class_handle;
    
        /// <summary>
        /// FindClass fills java_class_handle through ref on the first read, and later reads return
        /// the cached reference.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/coremedia/iso/boxes/ChunkOffset64BitBox", ref java_class_handle);
            }
        }
    
        /// <summary>
        /// ThresholdClass and ThresholdType together choose the dispatch: a call is virtual only
        /// when GetType() equals ThresholdType, otherwise it is nonvirtual against ThresholdClass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }
    
        protected override global::System.Type ThresholdType {
            get { return typeof (ChunkOffset64BitBox); }
        }
    
        /// <summary>
        /// Attaches this wrapper to an existing Java object; transfer says whether the wrapper
        /// takes ownership of the reference.
        /// </summary>
        protected ChunkOffset64BitBox (IntPtr javaReference, JniHandleOwnership transfer) : 
                base (javaReference, transfer)
        {
        }
    
        static IntPtr id_ctor;
        [global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
        public ChunkOffset64BitBox ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle here means a Java object is already attached to this instance, so
            // creating a second one is skipped.
            if (Handle != IntPtr.Zero)
                return;
    
            try {
                // For a managed subclass, the Java object is created from the subclass's own type,
                // so its Java peer is built instead of the plain bound class.
                if (GetType () != typeof (ChunkOffset64BitBox)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), "()V"),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
    
                // The constructor's method id is looked up only once and then reused from the
                // static id_ctor.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }
    
        static IntPtr id_getContentSize;
        static Delegate cb_getContentSize;
    #pragma warning disable 0169
        /// <summary>
        /// Builds the delegate for n_GetContentSize on first request and returns the same one
        /// afterwards; the Register attribute on ContentSize names this method.
        /// </summary>
        static Delegate GetGetContentSizeHandler ()
        {
            if (cb_getContentSize == null)
                cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
            return cb_getContentSize;
        }
    
        /// <summary>
        /// Java calls into this: it resolves the managed wrapper for native__this without taking
        /// ownership, then reads ContentSize, so a managed override answers.
        /// </summary>
        static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
        {
            ChunkOffset64BitBox __this = global::Java.Lang.Object.GetObject<ChunkOffset64BitBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ContentSize;
        }
    #pragma warning restore 0169
    
        protected unsafe override long ContentSize {
            [Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
            get {
                if (id_getContentSize == IntPtr.Zero)
                    id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
                try {
                    // For a managed subclass, a virtual call would dispatch back into its own
                    // override and could recurse. The nonvirtual call on ThresholdClass runs this
                    // class's Java getContentSize instead. That path looks up its method id on
                    // every call.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod (Handle, id_getContentSize);
                    else
                        return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
                } finally {
                }
            }
        }
    
        static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
        static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
    #pragma warning disable 0169
        static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
        {
            if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
                cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
            return cb__parseDetails_Ljava_nio_ByteBuffer_;
        }
    
        /// <summary>
        /// Both the box and the ByteBuffer argument are wrapped with DoNotTransfer, so neither
        /// wrapper takes ownership of references that Java still owns.
        /// </summary>
        static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ChunkOffset64BitBox __this = global::Java.Lang.Object.GetObject<ChunkOffset64BitBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this._parseDetails (p0);
        }
    #pragma warning restore 0169
    
        static IntPtr id_getChunkOffsets;
        static Delegate cb_getChunkOffsets;
    #pragma warning disable 0169
        static Delegate GetGetChunkOffsetsHandler ()
        {
            if (cb_getChunkOffsets == null)
                cb_getChunkOffsets = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChunkOffsets);
            return cb_getChunkOffsets;
        }
    
        static IntPtr n_GetChunkOffsets (IntPtr jnienv, IntPtr native__this)
        {
            ChunkOffset64BitBox __this = global::Java.Lang.Object.GetObject<ChunkOffset64BitBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Turns the managed long[] into a new Java array, which becomes the callback's return
            // value.
            return JNIEnv.NewArray (__this.GetChunkOffsets ());
        }
    #pragma warning restore 0169
    
        [Register ("getChunkOffsets", "()[J", "GetGetChunkOffsetsHandler")]
        public override unsafe long[] GetChunkOffsets ()
        {
            if (id_getChunkOffsets == IntPtr.Zero)
                id_getChunkOffsets = JNIEnv.GetMethodID (class_ref, "getChunkOffsets", "()[J");
            try {
                if (GetType () == ThresholdType)
                    return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getChunkOffsets), JniHandleOwnership.TransferLocalRef, typeof (long));
                else
                    return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChunkOffsets", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
            } finally {
            }
        }
    
        static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
        static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
    #pragma warning disable 0169
        static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
        {
            if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
                cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
            return cb_getContent_Ljava_nio_ByteBuffer_;
        }
    
        /// <summary>
        /// Same callback pattern as above: the box and buffer are wrapped without ownership, then
        /// GetContent writes into the buffer.
        /// </summary>
        static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ChunkOffset64BitBox __this = global::Java.Lang.Object.GetObject<ChunkOffset64BitBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.GetContent (p0);
        }
    #pragma warning restore 0169
    }
}
