/*
 * Lets managed code call the Java box class com/googlecode/mp4parser/AbstractBox through JNI, and
 * lets Java call back into managed subclasses. For calls outward, each member resolves its JNI
 * method ID on first use. It then calls the Java method virtually when the object's runtime type
 * equals ThresholdType, or nonvirtually against the AbstractBox Java class when a managed subclass
 * is involved. For calls inward, each Register attribute names a static handler factory that
 * builds and caches a delegate around an n_ method. Each n_ method wraps the incoming JNI handles,
 * calls the managed virtual member and converts the result back to a JNI value. The class handle,
 * method IDs and delegates are all static and shared by every instance, and AbstractBoxInvoker is
 * the concrete type used to wrap Java instances that have no managed subclass.
 */
using System;
using System.IO;
using Android.Runtime;
using Com.Coremedia.Iso;
using Com.Coremedia.Iso.Boxes;
using Java.Lang;
using Java.Nio;
using Java.Nio.Channels;

namespace Com.Googlecode.Mp4parser
{
    //
    // Summary:
    //     Common functionality for all concrete boxes. Derived classes override #getContentSize
    //     and #getContent
    [Register("com/googlecode/mp4parser/AbstractBox", DoNotGenerateAcw = true)]
    public abstract partial class AbstractBox : Java.Lang.Object, Box
    {
        /// <summary>
        /// Holds the global reference to the Java class. JNIEnv.FindClass fills it the first time
        /// class_ref is read and reuses it afterwards; zero means it has not been looked up yet.
        /// </summary>
        internal static IntPtr java_class_handle;

        private static IntPtr id_ctor_Ljava_lang_String_arrayB;

        private static IntPtr id_ctor_Ljava_lang_String_;

        /// <summary>
        /// Cached inward delegates, one per overridable member. Each stays null until its handler
        /// factory first runs. Because they are static fields, the delegates stay reachable for as
        /// long as Java may call through them.
        /// </summary>
        private static Delegate cb_getContentSize;

        private static Delegate cb_isParsed;

        /// <summary>
        /// Outward method IDs, resolved against class_ref on first use, with IntPtr.Zero meaning
        /// not yet resolved. Being static, one lookup serves every instance and every subclass
        /// instance.
        /// </summary>
        private static IntPtr id_isParsed;

        private static Delegate cb_getOffset;

        private static IntPtr id_getOffset;

        private static Delegate cb_getParent;

        private static Delegate cb_setParent_Lcom_coremedia_iso_boxes_Container_;

        private static IntPtr id_getParent;

        private static IntPtr id_setParent_Lcom_coremedia_iso_boxes_Container_;

        private static Delegate cb_getPath;

        private static IntPtr id_getPath;

        private static Delegate cb_getSize;

        private static IntPtr id_getSize;

        private static Delegate cb_getType;

        private static IntPtr id_getType;

        private static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;

        private static Delegate cb_getBox_Ljava_nio_channels_WritableByteChannel_;

        private static IntPtr id_getBox_Ljava_nio_channels_WritableByteChannel_;

        private static Delegate cb_getContent_Ljava_nio_ByteBuffer_;

        private static Delegate cb_getUserType;

        private static IntPtr id_getUserType;

        private static Delegate cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;

        private static IntPtr id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;

        private static IntPtr id_parseDetails;

        private static Delegate cb_setDeadBytes_Ljava_nio_ByteBuffer_;

        private static IntPtr id_setDeadBytes_Ljava_nio_ByteBuffer_;

        private static Func<IntPtr, IntPtr, long> getContentSizeCallback;

        private static Func<IntPtr, IntPtr, bool> isParsedCallback;

        private static Func<IntPtr, IntPtr, long> getOffsetCallback;

        private static Func<IntPtr, IntPtr, IntPtr> getParentCallback;

        private static Action<IntPtr, IntPtr, IntPtr> setParentCallback;

        private static Func<IntPtr, IntPtr, IntPtr> getPathCallback;

        private static Func<IntPtr, IntPtr, long> getSizeCallback;

        private static Func<IntPtr, IntPtr, IntPtr> getTypeCallback;

        private static Action<IntPtr, IntPtr, IntPtr> parseDetailsCallback;

        private static Action<IntPtr, IntPtr, IntPtr> getBoxCallback;

        private static Action<IntPtr, IntPtr, IntPtr> getContentCallback;

