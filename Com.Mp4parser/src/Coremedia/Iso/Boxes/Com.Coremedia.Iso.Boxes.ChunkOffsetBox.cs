/*
 * Binds an abstract Java chunk-offset box to an abstract managed class. Subclasses must supply
 * GetChunkOffsets, and Java reaches their implementation through n_GetChunkOffsets.
 * ChunkOffsetBoxInvoker is a concrete class for Java objects without a more specific managed type.
 * It forwards GetChunkOffsets and ContentSize to Java with plain virtual calls, each through a
 * method id cached on first use.
 */
using System;

using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {
    [global::Android.Runtime.RegisterAttribute ("com/coremedia/iso/boxes/ChunkOffsetBox", DoNotGenerateAcw=true)]
    public abstract class ChunkOffsetBox : global::Com.Googlecode.Mp4parser.AbstractFullBox {
    
    
        /// <summary>
        /// A separate cache for this class's Java class reference, hiding the one in the base
        /// binding.
        /// </summary>
        internal  new static IntPtr java_class_handle;
    
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/coremedia/iso/boxes/ChunkOffsetBox", ref java_class_handle);
            }
        }
    
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }
    
        protected override global::System.Type ThresholdType {
            get { return typeof (ChunkOffsetBox); }
        }
    
        protected ChunkOffsetBox (IntPtr javaReference, JniHandleOwnership transfer) : 
                base (javaReference, transfer)
        {
        }
    
        static IntPtr id_ctor_Ljava_lang_String_;
    
        static IntPtr id_getChunkOffsets;
        static Delegate cb_getChunkOffsets;
    #pragma warning disable 0169
        static Delegate GetGetChunkOffsetsHandler ()
        {
            if (cb_getChunkOffsets == null)
                cb_getChunkOffsets = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChunkOffsets);
            return cb_getChunkOffsets;
        }
    
        /// <summary>
        /// Resolves the managed object behind native__this and returns its offsets to Java as a
        /// newly built Java long array.
        /// </summary>
        static IntPtr n_GetChunkOffsets (IntPtr jnienv, IntPtr native__this)
        {
            ChunkOffsetBox __this = global::Java.Lang.Object.GetObject<ChunkOffsetBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray (__this.GetChunkOffsets ());
        }
    #pragma warning restore 0169
    
        /// <summary>
        /// Abstract, so a managed subclass supplies the offsets; the Register attribute links it to
        /// GetGetChunkOffsetsHandler for calls from Java.
        /// </summary>
        [Register ("getChunkOffsets", "()[J", "GetGetChunkOffsetsHandler")]
        public abstract long[] GetChunkOffsets ()        ;
    
    }
    
    [global::Android.Runtime.Register ("com/coremedia/iso/boxes/ChunkOffsetBox", DoNotGenerateAcw=true)]
    internal class ChunkOffsetBoxInvoker : ChunkOffsetBox {
    
        public ChunkOffsetBoxInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
    
        /// <summary>
        /// Returning the invoker's own type keeps ThresholdType equal to the runtime type.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (ChunkOffsetBoxInvoker); }
        }
    
    
        static IntPtr id_getChunkOffsets;
        [Register ("getChunkOffsets", "()[J", "GetGetChunkOffsetsHandler")]
        public override unsafe long[] GetChunkOffsets ()
        {
            if (id_getChunkOffsets == IntPtr.Zero)
                id_getChunkOffsets = JNIEnv.GetMethodID (class_ref, "getChunkOffsets", "()[J");
            try {
                    // Always a virtual call, so the Java object's own class supplies the
                    // implementation. The local reference is passed to GetArray for disposal.
                    return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getChunkOffsets), JniHandleOwnership.TransferLocalRef, typeof (long));
            } finally {
            }
        }
    
        static IntPtr id_getContentSize;
        protected unsafe override long ContentSize {
            [Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
            get {
                if (id_getContentSize == IntPtr.Zero)
                    id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
                try {
                        // A virtual call as well, with the method id cached in this class's own
                        // static field.
                        return JNIEnv.CallLongMethod (Handle, id_getContentSize);
                } finally {
                }
            }
        }
    
        static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
    
        static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
    
    }
}
