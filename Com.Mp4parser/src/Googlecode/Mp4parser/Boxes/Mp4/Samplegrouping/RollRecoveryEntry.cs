/*
 * Exposes a Java roll-recovery sample group entry to managed code by forwarding each member over
 * JNI to the Java object held in Handle. Java class and method IDs are looked up on first use and
 * cached in static fields. For a managed subclass that overrides a member, the Register attributes
 * name handler getters that build delegates for the n_ callbacks, which Java invokes to reach the
 * managed override. Calls made from such a subclass use nonvirtual invocation on ThresholdClass,
 * so the Java implementation runs instead of looping back into the override.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping {
    /// <summary>
    /// <para>Roll recover entries for sample groups of a 'sgdp'. </para>
    /// </summary>
    /// <java-name>
    /// com/googlecode/mp4parser/boxes/mp4/samplegrouping/RollRecoveryEntry
    /// </java-name>
    [global::Android.Runtime.Register ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/RollRecoveryEntry", DoNotGenerateAcw=true)]
    public partial class RollRecoveryEntry : global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry {

        /// <summary>
        /// Cached Java class reference that FindClass fills through class_ref; declared new so this
        /// binding keeps its own handle separate from the base class's.
        /// </summary>
        internal static new IntPtr java_class_handle;

        /// <summary>
        /// Used by the runtime to wrap an existing Java object; transfer tells the wrapper whether
        /// it now owns the reference.
        /// </summary>
        protected RollRecoveryEntry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Method ID of the Java no-argument constructor, resolved once and then reused by every
        /// construction of this exact type.
        /// </summary>
        static IntPtr id_ctor;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RollRecoveryEntry']/constructor[@name='RollRecoveryEntry' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe RollRecoveryEntry ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a Java peer is already attached, so no second Java instance
            // is created.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // A managed subclass needs a Java instance of its own generated peer type, so the
                // instance is created from the runtime type rather than from class_ref.
                if (GetType () != typeof (RollRecoveryEntry)) {
                    // SetHandle runs between allocation and FinishCreateInstance, so this wrapper
                    // is bound before the Java constructor body runs and any callback it makes can
                    // find it.
                    SetHandle (
                        global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                    global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }

                // The constructor ID is resolved only on the first direct construction.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }

        /// <summary>
        /// FindClass receives java_class_handle by ref, so the class lookup happens once and later
        /// reads return the cached handle.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/RollRecoveryEntry", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType are compared against GetType() in each member to choose
        /// between a virtual and a nonvirtual Java call.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (RollRecoveryEntry); }
        }

        /// <summary>
        /// Cached getter ID plus the delegate that lets Java call a managed override of
        /// RollDistance.
        /// </summary>
        static IntPtr id_getRollDistance;
        static Delegate cb_getRollDistance;
#pragma warning disable 0169
        /// <summary>
        /// Builds the callback delegate once; the getter's Register attribute names this method so
        /// the runtime can fetch it when a subclass overrides the property.
        /// </summary>
        static Delegate GetGetRollDistanceHandler ()
        {
            if (cb_getRollDistance == null)
                cb_getRollDistance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, short>) n_GetRollDistance);
            return cb_getRollDistance;
        }

        /// <summary>
        /// Java-to-managed entry point: the Java reference is looked up without taking ownership,
        /// since the caller still holds it, and the managed property, possibly overridden, supplies
        /// the value.
        /// </summary>
        static short n_GetRollDistance (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RollRecoveryEntry __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RollRecoveryEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.RollDistance;
        }
#pragma warning restore 0169

        static IntPtr id_setRollDistance_S;
        static Delegate cb_setRollDistance_S;
#pragma warning disable 0169
        static Delegate GetSetRollDistance_SHandler ()
        {
            if (cb_setRollDistance_S == null)
                cb_setRollDistance_S = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, short>) n_SetRollDistance_S);
            return cb_setRollDistance_S;
        }

        /// <summary>
        /// Receives a Java short and assigns it through the managed setter, so an override sees the
        /// assignment.
        /// </summary>
        static void n_SetRollDistance_S (IntPtr jnienv, IntPtr native__this, short p0)
        {
            global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RollRecoveryEntry __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RollRecoveryEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.RollDistance = p0;
        }
#pragma warning restore 0169

        // Metadata.xml XPath property reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RollRecoveryEntry']/property[@name='rollDistance' and count(getter)=1 and count(getter/parameter)=0 and count(getter/exception)=0 and count(setter)=1 and count(setter/parameter)=1 and setter/parameter/@type='short' and count(setter/exception)=0]"
        public unsafe virtual short RollDistance {
            [Register ("getRollDistance", "()S", "GetGetRollDistanceHandler")]
            get {
                // The ID is resolved against this class on the first access and reused afterwards.
                if (id_getRollDistance == IntPtr.Zero)
                    id_getRollDistance = JNIEnv.GetMethodID (class_ref, "getRollDistance", "()S");
                try {

                    // For the exact type a virtual call is enough; for a subclass a virtual call
                    // would reach the managed override again through n_GetRollDistance and
                    // recurse, so the nonvirtual call runs this class's Java method. That branch
                    // looks up its method ID on every call.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallShortMethod  (Handle, id_getRollDistance);
                    else
                        return JNIEnv.CallNonvirtualShortMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRollDistance", "()S"));
                } finally {
                }
            }
            [Register ("setRollDistance", "(S)V", "GetSetRollDistance_SHandler")]
            set {
                if (id_setRollDistance_S == IntPtr.Zero)
                    id_setRollDistance_S = JNIEnv.GetMethodID (class_ref, "setRollDistance", "(S)V");
                try {
                    // The short is packed into a single JValue, so a value of 3 reaches Java as
                    // the short argument 3.
                    JValue[] __args = new JValue[] { new JValue (value) };

                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setRollDistance_S, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRollDistance", "(S)V"), __args);
                } finally {
                }
            }
        }

        static IntPtr id_getType;
        static Delegate cb_getType;
#pragma warning disable 0169
        static Delegate GetGetTypeHandler ()
        {
            if (cb_getType == null)
                cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
            return cb_getType;
        }

        static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RollRecoveryEntry __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RollRecoveryEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed string is converted into a new Java string reference, which is returned
            // to the Java caller.
            return JNIEnv.NewString (__this.Type);
        }
#pragma warning restore 0169

        // Metadata.xml XPath property reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RollRecoveryEntry']/property[@name='type' and count(getter)=1 and count(getter/parameter)=0 and count(getter/exception)=0 and count(setter)=0]"
        public override unsafe string Type {
            [Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler")]
            get {
                if (id_getType == IntPtr.Zero)
                    id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Ljava/lang/String;");
                try {

                    // GetString takes ownership of the local reference returned by Java and
                    // releases it after copying the text into a managed string.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            
        }

        static IntPtr id_get;
        static Delegate cb_get;
#pragma warning disable 0169
        static Delegate GetGetHandler ()
        {
            if (cb_get == null)
                cb_get = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Get);
            return cb_get;
        }

        static IntPtr n_Get (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RollRecoveryEntry __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RollRecoveryEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the managed ByteBuffer wrapper into a local JNI reference for Java to
            // receive as the return value.
            return JNIEnv.ToLocalJniHandle (__this.Get ());
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RollRecoveryEntry']/method[@name='get' and count(parameter)=0]"
        [Register ("get", "()Ljava/nio/ByteBuffer;", "GetGetHandler")]
        public override unsafe global::Java.Nio.ByteBuffer Get ()
        {
            if (id_get == IntPtr.Zero)
                id_get = JNIEnv.GetMethodID (class_ref, "get", "()Ljava/nio/ByteBuffer;");
            try {

                // The returned buffer reference is wrapped with TransferLocalRef, so the wrapper
                // takes charge of releasing it.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallObjectMethod (Handle, id_get), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "get", "()Ljava/nio/ByteBuffer;")), JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        static IntPtr id_parse_Ljava_nio_ByteBuffer_;
        static Delegate cb_parse_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate that Java uses to reach a managed override of Parse.
        /// </summary>
        static Delegate GetParse_Ljava_nio_ByteBuffer_Handler ()
        {
            if (cb_parse_Ljava_nio_ByteBuffer_ == null)
                cb_parse_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Parse_Ljava_nio_ByteBuffer_);
            return cb_parse_Ljava_nio_ByteBuffer_;
        }

        static void n_Parse_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RollRecoveryEntry __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RollRecoveryEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The buffer is wrapped with DoNotTransfer because the Java caller owns that
            // reference; the managed Parse reads it through the wrapper.
            global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Parse (p0);
        }
#pragma warning restore 0169
    }
}
