/*
 * Exposes a Java ItemLocationBox and its nested Extent and Item classes to managed code through
 * JNI, so each registered property or method here forwards to the Java method or field of the same
 * name on the object behind Handle. Going from managed code to Java, a member looks up a Java
 * method or field ID once, caches it in a static field, and invokes it either virtually or, for
 * managed subclasses, nonvirtually on the Java class. Going from Java to managed code, the static
 * n_ methods are used; the runtime reaches them through the Get...Handler methods named in each
 * Register attribute, and they find the managed wrapper for the raw JNI pointer and call the
 * managed member, so a subclass override runs when Java invokes it. Lists cross the boundary as
 * JavaList wrappers, and each conversion states who owns the JNI reference.
 */
using System;
using Android.Runtime;
using Com.Googlecode.Mp4parser;
using Java.IO;
using Java.Lang;
using Java.Nio;
using Java.Util;

namespace Com.Coremedia.Iso.Boxes {
    [Register ("com/coremedia/iso/boxes/ItemLocationBox", DoNotGenerateAcw=true)]
    public partial class ItemLocationBox : AbstractFullBox {

        /// <summary>
        /// Wraps an existing Java object reference instead of creating one; transfer tells the base
        /// whether this wrapper takes over that JNI reference or leaves it with the caller.
        /// </summary>
        protected ItemLocationBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java ItemLocationBox through its no-argument constructor and binds it to
        /// this wrapper; the base call starts with a zero handle, so the body must create the Java
        /// instance itself.
        /// </summary>
        [Register (".ctor", "()V", "")]
        public ItemLocationBox ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already attached to this wrapper, and
            // creating another would bind the wrapper to a second object, so construction stops
            // here.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // For a managed subclass, the Java object must be created from the subclass's own
                // Java counterpart, found from GetType(), so that Java calls to overridden members
                // reach the subclass; for example, for class MyBox : ItemLocationBox, GetType() is
                // MyBox and this branch runs.
                if (GetType () != typeof (ItemLocationBox)) {
                    // TransferLocalRef hands the local reference returned by StartCreateInstance
                    // to this wrapper, which then owns it.
                    SetHandle (
                            Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
                            JniHandleOwnership.TransferLocalRef);
                    // FinishCreateInstance runs the "()V" constructor on the allocated object, and
                    // the return skips the exact-type path below.
                    Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }

                // The constructor ID is looked up only on the first exact-type construction and
                // reused from id_ctor afterwards; zero means not yet looked up.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                // An exact ItemLocationBox is created from the cached class reference and
                // constructor ID, with the same local-reference hand-off as the subclass path.
                SetHandle (
                        Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
                        JniHandleOwnership.TransferLocalRef);
                Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }

        /// <summary>
        /// Holds the Java class reference once class_ref has resolved it, so later lookups reuse it
        /// instead of searching by name again.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Every method and field ID in this class is resolved against this class reference, so it
        /// must name the same Java class as the Register attribute.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/coremedia/iso/boxes/ItemLocationBox", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType decide dispatch in the members below: when GetType()
        /// equals ThresholdType the Java method is called virtually, otherwise it is called
        /// nonvirtually on ThresholdClass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Equality with GetType() means the wrapper is exactly ItemLocationBox and not a managed
        /// subclass.
        /// </summary>
        protected override Type ThresholdType {
            get { return typeof (ItemLocationBox); }
        }

        /// <summary>
        /// JNI ID of the no-argument constructor, zero until the constructor above first looks it
        /// up.
        /// </summary>
        static IntPtr id_ctor;
#pragma warning disable 0169
        /// <summary>
        /// Each cb_ field caches the delegate built by its Get...Handler method so the delegate is
        /// created once per member, and each id_ field caches a JNI method ID, zero until the first
        /// managed call looks it up.
        /// </summary>
        static Delegate cb_getBaseOffsetSize;
        static IntPtr id_getBaseOffsetSize;
        static Delegate cb_setBaseOffsetSize_I;
        static IntPtr id_setBaseOffsetSize_I;
        static Delegate cb_getContentSize;
        static IntPtr id_getContentSize;
        static Delegate cb_getIndexSize;
        static IntPtr id_getIndexSize;
        static Delegate cb_setIndexSize_I;
        static IntPtr id_setIndexSize_I;
        static Delegate cb_getItems;
        static IntPtr id_getItems;
        static Delegate cb_setItems_Ljava_util_List_;
        static IntPtr id_setItems_Ljava_util_List_;
        static Delegate cb_getLengthSize;
        static IntPtr id_getLengthSize;
        static Delegate cb_setLengthSize_I;
        static IntPtr id_setLengthSize_I;
        static Delegate cb_getOffsetSize;
        static IntPtr id_getOffsetSize;
        static Delegate cb_setOffsetSize_I;
        static IntPtr id_setOffsetSize_I;
        static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
        static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
        static Delegate cb_createExtent_JJJ;
        static IntPtr id_createExtent_JJJ;
        static Delegate cb_createItem_IIIJLjava_util_List_;
        static IntPtr id_createItem_IIIJLjava_util_List_;
        static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
        static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
#pragma warning restore 0169

