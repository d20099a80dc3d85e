/*
 * Exposes the Java class com/coremedia/iso/boxes/ClassificationBox to managed code as a subclass
 * of AbstractFullBox, with properties for the entity, info, table index, language and content
 * size. Each property accessor looks up a JNI method ID once, keeps it in a static field, and
 * calls the matching Java getter or setter on Handle, converting strings as they cross. Calls also
 * run from Java to managed code. Each Get...Handler method lazily builds a delegate around an n_
 * callback. Java uses that callback to reach a managed override, and the callback finds the
 * managed wrapper for the Java reference and calls the property or method on it. The class_ref and
 * method ID fields are static, so every instance shares them, while each accessor acts on the Java
 * object behind that instance's Handle.
 */
using System;

using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {
    [global::Android.Runtime.RegisterAttribute ("com/coremedia/iso/boxes/ClassificationBox", DoNotGenerateAcw=true)]
    public partial class ClassificationBox : global::Com.Googlecode.Mp4parser.AbstractFullBox {
    
    
        /// <summary>
        /// Hides the base cache so this class resolves its own Java class.
        /// </summary>
        internal  new static IntPtr java_class_handle;
    
        /// <summary>
        /// The Java class is looked up on first access and cached in java_class_handle.
        /// </summary>
        internal static IntPtr class_ref {
            // java_class_handle is passed by reference, so the first call fills the field and
            // later calls can reuse it. The cached method ID lookups all go through this property.
            get {
                return JNIEnv.FindClass ("com/coremedia/iso/boxes/ClassificationBox", ref java_class_handle);
            }
        }
    
        /// <summary>
        /// ThresholdClass and ThresholdType together mark where dispatch changes. The accessors
        /// compare GetType() with ThresholdType, and for a derived instance they call into
        /// ThresholdClass without virtual dispatch.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }
    
        /// <summary>
        /// Returns this exact managed type. For any derived instance GetType() differs from it, and
        /// the accessors then take their nonvirtual path.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (ClassificationBox); }
        }
    
        /// <summary>
        /// Wraps an existing Java reference, taking ownership as the transfer argument says.
        /// </summary>
        protected ClassificationBox (IntPtr javaReference, JniHandleOwnership transfer) : 
                base (javaReference, transfer)
        {
        }
    
        /// <summary>
        /// Method ID of the Java no-argument constructor. It is filled the first time an exact
        /// ClassificationBox is built and reused after that.
        /// </summary>
        static IntPtr id_ctor;
        /// <summary>
        /// Builds a new Java object through its ()V constructor and binds this wrapper to it. The
        /// base receives no reference to wrap, so the body decides how the Java object is created.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
        public ClassificationBox ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A Java peer may already exist from a base constructor. Returning early keeps that
            // peer.
            if (Handle != IntPtr.Zero)
                return;
    
            try {
                // A managed subclass gets a Java instance of its own registered type, so its
                // overrides are reachable from Java.
                if (GetType () != typeof (ClassificationBox)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), "()V"),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
    
                // Looked up only on the exact-type path, because the subclass path above names its
                // Java type through GetType() and not through a method ID.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                // The local reference is transferred to the wrapper. FinishCreateInstance needs
                // Handle to be set first.
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor),
                        JniHandleOwnership.TransferLocalRef);
                // Completes construction with the same class and constructor ID that started it.
                // The two calls must agree.
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }
    
        /// <summary>
        /// Cached ID of the Java getClassificationEntity, looked up against class_ref on the first
        /// get.
        /// </summary>
        static IntPtr id_getClassificationEntity;
        /// <summary>
        /// Built once by GetGetClassificationEntityHandler and then kept, so later calls return the
        /// same delegate instance.
        /// </summary>
        static Delegate cb_getClassificationEntity;
    #pragma warning disable 0169
        /// <summary>
        /// Named as the connector in the getter's Register attribute. It wraps
        /// n_GetClassificationEntity with JNINativeWrapper.CreateDelegate so that Java can call
        /// into the managed override.
        /// </summary>
        static Delegate GetGetClassificationEntityHandler ()
        {
            if (cb_getClassificationEntity == null)
                cb_getClassificationEntity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetClassificationEntity);
            return cb_getClassificationEntity;
        }
    
        /// <summary>
        /// Java calls this to read a managed override of ClassificationEntity. The returned Java
        /// string is a new local reference.
        /// </summary>
        static IntPtr n_GetClassificationEntity (IntPtr jnienv, IntPtr native__this)
        {
            // GetObject returns the managed wrapper for native__this without taking the caller's
            // reference. For a subclass peer that wrapper is the subclass instance, so its
            // override is the one that runs.
            ClassificationBox __this = global::Java.Lang.Object.GetObject<ClassificationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The value is read through the virtual property, so Java receives whatever the
            // managed override returns.
            return JNIEnv.NewString (__this.ClassificationEntity);
        }
    #pragma warning restore 0169
    
        /// <summary>
        /// Cached ID of the Java setter, taken from its (Ljava/lang/String;)V signature on the
        /// first set.
        /// </summary>
        static IntPtr id_setClassificationEntity_Ljava_lang_String_;
        static Delegate cb_setClassificationEntity_Ljava_lang_String_;
    #pragma warning disable 0169
        /// <summary>
        /// Connector for the setter's Register attribute. Like the getter's connector, it creates
        /// the delegate once and caches it.
        /// </summary>
        static Delegate GetSetClassificationEntity_Ljava_lang_String_Handler ()
        {
            if (cb_setClassificationEntity_Ljava_lang_String_ == null)
                cb_setClassificationEntity_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetClassificationEntity_Ljava_lang_String_);
            return cb_setClassificationEntity_Ljava_lang_String_;
        }
    
        /// <summary>
        /// The incoming Java string is copied into a managed string. The JNI caller keeps ownership
        /// of its reference.
        /// </summary>
        static void n_SetClassificationEntity_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ClassificationBox __this = global::Java.Lang.Object.GetObject<ClassificationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            // The assignment goes through the virtual property and runs the subclass's setter. If
            // that override calls base, the nonvirtual path reaches the Java setter and does not
            // come back here.
            __this.ClassificationEntity = p0;
        }
    #pragma warning restore 0169
    
        /// <summary>
        /// Example: MyBox derives from this class and overrides ClassificationEntity, and its
        /// override calls base.ClassificationEntity. GetType() is MyBox, not ClassificationBox, so
        /// the getter calls Java getClassificationEntity nonvirtually. A virtual call would land in
        /// the Java-side override, which calls n_GetClassificationEntity, which runs MyBox's
        /// override again without end.
        /// </summary>
        public virtual unsafe string ClassificationEntity {
            [Register ("getClassificationEntity", "()Ljava/lang/String;", "GetGetClassificationEntityHandler")]
            get {
                // Looked up lazily on first use. Reading class_ref here also resolves the Java
                // class if nothing has resolved it yet.
                if (id_getClassificationEntity == IntPtr.Zero)
                    id_getClassificationEntity = JNIEnv.GetMethodID (class_ref, "getClassificationEntity", "()Ljava/lang/String;");
                // GetString with TransferLocalRef takes over the local reference that the Java
                // call returns, turns it into a managed string and frees the reference after
                // reading it.
                try {
                    // The exact type uses virtual dispatch. A managed subclass uses a nonvirtual
                    // call, because a virtual call would re-enter its own override and recurse.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getClassificationEntity), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getClassificationEntity", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        	[Register ("setClassificationEntity", "(Ljava/lang/String;)V", "GetSetClassificationEntityHandler")]
        	set {
        		// Only the exact-type branch uses this cached ID. The subclass branch looks its ID
        		// up on ThresholdClass each time.
        		if (id_setClassificationEntity_Ljava_lang_String_ == IntPtr.Zero)
        			id_setClassificationEntity_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setClassificationEntity", "(Ljava/lang/String;)V");
        		// The managed value becomes a new Java string before the branch, and both calls
        		// pass that one reference as their argument.
        		IntPtr native_value = JNIEnv.NewString (value);
        		if (GetType () == ThresholdType)
        			JNIEnv.CallVoidMethod (Handle, id_setClassificationEntity_Ljava_lang_String_, new JValue (native_value));
        		else
        			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setClassificationEntity", "(Ljava/lang/String;)V"), new JValue (native_value));
        	}
        }
    
        /// <summary>
        /// Cached ID of getClassificationInfo, filled on the first read of ClassificationInfo.
        /// </summary>
        static IntPtr id_getClassificationInfo;
        static Delegate cb_getClassificationInfo;
    #pragma warning disable 0169
        /// <summary>
        /// Connector named in the ClassificationInfo getter's Register attribute. It wraps
        /// n_GetClassificationInfo once and reuses the delegate.
        /// </summary>
        static Delegate GetGetClassificationInfoHandler ()
        {
            if (cb_getClassificationInfo == null)
                cb_getClassificationInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetClassificationInfo);
            return cb_getClassificationInfo;
        }
    
        /// <summary>
        /// Passes a managed ClassificationInfo override back to Java as a new string.
        /// </summary>
        static IntPtr n_GetClassificationInfo (IntPtr jnienv, IntPtr native__this)
        {
            ClassificationBox __this = global::Java.Lang.Object.GetObject<ClassificationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The string is read through the virtual property, so a subclass's override decides
            // what Java receives.
            return JNIEnv.NewString (__this.ClassificationInfo);
        }
    #pragma warning restore 0169
    
        static IntPtr id_setClassificationInfo_Ljava_lang_String_;
        static Delegate cb_setClassificationInfo_Ljava_lang_String_;
    #pragma warning disable 0169
        /// <summary>
        /// Connector for Java's setClassificationInfo, cached the same way as the getter's
        /// delegate.
        /// </summary>
        static Delegate GetSetClassificationInfo_Ljava_lang_String_Handler ()
        {
            if (cb_setClassificationInfo_Ljava_lang_String_ == null)
                cb_setClassificationInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetClassificationInfo_Ljava_lang_String_);
            return cb_setClassificationInfo_Ljava_lang_String_;
        }
    
        /// <summary>
        /// Applies a Java-side set of the info text to the managed override. The caller still owns
        /// the string reference.
        /// </summary>
        static void n_SetClassificationInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ClassificationBox __this = global::Java.Lang.Object.GetObject<ClassificationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            // Assigning through the virtual property lets a managed override see values that Java
            // code sets.
            __this.ClassificationInfo = p0;
        }
    #pragma warning restore 0169
    
        /// <summary>
        /// Works the same way as ClassificationEntity, but for the info string, and keeps its own
        /// cached method IDs.
        /// </summary>
        public virtual unsafe string ClassificationInfo {
            [Register ("getClassificationInfo", "()Ljava/lang/String;", "GetGetClassificationInfoHandler")]
            get {
                if (id_getClassificationInfo == IntPtr.Zero)
                    id_getClassificationInfo = JNIEnv.GetMethodID (class_ref, "getClassificationInfo", "()Ljava/lang/String;");
                try {
                    // Same dispatch rule as the other getters: virtual for the exact type,
                    // nonvirtual for subclasses, to avoid self-recursion.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getClassificationInfo), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getClassificationInfo", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        	[Register ("setClassificationInfo", "(Ljava/lang/String;)V", "GetSetClassificationInfoHandler")]
        	set {
        		// Looked up on the first set and reused by every later exact-type call.
        		if (id_setClassificationInfo_Ljava_lang_String_ == IntPtr.Zero)
        			id_setClassificationInfo_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setClassificationInfo", "(Ljava/lang/String;)V");
        		// A new Java string is created from the value first, because JNI calls take a Java
        		// reference and not a managed string.
        		IntPtr native_value = JNIEnv.NewString (value);
        		if (GetType () == ThresholdType)
        			JNIEnv.CallVoidMethod (Handle, id_setClassificationInfo_Ljava_lang_String_, new JValue (native_value));
        		else
        			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setClassificationInfo", "(Ljava/lang/String;)V"), new JValue (native_value));
        	}
        }
    
        static IntPtr id_getClassificationTableIndex;
        static Delegate cb_getClassificationTableIndex;
    #pragma warning disable 0169
        /// <summary>
        /// Connector for the table index getter. The delegate is typed to return an int, matching
        /// the callback.
        /// </summary>
        static Delegate GetGetClassificationTableIndexHandler ()
        {
            if (cb_getClassificationTableIndex == null)
                cb_getClassificationTableIndex = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetClassificationTableIndex);
            return cb_getClassificationTableIndex;
        }
    
        /// <summary>
        /// Returns the managed override's table index to Java as a Java int.
        /// </summary>
        static int n_GetClassificationTableIndex (IntPtr jnienv, IntPtr native__this)
        {
            ClassificationBox __this = global::Java.Lang.Object.GetObject<ClassificationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // No conversion is needed: a Java int and a C# int are both 32-bit signed, so the
            // value returns unchanged.
            return __this.ClassificationTableIndex;
        }
    #pragma warning restore 0169
    
        static IntPtr id_setClassificationTableIndex_I;
        static Delegate cb_setClassificationTableIndex_I;
    #pragma warning disable 0169
        /// <summary>
        /// Connector for setClassificationTableIndex(I)V, built once and cached in
        /// cb_setClassificationTableIndex_I.
        /// </summary>
        static Delegate GetSetClassificationTableIndex_IHandler ()
        {
            if (cb_setClassificationTableIndex_I == null)
                cb_setClassificationTableIndex_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetClassificationTableIndex_I);
            return cb_setClassificationTableIndex_I;
        }
    
        /// <summary>
        /// The int arrives by value, so there is no reference to convert or release.
        /// </summary>
        static void n_SetClassificationTableIndex_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            ClassificationBox __this = global::Java.Lang.Object.GetObject<ClassificationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Example: Java calls setClassificationTableIndex(3) on a subclass peer. This callback
            // runs, and the managed override's setter receives 3.
            __this.ClassificationTableIndex = p0;
        }
    #pragma warning restore 0169
    
        /// <summary>
        /// The index is an int in both directions. Unlike the string properties, neither accessor
        /// creates or releases a Java object.
        /// </summary>
        public virtual unsafe int ClassificationTableIndex {
            [Register ("getClassificationTableIndex", "()I", "GetGetClassificationTableIndexHandler")]
            get {
                if (id_getClassificationTableIndex == IntPtr.Zero)
                    id_getClassificationTableIndex = JNIEnv.GetMethodID (class_ref, "getClassificationTableIndex", "()I");
                try {
                    // Virtual for the exact type, nonvirtual for subclasses, to avoid calling back
                    // into the managed override.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod (Handle, id_getClassificationTableIndex);
                    else
                        return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getClassificationTableIndex", "()I"));
                } finally {
                }
            }
        	[Register ("setClassificationTableIndex", "(I)V", "GetSetClassificationTableIndexHandler")]
        	set {
        		if (id_setClassificationTableIndex_I == IntPtr.Zero)
        			id_setClassificationTableIndex_I = JNIEnv.GetMethodID (class_ref, "setClassificationTableIndex", "(I)V");
        		// JValue wraps the int directly, so no Java string has to be made first. The
        		// exact-type check matches the getter's.
        		if (GetType () == ThresholdType)
        			JNIEnv.CallVoidMethod (Handle, id_setClassificationTableIndex_I, new JValue (value));
        		else
        			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setClassificationTableIndex", "(I)V"), new JValue (value));
        	}
        }
    
        /// <summary>
        /// Cached ID of getContentSize. Its signature ()J means a Java long, which matches C# long.
        /// </summary>
        static IntPtr id_getContentSize;
        static Delegate cb_getContentSize;
    #pragma warning disable 0169
        /// <summary>
        /// Connector for the getContentSize override. It is created lazily and kept in
        /// cb_getContentSize.
        /// </summary>
        static Delegate GetGetContentSizeHandler ()
        {
            if (cb_getContentSize == null)
                cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
            return cb_getContentSize;
        }
    
        /// <summary>
        /// Java reaches the managed ContentSize override through this callback.
        /// </summary>
        static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
        {
            ClassificationBox __this = global::Java.Lang.Object.GetObject<ClassificationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The value goes through the managed property, so a subclass's ContentSize is what
            // Java sees.
            return __this.ContentSize;
        }
    #pragma warning restore 0169
    
        /// <summary>
        /// Overrides the base box's ContentSize and has only a getter. Because it is protected,
        /// only this class and its subclasses can read it from managed code, while Java can reach a
        /// managed override through n_GetContentSize.
        /// </summary>
        protected unsafe override long ContentSize {
            [Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
            get {
                if (id_getContentSize == IntPtr.Zero)
                    id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
                try {
                    // Same threshold check. A subclass reaches this Java class's getContentSize
                    // directly instead of its own override.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod (Handle, id_getContentSize);
                    else
                        return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
                } finally {
                }
            }
        }
    
        /// <summary>
        /// Cached ID of the Java getLanguage, looked up on the first read.
        /// </summary>
        static IntPtr id_getLanguage;
        static Delegate cb_getLanguage;
    #pragma warning disable 0169
        /// <summary>
        /// Connector named in the Language getter's Register attribute. It wraps n_GetLanguage in a
        /// delegate that is built once.
        /// </summary>
        static Delegate GetGetLanguageHandler ()
        {
            if (cb_getLanguage == null)
                cb_getLanguage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLanguage);
            return cb_getLanguage;
        }
    
        /// <summary>
        /// Passes a managed Language override back to Java as a new string.
        /// </summary>
        static IntPtr n_GetLanguage (IntPtr jnienv, IntPtr native__this)
        {
            ClassificationBox __this = global::Java.Lang.Object.GetObject<ClassificationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Language);
        }
    #pragma warning restore 0169
    
        static IntPtr id_setLanguage_Ljava_lang_String_;
        static Delegate cb_setLanguage_Ljava_lang_String_;
    #pragma warning disable 0169
        /// <summary>
        /// Connector for setLanguage, cached the same way as the other setters.
        /// </summary>
        static Delegate GetSetLanguage_Ljava_lang_String_Handler ()
        {
            if (cb_setLanguage_Ljava_lang_String_ == null)
                cb_setLanguage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLanguage_Ljava_lang_String_);
            return cb_setLanguage_Ljava_lang_String_;
        }
    
        /// <summary>
        /// Copies the Java language string into managed code before applying it. The reference
        /// stays owned by the caller.
        /// </summary>
        static void n_SetLanguage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ClassificationBox __this = global::Java.Lang.Object.GetObject<ClassificationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            // The managed Language setter runs, so an override sees a language that Java code
            // assigns.
            __this.Language = p0;
        }
    #pragma warning restore 0169
    
        /// <summary>
        /// A string property with the same lookup and dispatch steps as ClassificationEntity, but
        /// bound to getLanguage and setLanguage.
        /// </summary>
        public virtual unsafe string Language {
            [Register ("getLanguage", "()Ljava/lang/String;", "GetGetLanguageHandler")]
            get {
                if (id_getLanguage == IntPtr.Zero)
                    id_getLanguage = JNIEnv.GetMethodID (class_ref, "getLanguage", "()Ljava/lang/String;");
                try {
                    // Virtual for the exact type, nonvirtual for subclasses, to avoid recursion.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getLanguage), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLanguage", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        	[Register ("setLanguage", "(Ljava/lang/String;)V", "GetSetLanguageHandler")]
        	set {
        		if (id_setLanguage_Ljava_lang_String_ == IntPtr.Zero)
        			id_setLanguage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLanguage", "(Ljava/lang/String;)V");
        		// The new Java string is created before the branch and goes to whichever Java
        		// setter is called.
        		IntPtr native_value = JNIEnv.NewString (value);
        		if (GetType () == ThresholdType)
        			JNIEnv.CallVoidMethod (Handle, id_setLanguage_Ljava_lang_String_, new JValue (native_value));
        		else
        			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLanguage", "(Ljava/lang/String;)V"), new JValue (native_value));
        	}
        }
    
        static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
        static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
    #pragma warning disable 0169
        /// <summary>
        /// Connector for Java's _parseDetails(ByteBuffer). The delegate takes the object and the
        /// buffer references and is created only once.
        /// </summary>
        static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
        {
            if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
                cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
            return cb__parseDetails_Ljava_nio_ByteBuffer_;
        }
    
        /// <summary>
        /// Forwards a Java parse request with its buffer to the managed _parseDetails. Neither
        /// reference is owned here.
        /// </summary>
        static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ClassificationBox __this = global::Java.Lang.Object.GetObject<ClassificationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed ByteBuffer wraps the same Java buffer, so anything _parseDetails reads
            // from it moves the Java buffer's own position.
            global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
            // Parsing is handed to the managed _parseDetails, called on the wrapper found for
            // native__this.
            __this._parseDetails (p0);
        }
    #pragma warning restore 0169
    
        static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
        static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
    #pragma warning disable 0169
        /// <summary>
        /// Connector for Java's getContent(ByteBuffer), cached in
        /// cb_getContent_Ljava_nio_ByteBuffer_ after the first call.
        /// </summary>
        static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
        {
            if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
                cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
            return cb_getContent_Ljava_nio_ByteBuffer_;
        }
    
        /// <summary>
        /// Forwards a Java request to fill the buffer to the managed GetContent. The buffer
        /// reference belongs to the caller.
        /// </summary>
        static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ClassificationBox __this = global::Java.Lang.Object.GetObject<ClassificationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // p0 wraps the caller's Java buffer, so whatever GetContent writes lands in that same
            // buffer for the Java caller to use.
            global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The managed GetContent fills the buffer, and nothing is returned to Java beyond what
            // it writes there.
            __this.GetContent (p0);
        }
    #pragma warning restore 0169
    
    }
}