        private static Func<IntPtr, IntPtr, IntPtr> getUserTypeCallback;

        private static Action<IntPtr, IntPtr, IntPtr, IntPtr, long, IntPtr> parseCallback;

        private static Action<IntPtr, IntPtr, IntPtr> setDeadBytesCallback;


        /// <summary>
        /// Filled by the ContentSize getter. AbstractBoxInvoker declares its own static field with
        /// this name, so the two caches are filled independently.
        /// </summary>
        private static IntPtr id_getContentSize;

        private static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;

        private static IntPtr id_getContent_Ljava_nio_ByteBuffer_;

        /// <summary>
        /// Java calls getContentSize through the registered handler; a managed subclass returns the
        /// content length in bytes from this property, the bound Java subclasses answer themselves.
        /// </summary>
        protected virtual long ContentSize
        {
            [Register("getContentSize", "()J", "GetGetContentSizeHandler")]
            get
            {
                if (id_getContentSize == IntPtr.Zero)
                {
                    // The ID comes from the AbstractBox class, and a JNI method ID taken from a
                    // superclass is valid on instances of any of its subclasses.
                    id_getContentSize = JNIEnv.GetMethodID(class_ref, "getContentSize", "()J");
                }

                // Because AbstractBox is abstract, this test only succeeds for a type that
                // overrides ThresholdType with itself, as AbstractBoxInvoker does. For a managed
                // subclass, GetType() differs, so the nonvirtual call runs AbstractBox's own Java
                // getContentSize. That way a managed override that reads base.ContentSize does not
                // loop back through GetGetContentSizeHandler into itself.
                if (GetType() == ThresholdType)
                {
                    return JNIEnv.CallLongMethod(base.Handle, id_getContentSize);
                }

                return JNIEnv.CallNonvirtualLongMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getContentSize", "()J"));
            }
        }

        /// <summary>
        /// Passes the buffer to Java _parseDetails as a JValue holding its JNI handle. Java reaches
        /// a managed override through Get_parseDetails_Ljava_nio_ByteBuffer_Handler.
        /// </summary>
        [Register("_parseDetails", "(Ljava/nio/ByteBuffer;)V", "Get_parseDetails_Ljava_nio_ByteBuffer_Handler")]
        public virtual void _parseDetails(ByteBuffer p0)
        {
            if (id__parseDetails_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
            {
                id__parseDetails_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID(class_ref, "_parseDetails", "(Ljava/nio/ByteBuffer;)V");
            }

            // Uses the same dispatch rule as ContentSize: a virtual call for invoker instances,
            // and a nonvirtual call to AbstractBox's Java method when the object is a managed
            // subclass calling base.
            if (GetType() == ThresholdType)
            {
                JNIEnv.CallVoidMethod(base.Handle, id__parseDetails_Ljava_nio_ByteBuffer_, new JValue(p0));
            }
            else
            {
                JNIEnv.CallNonvirtualVoidMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "_parseDetails", "(Ljava/nio/ByteBuffer;)V"), new JValue(p0));
            }
        }

        /// <summary>
        /// Invoked from Java when the box is written; an override writes the content bytes into
        /// the supplied buffer.
        /// </summary>
        [Register("getContent", "(Ljava/nio/ByteBuffer;)V", "GetGetContent_Ljava_nio_ByteBuffer_Handler")]
        protected virtual void GetContent(ByteBuffer p0)
        {
            if (id_getContent_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
            {
                id_getContent_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID(class_ref, "getContent", "(Ljava/nio/ByteBuffer;)V");
            }

            // The method is protected, so outside code never calls it directly. The entry point
            // n_GetContent_Ljava_nio_ByteBuffer_ reaches it from inside the class.
            if (GetType() == ThresholdType)
            {
                JNIEnv.CallVoidMethod(base.Handle, id_getContent_Ljava_nio_ByteBuffer_, new JValue(p0));
            }
            else
            {
                JNIEnv.CallNonvirtualVoidMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getContent", "(Ljava/nio/ByteBuffer;)V"), new JValue(p0));
            }
        }

        /// <summary>
        /// Wraps an already existing Java instance. transfer tells the base Java.Lang.Object
        /// whether this wrapper takes over the JNI reference or leaves it with the caller.
        /// </summary>
        protected AbstractBox(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Every method-ID lookup in this type goes through this property, so the class is found at
        /// most once and then served from java_class_handle.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return JNIEnv.FindClass("com/googlecode/mp4parser/AbstractBox", ref java_class_handle);
            }
        }

