/*
 * Lets managed code work with a Java CompositionTimeToSample box and its nested Entry objects,
 * each of which holds an int count and an int offset. The box exposes its content size and its
 * entry list. Calls from managed code look up JNI method IDs on first use, cache them in static
 * fields and call the Java method on the object's Handle. When the object is a managed subclass,
 * those calls go nonvirtually to the Java class's own method, so a managed override is not entered
 * again. Calls from Java arrive through static n_* callbacks, which the Get...Handler methods
 * named in the Register attributes hand out. Each callback wraps the Java `this` as a managed
 * object and forwards the call to the managed member.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes
{
    [global::Android.Runtime.RegisterAttribute("com/coremedia/iso/boxes/CompositionTimeToSample", DoNotGenerateAcw=true)]
    public partial class CompositionTimeToSample : global::Com.Googlecode.Mp4parser.AbstractFullBox
    {
	/// <summary>
	/// FindClass fills this field through its ref parameter, so only the first class_ref read
	/// resolves the class and later reads reuse the stored handle; `new` hides the same-named base
	/// members.
	/// </summary>
	internal static new IntPtr java_class_handle;
	internal static new IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("com/coremedia/iso/boxes/CompositionTimeToSample", ref java_class_handle);
		}
	}

	/// <summary>
	/// Wraps an existing Java object; transfer says whether this wrapper takes over the JNI
	/// reference it is given.
	/// </summary>
	protected CompositionTimeToSample (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// ThresholdClass and ThresholdType together choose the call path in each member: an exact
	/// CompositionTimeToSample uses virtual calls, and any subclass calls this Java class's
	/// implementation nonvirtually.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get {
			return CompositionTimeToSample.class_ref;
		}
	}

	protected override global::System.Type ThresholdType {
		get {
			return typeof (CompositionTimeToSample);
		}
	}

	static IntPtr id_ctor;
	// Metadata.xml XPath constructor reference: path="/api[@package='com.coremedia.iso.boxes']/class[@name='CompositionTimeToSample']/constructor[@name='CompositionTimeToSample' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public unsafe CompositionTimeToSample () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// The base was given IntPtr.Zero, so Handle is nonzero only if a Java peer was already
		// attached during base construction; no second instance is created then.
		if (Handle != IntPtr.Zero)
			return;

		try {

			// A managed subclass needs a Java object of its own registered type, so the instance
			// is created from the managed type and the "()V" signature instead of from this
			// class's cached constructor ID.
			if (GetType () != typeof (CompositionTimeToSample)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"), 
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor ID is looked up once and cached in id_ctor for every later instance.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// StartCreateInstance allocates the object and SetHandle takes over its local
			// reference. FinishCreateInstance then runs the Java constructor on that Handle, so
			// the handle has to be set before that step.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor), 
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		} finally {
		}
	}

	/// <summary>
	/// The delegate is stored in a static so it is built only once and stays referenced while Java
	/// may call it.
	/// </summary>
	static Delegate cb_getContentSize;
#pragma warning disable 0169
	/// <summary>
	/// Named in the Register attribute on the ContentSize getter; it supplies the callback that
	/// Java's getContentSize reaches for a managed subclass.
	/// </summary>
	static Delegate GetGetContentSizeHandler ()
	{
		if (cb_getContentSize == null)
			cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
		return cb_getContentSize;
	}

	/// <summary>
	/// GetObject finds or creates the managed wrapper without owning the caller's reference
	/// (DoNotTransfer). It then reads the managed ContentSize, so any managed override supplies the
	/// value Java receives.
	/// </summary>
	static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
	{
		Com.Coremedia.Iso.Boxes.CompositionTimeToSample __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.CompositionTimeToSample> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.ContentSize;
	}
#pragma warning restore 0169

	static IntPtr id_getContentSize;
	// Metadata.xml XPath method reference: path="/api[@package='com.coremedia.iso.boxes']/class[@name='CompositionTimeToSample']/method[@name='getContentSize' and count(parameter)=0]"
	protected override unsafe long ContentSize {
		[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
		get {
			// The method ID is cached on first access; the nonvirtual branch below looks up its
			// own ID from ThresholdClass on every call and does not cache it.
			if (id_getContentSize == IntPtr.Zero)
				id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
			try {
				// For example, on a plain CompositionTimeToSample GetType() equals ThresholdType
				// and CallLongMethod dispatches virtually; on a subclass CallNonvirtualLongMethod
				// runs this Java class's getContentSize directly.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod (Handle, id_getContentSize);
				else
					return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
			} finally {
			}
		}
	}

	static Delegate cb_getEntries;
#pragma warning disable 0169
	static Delegate GetGetEntriesHandler ()
	{
		if (cb_getEntries == null)
			cb_getEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEntries);
		return cb_getEntries;
	}

	/// <summary>
	/// Turns the managed Entries list into a new local JNI handle and returns that handle to the
	/// Java caller.
	/// </summary>
	static IntPtr n_GetEntries (IntPtr jnienv, IntPtr native__this)
	{
		Com.Coremedia.Iso.Boxes.CompositionTimeToSample __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.CompositionTimeToSample> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.ToLocalJniHandle (__this.Entries);
	}
#pragma warning restore 0169

	static Delegate cb_setEntries_Ljava_util_List_;
#pragma warning disable 0169
	static Delegate GetSetEntries_Ljava_util_List_Handler ()
	{
		if (cb_setEntries_Ljava_util_List_ == null)
			cb_setEntries_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEntries_Ljava_util_List_);
		return cb_setEntries_Ljava_util_List_;
	}

	/// <summary>
	/// Wraps the incoming Java list as an IList of Entry without taking over the caller's
	/// reference, then hands it to the managed Entries setter.
	/// </summary>
	static void n_SetEntries_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Coremedia.Iso.Boxes.CompositionTimeToSample __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.CompositionTimeToSample> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::System.Collections.Generic.IList<Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> p0 = global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.Entries = p0;
	}
#pragma warning restore 0169

	static IntPtr id_getEntries;
	static IntPtr id_setEntries_Ljava_util_List_;
	// Metadata.xml XPath method reference: path="/api[@package='com.coremedia.iso.boxes']/class[@name='CompositionTimeToSample']/method[@name='getEntries' and count(parameter)=0]"
	public unsafe virtual global::System.Collections.Generic.IList<Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> Entries {
		[Register ("getEntries", "()Ljava/util/List;", "GetGetEntriesHandler")]
		get {
			if (id_getEntries == IntPtr.Zero)
				id_getEntries = JNIEnv.GetMethodID (class_ref, "getEntries", "()Ljava/util/List;");
			try {
				// The local reference returned by the Java call is passed with TransferLocalRef,
				// so the resulting list takes ownership of it.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getEntries), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		[Register ("setEntries", "(Ljava/util/List;)V", "GetSetEntriesHandler")]
		set {
			if (id_setEntries_Ljava_util_List_ == IntPtr.Zero)
				id_setEntries_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setEntries", "(Ljava/util/List;)V");
			// The managed list is turned into a local JNI handle, which is passed as the only
			// JValue argument of setEntries.
			IntPtr native_value = global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.ToLocalJniHandle (value);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setEntries_Ljava_util_List_, new JValue (native_value));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEntries", "(Ljava/util/List;)V"), new JValue (native_value));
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
	/// Wraps the Java `this` and the ByteBuffer argument, neither owned here, and forwards the
	/// buffer to the managed _parseDetails.
	/// </summary>
	static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Coremedia.Iso.Boxes.CompositionTimeToSample __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.CompositionTimeToSample> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this._parseDetails (p0);
	}
#pragma warning restore 0169

	static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
	static IntPtr id_blowupCompositionTimes_Ljava_util_List_;
	static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
	static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
	{
		if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
			cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
		return cb_getContent_Ljava_nio_ByteBuffer_;
	}

	/// <summary>
	/// Wraps the Java `this` and the target ByteBuffer without owning them and forwards the buffer
	/// to the managed GetContent.
	/// </summary>
	static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Coremedia.Iso.Boxes.CompositionTimeToSample __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.CompositionTimeToSample> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.GetContent (p0);
	}
#pragma warning restore 0169

	static IntPtr id_getContent_Ljava_nio_ByteBuffer_;

	[global::Android.Runtime.RegisterAttribute("com/coremedia/iso/boxes/CompositionTimeToSample$Entry", DoNotGenerateAcw=true)]
	public partial class Entry : global::Java.Lang.Object
	{
		/// <summary>
		/// Cached handle for the nested Java class, which is resolved by its binary name with `$`;
		/// it follows the same lazy FindClass pattern as the outer class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/CompositionTimeToSample$Entry", ref java_class_handle);
			}
		}

		/// <summary>
		/// Wraps an existing Java Entry object; transfer decides who owns the JNI reference.
		/// </summary>
		protected Entry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Used with ThresholdType so that a managed subclass of Entry calls Java's own Entry
		/// accessors nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return CompositionTimeToSample.Entry.class_ref;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return typeof (CompositionTimeToSample.Entry);
			}
		}

		static IntPtr id_ctor_II;

		static Delegate cb_getCount;
#pragma warning disable 0169
		static Delegate GetGetCountHandler ()
		{
			if (cb_getCount == null)
				cb_getCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCount);
			return cb_getCount;
		}

		/// <summary>
		/// A Java call to getCount is routed to the managed Count property, so an override in a
		/// managed subclass supplies the result.
		/// </summary>
		static int n_GetCount (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Count;
		}
#pragma warning restore 0169

		static Delegate cb_setCount_I;
#pragma warning disable 0169
		static Delegate GetSetCount_IHandler ()
		{
			if (cb_setCount_I == null)
				cb_setCount_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCount_I);
			return cb_setCount_I;
		}

		/// <summary>
		/// Forwards the int from a Java call to setCount into the managed Count setter.
		/// </summary>
		static void n_SetCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Count = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getCount;
		static IntPtr id_setCount_I;
		// Metadata.xml XPath method reference: path="/api[@package='com.coremedia.iso.boxes']/class[@name='CompositionTimeToSample.Entry']/method[@name='getCount' and count(parameter)=0]"
		public virtual unsafe int Count {
			[Register ("getCount", "()I", "GetGetCountHandler")]
			get {
				if (id_getCount == IntPtr.Zero)
					id_getCount = JNIEnv.GetMethodID (class_ref, "getCount", "()I");
				try {
					// An exact Entry uses a virtual call with the cached ID; a subclass looks up
					// getCount on ThresholdClass on each call and calls it nonvirtually.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getCount);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCount", "()I"));
				} finally {
				}
			}
			[Register ("setCount", "(I)V", "GetSetCountHandler")]
			set {
				if (id_setCount_I == IntPtr.Zero)
					id_setCount_I = JNIEnv.GetMethodID (class_ref, "setCount", "(I)V");
				// The int is passed as a single JValue; dispatch follows the same exact-type check
				// as the getter.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setCount_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCount", "(I)V"), new JValue (value));
			}
		}

		static Delegate cb_getOffset;
#pragma warning disable 0169
		static Delegate GetGetOffsetHandler ()
		{
			if (cb_getOffset == null)
				cb_getOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOffset);
			return cb_getOffset;
		}

		/// <summary>
		/// A Java call to getOffset is answered by the managed Offset property, so managed
		/// overrides take effect.
		/// </summary>
		static int n_GetOffset (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Offset;
		}
#pragma warning restore 0169

		static Delegate cb_setOffset_I;
#pragma warning disable 0169
		static Delegate GetSetOffset_IHandler ()
		{
			if (cb_setOffset_I == null)
				cb_setOffset_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOffset_I);
			return cb_setOffset_I;
		}

		/// <summary>
		/// Forwards the int from a Java call to setOffset into the managed Offset setter.
		/// </summary>
		static void n_SetOffset_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Offset = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getOffset;
		static IntPtr id_setOffset_I;
		// Metadata.xml XPath method reference: path="/api[@package='com.coremedia.iso.boxes']/class[@name='CompositionTimeToSample.Entry']/method[@name='getOffset' and count(parameter)=0]"
		public virtual unsafe int Offset {
			[Register ("getOffset", "()I", "GetGetOffsetHandler")]
			get {
				if (id_getOffset == IntPtr.Zero)
					id_getOffset = JNIEnv.GetMethodID (class_ref, "getOffset", "()I");
				try {
					// The getter caches the method ID; the subclass path resolves it on
					// ThresholdClass on every call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getOffset);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOffset", "()I"));
				} finally {
				}
			}
			[Register ("setOffset", "(I)V", "GetSetOffsetHandler")]
			set {
				if (id_setOffset_I == IntPtr.Zero)
					id_setOffset_I = JNIEnv.GetMethodID (class_ref, "setOffset", "(I)V");
				// The value is wrapped in a JValue and sent virtually or nonvirtually, depending
				// on whether the runtime type is exactly Entry.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setOffset_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOffset", "(I)V"), new JValue (value));
			}
		}

	}
}
}
