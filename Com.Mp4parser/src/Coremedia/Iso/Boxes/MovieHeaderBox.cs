/*
 * Lets managed code read and write the fields of the Java class
 * com/coremedia/iso/boxes/MovieHeaderBox through JNI, and lets Java reach managed subclasses that
 * override them. Property accessors fetch a Java method ID on first use, keep it in a static field
 * shared by all instances, and invoke it on this object's Handle. The reverse path runs through
 * the static n_ callbacks. They turn raw JNI handles back into the managed peer with GetObject and
 * forward to the matching property or method. The Get...Handler methods create those callback
 * delegates lazily, and the Register attributes refer to them by name.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {
	/// <summary>
	/// <para>This class represents a mvhd - movie header box. This box is mandatory within a ISO file - although some brands doesn't require it (F4V?). The mvhd box contains information
	/// about the whole ISO media it is part of. </para>
	/// <para><para>Please keep in mind that this box is part of all Apple Quicktime files (see <a href="http://developer.apple.com/library/mac/#documentation/QuickTime/QTFF/QTFFChap2/qtff2.html#//apple_ref/doc/uid/TP40000939-CH204-25517" rel="nofollow">
	/// Apple documentation</a> for details on the box).</para><para>Some of the fields are keywords which deserve special mentioning: 
	/// <list type="bullet"><item>
	/// <term><para>nextTrackId</para></term><description>
	/// <para>indicates a value to use for the track ID of the
	/// next track to be added to this presentation. Zero is not
	/// a valid track ID value. The value of next_track_ID shall be
	/// larger than the largest track-ID in use. If this value is
	/// equal to all 1s (32-bit maxint), and a new media data
	/// is to be added to this presentation, the value must be
	/// searched in use by scanning the tracks in this presentation. </para>
	/// </description></item></list></para>
	/// <para>The interfaces basically declares getters and setters for all the fields discussed above.</para></para>
	/// <para>
	///  <para>This box is defined in ISO/IEC 14496-12. Please take note that any references to ISO/IEC 14496-12 refer to ISO/IEC 14496-12:2012(E).</para>
	/// </para>
	/// </summary>
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/MovieHeaderBox", DoNotGenerateAcw=true)]
	public partial class MovieHeaderBox : global::Com.Googlecode.Mp4parser.AbstractFullBox {
		/// <summary>
		/// Cache slot for the JNI class reference. It starts as IntPtr.Zero and is filled in by the
		/// first read of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Looks the Java class up by its JNI name the first time, then returns the handle kept in
		/// java_class_handle, so every method-ID lookup below resolves against the same class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/MovieHeaderBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose own implementations the accessors call directly when this object is
		/// a managed subclass. It pairs with ThresholdType below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type that every accessor compares with GetType(). An exact match means no
		/// managed subclass is involved, so a normal virtual Java call is correct. Any other type
		/// is a subclass and takes the non-virtual path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (MovieHeaderBox); }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. The transfer argument
		/// says whether the new wrapper owns the incoming reference; DoNotTransfer leaves the
		/// reference with its caller.
		/// </summary>
		protected MovieHeaderBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is looked up once and reused for every
		/// plain MovieHeaderBox created from managed code.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Creates a new Java object together with its managed peer. The base call passes
		/// IntPtr.Zero, so no Java object exists yet, and the body chooses which Java class to
		/// instantiate.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe MovieHeaderBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means a Java object is already attached to this peer.
			// Creating another would leave two Java objects behind one managed instance, so the
			// constructor stops.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own registered Java type, so that
				// Java calls to overridden methods come back to the managed overrides. That object
				// is built from GetType() and the "()V" signature, not from the cached
				// MovieHeaderBox constructor ID.
				if (GetType () != typeof (MovieHeaderBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// The Java constructor runs only after SetHandle has attached the handle, so
					// any callback the constructor triggers can already find this managed peer.
					JNIEnv.FinishCreateInstance (						Handle, "()V");
					return;
				}

				// Exact MovieHeaderBox: the constructor ID is resolved once against class_ref and
				// cached in id_ctor for later instances.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands the local reference returned by StartCreateInstance to
				// this object, which then owns it instead of the caller.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// This is the second half of the two-step creation. The object was allocated and
				// attached above, and this call runs the Java <init> through the cached id_ctor.
				JNIEnv.FinishCreateInstance (					Handle, 
					class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for Java's getContentSize. It stays null until
		/// GetGetContentSizeHandler first builds it.
		/// </summary>
		static Delegate cb_getContentSize;
		static IntPtr id_getContentSize;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on ContentSize names this method, so the runtime finds it by name
		/// rather than through a direct call. It builds the delegate once with
		/// JNINativeWrapper.CreateDelegate and returns that same instance afterwards.
		/// </summary>
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Entry point when Java calls getContentSize on an object whose managed peer is a
		/// subclass. It returns the managed ContentSize, so an override in that subclass supplies
		/// the value Java sees.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this belongs to the JNI caller, so this lookup
			// must not take ownership of it or release it.
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the Java getContentSize result as a 64-bit long, matching the JNI signature ()J,
		/// and overrides the base class member with the value from the Java implementation.
		/// </summary>
		protected override unsafe long ContentSize {
			[global::Android.Runtime.Register ("getContentSize", "()J", "GetGetContentSizeHandler")] get {
				// The method ID is resolved once against class_ref and kept in id_getContentSize,
				// and every later read reuses it.
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					// Suppose a managed subclass instance took the virtual path. The call would
					// land in the Java override that calls back into the managed override. If that
					// override called base.ContentSize, the same chain would repeat without end.
					// The non-virtual call pins the call to the implementation in ThresholdClass.
					// Its method ID is looked up on each call rather than cached.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback delegates and method IDs for the CreationTime getter and setter. Each starts as
		/// null or IntPtr.Zero and is filled on first use.
		/// </summary>
		static Delegate cb_getCreationTime;
		static IntPtr id_getCreationTime;
		static Delegate cb_setCreationTime_Ljava_util_Date_;
		static IntPtr id_setCreationTime_Ljava_util_Date_;
#pragma warning disable 0169
		static Delegate GetGetCreationTimeHandler ()
		{
			if (cb_getCreationTime == null)
				cb_getCreationTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCreationTime);
			return cb_getCreationTime;
		}

		/// <summary>
		/// Java-to-managed getter for creation time. It resolves the peer, reads the managed
		/// CreationTime and returns it as a JNI reference.
		/// </summary>
		static IntPtr n_GetCreationTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A native method must return a JNI reference rather than a managed object, so
			// ToLocalJniHandle turns the Date wrapper into a local reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.CreationTime);
		}

		static Delegate GetSetCreationTime_Ljava_util_Date_Handler ()
		{
			if (cb_setCreationTime_Ljava_util_Date_ == null)
				cb_setCreationTime_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCreationTime_Ljava_util_Date_);
			return cb_setCreationTime_Ljava_util_Date_;
		}

		/// <summary>
		/// Java-to-managed setter. Both handles arrive owned by the JNI caller, so each is looked
		/// up with DoNotTransfer. The Date is then assigned through the managed CreationTime
		/// property, where a subclass override sees it.
		/// </summary>
		static void n_SetCreationTime_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Date p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CreationTime = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Returns creation time.</para>
		/// </summary>
		/// <java-name>
		/// getCreationTime
		/// </java-name>
		public virtual unsafe global::Java.Util.Date CreationTime {
			// Returns a java.util.Date wrapper for the Java creation time, with the same direct or
			// non-virtual split as ContentSize.
			[global::Android.Runtime.Register ("getCreationTime", "()Ljava/util/Date;", "GetGetCreationTimeHandler")] get {
				if (id_getCreationTime == IntPtr.Zero)
					id_getCreationTime = JNIEnv.GetMethodID (class_ref, "getCreationTime", "()Ljava/util/Date;");
				try {
					// TransferLocalRef lets the returned Date wrapper own the local reference
					// produced by CallObjectMethod rather than leaving it with the caller.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getCreationTime), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCreationTime", "()Ljava/util/Date;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// The value is wrapped in a JValue so it can travel as the single object argument of
			// the (Ljava/util/Date;)V signature.
			[Register ("setCreationTime", "(Ljava/util/Date;)V", "GetSetCreationTimeHandler")]
			set {
				if (id_setCreationTime_Ljava_util_Date_ == IntPtr.Zero)
					id_setCreationTime_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "setCreationTime", "(Ljava/util/Date;)V");
				// Same dispatch rule as the getters. An exact MovieHeaderBox gets a direct virtual
				// call. A managed subclass gets a non-virtual call into ThresholdClass, so an
				// overriding setter that calls base does not re-enter itself.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setCreationTime_Ljava_util_Date_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCreationTime", "(Ljava/util/Date;)V"), new JValue (value));
			}
		}

		static Delegate cb_getCurrentTime;
		static IntPtr id_getCurrentTime;
		static Delegate cb_setCurrentTime_I;
		static IntPtr id_setCurrentTime_I;
#pragma warning disable 0169
		static Delegate GetGetCurrentTimeHandler ()
		{
			if (cb_getCurrentTime == null)
				cb_getCurrentTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCurrentTime);
			return cb_getCurrentTime;
		}

		/// <summary>
		/// Java callback for getCurrentTime. It returns the managed CurrentTime, so a subclass
		/// override answers Java.
		/// </summary>
		static int n_GetCurrentTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurrentTime;
		}

		static Delegate GetSetCurrentTime_IHandler ()
		{
			if (cb_setCurrentTime_I == null)
				cb_setCurrentTime_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCurrentTime_I);
			return cb_setCurrentTime_I;
		}

		/// <summary>
		/// Java callback for setCurrentTime. The int arrives by value, so only the peer handle
		/// needs resolving.
		/// </summary>
		static void n_SetCurrentTime_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CurrentTime = p0;
		}
#pragma warning restore 0169

		/// <java-name>
		/// getCurrentTime
		/// </java-name>
		public virtual unsafe int CurrentTime {
			[global::Android.Runtime.Register ("getCurrentTime", "()I", "GetGetCurrentTimeHandler")] get {
				if (id_getCurrentTime == IntPtr.Zero)
					id_getCurrentTime = JNIEnv.GetMethodID (class_ref, "getCurrentTime", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getCurrentTime);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurrentTime", "()I"));
				} finally {
				}
			}
			// A managed int fits the Java int parameter directly, so the JValue needs no
			// conversion.
			[Register ("setCurrentTime", "(I)V", "GetSetCurrentTimeHandler")]
			set {
				if (id_setCurrentTime_I == IntPtr.Zero)
					id_setCurrentTime_I = JNIEnv.GetMethodID (class_ref, "setCurrentTime", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setCurrentTime_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCurrentTime", "(I)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Duration uses the J signatures, so values move as 64-bit longs in both directions.
		/// </summary>
		static Delegate cb_getDuration;
		static IntPtr id_getDuration;
		static Delegate cb_setDuration_J;
		static IntPtr id_setDuration_J;
#pragma warning disable 0169
		static Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration == null)
				cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDuration);
			return cb_getDuration;
		}

		/// <summary>
		/// Callback used when Java reads the duration of an object whose managed peer may override
		/// Duration.
		/// </summary>
		static long n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Duration;
		}

		static Delegate GetSetDuration_JHandler ()
		{
			if (cb_setDuration_J == null)
				cb_setDuration_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetDuration_J);
			return cb_setDuration_J;
		}

		/// <summary>
		/// Callback for Java's setDuration. The 64-bit argument is passed unchanged to the managed
		/// setter.
		/// </summary>
		static void n_SetDuration_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Duration = p0;
		}
#pragma warning restore 0169

		/// <returns>
		/// <para>the duration of this iso - meaning in the very most cases the duration of the movie.</para>
		/// </returns>
		/// <java-name>
		/// getDuration
		/// </java-name>
		public virtual unsafe long Duration {
			// Worked case: take a managed class Foo deriving from MovieHeaderBox. GetType() is Foo
			// and ThresholdType is MovieHeaderBox, so the check fails. CallNonvirtualLongMethod
			// then runs MovieHeaderBox's Java getDuration, even if Foo's Java side overrides it.
			// For a plain MovieHeaderBox the two types match, and CallLongMethod uses the cached
			// id_getDuration.
			[global::Android.Runtime.Register ("getDuration", "()J", "GetGetDurationHandler")] get {
				if (id_getDuration == IntPtr.Zero)
					id_getDuration = JNIEnv.GetMethodID (class_ref, "getDuration", "()J");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getDuration);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDuration", "()J"));
				} finally {
				}
			}
			// Writes the duration as a Java long. The first call caches the setDuration ID in
			// id_setDuration_J.
			[Register ("setDuration", "(J)V", "GetSetDurationHandler")]
			set {
				if (id_setDuration_J == IntPtr.Zero)
					id_setDuration_J = JNIEnv.GetMethodID (class_ref, "setDuration", "(J)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDuration_J, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDuration", "(J)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Slots for the transformation matrix accessors, whose Java type is
		/// com/googlecode/mp4parser/util/Matrix.
		/// </summary>
		static Delegate cb_getMatrix;
		static IntPtr id_getMatrix;
		static Delegate cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_;
		static IntPtr id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_;
#pragma warning disable 0169
		static Delegate GetGetMatrixHandler ()
		{
			if (cb_getMatrix == null)
				cb_getMatrix = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMatrix);
			return cb_getMatrix;
		}

		/// <summary>
		/// Returns the managed Matrix as a local JNI reference, because Java expects an object
		/// handle back from this native callback.
		/// </summary>
		static IntPtr n_GetMatrix (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Matrix);
		}

		static Delegate GetSetMatrix_Lcom_googlecode_mp4parser_util_Matrix_Handler ()
		{
			if (cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ == null)
				cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMatrix_Lcom_googlecode_mp4parser_util_Matrix_);
			return cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_;
		}

		static void n_SetMatrix_Lcom_googlecode_mp4parser_util_Matrix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Matrix handle is owned by the JNI caller, so it is wrapped with
			// DoNotTransfer before being assigned to the managed property.
			global::Com.Googlecode.Mp4parser.Util.Matrix p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Util.Matrix> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Matrix = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Gets the transformation matrix to map the video within this iso. Within QuickTime files the values are <i>a=1.0, b=0, u=0:c=0, d=1.0, v=0:x=0, y=0, w=1.0.</i></para>
		/// </summary>
		/// <java-name>
		/// getMatrix
		/// </java-name>
		public virtual unsafe global::Com.Googlecode.Mp4parser.Util.Matrix Matrix {
			// Gets the Matrix wrapper, which takes over the object reference returned by Java
			// through TransferLocalRef.
			[global::Android.Runtime.Register ("getMatrix", "()Lcom/googlecode/mp4parser/util/Matrix;", "GetGetMatrixHandler")] get {
				if (id_getMatrix == IntPtr.Zero)
					id_getMatrix = JNIEnv.GetMethodID (class_ref, "getMatrix", "()Lcom/googlecode/mp4parser/util/Matrix;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Util.Matrix> (JNIEnv.CallObjectMethod  (Handle, id_getMatrix), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Util.Matrix> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMatrix", "()Lcom/googlecode/mp4parser/util/Matrix;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Passes the Matrix wrapper's handle as the single object argument of setMatrix.
			[Register ("setMatrix", "(Lcom/googlecode/mp4parser/util/Matrix;)V", "GetSetMatrixHandler")]
			set {
				if (id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ == IntPtr.Zero)
					id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ = JNIEnv.GetMethodID (class_ref, "setMatrix", "(Lcom/googlecode/mp4parser/util/Matrix;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMatrix", "(Lcom/googlecode/mp4parser/util/Matrix;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Modification time mirrors CreationTime: a java.util.Date moved by object reference, with
		/// the same lazy caching of delegates and IDs.
		/// </summary>
		static Delegate cb_getModificationTime;
		static IntPtr id_getModificationTime;
		static Delegate cb_setModificationTime_Ljava_util_Date_;
		static IntPtr id_setModificationTime_Ljava_util_Date_;
#pragma warning disable 0169
		static Delegate GetGetModificationTimeHandler ()
		{
			if (cb_getModificationTime == null)
				cb_getModificationTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetModificationTime);
			return cb_getModificationTime;
		}

		/// <summary>
		/// Callback returning the managed ModificationTime to Java as a fresh local reference.
		/// </summary>
		static IntPtr n_GetModificationTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ModificationTime);
		}

		static Delegate GetSetModificationTime_Ljava_util_Date_Handler ()
		{
			if (cb_setModificationTime_Ljava_util_Date_ == null)
				cb_setModificationTime_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetModificationTime_Ljava_util_Date_);
			return cb_setModificationTime_Ljava_util_Date_;
		}

		/// <summary>
		/// Callback for setModificationTime. The Date handle is looked up without taking ownership,
		/// then given to the managed setter.
		/// </summary>
		static void n_SetModificationTime_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Date p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ModificationTime = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Returns the modification time.</para>
		/// </summary>
		/// <java-name>
		/// getModificationTime
		/// </java-name>
		public virtual unsafe global::Java.Util.Date ModificationTime {
			// Reads modification time as a Date wrapper that takes over the returned local
			// reference.
			[global::Android.Runtime.Register ("getModificationTime", "()Ljava/util/Date;", "GetGetModificationTimeHandler")] get {
				if (id_getModificationTime == IntPtr.Zero)
					id_getModificationTime = JNIEnv.GetMethodID (class_ref, "getModificationTime", "()Ljava/util/Date;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getModificationTime), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getModificationTime", "()Ljava/util/Date;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Sends the Date as a JValue object argument and picks the virtual or non-virtual call
			// by the ThresholdType check.
			[Register ("setModificationTime", "(Ljava/util/Date;)V", "GetSetModificationTimeHandler")]
			set {
				if (id_setModificationTime_Ljava_util_Date_ == IntPtr.Zero)
					id_setModificationTime_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "setModificationTime", "(Ljava/util/Date;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setModificationTime_Ljava_util_Date_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setModificationTime", "(Ljava/util/Date;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Next track ID is a Java long here, per the J signatures, so the full 64-bit range
		/// crosses JNI unchanged.
		/// </summary>
		static Delegate cb_getNextTrackId;
		static IntPtr id_getNextTrackId;
		static Delegate cb_setNextTrackId_J;
		static IntPtr id_setNextTrackId_J;
#pragma warning disable 0169
		static Delegate GetGetNextTrackIdHandler ()
		{
			if (cb_getNextTrackId == null)
				cb_getNextTrackId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetNextTrackId);
			return cb_getNextTrackId;
		}

		/// <summary>
		/// Callback that lets a managed override of NextTrackId answer Java's getNextTrackId.
		/// </summary>
		static long n_GetNextTrackId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NextTrackId;
		}

		static Delegate GetSetNextTrackId_JHandler ()
		{
			if (cb_setNextTrackId_J == null)
				cb_setNextTrackId_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetNextTrackId_J);
			return cb_setNextTrackId_J;
		}

		static void n_SetNextTrackId_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NextTrackId = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Gets the next track id to be used when a new track is added.</para>
		/// </summary>
		/// <returns>
		/// <para>the next track id.</para>
		/// </returns>
		/// <java-name>
		/// getNextTrackId
		/// </java-name>
		public virtual unsafe long NextTrackId {
			// Reads the next track ID with CallLongMethod, or its non-virtual form for subclasses.
			// The direct-path method ID is cached in id_getNextTrackId.
			[global::Android.Runtime.Register ("getNextTrackId", "()J", "GetGetNextTrackIdHandler")] get {
				if (id_getNextTrackId == IntPtr.Zero)
					id_getNextTrackId = JNIEnv.GetMethodID (class_ref, "getNextTrackId", "()J");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getNextTrackId);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNextTrackId", "()J"));
				} finally {
				}
			}
			// The value goes into the JValue exactly as given, and this setter applies no check of
			// its own to it.
			[Register ("setNextTrackId", "(J)V", "GetSetNextTrackIdHandler")]
			set {
				if (id_setNextTrackId_J == IntPtr.Zero)
					id_setNextTrackId_J = JNIEnv.GetMethodID (class_ref, "setNextTrackId", "(J)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setNextTrackId_J, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNextTrackId", "(J)V"), new JValue (value));
			}
		}

		static Delegate cb_getPosterTime;
		static IntPtr id_getPosterTime;
		static Delegate cb_setPosterTime_I;
		static IntPtr id_setPosterTime_I;
#pragma warning disable 0169
		static Delegate GetGetPosterTimeHandler ()
		{
			if (cb_getPosterTime == null)
				cb_getPosterTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPosterTime);
			return cb_getPosterTime;
		}

		/// <summary>
		/// Callback returning the managed PosterTime to Java, so a subclass override supplies the
		/// value.
		/// </summary>
		static int n_GetPosterTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PosterTime;
		}

		static Delegate GetSetPosterTime_IHandler ()
		{
			if (cb_setPosterTime_I == null)
				cb_setPosterTime_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPosterTime_I);
			return cb_setPosterTime_I;
		}

		static void n_SetPosterTime_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PosterTime = p0;
		}
#pragma warning restore 0169

		/// <java-name>
		/// getPosterTime
		/// </java-name>
		public virtual unsafe int PosterTime {
			// Reads poster time as a 32-bit int via JNI, caching id_getPosterTime on first use.
			[global::Android.Runtime.Register ("getPosterTime", "()I", "GetGetPosterTimeHandler")] get {
				if (id_getPosterTime == IntPtr.Zero)
					id_getPosterTime = JNIEnv.GetMethodID (class_ref, "getPosterTime", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getPosterTime);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPosterTime", "()I"));
				} finally {
				}
			}
			[Register ("setPosterTime", "(I)V", "GetSetPosterTimeHandler")]
			set {
				if (id_setPosterTime_I == IntPtr.Zero)
					id_setPosterTime_I = JNIEnv.GetMethodID (class_ref, "setPosterTime", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setPosterTime_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPosterTime", "(I)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Preview duration crosses as a 32-bit int, unlike Duration, which is a long.
		/// </summary>
		static Delegate cb_getPreviewDuration;
		static IntPtr id_getPreviewDuration;
		static Delegate cb_setPreviewDuration_I;
		static IntPtr id_setPreviewDuration_I;
#pragma warning disable 0169
		static Delegate GetGetPreviewDurationHandler ()
		{
			if (cb_getPreviewDuration == null)
				cb_getPreviewDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPreviewDuration);
			return cb_getPreviewDuration;
		}

		/// <summary>
		/// Callback for Java's getPreviewDuration, answered by the managed property so overrides
		/// apply.
		/// </summary>
		static int n_GetPreviewDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PreviewDuration;
		}

		static Delegate GetSetPreviewDuration_IHandler ()
		{
			if (cb_setPreviewDuration_I == null)
				cb_setPreviewDuration_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPreviewDuration_I);
			return cb_setPreviewDuration_I;
		}

		static void n_SetPreviewDuration_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PreviewDuration = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Returns the duration in based on the mvhd''s time scale of the movie preview.</para>
		/// </summary>
		/// <returns>
		/// <para>the part of this iso media that can be rendered as preview.</para>
		/// </returns>
		/// <java-name>
		/// getPreviewDuration
		/// </java-name>
		public virtual unsafe int PreviewDuration {
			// Same dispatch as the other int getters. The method ID is cached in
			// id_getPreviewDuration on first use.
			[global::Android.Runtime.Register ("getPreviewDuration", "()I", "GetGetPreviewDurationHandler")] get {
				if (id_getPreviewDuration == IntPtr.Zero)
					id_getPreviewDuration = JNIEnv.GetMethodID (class_ref, "getPreviewDuration", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getPreviewDuration);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPreviewDuration", "()I"));
				} finally {
				}
			}
			[Register ("setPreviewDuration", "(I)V", "GetSetPreviewDurationHandler")]
			set {
				if (id_setPreviewDuration_I == IntPtr.Zero)
					id_setPreviewDuration_I = JNIEnv.GetMethodID (class_ref, "setPreviewDuration", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setPreviewDuration_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPreviewDuration", "(I)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Preview time slots, int-typed like preview duration.
		/// </summary>
		static Delegate cb_getPreviewTime;
		static IntPtr id_getPreviewTime;
		static Delegate cb_setPreviewTime_I;
		static IntPtr id_setPreviewTime_I;
#pragma warning disable 0169
		static Delegate GetGetPreviewTimeHandler ()
		{
			if (cb_getPreviewTime == null)
				cb_getPreviewTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPreviewTime);
			return cb_getPreviewTime;
		}

		static int n_GetPreviewTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PreviewTime;
		}

		static Delegate GetSetPreviewTime_IHandler ()
		{
			if (cb_setPreviewTime_I == null)
				cb_setPreviewTime_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPreviewTime_I);
			return cb_setPreviewTime_I;
		}

		/// <summary>
		/// Callback for setPreviewTime that passes the int straight to the managed setter.
		/// </summary>
		static void n_SetPreviewTime_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PreviewTime = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Gets the preview time is the preview's time stamp, in the format given by this header. The value 0 indicates the time zero.</para>
		/// </summary>
		/// <returns>
		/// <para>The preview time.</para>
		/// </returns>
		/// <java-name>
		/// getPreviewTime
		/// </java-name>
		public virtual unsafe int PreviewTime {
			// Reads preview time with CallIntMethod or CallNonvirtualIntMethod, depending on the
			// ThresholdType check.
			[global::Android.Runtime.Register ("getPreviewTime", "()I", "GetGetPreviewTimeHandler")] get {
				if (id_getPreviewTime == IntPtr.Zero)
					id_getPreviewTime = JNIEnv.GetMethodID (class_ref, "getPreviewTime", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getPreviewTime);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPreviewTime", "()I"));
				} finally {
				}
			}
			[Register ("setPreviewTime", "(I)V", "GetSetPreviewTimeHandler")]
			set {
				if (id_setPreviewTime_I == IntPtr.Zero)
					id_setPreviewTime_I = JNIEnv.GetMethodID (class_ref, "setPreviewTime", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setPreviewTime_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPreviewTime", "(I)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Rate is the only accessor pair using the D signatures, so it moves as a Java double.
		/// </summary>
		static Delegate cb_getRate;
		static IntPtr id_getRate;
		static Delegate cb_setRate_D;
		static IntPtr id_setRate_D;
#pragma warning disable 0169
		static Delegate GetGetRateHandler ()
		{
			if (cb_getRate == null)
				cb_getRate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetRate);
			return cb_getRate;
		}

		/// <summary>
		/// Callback returning the managed Rate to Java as a double.
		/// </summary>
		static double n_GetRate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Rate;
		}

		static Delegate GetSetRate_DHandler ()
		{
			if (cb_setRate_D == null)
				cb_setRate_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetRate_D);
			return cb_setRate_D;
		}

		static void n_SetRate_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Rate = p0;
		}
#pragma warning restore 0169

		/// <java-name>
		/// getRate
		/// </java-name>
		public virtual unsafe double Rate {
			// Reads the rate via CallDoubleMethod. The ()D signature must match the Java getter
			// exactly, or the GetMethodID lookup fails.
			[global::Android.Runtime.Register ("getRate", "()D", "GetGetRateHandler")] get {
				if (id_getRate == IntPtr.Zero)
					id_getRate = JNIEnv.GetMethodID (class_ref, "getRate", "()D");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod  (Handle, id_getRate);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRate", "()D"));
				} finally {
				}
			}
			// The JValue carries the double unchanged into the (D)V setter.
			[Register ("setRate", "(D)V", "GetSetRateHandler")]
			set {
				if (id_setRate_D == IntPtr.Zero)
					id_setRate_D = JNIEnv.GetMethodID (class_ref, "setRate", "(D)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setRate_D, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRate", "(D)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Slots for the selection duration accessors, int-typed.
		/// </summary>
		static Delegate cb_getSelectionDuration;
		static IntPtr id_getSelectionDuration;
		static Delegate cb_setSelectionDuration_I;
		static IntPtr id_setSelectionDuration_I;
#pragma warning disable 0169
		static Delegate GetGetSelectionDurationHandler ()
		{
			if (cb_getSelectionDuration == null)
				cb_getSelectionDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSelectionDuration);
			return cb_getSelectionDuration;
		}

		/// <summary>
		/// Callback exposing the managed SelectionDuration to Java.
		/// </summary>
		static int n_GetSelectionDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectionDuration;
		}

		static Delegate GetSetSelectionDuration_IHandler ()
		{
			if (cb_setSelectionDuration_I == null)
				cb_setSelectionDuration_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSelectionDuration_I);
			return cb_setSelectionDuration_I;
		}

		static void n_SetSelectionDuration_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectionDuration = p0;
		}
#pragma warning restore 0169

		/// <java-name>
		/// getSelectionDuration
		/// </java-name>
		public virtual unsafe int SelectionDuration {
			// Reads the selection duration as a 32-bit int.
			[global::Android.Runtime.Register ("getSelectionDuration", "()I", "GetGetSelectionDurationHandler")] get {
				if (id_getSelectionDuration == IntPtr.Zero)
					id_getSelectionDuration = JNIEnv.GetMethodID (class_ref, "getSelectionDuration", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getSelectionDuration);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSelectionDuration", "()I"));
				} finally {
				}
			}
			[Register ("setSelectionDuration", "(I)V", "GetSetSelectionDurationHandler")]
			set {
				if (id_setSelectionDuration_I == IntPtr.Zero)
					id_setSelectionDuration_I = JNIEnv.GetMethodID (class_ref, "setSelectionDuration", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setSelectionDuration_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectionDuration", "(I)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Slots for the selection time accessors, int-typed.
		/// </summary>
		static Delegate cb_getSelectionTime;
		static IntPtr id_getSelectionTime;
		static Delegate cb_setSelectionTime_I;
		static IntPtr id_setSelectionTime_I;
#pragma warning disable 0169
		static Delegate GetGetSelectionTimeHandler ()
		{
			if (cb_getSelectionTime == null)
				cb_getSelectionTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSelectionTime);
			return cb_getSelectionTime;
		}

		/// <summary>
		/// Callback exposing the managed SelectionTime to Java.
		/// </summary>
		static int n_GetSelectionTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectionTime;
		}

		static Delegate GetSetSelectionTime_IHandler ()
		{
			if (cb_setSelectionTime_I == null)
				cb_setSelectionTime_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSelectionTime_I);
			return cb_setSelectionTime_I;
		}

		static void n_SetSelectionTime_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectionTime = p0;
		}
#pragma warning restore 0169

		/// <java-name>
		/// getSelectionTime
		/// </java-name>
		public virtual unsafe int SelectionTime {
			// Reads the selection time as an int. The non-virtual branch resolves its method ID
			// against ThresholdClass on every call.
			[global::Android.Runtime.Register ("getSelectionTime", "()I", "GetGetSelectionTimeHandler")] get {
				if (id_getSelectionTime == IntPtr.Zero)
					id_getSelectionTime = JNIEnv.GetMethodID (class_ref, "getSelectionTime", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getSelectionTime);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSelectionTime", "()I"));
				} finally {
				}
			}
			[Register ("setSelectionTime", "(I)V", "GetSetSelectionTimeHandler")]
			set {
				if (id_setSelectionTime_I == IntPtr.Zero)
					id_setSelectionTime_I = JNIEnv.GetMethodID (class_ref, "setSelectionTime", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setSelectionTime_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectionTime", "(I)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Timescale uses the long signatures, like Duration and NextTrackId.
		/// </summary>
		static Delegate cb_getTimescale;
		static IntPtr id_getTimescale;
		static Delegate cb_setTimescale_J;
		static IntPtr id_setTimescale_J;
#pragma warning disable 0169
		static Delegate GetGetTimescaleHandler ()
		{
			if (cb_getTimescale == null)
				cb_getTimescale = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTimescale);
			return cb_getTimescale;
		}

		/// <summary>
		/// Callback returning the managed Timescale to Java.
		/// </summary>
		static long n_GetTimescale (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Timescale;
		}

		static Delegate GetSetTimescale_JHandler ()
		{
			if (cb_setTimescale_J == null)
				cb_setTimescale_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetTimescale_J);
			return cb_setTimescale_J;
		}

		static void n_SetTimescale_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Timescale = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Gets the number of time units that pass per second in this iso media.</para>
		/// </summary>
		/// <returns>
		/// <para>the number of time units.</para>
		/// </returns>
		/// <java-name>
		/// getTimescale
		/// </java-name>
		public virtual unsafe long Timescale {
			// Reads the timescale as a 64-bit long. Under ISO/IEC 14496-12, a timescale of 1000
			// with a Duration of 5000 describes 5 seconds, since the duration is counted in these
			// units.
			[global::Android.Runtime.Register ("getTimescale", "()J", "GetGetTimescaleHandler")] get {
				if (id_getTimescale == IntPtr.Zero)
					id_getTimescale = JNIEnv.GetMethodID (class_ref, "getTimescale", "()J");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getTimescale);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimescale", "()J"));
				} finally {
				}
			}
			// Passes the long to setTimescale as given.
			[Register ("setTimescale", "(J)V", "GetSetTimescaleHandler")]
			set {
				if (id_setTimescale_J == IntPtr.Zero)
					id_setTimescale_J = JNIEnv.GetMethodID (class_ref, "setTimescale", "(J)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setTimescale_J, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTimescale", "(J)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Volume is the only pair using the F signatures, so it crosses as a 32-bit float.
		/// </summary>
		static Delegate cb_getVolume;
		static IntPtr id_getVolume;
		static Delegate cb_setVolume_F;
		static IntPtr id_setVolume_F;
#pragma warning disable 0169
		static Delegate GetGetVolumeHandler ()
		{
			if (cb_getVolume == null)
				cb_getVolume = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetVolume);
			return cb_getVolume;
		}

		/// <summary>
		/// Callback returning the managed Volume to Java as a float.
		/// </summary>
		static float n_GetVolume (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Volume;
		}

		static Delegate GetSetVolume_FHandler ()
		{
			if (cb_setVolume_F == null)
				cb_setVolume_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetVolume_F);
			return cb_setVolume_F;
		}

		static void n_SetVolume_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Volume = p0;
		}
#pragma warning restore 0169

		/// <java-name>
		/// getVolume
		/// </java-name>
		public virtual unsafe float Volume {
			// Reads volume via CallFloatMethod or its non-virtual form.
			[global::Android.Runtime.Register ("getVolume", "()F", "GetGetVolumeHandler")] get {
				if (id_getVolume == IntPtr.Zero)
					id_getVolume = JNIEnv.GetMethodID (class_ref, "getVolume", "()F");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_getVolume);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVolume", "()F"));
				} finally {
				}
			}
			// The float travels unchanged in a JValue to the (F)V setter.
			[Register ("setVolume", "(F)V", "GetSetVolumeHandler")]
			set {
				if (id_setVolume_F == IntPtr.Zero)
					id_setVolume_F = JNIEnv.GetMethodID (class_ref, "setVolume", "(F)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setVolume_F, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVolume", "(F)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate and method ID slots for the Java _parseDetails hook, which takes a
		/// java.nio.ByteBuffer.
		/// </summary>
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the _parseDetails callback delegate once and returns the cached instance
		/// afterwards.
		/// </summary>
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Java-to-managed entry for _parseDetails. It wraps the buffer handle without taking
		/// ownership, since the Java caller still holds it, and hands it to the managed peer.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the managed _parseDetails of this object, so a subclass override
			// receives the buffer.
			__this._parseDetails (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate and method ID slots for the getContent(ByteBuffer) callback.
		/// </summary>
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the getContent callback delegate on first request and caches it.
		/// </summary>
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Java-to-managed entry for getContent. The object and buffer handles are both borrowed
		/// from the JNI caller and wrapped with DoNotTransfer.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.MovieHeaderBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards the buffer to the managed GetContent, so a managed override handles Java's
			// getContent call.
			__this.GetContent (p0);
		}
#pragma warning restore 0169

	}
}
