/*
 * Presents any Java object that implements com/coremedia/iso/boxes/Container through the managed
 * Container interface. The constructor first checks the handle against the interface class. It
 * then keeps a global reference to the object's actual class, and each instance looks up its
 * method IDs on that class on first use; Dispose releases the reference. Managed members call Java
 * virtually and convert lists, Class objects and buffers across the boundary. The static n_*
 * callbacks work the other way round: they wrap handles coming from Java and forward them to the
 * managed Container members.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes
{
    [global::Android.Runtime.RegisterAttribute("com/coremedia/iso/boxes/Container", DoNotGenerateAcw=true)]
    internal partial class ContainerInvoker : global::Java.Lang.Object, global::Com.Coremedia.Iso.Boxes.Container
    {
	/// <summary>
	/// Global reference to the runtime class of the wrapped object rather than the interface;
	/// because it differs per instance, the method IDs below are instance fields rather than
	/// statics.
	/// </summary>
	IntPtr class_ref;
	/// <summary>
	/// The interface class is resolved once, when the type is initialized, and is used only by
	/// Validate.
	/// </summary>
	static IntPtr java_class_ref = JNIEnv.FindClass ("com/coremedia/iso/boxes/Container");

	/// <summary>
	/// Validate runs before the base constructor, so a handle that is not a Container throws
	/// instead of being wrapped. GetObjectClass returns a local reference, which is promoted to a
	/// global one so it outlives the current JNI frame; the local is then deleted.
	/// </summary>
	public ContainerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
		class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

	/// <summary>
	/// Hides the base GetObject so callers get a result typed as Container, found or created by the
	/// runtime for the handle.
	/// </summary>
	public static new Container GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.Container> (handle, transfer);
	}

	/// <summary>
	/// Throws InvalidCastException naming the object's actual Java class when it does not implement
	/// the interface; otherwise it returns the handle unchanged.
	/// </summary>
	static IntPtr Validate (IntPtr handle)
	{
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.coremedia.iso.boxes.Container"));
		return handle;
	}

	/// <summary>
	/// The global class reference is deleted only while nonzero and then cleared, so a second
	/// Dispose call does not delete it again; base cleanup runs afterwards.
	/// </summary>
	protected override void Dispose (bool disposing)
	{
		if (class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (class_ref);
		class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	
	/// <summary>
	/// Returns this instance's class reference, not a static one, because each wrapped object may
	/// be of a different Java class.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return typeof (ContainerInvoker); }
	}

	/// <summary>
	/// The callback delegates are cached in statics so each one is built only once and stays
	/// reachable while Java holds it.
	/// </summary>
	static Delegate cb_getBoxes;
#pragma warning disable 0169
	static Delegate GetGetBoxesHandler ()
	{
		if (cb_getBoxes == null)
			cb_getBoxes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBoxes);
		return cb_getBoxes;
	}

	/// <summary>
	/// Wraps the Java `this` as a Container, reads its Boxes and returns the list as a new local
	/// JNI handle.
	/// </summary>
	static IntPtr n_GetBoxes (IntPtr jnienv, IntPtr native__this)
	{
		Com.Coremedia.Iso.Boxes.Container __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.Container> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.Box>.ToLocalJniHandle (__this.Boxes);
	}
#pragma warning restore 0169

	static Delegate cb_setBoxes_Ljava_util_List_;
#pragma warning disable 0169
	static Delegate GetSetBoxes_Ljava_util_List_Handler ()
	{
		if (cb_setBoxes_Ljava_util_List_ == null)
			cb_setBoxes_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBoxes_Ljava_util_List_);
		return cb_setBoxes_Ljava_util_List_;
	}

	/// <summary>
	/// Wraps the incoming Java list as an IList of Box without owning the caller's reference, then
	/// calls the managed Boxes setter.
	/// </summary>
	static void n_SetBoxes_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Coremedia.Iso.Boxes.Container __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.Container> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::System.Collections.Generic.IList<Com.Coremedia.Iso.Boxes.Box> p0 = global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.Box>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.Boxes = p0;
	}
#pragma warning restore 0169
	
	static Delegate cb_getBoxes_Ljava_lang_Class_;
#pragma warning disable 0169
	static Delegate GetGetBoxes_Ljava_lang_Class_Handler ()
	{
		if (cb_getBoxes_Ljava_lang_Class_ == null)
			cb_getBoxes_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetBoxes_Ljava_lang_Class_);
		return cb_getBoxes_Ljava_lang_Class_;
	}

	/// <summary>
	/// The class-filtered result is an untyped list, so the non-generic JavaList conversion turns
	/// it into a local handle for Java.
	/// </summary>
	static IntPtr n_GetBoxes_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Coremedia.Iso.Boxes.Container __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.Container> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Class p0 = global::Java.Lang.Object.GetObject<Java.Lang.Class> (native_p0, JniHandleOwnership.DoNotTransfer);
		IntPtr __ret = global::Android.Runtime.JavaList.ToLocalJniHandle (__this.GetBoxes (p0));
		return __ret;
	}
#pragma warning restore 0169

	static Delegate cb_getBoxes_Ljava_lang_Class_Z;
#pragma warning disable 0169
	static Delegate GetGetBoxes_Ljava_lang_Class_ZHandler ()
	{
		if (cb_getBoxes_Ljava_lang_Class_Z == null)
			cb_getBoxes_Ljava_lang_Class_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_GetBoxes_Ljava_lang_Class_Z);
		return cb_getBoxes_Ljava_lang_Class_Z;
	}

	/// <summary>
	/// The bool from Java is passed through unchanged as the second argument of the managed
	/// GetBoxes overload.
	/// </summary>
	static IntPtr n_GetBoxes_Ljava_lang_Class_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
	{
		Com.Coremedia.Iso.Boxes.Container __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.Container> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Class p0 = global::Java.Lang.Object.GetObject<Java.Lang.Class> (native_p0, JniHandleOwnership.DoNotTransfer);
		IntPtr __ret = global::Android.Runtime.JavaList.ToLocalJniHandle (__this.GetBoxes (p0, p1));
		return __ret;
	}
#pragma warning restore 0169

	static Delegate cb_getByteBuffer_JJ;
#pragma warning disable 0169
	static Delegate GetGetByteBuffer_JJHandler ()
	{
		if (cb_getByteBuffer_JJ == null)
			cb_getByteBuffer_JJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr>) n_GetByteBuffer_JJ);
		return cb_getByteBuffer_JJ;
	}

	/// <summary>
	/// Both longs are forwarded to the managed GetByteBuffer, and the resulting buffer is returned
	/// to Java as a local handle.
	/// </summary>
	static IntPtr n_GetByteBuffer_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
	{
		Com.Coremedia.Iso.Boxes.Container __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.Container> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.GetByteBuffer (p0, p1));
	}
#pragma warning restore 0169

	static Delegate cb_writeContainer_Ljava_nio_channels_WritableByteChannel_;
#pragma warning disable 0169
	static Delegate GetWriteContainer_Ljava_nio_channels_WritableByteChannel_Handler ()
	{
		if (cb_writeContainer_Ljava_nio_channels_WritableByteChannel_ == null)
			cb_writeContainer_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_WriteContainer_Ljava_nio_channels_WritableByteChannel_);
		return cb_writeContainer_Ljava_nio_channels_WritableByteChannel_;
	}

	/// <summary>
	/// Wraps the channel handle as IWritableByteChannel without taking ownership, then calls
	/// WriteContainer with it.
	/// </summary>
	static void n_WriteContainer_Ljava_nio_channels_WritableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Coremedia.Iso.Boxes.Container __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.Container> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Java.Nio.Channels.IWritableByteChannel p0 = global::Java.Lang.Object.GetObject<Java.Nio.Channels.IWritableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.WriteContainer (p0);
	}
#pragma warning restore 0169

	/// <summary>
	/// These IDs are per instance because they are resolved on this object's own class_ref.
	/// </summary>
	IntPtr id_getBoxes;
	IntPtr id_setBoxes_Ljava_util_List_;
	public unsafe global::System.Collections.Generic.IList<Com.Coremedia.Iso.Boxes.Box> Boxes {
		get {
			// The returned local reference is handed to the list wrapper with TransferLocalRef, so
			// the wrapper owns it.
			if (id_getBoxes == IntPtr.Zero)
				id_getBoxes = JNIEnv.GetMethodID (class_ref, "getBoxes", "()Ljava/util/List;");
			return global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.Box>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getBoxes), JniHandleOwnership.TransferLocalRef);
		}
		set {
			if (id_setBoxes_Ljava_util_List_ == IntPtr.Zero)
				id_setBoxes_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setBoxes", "(Ljava/util/List;)V");
			// The converted list is a local reference, and the finally block deletes it even if
			// setBoxes throws.
			IntPtr native_value = global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.Box>.ToLocalJniHandle (value);
			try {
				JNIEnv.CallVoidMethod (Handle, id_setBoxes_Ljava_util_List_, new JValue (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// The explicit interface members return the typed results as non-generic IList; the
	/// two-argument one fixes U to Box.
	/// </summary>
	global::System.Collections.IList global::Com.Coremedia.Iso.Boxes.Container.GetBoxes (global::Java.Lang.Class p0)
	{
		return GetBoxes (p0) as global::System.Collections.IList;
	}

	global::System.Collections.IList global::Com.Coremedia.Iso.Boxes.Container.GetBoxes (global::Java.Lang.Class p0, bool p1)
	{
		return GetBoxes<global::Com.Coremedia.Iso.Boxes.Box> (p0, p1) as global::System.Collections.IList;
	}

	IntPtr id_getBoxes_Ljava_lang_Class_;
	public unsafe global::System.Collections.Generic.IList<Java.Lang.Object> GetBoxes (global::Java.Lang.Class p0)
	{
		if (id_getBoxes_Ljava_lang_Class_ == IntPtr.Zero)
			id_getBoxes_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "getBoxes", "(Ljava/lang/Class;)Ljava/util/List;");
		// p0 becomes a local handle for the call; GC.KeepAlive keeps the managed p0 reachable
		// until the Java call has returned.
		IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
		try {
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// The resulting list takes ownership of the returned local reference through
			// TransferLocalRef.
			global::System.Collections.Generic.IList<Java.Lang.Object> __rsval = global::Android.Runtime.JavaList<Java.Lang.Object>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getBoxes_Ljava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef);
			return __rsval;
		} finally {
			global::System.GC.KeepAlive (p0);
		}
	}

	IntPtr id_getBoxes_Ljava_lang_Class_Z;
	public unsafe global::System.Collections.Generic.IList<U> GetBoxes<U> (global::Java.Lang.Class p0, bool p1)
		where U : global::Com.Coremedia.Iso.Boxes.Box
	{
		if (id_getBoxes_Ljava_lang_Class_Z == IntPtr.Zero)
			id_getBoxes_Ljava_lang_Class_Z = JNIEnv.GetMethodID (class_ref, "getBoxes", "(Ljava/lang/Class;Z)Ljava/util/List;");
		IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
		try {
			// Two arguments are passed in order: the class handle, then the bool as a JNI boolean.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			// The returned Java list is exposed as an IList of U and owns the local reference it
			// is given.
			global::System.Collections.Generic.IList<U> __rsval = global::Android.Runtime.JavaList<U>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getBoxes_Ljava_lang_Class_Z, __args), JniHandleOwnership.TransferLocalRef);
			return __rsval;
		} finally {
			global::System.GC.KeepAlive (p0);
		}
	}

	IntPtr id_getByteBuffer_JJ;
	/// <summary>
	/// Both longs go to Java getByteBuffer unchanged, and the returned buffer is wrapped with
	/// TransferLocalRef.
	/// </summary>
	public unsafe global::Java.Nio.ByteBuffer GetByteBuffer (long p0, long p1)
	{
		if (id_getByteBuffer_JJ == IntPtr.Zero)
			id_getByteBuffer_JJ = JNIEnv.GetMethodID (class_ref, "getByteBuffer", "(JJ)Ljava/nio/ByteBuffer;");
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (p0);
		__args [1] = new JValue (p1);
		global::Java.Nio.ByteBuffer __rsval = global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (JNIEnv.CallObjectMethod (Handle, id_getByteBuffer_JJ, __args), JniHandleOwnership.TransferLocalRef);
		return __rsval;
	}

	IntPtr id_writeContainer_Ljava_nio_channels_WritableByteChannel_;
	/// <summary>
	/// The channel is passed directly as a JValue, and KeepAlive after the call keeps it reachable
	/// until writeContainer has returned.
	/// </summary>
	public unsafe void WriteContainer (global::Java.Nio.Channels.IWritableByteChannel p0)
	{
		if (id_writeContainer_Ljava_nio_channels_WritableByteChannel_ == IntPtr.Zero)
			id_writeContainer_Ljava_nio_channels_WritableByteChannel_ = JNIEnv.GetMethodID (class_ref, "writeContainer", "(Ljava/nio/channels/WritableByteChannel;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (Handle, id_writeContainer_Ljava_nio_channels_WritableByteChannel_, __args);
		global::System.GC.KeepAlive (p0);
	}

    }
}
