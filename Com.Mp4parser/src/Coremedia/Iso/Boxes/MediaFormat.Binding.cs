/*
 * Exposes the Java VideoMediaHeaderBox and XmlBox classes to managed code as peers over JNI, with
 * each managed instance holding a handle to its Java object. Properties and methods resolve their
 * Java method IDs once, cache them in static fields and call through JNIEnv. They pick a virtual
 * or nonvirtual call by comparing GetType() with ThresholdType. Calls also run the other way: each
 * Get...Handler method builds a delegate once around an n_ static method. That method turns the
 * JNI handles into managed objects and calls the managed member, so Java reaches overrides written
 * in managed subclasses.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Coremedia.Iso.Boxes;

namespace Com.Coremedia.Iso.Boxes 
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='VideoMediaHeaderBox']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/VideoMediaHeaderBox", DoNotGenerateAcw=true)]
	public partial class VideoMediaHeaderBox : AbstractMediaHeaderBox {


		/// <summary>
		/// Holds the Java class reference that class_ref fills in through JNIEnv.FindClass. It
		/// starts as IntPtr.Zero and, being passed by ref, keeps the looked-up class for later
		/// reads.
		/// </summary>
		internal static   IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells the base class whether to take
		/// over the given reference or leave it with the caller. The runtime uses this form when a
		/// Java object reaches managed code without a peer.
		/// </summary>
		protected VideoMediaHeaderBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached JNI ID of the Java no-argument constructor; it stays zero until the first
		/// construction of an exact VideoMediaHeaderBox.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='VideoMediaHeaderBox']/constructor[@name='VideoMediaHeaderBox' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public VideoMediaHeaderBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set by the base constructor means a Java object was created first
			// and this peer is being attached to it, so no second Java object may be made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				
				// For a managed subclass, the Java object is created from the subclass's own Java
				// peer class, found from GetType(), so Java calls to overridden methods reach the
				// managed overrides. The exact type instead uses class_ref and the cached
				// constructor ID below.
				if (GetType () != typeof (VideoMediaHeaderBox)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"), 
							JniHandleOwnership.TransferLocalRef);
					// Creation is split in two steps. SetHandle ties the allocated Java object to
					// this managed instance before FinishCreateInstance runs the Java constructor,
					// and TransferLocalRef lets the base take ownership of the local reference.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is resolved on the first exact-type construction only and
				// reused afterwards.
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
		/// Hides the base class's class_ref with this Java class, so the method IDs below are
		/// resolved on VideoMediaHeaderBox rather than on its parent.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/VideoMediaHeaderBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the boundary between this binding and managed
		/// subclasses. Members compare GetType() with ThresholdType to choose between a virtual and
		/// a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VideoMediaHeaderBox); }
		}

		static Delegate cb_getContentSize;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback delegate once and keeps it in cb_getContentSize. The Register
		/// attribute on ContentSize names this method so that Java can reach a managed override of
		/// getContentSize.
		/// </summary>
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			// Uses DoNotTransfer because the JNI caller still owns native__this. GetObject yields
			// the managed peer, and reading ContentSize through it runs the most derived managed
			// override.
			global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}
#pragma warning restore 0169

		static IntPtr id_getContentSize;
		protected override  long ContentSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='VideoMediaHeaderBox']/method[@name='getContentSize' and count(parameter)=0]"
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				// The ID is resolved lazily on class_ref and reused for every later call on the
				// exact type.
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					// Example: on a plain VideoMediaHeaderBox, GetType() equals ThresholdType, so
					// CallLongMethod dispatches virtually in Java. On a managed subclass, the else
					// branch runs getContentSize as implemented by the Java VideoMediaHeaderBox
					// and skips Java-side dispatch. That path looks its method ID up again on
					// every call instead of caching it.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getGraphicsmode;
#pragma warning disable 0169
		static Delegate GetGetGraphicsmodeHandler ()
		{
			if (cb_getGraphicsmode == null)
				cb_getGraphicsmode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetGraphicsmode);
			return cb_getGraphicsmode;
		}

		static int n_GetGraphicsmode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Graphicsmode;
		}
#pragma warning restore 0169

		static Delegate cb_setGraphicsmode_I;
#pragma warning disable 0169
		static Delegate GetSetGraphicsmode_IHandler ()
		{
			if (cb_setGraphicsmode_I == null)
				cb_setGraphicsmode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetGraphicsmode_I);
			return cb_setGraphicsmode_I;
		}

		static void n_SetGraphicsmode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int arrives by value from Java, so it is assigned as is with no conversion.
			__this.Graphicsmode = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getGraphicsmode;
		static IntPtr id_setGraphicsmode_I;
		/// <summary>
		/// Reads and writes the Java value through getGraphicsmode and setGraphicsmode. The two
		/// method IDs are cached separately, each on the first use of its own accessor.
		/// </summary>
		public virtual unsafe int Graphicsmode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='VideoMediaHeaderBox']/method[@name='getGraphicsmode' and count(parameter)=0]"
			[Register ("getGraphicsmode", "()I", "GetGetGraphicsmodeHandler")]
			get {
				if (id_getGraphicsmode == IntPtr.Zero)
					id_getGraphicsmode = JNIEnv.GetMethodID (class_ref, "getGraphicsmode", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getGraphicsmode);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGraphicsmode", "()I"));
				} finally {
				}
			}
			[Register ("setGraphicsmode", "(I)V", "GetSetGraphicsmodeHandler")]
			set {
				if (id_setGraphicsmode_I == IntPtr.Zero)
					id_setGraphicsmode_I = JNIEnv.GetMethodID (class_ref, "setGraphicsmode", "(I)V");
				// new JValue(value) packs the int as the single JNI argument of
				// setGraphicsmode(I)V, with the same virtual-or-nonvirtual choice as the getter.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setGraphicsmode_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGraphicsmode", "(I)V"), new JValue (value));
			}
		}

		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Java's _parseDetails call reaches the managed method through this callback. Both the box
		/// and the ByteBuffer are wrapped with DoNotTransfer because their local references belong
		/// to the JNI caller.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}
#pragma warning restore 0169

		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;

		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Has the same shape as the _parseDetails callback: the Java caller's ByteBuffer is
		/// wrapped without taking ownership and handed to GetContent.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}
#pragma warning restore 0169

		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;

		static Delegate cb_getOpcolor;
#pragma warning disable 0169
		static Delegate GetGetOpcolorHandler ()
		{
			if (cb_getOpcolor == null)
				cb_getOpcolor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOpcolor);
			return cb_getOpcolor;
		}

		static IntPtr n_GetOpcolor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray copies the managed int[] into a new Java int array, whose local reference
			// is returned to the Java caller.
			return JNIEnv.NewArray (__this.GetOpcolor ());
		}
#pragma warning restore 0169

		static IntPtr id_getOpcolor;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='VideoMediaHeaderBox']/method[@name='getOpcolor' and count(parameter)=0]"
		[Register ("getOpcolor", "()[I", "GetGetOpcolorHandler")]
		public virtual unsafe int[] GetOpcolor ()
		{
			// GetArray with TransferLocalRef copies the returned Java int[] into a new managed
			// array and takes over the local reference. Changes to the returned array therefore do
			// not reach the Java object unless it is passed back through SetOpcolor.
			if (id_getOpcolor == IntPtr.Zero)
				id_getOpcolor = JNIEnv.GetMethodID (class_ref, "getOpcolor", "()[I");
			try {
				if (GetType () == ThresholdType)
					return (int[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getOpcolor), JniHandleOwnership.TransferLocalRef, typeof (int));
				else
					return (int[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOpcolor", "()[I")), JniHandleOwnership.TransferLocalRef, typeof (int));
			} finally {
			}
		}

		static Delegate cb_setOpcolor_arrayI;
#pragma warning disable 0169
		static Delegate GetSetOpcolor_arrayIHandler ()
		{
			if (cb_setOpcolor_arrayI == null)
				cb_setOpcolor_arrayI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOpcolor_arrayI);
			return cb_setOpcolor_arrayI;
		}

		static void n_SetOpcolor_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.VideoMediaHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java array is copied into a managed int[] without taking over native_p0, which
			// stays owned by the Java caller.
			int[] p0 = (int[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
			__this.SetOpcolor (p0);
			// Copying back makes in-place edits by a managed override visible in the caller's Java
			// array; a null array has nothing to copy.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		[Register ("setOpcolor", "([I)V", "GetSetOpcolor_arrayIHandler")]
		public virtual unsafe void SetOpcolor (int[] p0)
		{
			if (id_setOpcolor_arrayI == IntPtr.Zero)
				id_setOpcolor_arrayI = JNIEnv.GetMethodID (class_ref, "setOpcolor", "([I)V");
			// NewArray copies p0 into a new Java int array before the call, so the Java side
			// receives a copy and not the managed array itself.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setOpcolor_arrayI, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOpcolor", "([I)V"), new JValue (native_p0));
		}
#pragma warning restore 0169

		static IntPtr id_setOpcolor_arrayI;
	}
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='XmlBox']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/XmlBox", DoNotGenerateAcw=true)]
	public partial class XmlBox : Com.Googlecode.Mp4parser.AbstractFullBox {


		/// <summary>
		/// This is separate from VideoMediaHeaderBox.java_class_handle, because each binding class
		/// caches its own Java class.
		/// </summary>
		internal static   IntPtr java_class_handle;

		/// <summary>
		/// Attaches to an existing Java XmlBox instead of creating one.
		/// </summary>
		protected XmlBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='XmlBox']/constructor[@name='XmlBox' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public XmlBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Follows the same creation sequence as VideoMediaHeaderBox. An already-set handle
			// means this peer is bound to an existing Java object, a subclass builds its own Java
			// peer class, and the exact type uses the cached constructor ID.
			if (Handle != IntPtr.Zero)
				return;

			try {
				
				if (GetType () != typeof (XmlBox)) {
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

		/// <summary>
		/// Hides the AbstractFullBox class reference so the IDs below resolve on the Java XmlBox
		/// class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/XmlBox", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (XmlBox); }
		}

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
			global::Com.Coremedia.Iso.Boxes.XmlBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.XmlBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}
#pragma warning restore 0169

		static IntPtr id_getContentSize;
		protected override  long ContentSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='XmlBox']/method[@name='getContentSize' and count(parameter)=0]"
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					// An exact XmlBox gets a virtual call; a managed subclass gets a nonvirtual
					// call on the Java XmlBox class, with its ID looked up each time.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getXml;
#pragma warning disable 0169
		static Delegate GetGetXmlHandler ()
		{
			if (cb_getXml == null)
				cb_getXml = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetXml);
			return cb_getXml;
		}

		static IntPtr n_GetXml (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.XmlBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.XmlBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString turns the managed string into a Java String whose local reference is
			// handed back to the Java caller of getXml.
			return JNIEnv.NewString (__this.Xml);
		}
#pragma warning restore 0169

		static Delegate cb_setXml_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetXml_Ljava_lang_String_Handler ()
		{
			if (cb_setXml_Ljava_lang_String_ == null)
				cb_setXml_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetXml_Ljava_lang_String_);
			return cb_setXml_Ljava_lang_String_;
		}

		static void n_SetXml_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.XmlBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.XmlBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString with DoNotTransfer reads the Java argument into a managed string and
			// leaves the reference with the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Xml = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getXml;
		static IntPtr id_setXml_Ljava_lang_String_;
		public virtual unsafe string Xml {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='XmlBox']/method[@name='getXml' and count(parameter)=0]"
			[Register ("getXml", "()Ljava/lang/String;", "GetGetXmlHandler")]
			get {
				if (id_getXml == IntPtr.Zero)
					id_getXml = JNIEnv.GetMethodID (class_ref, "getXml", "()Ljava/lang/String;");
				try {
					// GetString with TransferLocalRef converts the returned Java String and
					// releases the local reference the call produced.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getXml), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getXml", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setXml", "(Ljava/lang/String;)V", "GetSetXmlHandler")]
			set {
				if (id_setXml_Ljava_lang_String_ == IntPtr.Zero)
					id_setXml_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setXml", "(Ljava/lang/String;)V");
				// The managed value is copied into a new Java String, which is passed as the only
				// argument of setXml.
				IntPtr native_value = JNIEnv.NewString (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setXml_Ljava_lang_String_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setXml", "(Ljava/lang/String;)V"), new JValue (native_value));
			}
		}

		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Java's _parseDetails call on an XmlBox reaches the managed method here, with both
		/// references left owned by the JNI caller.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.XmlBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.XmlBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}
#pragma warning restore 0169

		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;

		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Wraps the caller's ByteBuffer without taking ownership and passes it to the managed
		/// GetContent.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.XmlBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.XmlBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}
#pragma warning restore 0169

		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
	}
	
}
