/*
 * Exposes the Java class com/coremedia/iso/boxes/ItemDataBox to .NET through JNI, as a subclass of
 * the wrapped AbstractBox. Managed reads of the content size and reads or writes of the data
 * buffer look up their Java method IDs once, cache them in static fields, and then call into the
 * Java object behind Handle. In the other direction, each n_ method is a static entry point that
 * Java can call. It recovers the managed wrapper for the Java object and forwards the call to the
 * matching managed member. Each Get…Handler creates the delegate for its entry point on first
 * request and then reuses it.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='ItemDataBox']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/ItemDataBox", DoNotGenerateAcw=true)]
	public partial class ItemDataBox : global::Com.Googlecode.Mp4parser.AbstractBox {
		/// <summary>
		/// Cached Java class reference, filled in by JNIEnv.FindClass the first time class_ref is
		/// read and shared by all instances.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/ItemDataBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the boundary between this wrapper and managed
		/// subclasses. The accessors below compare GetType() with ThresholdType to choose between a
		/// virtual and a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ItemDataBox); }
		}

		/// <summary>
		/// Wraps an existing Java object handle. The transfer argument decides whether this wrapper
		/// takes over the JNI reference or leaves it with the caller.
		/// </summary>
		protected ItemDataBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='ItemDataBox']/constructor[@name='ItemDataBox' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public ItemDataBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already bound to this wrapper, so creating a
			// second Java object must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is created from the Java type registered
				// for that subclass rather than from ItemDataBox, so Java-side calls can reach the
				// subclass's overrides.
				if (GetType () != typeof (ItemDataBox)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
					return;
				}

				// The no-argument constructor ID is looked up once and reused for every later
				// instance. The new local reference is then handed to this wrapper with
				// TransferLocalRef.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
			} finally {
			}
		}


		static Delegate cb_getContentSize;
		static IntPtr id_getContentSize;
		/// <summary>
		/// Supplies the delegate that Java uses to call getContentSize on managed code. It is
		/// created on the first request and cached afterwards.
		/// </summary>
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the JNI reference belongs to the Java caller, so
			// looking up the wrapper must not release it.
			global::Com.Coremedia.Iso.Boxes.ItemDataBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ItemDataBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		#pragma warning disable 0169
		protected override long ContentSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='ItemDataBox']/method[@name='getContentSize' and count(parameter)=0]"
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {

					// For the exact type, this is an ordinary virtual call. For a subclass, it is
					// a nonvirtual call to the ItemDataBox implementation, so a managed override
					// that calls base is not dispatched back to itself through Java. On that path
					// the method ID is looked up again on every call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}
		#pragma warning restore 0169

		static Delegate cb_getData;
		static Delegate cb_setData_Ljava_nio_ByteBuffer_;
		static IntPtr id_getData;
		static IntPtr id_setData_Ljava_nio_ByteBuffer_;
		static Delegate GetGetDataHandler ()
		{
			if (cb_getData == null)
				cb_getData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetData);
			return cb_getData;
		}

		static IntPtr n_GetData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.ItemDataBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ItemDataBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed ByteBuffer is turned into a local JNI reference so it can be returned to
			// the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.Data);
		}

		static Delegate GetSetData_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_setData_Ljava_nio_ByteBuffer_ == null)
				cb_setData_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetData_Ljava_nio_ByteBuffer_);
			return cb_setData_Ljava_nio_ByteBuffer_;
		}

		static void n_SetData_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.ItemDataBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ItemDataBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer __arg0;
			// The buffer argument is wrapped without taking ownership, so its reference stays with
			// the Java caller.
			__arg0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Data = __arg0;
		}

		#pragma warning disable 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='ItemDataBox']/method[@name='getData' and count(parameter)=0]"
		public virtual unsafe global::Java.Nio.ByteBuffer Data {
			[Register ("getData", "()Ljava/nio/ByteBuffer;", "GetGetDataHandler")]
			get {
				if (id_getData == IntPtr.Zero)
					id_getData = JNIEnv.GetMethodID (class_ref, "getData", "()Ljava/nio/ByteBuffer;");
				try {

					// This uses the same virtual or nonvirtual split as ContentSize. The returned
					// local reference is given to the ByteBuffer wrapper with TransferLocalRef, so
					// that wrapper owns it from here on.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (JNIEnv.CallObjectMethod  (Handle, id_getData), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getData", "()Ljava/nio/ByteBuffer;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setData", "(Ljava/nio/ByteBuffer;)V", "GetSetDataHandler")]
			set {
				if (id_setData_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
					id_setData_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "setData", "(Ljava/nio/ByteBuffer;)V");
				// The buffer is passed to Java inside a JValue. The setData ID is cached in the
				// same way as the getData ID.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setData_Ljava_nio_ByteBuffer_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setData", "(Ljava/nio/ByteBuffer;)V"), new JValue (value));
			}
		}
		#pragma warning restore 0169

		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Entry point for Java calls to _parseDetails. It wraps the incoming buffer without taking
		/// its reference and forwards it to the managed _parseDetails.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.ItemDataBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ItemDataBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer __arg0;
			__arg0 = global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (__arg0);
		}

		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Entry point for Java calls to getContent. It wraps the target buffer without taking its
		/// reference and forwards it to the managed GetContent.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.ItemDataBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ItemDataBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer __arg0;
			__arg0 = global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (__arg0);
		}

#pragma warning disable 0169
		static Func<IntPtr, IntPtr, long> getContentSizeDelegate;
		static Func<IntPtr, IntPtr, IntPtr> getDataDelegate;
		static Action<IntPtr, IntPtr, IntPtr> setDataDelegate;
		static Action<IntPtr, IntPtr, IntPtr> parseDetailsDelegate;
		static Action<IntPtr, IntPtr, IntPtr> getContentDelegate;
#pragma warning restore 0169
	}
}