        /// <summary>
        /// Named in the Register attribute of the BaseOffsetSize getter; it supplies the delegate
        /// that Java's getBaseOffsetSize is bound to, built from n_GetBaseOffsetSize on first
        /// request and cached in cb_getBaseOffsetSize.
        /// </summary>
        static Delegate GetGetBaseOffsetSizeHandler ()
        {
            if (cb_getBaseOffsetSize == null)
                cb_getBaseOffsetSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBaseOffsetSize);
            return cb_getBaseOffsetSize;
        }

        /// <summary>
        /// Entry point from Java: jnienv and native__this are raw JNI pointers, GetObject finds or
        /// creates the managed wrapper without taking the caller's reference (DoNotTransfer), and
        /// reading the managed property lets any override answer.
        /// </summary>
        static int n_GetBaseOffsetSize (IntPtr jnienv, IntPtr native__this)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.BaseOffsetSize;
        }

        /// <summary>
        /// Supplies the setBaseOffsetSize delegate, built from n_SetBaseOffsetSize_I once and
        /// reused on later requests.
        /// </summary>
        static Delegate GetSetBaseOffsetSize_IHandler ()
        {
            if (cb_setBaseOffsetSize_I == null)
                cb_setBaseOffsetSize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBaseOffsetSize_I);
            return cb_setBaseOffsetSize_I;
        }

        /// <summary>
        /// p0 is the int passed from Java; assigning it through the managed setter means a subclass
        /// override of BaseOffsetSize sees the value.
        /// </summary>
        static void n_SetBaseOffsetSize_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.BaseOffsetSize = p0;
        }

        /// <summary>
        /// Reads and writes go to Java's getBaseOffsetSize and setBaseOffsetSize, and no copy of
        /// the value is kept on the managed side.
        /// </summary>
        public virtual int BaseOffsetSize {
            [Register ("getBaseOffsetSize", "()I", "GetGetBaseOffsetSizeHandler")]
            get	{
                // Signature "()I" selects the Java method with no parameters that returns an int.
                if (id_getBaseOffsetSize == IntPtr.Zero)
                    id_getBaseOffsetSize = JNIEnv.GetMethodID (class_ref, "getBaseOffsetSize", "()I");
                try {

                    // For a managed subclass, a virtual call would come back into the subclass
                    // override through n_GetBaseOffsetSize, so the Java implementation is reached
                    // with a nonvirtual call on ThresholdClass, whose method ID is looked up on
                    // each such call rather than cached.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod  (Handle, id_getBaseOffsetSize);
                    else
                        return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBaseOffsetSize", "()I"));
                } finally {
                }
            }
        	// Signature "(I)V" takes one int and returns nothing; the value is wrapped in a JValue
        	// for either call path.
        	[Register ("setBaseOffsetSize", "(I)V", "GetSetBaseOffsetSizeHandler")]
        	set {
        		if (id_setBaseOffsetSize_I == IntPtr.Zero)
        			id_setBaseOffsetSize_I = JNIEnv.GetMethodID (class_ref, "setBaseOffsetSize", "(I)V");
        		// Same threshold rule as the getter, so a subclass setter that calls base reaches
        		// Java's own setBaseOffsetSize.
        		if (GetType () == ThresholdType)
        			JNIEnv.CallVoidMethod (Handle, id_setBaseOffsetSize_I, new JValue (value));
        		else
        			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBaseOffsetSize", "(I)V"), new JValue (value));
        	}
        }

        /// <summary>
        /// Supplies the getContentSize delegate; this member has no setter, so it is the only
        /// delegate kept for ContentSize.
        /// </summary>
        static Delegate GetGetContentSizeHandler ()
        {
            if (cb_getContentSize == null)
                cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
            return cb_getContentSize;
        }

        /// <summary>
        /// Called when Java asks for the content size, so a managed override of ContentSize answers
        /// Java's request.
        /// </summary>
        static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ContentSize;
        }

        /// <summary>
        /// Overrides the AbstractFullBox content size with Java's getContentSize result; "()J"
        /// means the Java method returns a 64-bit long, matching the C# long.
        /// </summary>
        protected override long ContentSize {
            [Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
            get	{
                if (id_getContentSize == IntPtr.Zero)
                    id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
                try {

                    // Same threshold check as BaseOffsetSize, using the Long variants of the JNI
                    // calls so the full 64-bit value is kept.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
                    else
                        return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Supplies the getIndexSize delegate, created on first request and cached in
        /// cb_getIndexSize.
        /// </summary>
        static Delegate GetGetIndexSizeHandler ()
        {
            if (cb_getIndexSize == null)
                cb_getIndexSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetIndexSize);
            return cb_getIndexSize;
        }

        /// <summary>
        /// Java-to-managed path for getIndexSize, returning whatever the managed IndexSize getter
        /// yields.
        /// </summary>
        static int n_GetIndexSize (IntPtr jnienv, IntPtr native__this)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IndexSize;
        }

        /// <summary>
        /// Supplies the setIndexSize delegate, built once from n_SetIndexSize_I.
        /// </summary>
        static Delegate GetSetIndexSize_IHandler ()
        {
            if (cb_setIndexSize_I == null)
                cb_setIndexSize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetIndexSize_I);
            return cb_setIndexSize_I;
        }

        /// <summary>
        /// Forwards Java's setIndexSize argument to the managed IndexSize setter.
        /// </summary>
        static void n_SetIndexSize_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.IndexSize = p0;
        }

        /// <summary>
        /// Backed entirely by Java's getIndexSize and setIndexSize, so the value is whatever the
        /// Java object holds at the time of the call.
        /// </summary>
        public virtual int IndexSize {
            [Register ("getIndexSize", "()I", "GetGetIndexSizeHandler")]
            get	{
                if (id_getIndexSize == IntPtr.Zero)
                    id_getIndexSize = JNIEnv.GetMethodID (class_ref, "getIndexSize", "()I");
                try {

                    // A subclass instance takes the nonvirtual branch so it reaches Java's own
                    // getIndexSize rather than re-entering its override.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod  (Handle, id_getIndexSize);
                    else
                        return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIndexSize", "()I"));
                } finally {
                }
            }
        	// Writes through Java's setIndexSize, "(I)V", with the same virtual or nonvirtual
        	// choice as the getter.
        	[Register ("setIndexSize", "(I)V", "GetSetIndexSizeHandler")]
        	set {
        		if (id_setIndexSize_I == IntPtr.Zero)
        			id_setIndexSize_I = JNIEnv.GetMethodID (class_ref, "setIndexSize", "(I)V");
        		if (GetType () == ThresholdType)
        			JNIEnv.CallVoidMethod (Handle, id_setIndexSize_I, new JValue (value));
        		else
        			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIndexSize", "(I)V"), new JValue (value));
        	}
        }

        /// <summary>
        /// Supplies the getItems delegate, whose callback returns a JNI object reference rather
        /// than a primitive.
        /// </summary>
        static Delegate GetGetItemsHandler ()
        {
            if (cb_getItems == null)
                cb_getItems = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetItems);
            return cb_getItems;
        }

        /// <summary>
        /// Converts the managed Items list into a new local JNI reference to a java.util.List,
        /// which Java receives as the method's return value.
        /// </summary>
        static IntPtr n_GetItems (IntPtr jnienv, IntPtr native__this)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaList<Com.Coremedia.Iso.Boxes.ItemLocationBox.Item>.ToLocalJniHandle (__this.Items);
        }

        /// <summary>
        /// Supplies the setItems delegate, built once from n_SetItems_Ljava_util_List_.
        /// </summary>
        static Delegate GetSetItems_Ljava_util_List_Handler ()
        {
            if (cb_setItems_Ljava_util_List_ == null)
                cb_setItems_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetItems_Ljava_util_List_);
            return cb_setItems_Ljava_util_List_;
        }

        /// <summary>
        /// The incoming java.util.List is wrapped with DoNotTransfer because that reference stays
        /// owned by the Java caller, then handed to the managed Items setter.
        /// </summary>
        static void n_SetItems_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            System.Collections.Generic.IList<Com.Coremedia.Iso.Boxes.ItemLocationBox.Item> p0 = JavaList<Com.Coremedia.Iso.Boxes.ItemLocationBox.Item>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Items = p0;
        }

        /// <summary>
        /// Items holds the box's entries as a list of the nested Item wrapper; getting calls Java's
        /// getItems and setting calls Java's setItems.
        /// </summary>
        public virtual System.Collections.Generic.IList<Com.Coremedia.Iso.Boxes.ItemLocationBox.Item> Items {
            [Register ("getItems", "()Ljava/util/List;", "GetGetItemsHandler")]
            get	{
                // Signature "()Ljava/util/List;" selects the Java method with no parameters that
                // returns a java.util.List.
                if (id_getItems == IntPtr.Zero)
                    id_getItems = JNIEnv.GetMethodID (class_ref, "getItems", "()Ljava/util/List;");
                try {

                    // TransferLocalRef lets the returned JavaList take over the local reference
                    // from the call, so the caller has no reference to release.
                    if (GetType () == ThresholdType)
                        return JavaList<Com.Coremedia.Iso.Boxes.ItemLocationBox.Item>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getItems), JniHandleOwnership.TransferLocalRef);
                    else
                        return JavaList<Com.Coremedia.Iso.Boxes.ItemLocationBox.Item>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getItems", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        	// Signature "(Ljava/util/List;)V" takes one java.util.List and returns nothing.
        	[Register ("setItems", "(Ljava/util/List;)V", "GetSetItemsHandler")]
        	set {
        		if (id_setItems_Ljava_util_List_ == IntPtr.Zero)
        			id_setItems_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setItems", "(Ljava/util/List;)V");
        		// The managed list is turned into a local JNI reference to a java.util.List before
        		// either call path, since both pass it as the single JValue argument.
        		IntPtr native_value = global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.ItemLocationBox.Item>.ToLocalJniHandle (value);
        		if (GetType () == ThresholdType)
        			JNIEnv.CallVoidMethod (Handle, id_setItems_Ljava_util_List_, new JValue (native_value));
        		else
        			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setItems", "(Ljava/util/List;)V"), new JValue (native_value));
        	}
        }

        /// <summary>
        /// Supplies the getLengthSize delegate, created once and cached in cb_getLengthSize.
        /// </summary>
        static Delegate GetGetLengthSizeHandler ()
        {
            if (cb_getLengthSize == null)
                cb_getLengthSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLengthSize);
            return cb_getLengthSize;
        }

        /// <summary>
        /// Lets Java's getLengthSize be answered by the managed LengthSize getter, including a
        /// subclass override.
        /// </summary>
        static int n_GetLengthSize (IntPtr jnienv, IntPtr native__this)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.LengthSize;
        }

        /// <summary>
        /// Supplies the setLengthSize delegate, created once and cached in cb_setLengthSize_I.
        /// </summary>
        static Delegate GetSetLengthSize_IHandler ()
        {
            if (cb_setLengthSize_I == null)
                cb_setLengthSize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLengthSize_I);
            return cb_setLengthSize_I;
        }

        /// <summary>
        /// Passes the int from Java's setLengthSize call to the managed LengthSize setter.
        /// </summary>
        static void n_SetLengthSize_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.LengthSize = p0;
        }

        /// <summary>
        /// Read and written through Java's getLengthSize and setLengthSize; like the other size
        /// properties it stores nothing in managed code.
        /// </summary>
        public virtual int LengthSize {
            [Register ("getLengthSize", "()I", "GetGetLengthSizeHandler")]
            get	{
                if (id_getLengthSize == IntPtr.Zero)
                    id_getLengthSize = JNIEnv.GetMethodID (class_ref, "getLengthSize", "()I");
                try {

                    // GetType() equal to ItemLocationBox takes the cached virtual call; any
                    // managed subclass takes the nonvirtual call on the Java class.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod  (Handle, id_getLengthSize);
                    else
                        return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLengthSize", "()I"));
                } finally {
                }
            }
        	// Setter uses "(I)V" and the cached id_setLengthSize_I on the exact-type path.
        	[Register ("setLengthSize", "(I)V", "GetSetLengthSizeHandler")]
        	set {
        		if (id_setLengthSize_I == IntPtr.Zero)
        			id_setLengthSize_I = JNIEnv.GetMethodID (class_ref, "setLengthSize", "(I)V");
        		if (GetType () == ThresholdType)
        			JNIEnv.CallVoidMethod (Handle, id_setLengthSize_I, new JValue (value));
        		else
        			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLengthSize", "(I)V"), new JValue (value));
        	}
        }

        /// <summary>
        /// Supplies the getOffsetSize delegate, created once and cached in cb_getOffsetSize.
        /// </summary>
        static Delegate GetGetOffsetSizeHandler ()
        {
            if (cb_getOffsetSize == null)
                cb_getOffsetSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOffsetSize);
            return cb_getOffsetSize;
        }

        /// <summary>
        /// Lets Java's getOffsetSize be answered by the managed OffsetSize getter.
        /// </summary>
        static int n_GetOffsetSize (IntPtr jnienv, IntPtr native__this)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.OffsetSize;
        }

        /// <summary>
        /// Supplies the setOffsetSize delegate, created once and cached in cb_setOffsetSize_I.
        /// </summary>
        static Delegate GetSetOffsetSize_IHandler ()
        {
            if (cb_setOffsetSize_I == null)
                cb_setOffsetSize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOffsetSize_I);
            return cb_setOffsetSize_I;
        }

        /// <summary>
        /// Forwards the int from Java's setOffsetSize call to the managed OffsetSize setter.
        /// </summary>
        static void n_SetOffsetSize_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OffsetSize = p0;
        }

        /// <summary>
        /// Backed by Java's getOffsetSize and setOffsetSize, with the method IDs cached after the
        /// first access.
        /// </summary>
        public virtual int OffsetSize {
            [Register ("getOffsetSize", "()I", "GetGetOffsetSizeHandler")]
            get	{
                if (id_getOffsetSize == IntPtr.Zero)
                    id_getOffsetSize = JNIEnv.GetMethodID (class_ref, "getOffsetSize", "()I");
                try {

                    // Nonvirtual dispatch for subclasses keeps a subclass override that calls base
                    // from looping back through n_GetOffsetSize.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod  (Handle, id_getOffsetSize);
                    else
                        return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOffsetSize", "()I"));
                } finally {
                }
            }
        	// Setter wraps the int in a JValue and calls setOffsetSize, "(I)V", on the same path
        	// choice as the getter.
        	[Register ("setOffsetSize", "(I)V", "GetSetOffsetSizeHandler")]
        	set {
        		if (id_setOffsetSize_I == IntPtr.Zero)
        			id_setOffsetSize_I = JNIEnv.GetMethodID (class_ref, "setOffsetSize", "(I)V");
        		if (GetType () == ThresholdType)
        			JNIEnv.CallVoidMethod (Handle, id_setOffsetSize_I, new JValue (value));
        		else
        			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOffsetSize", "(I)V"), new JValue (value));
        	}
        }

        /// <summary>
        /// Builds and caches the delegate that routes Java's call into
        /// n__parseDetails_Ljava_nio_ByteBuffer_.
        /// </summary>
        static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
        {
            if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
                cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
            return cb__parseDetails_Ljava_nio_ByteBuffer_;
        }

        /// <summary>
        /// Wraps the incoming java.nio.ByteBuffer without taking over its reference and passes it
        /// to the wrapper's managed _parseDetails, so a subclass override handles the call Java
        /// made.
        /// </summary>
        static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Java.Nio.ByteBuffer p0 = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this._parseDetails (p0);
        }

        /// <summary>
        /// Supplies the createExtent delegate, whose callback takes three longs and returns an
        /// object reference.
        /// </summary>
        static Delegate GetCreateExtent_JJJHandler ()
        {
            if (cb_createExtent_JJJ == null)
                cb_createExtent_JJJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, long, IntPtr>) n_CreateExtent_JJJ);
            return cb_createExtent_JJJ;
        }

        /// <summary>
        /// Java passes three longs unchanged, and the Box returned by the managed CreateExtent goes
        /// back to Java as a new local reference.
        /// </summary>
        static IntPtr n_CreateExtent_JJJ (IntPtr jnienv, IntPtr native__this, long p0, long p1, long p2)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.CreateExtent (p0, p1, p2));
        }

        /// <summary>
        /// Asks the Java object to build a Box from three long arguments and returns its managed
        /// wrapper; the signature "(JJJ)Lcom/coremedia/iso/boxes/Box;" fixes the order as p0, p1,
        /// p2.
        /// </summary>
        [Register ("createExtent", "(JJJ)Lcom/coremedia/iso/boxes/Box;", "GetCreateExtent_JJJHandler")]
        public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateExtent (long p0, long p1, long p2)
        {
        	if (id_createExtent_JJJ == IntPtr.Zero)
        		id_createExtent_JJJ = JNIEnv.GetMethodID (class_ref, "createExtent", "(JJJ)Lcom/coremedia/iso/boxes/Box;");
        	// Each long is wrapped in its own JValue in signature order, and the result's local
        	// reference is handed to the returned wrapper via TransferLocalRef.
        	if (GetType () == ThresholdType)
        		return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createExtent_JJJ, new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);

        	// Managed subclasses reach Java's createExtent nonvirtually, so an override of
        	// CreateExtent that calls base does not re-enter itself.
        	return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createExtent", "(JJJ)Lcom/coremedia/iso/boxes/Box;"), new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Supplies the createItem delegate, typed for three ints, a long and a list reference,
        /// returning an object reference.
        /// </summary>
        static Delegate GetCreateItem_IIIJLjava_util_List_Handler ()
        {
            if (cb_createItem_IIIJLjava_util_List_ == null)
                cb_createItem_IIIJLjava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, long, IntPtr, IntPtr>) n_CreateItem_IIIJLjava_util_List_);
            return cb_createItem_IIIJLjava_util_List_;
        }

        /// <summary>
        /// Bridges Java's createItem call: the three ints and the long pass through unchanged, and
        /// the java.util.List is wrapped as a typed Extent list, without taking its reference,
        /// before the managed CreateItem runs.
        /// </summary>
        static IntPtr n_CreateItem_IIIJLjava_util_List_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, long p3, IntPtr native_p4)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            System.Collections.Generic.IList<Com.Coremedia.Iso.Boxes.ItemLocationBox.Extent> p4 = JavaList<Com.Coremedia.Iso.Boxes.ItemLocationBox.Extent>.FromJniHandle (native_p4, JniHandleOwnership.DoNotTransfer);
            // The returned Box becomes a local reference that Java receives as the method result.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateItem (p0, p1, p2, p3, p4));
            return __ret;
        }

        /// <summary>
        /// Builds a Box on the Java side from three ints, a long and a list of Extent objects; the
        /// order follows "(IIIJLjava/util/List;)", so p0 to p2 are the ints, p3 the long and p4 the
        /// list.
        /// </summary>
        [Register ("createItem", "(IIIJLjava/util/List;)Lcom/coremedia/iso/boxes/Box;", "GetCreateItem_IIIJLjava_util_List_Handler")]
        public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateItem (int p0, int p1, int p2, long p3, System.Collections.Generic.IList<Com.Coremedia.Iso.Boxes.ItemLocationBox.Extent> p4)
        {
        	if (id_createItem_IIIJLjava_util_List_ == IntPtr.Zero)
        		id_createItem_IIIJLjava_util_List_ = JNIEnv.GetMethodID (class_ref, "createItem", "(IIIJLjava/util/List;)Lcom/coremedia/iso/boxes/Box;");
        	// The extent list is converted to a java.util.List reference once, before the call
        	// path is chosen, and passed as the fifth JValue.
        	IntPtr native_p4 = global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.ItemLocationBox.Extent>.ToLocalJniHandle (p4);
        	if (GetType () == ThresholdType)
        		return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createItem_IIIJLjava_util_List_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (native_p4)), JniHandleOwnership.TransferLocalRef);

        	// Subclasses reach Java's createItem nonvirtually, with the method ID looked up on
        	// each such call.
        	return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createItem", "(IIIJLjava/util/List;)Lcom/coremedia/iso/boxes/Box;"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (native_p4)), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Supplies the getContent delegate for the outer box, created once and cached in
        /// cb_getContent_Ljava_nio_ByteBuffer_.
        /// </summary>
        static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
        {
            if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
                cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
            return cb_getContent_Ljava_nio_ByteBuffer_;
        }

        /// <summary>
        /// Wraps the Java ByteBuffer argument without taking its reference and forwards it to the
        /// wrapper's managed GetContent, letting an override handle Java's getContent call.
        /// </summary>
        static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Com.Coremedia.Iso.Boxes.ItemLocationBox __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Java.Nio.ByteBuffer p0 = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.GetContent (p0);
        }

        [Register ("com/coremedia/iso/boxes/ItemLocationBox$Extent", DoNotGenerateAcw=true)]
        public partial class Extent : Java.Lang.Object {
            /// <summary>
            /// Extent keeps its own class reference and cached IDs, separate from the outer box's,
            /// because JNI method and field IDs belong to one particular Java class, here
            /// ItemLocationBox$Extent.
            /// </summary>
            internal static IntPtr java_class_handle;
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/coremedia/iso/boxes/ItemLocationBox$Extent", ref java_class_handle);
                }
            }

            /// <summary>
            /// Dispatch for Extent members compares GetType() with typeof(Extent), independent of
            /// the outer box's threshold.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (Extent); }
            }

            /// <summary>
            /// Wraps an existing Java Extent reference; transfer says whether this wrapper takes
            /// over that reference.
            /// </summary>
            protected Extent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            static IntPtr id_ctor_Lcom_coremedia_iso_boxes_ItemLocationBox_JJJ;
