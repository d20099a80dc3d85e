using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping {
    /// <summary>
    /// <para>The sample group description table gives information about the characteristics of sample groups. The descriptive information is any other information needed to define or characterize the sample group.</para><para>Sample Group Description Table [] class [Dictionary of group name -> sample informations][*]: SampleGroupDescriptionEntry[entry_count] entries some entries contain default length 'roll_distance'</para><para><para>[Dictionary of group name -> sample informations]</para><para>[*]</para><para></para><para></para><para></para><para></para><para>SampleGroupDescriptionBoxes may occur more than once with different grouping types. There must be at most one SampleGroupDescriptionBox with the same grouping type (and version field).</para></para><para>SampleGroupDescriptionBox (sgpd) (variable, mandatory)</para><para>This box is found in the Sample Table Box or in the Track Fragment box.</para><para>Container: Sample Table Box (stbl) or Track Fragment Box (traf)</para><para>Mandatory: No</para><para>Quantity: Zero or more.</para><para>Version: </para><para>= 0 The version 0 of this box is deprecated </para><para>= 1 default_length field present</para><para>Syntax</para><para>aligned(8) class SampleGroupDescriptionBox extends FullBox('sgpd', version, 0) { unsigned int(32) grouping_type; if (version ==1) { unsigned int(32) default_length; }</para><para>unsigned int(32) entry_count; for (i = 1; i  <=  entry_count ; i++) { if (version == 1) { if (default_length  ==  0) { unsigned int(32) description_length; } } SampleGroupDescriptionEntry (grouping_type); // the length of this can be determined from description_length. // From where the length value is parsed is defined implicitly in // SampleGroupDescriptionEntry based on grouping type } } Semantics</para><para>version is an integer that specifies the version of this box grouping_type is an integer that identifies the type (i.e., criterion used to form the sample groups) of the sample grouping and links it to it sample group box with the same value for grouping type. default_length indicates the length of every group entry </para><para>if (version==1) { default_length specifies the length of every group entry (if default_length>0)</para><para>}</para><para>description_length indicates the length of every group entry (if default_length==0) SampleGroupDescriptionEntry is the sample group entry which has a semantic that is defined by the grouping type. For a sample group based on a VisualSampleGroupEntry, there is an additional requirement that if there are more then one sgpd box with the same grouping type then the version of the sgpd box must be same and (the ISO Base Media file format specification must be amended to add additional fields to the sgdp box for other versions to make sense).</para></para>
    /// </summary>
    /// <java-name>
    /// com/googlecode/mp4parser/boxes/mp4/samplegrouping/SampleGroupDescriptionBox
    /// </java-name>
    [global::Android.Runtime.Register ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/SampleGroupDescriptionBox", DoNotGenerateAcw=true)]
    public partial class SampleGroupDescriptionBox : global::Com.Googlecode.Mp4parser.AbstractFullBox {

        /// <summary>
        /// Cached JNI class reference for SampleGroupDescriptionBox, separate from the one in the
        /// AbstractFullBox base.
        /// </summary>
        internal static new IntPtr java_class_handle;

        protected SampleGroupDescriptionBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static IntPtr id_ctor;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='SampleGroupDescriptionBox']/constructor[@name='SampleGroupDescriptionBox' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe SampleGroupDescriptionBox ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when the Java side already built the object and a handle was set
            // during wrapping.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // A managed subclass needs a Java peer of its own type so overridden members can
                // be called back from Java.
                if (GetType () != typeof (SampleGroupDescriptionBox)) {
                    SetHandle (
                        global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                    global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }

                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }

        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/SampleGroupDescriptionBox", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (SampleGroupDescriptionBox); }
        }

        /// <summary>
        /// The callback pieces below let Java reach the protected ContentSize override when a
        /// managed subclass overrides it.
        /// </summary>
        static IntPtr id_getContentSize;
        static Delegate cb_getContentSize;
#pragma warning disable 0169
        static Delegate GetGetContentSizeHandler ()
        {
            if (cb_getContentSize == null)
                cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
            return cb_getContentSize;
        }

        static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ContentSize;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='SampleGroupDescriptionBox']/method[@name='getContentSize' and count(parameter)=0]"
        protected override unsafe long ContentSize {
            // The value is a Java long, the byte count of the box content with the box header left
            // out.
            [Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
            get {
                if (id_getContentSize == IntPtr.Zero)
                    id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
                try {

                    // A managed subclass calls the Java getter non-virtually; a virtual call would
                    // come back into the managed override.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
                    else
                        return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Per the box layout, default_length is present only in version 1. When it is 0, each
        /// entry carries its own description_length.
        /// </summary>
        static IntPtr id_getDefaultLength;
        static Delegate cb_getDefaultLength;
#pragma warning disable 0169
        static Delegate GetGetDefaultLengthHandler ()
        {
            if (cb_getDefaultLength == null)
                cb_getDefaultLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDefaultLength);
            return cb_getDefaultLength;
        }

        static int n_GetDefaultLength (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.DefaultLength;
        }
#pragma warning restore 0169

        static IntPtr id_setDefaultLength_I;
        static Delegate cb_setDefaultLength_I;
#pragma warning disable 0169
        static Delegate GetSetDefaultLength_IHandler ()
        {
            if (cb_setDefaultLength_I == null)
                cb_setDefaultLength_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDefaultLength_I);
            return cb_setDefaultLength_I;
        }

        /// <summary>
        /// Java passes a signed 32-bit int, though the box field is unsigned 32-bit, so values of
        /// 2^31 and above show up here as negative.
        /// </summary>
        static void n_SetDefaultLength_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.DefaultLength = p0;
        }
#pragma warning restore 0169

        // Metadata.xml XPath property reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='SampleGroupDescriptionBox']/property[@name='defaultLength' and count(getter)=1 and count(getter/parameter)=0 and count(getter/exception)=0 and count(setter)=1 and count(setter/parameter)=1 and setter/parameter/@type='int' and count(setter/exception)=0]"
        public unsafe virtual int DefaultLength {
            [Register ("getDefaultLength", "()I", "GetGetDefaultLengthHandler")]
            get {
                if (id_getDefaultLength == IntPtr.Zero)
                    id_getDefaultLength = JNIEnv.GetMethodID (class_ref, "getDefaultLength", "()I");
                try {

                    // Virtual or non-virtual dispatch, chosen the same way as for the other
                    // getters, so managed overrides are not re-entered.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod  (Handle, id_getDefaultLength);
                    else
                        return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDefaultLength", "()I"));
                } finally {
                }
            }
            [Register ("setDefaultLength", "(I)V", "GetSetDefaultLength_IHandler")]
            set {
                if (id_setDefaultLength_I == IntPtr.Zero)
                    id_setDefaultLength_I = JNIEnv.GetMethodID (class_ref, "setDefaultLength", "(I)V");
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (value);

                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setDefaultLength_I, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDefaultLength", "(I)V"), __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// The group entries getter and setter carry a list of GroupEntry objects between Java and
        /// managed code.
        /// </summary>
        static IntPtr id_getGroupEntries;
        static Delegate cb_getGroupEntries;
#pragma warning disable 0169
        static Delegate GetGetGroupEntriesHandler ()
        {
            if (cb_getGroupEntries == null)
                cb_getGroupEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGroupEntries);
            return cb_getGroupEntries;
        }

        /// <summary>
        /// ToLocalJniHandle turns the managed list into a local java.util.List reference for the
        /// Java caller.
        /// </summary>
        static IntPtr n_GetGroupEntries (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry>.ToLocalJniHandle (__this.GroupEntries);
        }
#pragma warning restore 0169

        static IntPtr id_setGroupEntries_Ljava_util_List_;
        static Delegate cb_setGroupEntries_Ljava_util_List_;
#pragma warning disable 0169
        static Delegate GetSetGroupEntries_Ljava_util_List_Handler ()
        {
            if (cb_setGroupEntries_Ljava_util_List_ == null)
                cb_setGroupEntries_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetGroupEntries_Ljava_util_List_);
            return cb_setGroupEntries_Ljava_util_List_;
        }

        /// <summary>
        /// The list wraps the Java caller's reference without taking ownership, so the JavaList
        /// refers to the Java list rather than a copy.
        /// </summary>
        static void n_SetGroupEntries_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry> p0 = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.GroupEntries = p0;
        }
#pragma warning restore 0169

        // Metadata.xml XPath property reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='SampleGroupDescriptionBox']/property[@name='groupEntries' and count(getter)=1 and count(getter/parameter)=0 and count(getter/exception)=0 and count(setter)=1 and count(setter/parameter)=1 and setter/parameter/@type='java.util.List' and count(setter/exception)=0]"
        public unsafe virtual global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry> GroupEntries {
            [Register ("getGroupEntries", "()Ljava/util/List;", "GetGetGroupEntriesHandler")]
            get {
                if (id_getGroupEntries == IntPtr.Zero)
                    id_getGroupEntries = JNIEnv.GetMethodID (class_ref, "getGroupEntries", "()Ljava/util/List;");
                try {

                    // The returned JavaList takes over the local reference. Changes through it
                    // reach the Java list that getGroupEntries returned.
                    if (GetType () == ThresholdType)
                        return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getGroupEntries), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGroupEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            [Register ("setGroupEntries", "(Ljava/util/List;)V", "GetSetGroupEntries_Ljava_util_List_Handler")]
            set {
                if (id_setGroupEntries_Ljava_util_List_ == IntPtr.Zero)
                    id_setGroupEntries_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setGroupEntries", "(Ljava/util/List;)V");
                IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry>.ToLocalJniHandle (value);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_value);

                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setGroupEntries_Ljava_util_List_, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGroupEntries", "(Ljava/util/List;)V"), __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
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
        /// Callback for the Java _parseDetails hook, which reads box fields from the buffer. The
        /// buffer is borrowed for the length of the call.
        /// </summary>
        static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this._parseDetails (p0);
        }
#pragma warning restore 0169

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
        /// Callback for getContent. The managed code writes the box content into the buffer passed
        /// in by Java; the buffer is not owned here.
        /// </summary>
        static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.SampleGroupDescriptionBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.GetContent (p0);
        }
#pragma warning restore 0169
    }
}