        /// <summary>
        /// The class used as the target of nonvirtual calls. Returning AbstractBox's class means a
        /// managed subclass's base calls land on the Java AbstractBox implementation rather than on
        /// a Java override.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return class_ref;
            }
        }

        /// <summary>
        /// Compared with GetType() in the dispatching members to choose between virtual and
        /// nonvirtual JNI calls. Subclasses that want the virtual path override it with their own
        /// type.
        /// </summary>
        protected override Type ThresholdType
        {
            get
            {
                return typeof(AbstractBox);
            }
        }

        /// <summary>
        /// The ContentSize getter's Register attribute names this factory, and the runtime uses it
        /// to bind Java's getContentSize to managed code. It creates the JNINativeWrapper delegate
        /// once and returns the cached one on later calls.
        /// </summary>
        private static Delegate GetGetContentSizeHandler()
        {
            if (cb_getContentSize == null)
            {
                cb_getContentSize = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>)n_GetContentSize);
            }

            return cb_getContentSize;
        }

        /// <summary>
        /// Entry point from Java. It finds the managed object behind native__this with
        /// DoNotTransfer, because Java still owns that reference. It then returns the virtual
        /// ContentSize, so a managed override's value reaches Java.
        /// </summary>
        private static long n_GetContentSize(IntPtr jnienv, IntPtr native__this)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ContentSize;
        }

        /// <summary>
        /// Follows the same create-once pattern as the other factories; the delegate type returns
        /// bool to match the ()Z signature of isParsed.
        /// </summary>
        private static Delegate GetIsParsedHandler()
        {
            if (cb_isParsed == null)
            {
                cb_isParsed = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsParsed);
            }

            return cb_isParsed;
        }

        /// <summary>
        /// Borrows the reference to this object and returns the virtual IsParsed result, which JNI
        /// receives as a Java boolean.
        /// </summary>
        private static bool n_IsParsed(IntPtr jnienv, IntPtr native__this)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsParsed;
        }

        /// <summary>
        /// Read through Java. For a managed subclass, the nonvirtual path asks AbstractBox's Java
        /// isParsed, which an override can reach through base.IsParsed.
        /// </summary>
        public virtual bool IsParsed
        {
            [Register("isParsed", "()Z", "GetIsParsedHandler")]
            get
            {
                if (id_isParsed == IntPtr.Zero)
                {
                    id_isParsed = JNIEnv.GetMethodID(class_ref, "isParsed", "()Z");
                }

                try
                {
                    if (GetType() == ThresholdType)
                    {
                        return JNIEnv.CallBooleanMethod(base.Handle, id_isParsed);
                    }

                    return JNIEnv.CallNonvirtualBooleanMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isParsed", "()Z"));
                }
                finally
                {
                }
            }
        }

        private static Delegate GetGetOffsetHandler()
        {
            if (cb_getOffset == null)
            {
                // The delegate type returns long to match the ()J signature of getOffset.
                cb_getOffset = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>)n_GetOffset);
            }

            return cb_getOffset;
        }

        /// <summary>
        /// Lets a managed override of Offset answer Java's getOffset calls with its own value.
        /// </summary>
        private static long n_GetOffset(IntPtr jnienv, IntPtr native__this)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Offset;
        }

        /// <summary>
        /// The getter dispatches like the other members: a virtual call when GetType() equals
        /// ThresholdType, otherwise a nonvirtual call to AbstractBox's Java getOffset.
        /// </summary>
        public virtual long Offset
        {
            [Register("getOffset", "()J", "GetGetOffsetHandler")]
            get
            {
                if (id_getOffset == IntPtr.Zero)
                {
                    id_getOffset = JNIEnv.GetMethodID(class_ref, "getOffset", "()J");
                }

                try
                {
                    if (GetType() == ThresholdType)
                    {
                        return JNIEnv.CallLongMethod(base.Handle, id_getOffset);
                    }

                    return JNIEnv.CallNonvirtualLongMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getOffset", "()J"));
                }
                finally
                {
                }
            }
        }

        private static Delegate GetGetParentHandler()
        {
            if (cb_getParent == null)
            {
                cb_getParent = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetParent);
            }

            return cb_getParent;
        }

        /// <summary>
        /// ToLocalJniHandle turns the managed Container back into a local JNI reference that Java
        /// receives as the method result.
        /// </summary>
        private static IntPtr n_GetParent(IntPtr jnienv, IntPtr native__this)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.Parent);
        }

        private static Delegate GetSetParent_Lcom_coremedia_iso_boxes_Container_Handler()
        {
            if (cb_setParent_Lcom_coremedia_iso_boxes_Container_ == null)
            {
                cb_setParent_Lcom_coremedia_iso_boxes_Container_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetParent_Lcom_coremedia_iso_boxes_Container_);
            }

            return cb_setParent_Lcom_coremedia_iso_boxes_Container_;
        }

        /// <summary>
        /// Both incoming handles are borrowed with DoNotTransfer. The container is wrapped and
        /// assigned through the virtual Parent setter, so a managed override of the setter sees
        /// Java's setParent call.
        /// </summary>
        private static void n_SetParent_Lcom_coremedia_iso_boxes_Container_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Coremedia.Iso.Boxes.Container p0 = GetObject<Com.Coremedia.Iso.Boxes.Container>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Parent = p0;
        }

        /// <summary>
        /// The getter and setter each apply the runtime-type dispatch on their own and each has its
        /// own cached method ID and handler.
        /// </summary>
        public virtual Com.Coremedia.Iso.Boxes.Container Parent
        {
            [Register("getParent", "()Lcom/coremedia/iso/boxes/Container;", "GetGetParentHandler")]
            get
            {
                if (id_getParent == IntPtr.Zero)
                {
                    id_getParent = JNIEnv.GetMethodID(class_ref, "getParent", "()Lcom/coremedia/iso/boxes/Container;");
                }

                try
                {
                    if (GetType() == ThresholdType)
                    {
                        // TransferLocalRef hands the local reference returned by CallObjectMethod
                        // to GetObject, which releases it once the Container wrapper exists.
                        return GetObject<Com.Coremedia.Iso.Boxes.Container>(JNIEnv.CallObjectMethod(base.Handle, id_getParent), JniHandleOwnership.TransferLocalRef);
                    }

                    return GetObject<Com.Coremedia.Iso.Boxes.Container>(JNIEnv.CallNonvirtualObjectMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getParent", "()Lcom/coremedia/iso/boxes/Container;")), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
            // The setter is registered separately so that Java's setParent can be routed to a
            // managed override independently of getParent.
            [Register("setParent", "(Lcom/coremedia/iso/boxes/Container;)V", "GetSetParent_Lcom_coremedia_iso_boxes_Container_Handler")]
            set
            {
                if (id_setParent_Lcom_coremedia_iso_boxes_Container_ == IntPtr.Zero)
                {
                    id_setParent_Lcom_coremedia_iso_boxes_Container_ = JNIEnv.GetMethodID(class_ref, "setParent", "(Lcom/coremedia/iso/boxes/Container;)V");
                }

                if (GetType() == ThresholdType)
                {
                    // value travels as its JNI handle inside a JValue, matching the single
                    // Container parameter in the signature.
                    JNIEnv.CallVoidMethod(base.Handle, id_setParent_Lcom_coremedia_iso_boxes_Container_, new JValue(value));
                }
                else
                {
                    JNIEnv.CallNonvirtualVoidMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setParent", "(Lcom/coremedia/iso/boxes/Container;)V"), new JValue(value));
                }
            }
        }

        /// <summary>
        /// Calls Java getBox with the channel p0. The channel can be any bound Java object
        /// implementing WritableByteChannel, since only its JNI handle is passed.
        /// </summary>
        [Register("getBox", "(Ljava/nio/channels/WritableByteChannel;)V", "GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler")]
        public virtual void GetBox(IWritableByteChannel p0)
        {
            if (id_getBox_Ljava_nio_channels_WritableByteChannel_ == IntPtr.Zero)
            {
                id_getBox_Ljava_nio_channels_WritableByteChannel_ = JNIEnv.GetMethodID(class_ref, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V");
            }

            if (GetType() == ThresholdType)
            {
                JNIEnv.CallVoidMethod(base.Handle, id_getBox_Ljava_nio_channels_WritableByteChannel_, new JValue(p0));
            }
            else
            {
                JNIEnv.CallNonvirtualVoidMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V"), new JValue(p0));
            }
        }

        /// <summary>
        /// Forwards the four arguments in signature order: DataSource, ByteBuffer, long, BoxParser.
        /// JNI matches arguments by position alone, so the JValue order must stay in step with sig,
        /// and p2 goes across as a Java long (J).
        /// </summary>
        [Register("parse", "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V", "GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler")]
        public virtual void Parse(DataSource p0, ByteBuffer p1, long p2, BoxParser p3)
        {
            // One constant serves both the cached lookup and the nonvirtual lookup, so the two
            // signatures cannot drift apart.
            const string sig = "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V";
            if (id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ == IntPtr.Zero)
            {
                id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ = JNIEnv.GetMethodID(class_ref, "parse", sig);
            }

            if (GetType() == ThresholdType)
            {
                JNIEnv.CallVoidMethod(base.Handle, id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_, new JValue(p0), new JValue(p1), new JValue(p2), new JValue(p3));
            }
            else
            {
                JNIEnv.CallNonvirtualVoidMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "parse", sig), new JValue(p0), new JValue(p1), new JValue(p2), new JValue(p3));
            }
        }

        /// <summary>
        /// The delegate returns an IntPtr because getPath returns a Java String reference, not a
        /// primitive.
        /// </summary>
        private static Delegate GetGetPathHandler()
        {
            if (cb_getPath == null)
            {
                cb_getPath = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetPath);
            }

            return cb_getPath;
        }

        /// <summary>
        /// NewString builds a Java string from the managed Path value and returns its local
        /// reference as the result of Java's getPath.
        /// </summary>
        private static IntPtr n_GetPath(IntPtr jnienv, IntPtr native__this)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.Path);
        }

        /// <summary>
        /// The getter gives the Java string's local reference to GetString under TransferLocalRef,
        /// which converts it to a managed string and frees the reference.
        /// </summary>
        public virtual string Path
        {
            [Register("getPath", "()Ljava/lang/String;", "GetGetPathHandler")]
            get
            {
                if (id_getPath == IntPtr.Zero)
                {
                    id_getPath = JNIEnv.GetMethodID(class_ref, "getPath", "()Ljava/lang/String;");
                }

                try
                {
                    if (GetType() == ThresholdType)
                    {
                        return JNIEnv.GetString(JNIEnv.CallObjectMethod(base.Handle, id_getPath), JniHandleOwnership.TransferLocalRef);
                    }

                    return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getPath", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        private static Delegate GetGetSizeHandler()
        {
            if (cb_getSize == null)
            {
                cb_getSize = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>)n_GetSize);
            }

            return cb_getSize;
        }

        /// <summary>
        /// Lets a managed override of Size answer Java's getSize calls.
        /// </summary>
        private static long n_GetSize(IntPtr jnienv, IntPtr native__this)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Size;
        }

        /// <summary>
        /// For example, if a managed class MyBox derives from AbstractBox and overrides Size with
        /// base.Size + 8, GetType() is MyBox and ThresholdType is AbstractBox. The nonvirtual
        /// getSize of the Java AbstractBox therefore answers the base call, and the 8 is added in
        /// managed code. A virtual call here would re-enter MyBox.Size without end.
        /// </summary>
        public virtual long Size
        {
            [Register("getSize", "()J", "GetGetSizeHandler")]
            get
            {
                if (id_getSize == IntPtr.Zero)
                {
                    id_getSize = JNIEnv.GetMethodID(class_ref, "getSize", "()J");
                }

                try
                {
                    if (GetType() == ThresholdType)
                    {
                        return JNIEnv.CallLongMethod(base.Handle, id_getSize);
                    }

                    return JNIEnv.CallNonvirtualLongMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getSize", "()J"));
                }
                finally
                {
                }
            }
        }

        private static Delegate GetGetTypeHandler()
        {
            if (cb_getType == null)
            {
                cb_getType = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetType);
            }

            return cb_getType;
        }

        /// <summary>
        /// Converts the managed Type string into a new Java string for Java's getType.
        /// </summary>
        private static IntPtr n_GetType(IntPtr jnienv, IntPtr native__this)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.Type);
        }

        /// <summary>
        /// Names the box type as returned by Java getType. The GetType() calls used for dispatch
        /// are the CLR Object.GetType method, not this property.
        /// </summary>
        public virtual string Type
        {
            [Register("getType", "()Ljava/lang/String;", "GetGetTypeHandler")]
            get
            {
                if (id_getType == IntPtr.Zero)
                {
                    id_getType = JNIEnv.GetMethodID(class_ref, "getType", "()Ljava/lang/String;");
                }

                try
                {
                    if (GetType() == ThresholdType)
                    {
                        return JNIEnv.GetString(JNIEnv.CallObjectMethod(base.Handle, id_getType), JniHandleOwnership.TransferLocalRef);
                    }

                    return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getType", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Creates the delegate behind Java's _parseDetails once and reuses it, as with the other
        /// handlers.
        /// </summary>
        private static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler()
        {
            if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
            {
                cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n__parseDetails_Ljava_nio_ByteBuffer_);
            }

            return cb__parseDetails_Ljava_nio_ByteBuffer_;
        }

        /// <summary>
        /// Wraps the borrowed buffer handle and calls the virtual _parseDetails, so Java's call
        /// reaches a managed override when one exists.
        /// </summary>
        private static void n__parseDetails_Ljava_nio_ByteBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            ByteBuffer p0 = GetObject<ByteBuffer>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this._parseDetails(p0);
        }

        private static Delegate GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler()
        {
            if (cb_getBox_Ljava_nio_channels_WritableByteChannel_ == null)
            {
                cb_getBox_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_GetBox_Ljava_nio_channels_WritableByteChannel_);
            }

            return cb_getBox_Ljava_nio_channels_WritableByteChannel_;
        }

        /// <summary>
        /// Wraps the borrowed channel handle as IWritableByteChannel before calling the virtual
        /// GetBox, so a managed override receives a usable channel object.
        /// </summary>
        private static void n_GetBox_Ljava_nio_channels_WritableByteChannel_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IWritableByteChannel p0 = GetObject<IWritableByteChannel>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.GetBox(p0);
        }

        private static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler()
        {
            if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
            {
                cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_GetContent_Ljava_nio_ByteBuffer_);
            }

            return cb_getContent_Ljava_nio_ByteBuffer_;
        }

        /// <summary>
        /// Because GetContent is protected, this static method inside the class is the only route
        /// by which the JNI entry point can invoke it.
        /// </summary>
        private static void n_GetContent_Ljava_nio_ByteBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            ByteBuffer p0 = GetObject<ByteBuffer>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.GetContent(p0);
        }

        private static Delegate GetGetUserTypeHandler()
        {
            if (cb_getUserType == null)
            {
                cb_getUserType = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetUserType);
            }

            return cb_getUserType;
        }

        /// <summary>
        /// NewArray builds a Java byte[] from the managed result of GetUserType and returns its
        /// local reference to Java.
        /// </summary>
        private static IntPtr n_GetUserType(IntPtr jnienv, IntPtr native__this)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray(__this.GetUserType());
        }

        /// <summary>
        /// Both branches pass the returned Java byte[] to JNIEnv.GetArray with typeof(byte) as the
        /// element type and TransferLocalRef, then cast the result to byte[].
        /// </summary>
        [Register("getUserType", "()[B", "GetGetUserTypeHandler")]
        public virtual byte[] GetUserType()
        {
            if (id_getUserType == IntPtr.Zero)
            {
                id_getUserType = JNIEnv.GetMethodID(class_ref, "getUserType", "()[B");
            }

            try
            {
                if (GetType() == ThresholdType)
                {
                    return (byte[])JNIEnv.GetArray(JNIEnv.CallObjectMethod(base.Handle, id_getUserType), JniHandleOwnership.TransferLocalRef, typeof(byte));
                }

                return (byte[])JNIEnv.GetArray(JNIEnv.CallNonvirtualObjectMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getUserType", "()[B")), JniHandleOwnership.TransferLocalRef, typeof(byte));
            }
            finally
            {
            }
        }

        /// <summary>
        /// The delegate signature carries one long among the IntPtr handles, mirroring the J
        /// parameter of parse.
        /// </summary>
        private static Delegate GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler()
        {
            if (cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ == null)
            {
                cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr, long, IntPtr>)n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_);
            }

            return cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
        }

        /// <summary>
        /// p2 arrives as a plain long and needs no conversion. The three object arguments are
        /// wrapped from borrowed references, and the call goes through the virtual Parse so an
        /// override runs.
        /// </summary>
        private static void n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2, IntPtr native_p3)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            DataSource p0 = GetObject<DataSource>(native_p0, JniHandleOwnership.DoNotTransfer);
            ByteBuffer p1 = GetObject<ByteBuffer>(native_p1, JniHandleOwnership.DoNotTransfer);
            Com.Coremedia.Iso.BoxParser p3 = GetObject<Com.Coremedia.Iso.BoxParser>(native_p3, JniHandleOwnership.DoNotTransfer);
            __this.Parse(p0, p1, p2, p3);
        }

        /// <summary>
        /// Unlike the other members, this one is not virtual and its Register attribute names no
        /// handler, so Java cannot route parseDetails into managed code. It always makes a virtual
        /// Java call, which reaches whatever parseDetails the Java object's class defines.
        /// </summary>
        [Register("parseDetails", "()V", "")]
        public void ParseDetails()
        {
            if (id_parseDetails == IntPtr.Zero)
            {
                id_parseDetails = JNIEnv.GetMethodID(class_ref, "parseDetails", "()V");
            }

            try
            {
                JNIEnv.CallVoidMethod(base.Handle, id_parseDetails);
            }
            finally
            {
            }
        }

        private static Delegate GetSetDeadBytes_Ljava_nio_ByteBuffer_Handler()
        {
            if (cb_setDeadBytes_Ljava_nio_ByteBuffer_ == null)
            {
                cb_setDeadBytes_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetDeadBytes_Ljava_nio_ByteBuffer_);
            }

            return cb_setDeadBytes_Ljava_nio_ByteBuffer_;
        }

        /// <summary>
        /// Wraps the borrowed buffer handle and calls the virtual SetDeadBytes, so Java's
        /// setDeadBytes reaches a managed override.
        /// </summary>
        private static void n_SetDeadBytes_Ljava_nio_ByteBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            AbstractBox __this = GetObject<AbstractBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            ByteBuffer p0 = GetObject<ByteBuffer>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetDeadBytes(p0);
        }

        /// <summary>
        /// Passes the buffer to Java setDeadBytes, using the same virtual-or-nonvirtual choice as
        /// the other members.
        /// </summary>
        [Register("setDeadBytes", "(Ljava/nio/ByteBuffer;)V", "GetSetDeadBytes_Ljava_nio_ByteBuffer_Handler")]
        public virtual void SetDeadBytes(ByteBuffer p0)
        {
            if (id_setDeadBytes_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
            {
                id_setDeadBytes_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID(class_ref, "setDeadBytes", "(Ljava/nio/ByteBuffer;)V");
            }

            if (GetType() == ThresholdType)
            {
                JNIEnv.CallVoidMethod(base.Handle, id_setDeadBytes_Ljava_nio_ByteBuffer_, new JValue(p0));
            }
            else
            {
                JNIEnv.CallNonvirtualVoidMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setDeadBytes", "(Ljava/nio/ByteBuffer;)V"), new JValue(p0));
            }
        }
    }

    [Register("com/googlecode/mp4parser/AbstractBox", DoNotGenerateAcw = true)]
    internal partial class AbstractBoxInvoker : AbstractBox
    {
        /// <summary>
        /// The invoker's own cached ID for getContentSize, kept apart from AbstractBox's static
        /// field of the same name.
        /// </summary>
        private static IntPtr id_getContentSize;

        private static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;

        private static IntPtr id_getContent_Ljava_nio_ByteBuffer_;

        /// <summary>
        /// Wraps a Java AbstractBox instance that has no managed subclass. The handle is adopted or
        /// borrowed according to transfer, as in the base constructor.
        /// </summary>
        public AbstractBoxInvoker(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        /// <summary>
        /// Returning the invoker's own type makes GetType() == ThresholdType true for invoker
        /// instances, so the inherited members take the virtual Java path and reach the real Java
        /// overrides of the wrapped object.
        /// </summary>
        protected override Type ThresholdType
        {
            get
            {
                return typeof(AbstractBoxInvoker);
            }
        }

        /// <summary>
        /// Skips the runtime-type test and always calls getContentSize virtually, so the Java
        /// object's own implementation supplies the content size.
        /// </summary>
        protected override long ContentSize
        {
            [Register("getContentSize", "()J", "GetGetContentSizeHandler")]
            get
            {
                if (id_getContentSize == IntPtr.Zero)
                {
                    id_getContentSize = JNIEnv.GetMethodID(class_ref, "getContentSize", "()J");
                }

                try
                {
                    return JNIEnv.CallLongMethod(base.Handle, id_getContentSize);
                }
                finally
                {
                }
            }
        }
    }
}