#pragma warning disable 0169
            static IntPtr id_ctor_Lcom_coremedia_iso_boxes_ItemLocationBox_Ljava_nio_ByteBuffer_;
            static Delegate cb_getSize;
            static IntPtr id_getSize;
            static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
            static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
#pragma warning restore 0169

            /// <summary>
            /// Supplies the Extent getSize delegate, cached in Extent's own cb_getSize, not the
            /// outer class's fields.
            /// </summary>
            static Delegate GetGetSizeHandler ()
            {
                if (cb_getSize == null)
                    cb_getSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSize);
                return cb_getSize;
            }

            /// <summary>
            /// Java-to-managed bridge for getSize on an Extent; the managed Size getter supplies
            /// the int.
            /// </summary>
            static int n_GetSize (IntPtr jnienv, IntPtr native__this)
            {
                Com.Coremedia.Iso.Boxes.ItemLocationBox.Extent __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox.Extent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.Size;
            }

            /// <summary>
            /// Size comes from Java's getSize on the extent; "()I" returns an int, unlike the long
            /// extent fields below.
            /// </summary>
            public virtual int Size {
                [Register ("getSize", "()I", "GetGetSizeHandler")]
                get	{
                    if (id_getSize == IntPtr.Zero)
                        id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()I");
                    try {

                        if (GetType () == ThresholdType)
                            return JNIEnv.CallIntMethod  (Handle, id_getSize);
                        else
                            return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSize", "()I"));
                    } finally {
                    }
                }
            }
            /// <summary>
            /// Supplies the Extent getContent delegate, built once from this class's
            /// n_GetContent_Ljava_nio_ByteBuffer_.
            /// </summary>
            static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
            {
                if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
                    cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
                return cb_getContent_Ljava_nio_ByteBuffer_;
            }

            /// <summary>
            /// Wraps Java's ByteBuffer argument without owning it and calls the Extent's managed
            /// GetContent so a subclass override runs.
            /// </summary>
            static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Com.Coremedia.Iso.Boxes.ItemLocationBox.Extent __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox.Extent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                Java.Nio.ByteBuffer p0 = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.GetContent (p0);
            }

            /// <summary>
            /// Passes the buffer p0 to Java's getContent on this extent; the method returns
            /// nothing, so its effect is whatever Java does with the buffer.
            /// </summary>
            [Register ("getContent", "(Ljava/nio/ByteBuffer;)V", "GetGetContent_Ljava_nio_ByteBuffer_Handler")]
            public virtual unsafe void GetContent (Java.Nio.ByteBuffer p0)
            {
            	if (id_getContent_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
            		id_getContent_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "getContent", "(Ljava/nio/ByteBuffer;)V");
            	if (GetType () == ThresholdType)
            		JNIEnv.CallVoidMethod (Handle, id_getContent_Ljava_nio_ByteBuffer_, new JValue (p0));
            	else
            		JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContent", "(Ljava/nio/ByteBuffer;)V"), new JValue (p0));
            }

            /// <summary>
            /// Unlike the method-backed properties, ExtentIndex reads and writes the Java field
            /// extentIndex directly through a field ID, so no Java getter or setter runs and the
            /// property cannot be overridden.
            /// </summary>
            [Register ("extentIndex")]
            public long ExtentIndex {
                get {
                    // Field signature "J" marks a 64-bit long, and the field ID is looked up only
                    // on first access.
                    if (extentIndex_jfieldId == IntPtr.Zero)
                        extentIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "extentIndex", "J");
                    return JNIEnv.GetLongField (Handle, extentIndex_jfieldId);
                }
                set {
                    if (extentIndex_jfieldId == IntPtr.Zero)
                        extentIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "extentIndex", "J");
                    try {
                        // SetField writes the long straight into the Java object; nothing needs
                        // releasing afterwards because a long is passed by value.
                        JNIEnv.SetField (Handle, extentIndex_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Cached field ID for extentIndex, zero until the first get or set.
            /// </summary>
            static IntPtr extentIndex_jfieldId;

            /// <summary>
            /// Reads and writes the Java long field extentLength directly, with the same lazy
            /// field-ID lookup as ExtentIndex.
            /// </summary>
            [Register ("extentLength")]
            public long ExtentLength {
                get {
                    if (extentLength_jfieldId == IntPtr.Zero)
                        extentLength_jfieldId = JNIEnv.GetFieldID (class_ref, "extentLength", "J");
                    return JNIEnv.GetLongField (Handle, extentLength_jfieldId);
                }
                set {
                    if (extentLength_jfieldId == IntPtr.Zero)
                        extentLength_jfieldId = JNIEnv.GetFieldID (class_ref, "extentLength", "J");
                    try {
                        JNIEnv.SetField (Handle, extentLength_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Cached field ID for extentLength, shared by its getter and setter.
            /// </summary>
            static IntPtr extentLength_jfieldId;

            /// <summary>
            /// Reads and writes the Java long field extentOffset directly; no Java method is
            /// involved.
            /// </summary>
            [Register ("extentOffset")]
            public long ExtentOffset {
                get {
                    if (extentOffset_jfieldId == IntPtr.Zero)
                        extentOffset_jfieldId = JNIEnv.GetFieldID (class_ref, "extentOffset", "J");
                    return JNIEnv.GetLongField (Handle, extentOffset_jfieldId);
                }
                set {
                    if (extentOffset_jfieldId == IntPtr.Zero)
                        extentOffset_jfieldId = JNIEnv.GetFieldID (class_ref, "extentOffset", "J");
                    try {
                        JNIEnv.SetField (Handle, extentOffset_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Cached field ID for extentOffset, zero until first use.
            /// </summary>
            static IntPtr extentOffset_jfieldId;
        }

        [Register ("com/coremedia/iso/boxes/ItemLocationBox$Item", DoNotGenerateAcw=true)]
        public partial class Item : Java.Lang.Object {
            /// <summary>
            /// Item keeps its own class reference to ItemLocationBox$Item and its own ID caches,
            /// since IDs looked up on another class cannot be reused here.
            /// </summary>
            internal static IntPtr java_class_handle;
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/coremedia/iso/boxes/ItemLocationBox$Item", ref java_class_handle);
                }
            }

            /// <summary>
            /// Item members dispatch on typeof(Item), so subclasses of Item take the nonvirtual
            /// path.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (Item); }
            }

            /// <summary>
            /// Wraps an existing Java Item reference; transfer says whether this wrapper takes over
            /// that reference.
            /// </summary>
            protected Item (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            static IntPtr id_ctor_Lcom_coremedia_iso_boxes_ItemLocationBox_IIIJLjava_util_List_;
#pragma warning disable 0169
            static IntPtr id_ctor_Lcom_coremedia_iso_boxes_ItemLocationBox_Ljava_nio_ByteBuffer_;
            static Delegate cb_getSize;
            static IntPtr id_getSize;
            static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
            static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
            static Delegate cb_setBaseOffset_J;
            static IntPtr id_setBaseOffset_J;
#pragma warning restore 0169

            /// <summary>
            /// Supplies the Item getSize delegate, cached in Item's own cb_getSize.
            /// </summary>
            static Delegate GetGetSizeHandler ()
            {
                if (cb_getSize == null)
                    cb_getSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSize);
                return cb_getSize;
            }

            /// <summary>
            /// Lets Java's getSize on an Item be answered by the managed Size getter, including an
            /// override.
            /// </summary>
            static int n_GetSize (IntPtr jnienv, IntPtr native__this)
            {
                Com.Coremedia.Iso.Boxes.ItemLocationBox.Item __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox.Item> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.Size;
            }

            /// <summary>
            /// Size is read from Java's getSize on the item as an int.
            /// </summary>
            public virtual int Size {
                [Register ("getSize", "()I", "GetGetSizeHandler")]
                get	{
                    if (id_getSize == IntPtr.Zero)
                        id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()I");
                    try {

                        if (GetType () == ThresholdType)
                            return JNIEnv.CallIntMethod  (Handle, id_getSize);
                        else
                            return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSize", "()I"));
                    } finally {
                    }
                }
            }
            /// <summary>
            /// Supplies the Item getContent delegate, built once from this class's
            /// n_GetContent_Ljava_nio_ByteBuffer_.
            /// </summary>
            static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
            {
                if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
                    cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
                return cb_getContent_Ljava_nio_ByteBuffer_;
            }

            /// <summary>
            /// Wraps the Java ByteBuffer without taking its reference and calls the Item's managed
            /// GetContent.
            /// </summary>
            static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Com.Coremedia.Iso.Boxes.ItemLocationBox.Item __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox.Item> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                Java.Nio.ByteBuffer p0 = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.GetContent (p0);
            }

            /// <summary>
            /// Passes the buffer p0 to Java's getContent on this item, virtually for exact Item
            /// instances and nonvirtually for subclasses.
            /// </summary>
            [Register ("getContent", "(Ljava/nio/ByteBuffer;)V", "GetGetContent_Ljava_nio_ByteBuffer_Handler")]
            public virtual unsafe void GetContent (Java.Nio.ByteBuffer p0)
            {
            	if (id_getContent_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
            		id_getContent_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "getContent", "(Ljava/nio/ByteBuffer;)V");
            	if (GetType () == ThresholdType)
            		JNIEnv.CallVoidMethod (Handle, id_getContent_Ljava_nio_ByteBuffer_, new JValue (p0));
            	else
            		JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContent", "(Ljava/nio/ByteBuffer;)V"), new JValue (p0));
            }

            /// <summary>
            /// Supplies the setBaseOffset delegate, typed for a single long argument.
            /// </summary>
            static Delegate GetSetBaseOffset_JHandler ()
            {
                if (cb_setBaseOffset_J == null)
                    cb_setBaseOffset_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetBaseOffset_J);
                return cb_setBaseOffset_J;
            }

            /// <summary>
            /// Forwards the long from Java's setBaseOffset call to the managed SetBaseOffset so a
            /// subclass override runs.
            /// </summary>
            static void n_SetBaseOffset_J (IntPtr jnienv, IntPtr native__this, long p0)
            {
                Com.Coremedia.Iso.Boxes.ItemLocationBox.Item __this = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.ItemLocationBox.Item> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.SetBaseOffset (p0);
            }

            /// <summary>
            /// Calls Java's setBaseOffset method with the long p0, which a managed subclass can
            /// override; the BaseOffset property below writes the Java field directly and does not
            /// call this method.
            /// </summary>
            [Register ("setBaseOffset", "(J)V", "GetSetBaseOffset_JHandler")]
            public virtual unsafe void SetBaseOffset (long p0)
            {
            	if (id_setBaseOffset_J == IntPtr.Zero)
            		id_setBaseOffset_J = JNIEnv.GetMethodID (class_ref, "setBaseOffset", "(J)V");
            	if (GetType () == ThresholdType)
            		JNIEnv.CallVoidMethod (Handle, id_setBaseOffset_J, new JValue (p0));
            	else
            		JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBaseOffset", "(J)V"), new JValue (p0));
            }

            /// <summary>
            /// Reads and writes the Java long field baseOffset directly, with no Java method in
            /// between.
            /// </summary>
            [Register ("baseOffset")]
            public long BaseOffset {
                get {
                    if (baseOffset_jfieldId == IntPtr.Zero)
                        baseOffset_jfieldId = JNIEnv.GetFieldID (class_ref, "baseOffset", "J");
                    return JNIEnv.GetLongField (Handle, baseOffset_jfieldId);
                }
                set {
                    if (baseOffset_jfieldId == IntPtr.Zero)
                        baseOffset_jfieldId = JNIEnv.GetFieldID (class_ref, "baseOffset", "J");
                    try {
                        JNIEnv.SetField (Handle, baseOffset_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Cached field ID for baseOffset, zero until the first get or set.
            /// </summary>
            static IntPtr baseOffset_jfieldId;

            /// <summary>
            /// Reads and writes the Java int field constructionMethod; signature "I" marks a 32-bit
            /// int.
            /// </summary>
            [Register ("constructionMethod")]
            public int ConstructionMethod {
                get {
                    if (constructionMethod_jfieldId == IntPtr.Zero)
                        constructionMethod_jfieldId = JNIEnv.GetFieldID (class_ref, "constructionMethod", "I");
                    return JNIEnv.GetIntField (Handle, constructionMethod_jfieldId);
                }
                set {
                    if (constructionMethod_jfieldId == IntPtr.Zero)
                        constructionMethod_jfieldId = JNIEnv.GetFieldID (class_ref, "constructionMethod", "I");
                    try {
                        JNIEnv.SetField (Handle, constructionMethod_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Cached field ID for constructionMethod.
            /// </summary>
            static IntPtr constructionMethod_jfieldId;

            /// <summary>
            /// Reads and writes the Java int field dataReferenceIndex directly.
            /// </summary>
            [Register ("dataReferenceIndex")]
            public int DataReferenceIndex {
                get {
                    if (dataReferenceIndex_jfieldId == IntPtr.Zero)
                        dataReferenceIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "dataReferenceIndex", "I");
                    return JNIEnv.GetIntField (Handle, dataReferenceIndex_jfieldId);
                }
                set {
                    if (dataReferenceIndex_jfieldId == IntPtr.Zero)
                        dataReferenceIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "dataReferenceIndex", "I");
                    try {
                        JNIEnv.SetField (Handle, dataReferenceIndex_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Cached field ID for dataReferenceIndex.
            /// </summary>
            static IntPtr dataReferenceIndex_jfieldId;

            /// <summary>
            /// Extents is a non-generic IList because the Java field is declared as a plain
            /// java.util.List, so elements come back typed as object rather than as Extent.
            /// </summary>
            [Register ("extents")]
            public System.Collections.IList Extents {
                get {
                    if (extents_jfieldId == IntPtr.Zero)
                        extents_jfieldId = JNIEnv.GetFieldID (class_ref, "extents", "Ljava/util/List;");
                    // GetObjectField returns a new local reference, which TransferLocalRef hands
                    // to the returned JavaList.
                    IntPtr __ret = JNIEnv.GetObjectField (Handle, extents_jfieldId);
                    return JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (extents_jfieldId == IntPtr.Zero)
                        extents_jfieldId = JNIEnv.GetFieldID (class_ref, "extents", "Ljava/util/List;");
                    // The managed list becomes a local reference to a java.util.List before it is
                    // stored in the field.
                    IntPtr native_value = JavaList.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, extents_jfieldId, native_value);
                    } finally {
                        // The local reference is deleted once the field holds the list, because
                        // the Java field keeps its own reference to the object; without this, the
                        // local one would stay alive until the native frame returns.
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            static IntPtr extents_jfieldId;

            /// <summary>
            /// Reads and writes the Java int field itemId directly.
            /// </summary>
            [Register ("itemId")]
            public int ItemId {
                get {
                    if (itemId_jfieldId == IntPtr.Zero)
                        itemId_jfieldId = JNIEnv.GetFieldID (class_ref, "itemId", "I");
                    return JNIEnv.GetIntField (Handle, itemId_jfieldId);
                }
                set {
                    if (itemId_jfieldId == IntPtr.Zero)
                        itemId_jfieldId = JNIEnv.GetFieldID (class_ref, "itemId", "I");
                    try {
                        JNIEnv.SetField (Handle, itemId_jfieldId, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Cached field ID for itemId, zero until first access.
            /// </summary>
            static IntPtr itemId_jfieldId;
        }
    }
}
