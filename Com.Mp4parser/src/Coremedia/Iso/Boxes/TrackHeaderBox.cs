/*
 * Exposes a Java track header box object to managed code as a subclass of AbstractFullBox,
 * forwarding every property read and write across JNI to the matching Java getter or setter. Each
 * accessor resolves a JNI method ID against class_ref, caches it in a static field, and then picks
 * virtual or non-virtual dispatch by comparing the runtime type with ThresholdType. In the other
 * direction, each static handler lazily wraps an n_ method in a delegate. Java calls that reach an
 * n_ method find the managed wrapper for the Java object and go through the same managed property
 * or method, so managed overrides answer them. Method IDs, delegates and the class handle are all
 * static and shared by every instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Coremedia.Iso.Boxes {
	/// <java-name>
	/// com/coremedia/iso/boxes/TrackHeaderBox
	/// </java-name>
	[Register ("com/coremedia/iso/boxes/TrackHeaderBox", DoNotGenerateAcw=true)]
	public partial class TrackHeaderBox : global::Com.Googlecode.Mp4parser.AbstractFullBox {
		/// <summary>
		/// Storage for the JNI class handle, filled by JNIEnv.FindClass through the ref argument in
		/// class_ref; once it is set, later lookups reuse it instead of searching for the class
		/// again.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists. The transfer flag says whether this wrapper
		/// takes ownership of javaReference or leaves it with the caller; nothing else is set up
		/// here because the base class records the handle.
		/// </summary>
		protected TrackHeaderBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// JNI method ID of the Java no-argument constructor. It is resolved on the first
		/// construction of an exact TrackHeaderBox and reused by every later one.
		/// </summary>
		static IntPtr id_ctor;
		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[Register (".ctor", "()V", "")]
		public unsafe TrackHeaderBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so Handle is normally still unset. A non-zero
			// Handle means a Java peer already exists and is being bound to this managed object,
			// so creating a second Java instance here would leave two objects for one wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java instance of its own peer class rather than of
				// TrackHeaderBox, so that Java-side calls to overridden methods come back into the
				// subclass. Passing GetType() lets StartCreateInstance resolve that class, and
				// "()V" picks its no-argument constructor.
				if (GetType () != typeof (TrackHeaderBox)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Handle was set on the line before, so FinishCreateInstance runs the Java
					// constructor on the object this wrapper already owns; swapping the two steps
					// would pass an unset Handle.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Exact TrackHeaderBox: the constructor ID is looked up once against class_ref and
				// kept in id_ctor, so repeated construction skips the JNI lookup.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands the local reference returned by StartCreateInstance to
				// this wrapper, which then owns it instead of leaving it in the current JNI frame.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				return;
			} finally {
			}
		}


		/// <summary>
		/// JNI reference to the Java class com/coremedia/iso/boxes/TrackHeaderBox. Every cached
		/// method ID in this class is resolved against it, so all of them describe methods of this
		/// one class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/TrackHeaderBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the accessors which Java class holds this binding's implementation. When a managed
		/// subclass calls an accessor, the non-virtual path calls the method as declared on this
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every accessor. For a plain TrackHeaderBox the two match and
		/// calls dispatch virtually. For a managed subclass MyBox, GetType() returns MyBox, the
		/// test fails, and the accessor takes the non-virtual path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TrackHeaderBox); }
		}
		

		/// <summary>
		/// Delegate over n_GetAlternateGroup, built on first request. The getter's Register
		/// attribute names GetGetAlternateGroupHandler, so the runtime can obtain this delegate
		/// when binding Java's getAlternateGroup to managed code.
		/// </summary>
		static Delegate cb_getAlternateGroup;
		static Delegate GetGetAlternateGroupHandler ()
		{
			// The first caller builds the delegate with JNINativeWrapper.CreateDelegate from a
			// Func matching the JNI shape (environment, this, result); later callers receive the
			// same instance.
			if (cb_getAlternateGroup == null)
				cb_getAlternateGroup = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAlternateGroup);
			return cb_getAlternateGroup;
		}

		/// <summary>
		/// Entry point for calls from Java. native__this belongs to the calling JNI frame, so
		/// GetObject uses DoNotTransfer and leaves that reference alone.
		/// </summary>
		static int n_GetAlternateGroup (IntPtr jnienv, IntPtr native__this)
		{
			// GetObject returns the managed object bound to this Java instance. Reading
			// AlternateGroup through it lets a managed override supply the value.
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AlternateGroup;
		}

		/// <summary>
		/// Delegate for Java calls to setAlternateGroup; it follows the same lazy create-once rule
		/// as the getter's delegate.
		/// </summary>
		static Delegate cb_setAlternateGroup_I;
		static Delegate GetSetAlternateGroup_IHandler ()
		{
			if (cb_setAlternateGroup_I == null)
				cb_setAlternateGroup_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetAlternateGroup_I);
			return cb_setAlternateGroup_I;
		}

		/// <summary>
		/// The Java int arrives unchanged as p0 and is written through the managed property. For a
		/// subclass without its own override, that setter takes the non-virtual path, so the value
		/// reaches the Java base implementation without coming back here.
		/// </summary>
		static void n_SetAlternateGroup_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AlternateGroup = p0;
		}

		/// <summary>
		/// Method IDs for getAlternateGroup and setAlternateGroup. Each starts as IntPtr.Zero and
		/// is filled on its first use.
		/// </summary>
		static IntPtr id_getAlternateGroup;
		static IntPtr id_setAlternateGroup_I;
		public virtual unsafe int AlternateGroup {
			[Register ("getAlternateGroup", "()I", "GetGetAlternateGroupHandler")]
			get {
				// The signature "()I" names a Java method with no arguments returning an int,
				// which maps to C# int with the same 32-bit range.
				if (id_getAlternateGroup == IntPtr.Zero)
					id_getAlternateGroup = JNIEnv.GetMethodID (class_ref, "getAlternateGroup", "()I");
				try {
					// Exact type: a virtual JNI call with the cached ID lets Java dispatch
					// normally. Subclass: a non-virtual call on ThresholdClass runs the
					// TrackHeaderBox code itself. A virtual call there would reach the Java peer's
					// override, which calls the managed override again, and a base call from it
					// would loop. The ID for the non-virtual path is looked up again on each call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getAlternateGroup);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAlternateGroup", "()I"));
				} finally {
				}
			}
			// The Register attribute ties this setter to Java's setAlternateGroup with signature
			// "(I)V": one int in, nothing returned.
			[Register ("setAlternateGroup", "(I)V", "GetSetAlternateGroupHandler")]
			set {
				if (id_setAlternateGroup_I == IntPtr.Zero)
					id_setAlternateGroup_I = JNIEnv.GetMethodID (class_ref, "setAlternateGroup", "(I)V");
				// Same dispatch rule as the getter. The int is wrapped in a JValue, the JNI
				// argument type, so 7 is passed to Java as the int 7.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setAlternateGroup_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAlternateGroup", "(I)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to getContentSize. ContentSize has no setter, so there is only a
		/// getter handler.
		/// </summary>
		static Delegate cb_getContentSize;
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Returns the managed ContentSize, so a subclass that overrides this protected member
		/// answers Java's getContentSize as well.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		static IntPtr id_getContentSize;
		/// <summary>
		/// Overrides the base box's protected ContentSize and takes the value from Java's
		/// getContentSize. "()J" is a Java long, carried as a C# long with the same 64-bit range.
		/// </summary>
		protected override unsafe long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					// Same threshold test as the other accessors, using CallLongMethod because the
					// result is a 64-bit long.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getCreationTime. Its n_ method returns an IntPtr because the
		/// result is an object reference rather than a primitive.
		/// </summary>
		static Delegate cb_getCreationTime;
		static Delegate GetGetCreationTimeHandler ()
		{
			if (cb_getCreationTime == null)
				cb_getCreationTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCreationTime);
			return cb_getCreationTime;
		}

		/// <summary>
		/// Java expects a JNI reference back, so ToLocalJniHandle produces a local reference to the
		/// Java Date behind the managed value, which the Java caller receives as the return value.
		/// </summary>
		static IntPtr n_GetCreationTime (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreationTime);
		}

		/// <summary>
		/// Delegate for Java calls to setCreationTime. The Action shape takes one extra IntPtr for
		/// the Date argument.
		/// </summary>
		static Delegate cb_setCreationTime_Ljava_util_Date_;
		static Delegate GetSetCreationTime_Ljava_util_Date_Handler ()
		{
			if (cb_setCreationTime_Ljava_util_Date_ == null)
				cb_setCreationTime_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCreationTime_Ljava_util_Date_);
			return cb_setCreationTime_Ljava_util_Date_;
		}

		/// <summary>
		/// Both incoming references belong to the Java caller, so each is wrapped with
		/// DoNotTransfer. GetObject yields the managed object bound to that Java instance.
		/// </summary>
		static void n_SetCreationTime_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// p0 refers to the same Java Date object the caller passed, so the managed setter sees
			// that exact object.
			global::Java.Util.Date p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CreationTime = p0;
		}

		/// <summary>
		/// Separate getter and setter IDs: a JNI method ID is tied to one name and signature, so
		/// the pair cannot share a field.
		/// </summary>
		static IntPtr id_getCreationTime;
		static IntPtr id_setCreationTime_Ljava_util_Date_;
		/// <summary>
		/// The JNI signatures spell out the object type as "Ljava/util/Date;". A mismatch with the
		/// Java method's real type would make the method lookup fail on first use.
		/// </summary>
		public virtual unsafe global::Java.Util.Date CreationTime {
			[Register ("getCreationTime", "()Ljava/util/Date;", "GetGetCreationTimeHandler")]
			get {
				if (id_getCreationTime == IntPtr.Zero)
					id_getCreationTime = JNIEnv.GetMethodID (class_ref, "getCreationTime", "()Ljava/util/Date;");
				try {
					// CallObjectMethod returns a new local reference. GetObject with
					// TransferLocalRef makes the returned Date wrapper own it, so it is not left
					// open in the JNI frame.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getCreationTime), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCreationTime", "()Ljava/util/Date;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setCreationTime", "(Ljava/util/Date;)V", "GetSetCreationTimeHandler")]
			set {
				if (id_setCreationTime_Ljava_util_Date_ == IntPtr.Zero)
					id_setCreationTime_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "setCreationTime", "(Ljava/util/Date;)V");
				// The Date is passed to Java as a JValue holding its JNI reference.
				// "(Ljava/util/Date;)V" takes one Date and returns nothing.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setCreationTime_Ljava_util_Date_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCreationTime", "(Ljava/util/Date;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to getDuration, whose Func shape returns a 64-bit long.
		/// </summary>
		static Delegate cb_getDuration;
		static Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration == null)
				cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDuration);
			return cb_getDuration;
		}

		/// <summary>
		/// Reads through the managed Duration property, so an override answers Java as well.
		/// </summary>
		static long n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Duration;
		}

		static Delegate cb_setDuration_J;
		static Delegate GetSetDuration_JHandler ()
		{
			if (cb_setDuration_J == null)
				cb_setDuration_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetDuration_J);
			return cb_setDuration_J;
		}

		/// <summary>
		/// The Java long comes in as p0 at full 64-bit width; for example, 5000000000, which is
		/// beyond int range, reaches the managed setter unchanged.
		/// </summary>
		static void n_SetDuration_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Duration = p0;
		}

		/// <summary>
		/// Lazily filled IDs for getDuration and setDuration, shared by all instances.
		/// </summary>
		static IntPtr id_getDuration;
		static IntPtr id_setDuration_J;
		/// <summary>
		/// Duration maps Java's getDuration/setDuration pair. Both use the "J" type code, so reads
		/// and writes keep the full long range.
		/// </summary>
		public virtual unsafe long Duration {
			[Register ("getDuration", "()J", "GetGetDurationHandler")]
			get {
				if (id_getDuration == IntPtr.Zero)
					id_getDuration = JNIEnv.GetMethodID (class_ref, "getDuration", "()J");
				try {
					// CallLongMethod on the exact type and CallNonvirtualLongMethod on a subclass,
					// following the threshold rule.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getDuration);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDuration", "()J"));
				} finally {
				}
			}
			[Register ("setDuration", "(J)V", "GetSetDurationHandler")]
			set {
				if (id_setDuration_J == IntPtr.Zero)
					id_setDuration_J = JNIEnv.GetMethodID (class_ref, "setDuration", "(J)V");
				// The long value is wrapped in a JValue so that JNI passes it as a Java long,
				// matching the "(J)V" signature.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDuration_J, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDuration", "(J)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to isEnabled. The Java getter uses the is- prefix, while the C#
		/// side exposes it as the Enabled property.
		/// </summary>
		static Delegate cb_isEnabled;
		static Delegate GetIsEnabledHandler ()
		{
			if (cb_isEnabled == null)
				cb_isEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnabled);
			return cb_isEnabled;
		}

		/// <summary>
		/// Returns the managed Enabled value, which JNI passes back to Java as a boolean.
		/// </summary>
		static bool n_IsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Enabled;
		}

		static Delegate cb_setEnabled_Z;
		static Delegate GetSetEnabled_ZHandler ()
		{
			if (cb_setEnabled_Z == null)
				cb_setEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnabled_Z);
			return cb_setEnabled_Z;
		}

		/// <summary>
		/// The Java boolean arrives as a C# bool and is written through the managed property.
		/// </summary>
		static void n_SetEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Enabled = p0;
		}

		static IntPtr id_isEnabled;
		static IntPtr id_setEnabled_Z;
		/// <summary>
		/// Enabled pairs Java's isEnabled ("()Z") with setEnabled ("(Z)V"); "Z" is the JNI code for
		/// boolean.
		/// </summary>
		public virtual unsafe bool Enabled {
			[Register ("isEnabled", "()Z", "GetIsEnabledHandler")]
			get {
				if (id_isEnabled == IntPtr.Zero)
					id_isEnabled = JNIEnv.GetMethodID (class_ref, "isEnabled", "()Z");
				try {
					// Uses CallBooleanMethod or CallNonvirtualBooleanMethod, chosen by the same
					// threshold test as every other accessor.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEnabled", "()Z"));
				} finally {
				}
			}
			[Register ("setEnabled", "(Z)V", "GetSetEnabledHandler")]
			set {
				if (id_setEnabled_Z == IntPtr.Zero)
					id_setEnabled_Z = JNIEnv.GetMethodID (class_ref, "setEnabled", "(Z)V");
				// The bool goes through a JValue so Java receives a boolean argument for
				// setEnabled.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setEnabled_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEnabled", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to getHeight, returning a double.
		/// </summary>
		static Delegate cb_getHeight;
		static Delegate GetGetHeightHandler ()
		{
			if (cb_getHeight == null)
				cb_getHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetHeight);
			return cb_getHeight;
		}

		/// <summary>
		/// Height is passed to Java as a double. JNI's double and C# double are both 64-bit IEEE
		/// values, so 1080.5 reads back as 1080.5.
		/// </summary>
		static double n_GetHeight (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Height;
		}

		static Delegate cb_setHeight_D;
		static Delegate GetSetHeight_DHandler ()
		{
			if (cb_setHeight_D == null)
				cb_setHeight_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetHeight_D);
			return cb_setHeight_D;
		}

		static void n_SetHeight_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Height = p0;
		}

		static IntPtr id_getHeight;
		static IntPtr id_setHeight_D;
		/// <summary>
		/// Height maps getHeight "()D" and setHeight "(D)V", where "D" is the JNI code for double.
		/// </summary>
		public virtual unsafe double Height {
			[Register ("getHeight", "()D", "GetGetHeightHandler")]
			get {
				if (id_getHeight == IntPtr.Zero)
					id_getHeight = JNIEnv.GetMethodID (class_ref, "getHeight", "()D");
				try {
					// CallDoubleMethod for the exact type; a subclass goes non-virtual to the
					// TrackHeaderBox implementation.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getHeight);
					else
						return JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHeight", "()D"));
				} finally {
				}
			}
			[Register ("setHeight", "(D)V", "GetSetHeightHandler")]
			set {
				if (id_setHeight_D == IntPtr.Zero)
					id_setHeight_D = JNIEnv.GetMethodID (class_ref, "setHeight", "(D)V");
				// The double is wrapped in a JValue so Java receives it as a double argument.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setHeight_D, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setHeight", "(D)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to isInMovie. InMovie, InPoster and InPreview each have their
		/// own handlers and IDs, because each maps a distinct pair of Java methods.
		/// </summary>
		static Delegate cb_isInMovie;
		static Delegate GetIsInMovieHandler ()
		{
			if (cb_isInMovie == null)
				cb_isInMovie = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInMovie);
			return cb_isInMovie;
		}

		/// <summary>
		/// Returns the managed InMovie value, so a subclass override answers Java.
		/// </summary>
		static bool n_IsInMovie (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InMovie;
		}

		static Delegate cb_setInMovie_Z;
		static Delegate GetSetInMovie_ZHandler ()
		{
			if (cb_setInMovie_Z == null)
				cb_setInMovie_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetInMovie_Z);
			return cb_setInMovie_Z;
		}

		static void n_SetInMovie_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.InMovie = p0;
		}

		/// <summary>
		/// IDs for isInMovie and setInMovie, filled on first use.
		/// </summary>
		static IntPtr id_isInMovie;
		static IntPtr id_setInMovie_Z;
		/// <summary>
		/// InMovie is a boolean flag with signatures "()Z" and "(Z)V". The getter follows the same
		/// is- naming as Enabled.
		/// </summary>
		public virtual unsafe bool InMovie {
			[Register ("isInMovie", "()Z", "GetIsInMovieHandler")]
			get {
				if (id_isInMovie == IntPtr.Zero)
					id_isInMovie = JNIEnv.GetMethodID (class_ref, "isInMovie", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isInMovie);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isInMovie", "()Z"));
				} finally {
				}
			}
			[Register ("setInMovie", "(Z)V", "GetSetInMovieHandler")]
			set {
				if (id_setInMovie_Z == IntPtr.Zero)
					id_setInMovie_Z = JNIEnv.GetMethodID (class_ref, "setInMovie", "(Z)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setInMovie_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInMovie", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to isInPoster, following the same lazy pattern as the other
		/// boolean flags.
		/// </summary>
		static Delegate cb_isInPoster;
		static Delegate GetIsInPosterHandler ()
		{
			if (cb_isInPoster == null)
				cb_isInPoster = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInPoster);
			return cb_isInPoster;
		}

		static bool n_IsInPoster (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InPoster;
		}

		static Delegate cb_setInPoster_Z;
		static Delegate GetSetInPoster_ZHandler ()
		{
			if (cb_setInPoster_Z == null)
				cb_setInPoster_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetInPoster_Z);
			return cb_setInPoster_Z;
		}

		static void n_SetInPoster_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.InPoster = p0;
		}

		static IntPtr id_isInPoster;
		static IntPtr id_setInPoster_Z;
		/// <summary>
		/// InPoster is a boolean flag whose reads and writes use the same threshold dispatch as
		/// InMovie.
		/// </summary>
		public virtual unsafe bool InPoster {
			[Register ("isInPoster", "()Z", "GetIsInPosterHandler")]
			get {
				if (id_isInPoster == IntPtr.Zero)
					id_isInPoster = JNIEnv.GetMethodID (class_ref, "isInPoster", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isInPoster);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isInPoster", "()Z"));
				} finally {
				}
			}
			[Register ("setInPoster", "(Z)V", "GetSetInPosterHandler")]
			set {
				if (id_setInPoster_Z == IntPtr.Zero)
					id_setInPoster_Z = JNIEnv.GetMethodID (class_ref, "setInPoster", "(Z)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setInPoster_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInPoster", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to isInPreview, the third of the boolean flags.
		/// </summary>
		static Delegate cb_isInPreview;
		static Delegate GetIsInPreviewHandler ()
		{
			if (cb_isInPreview == null)
				cb_isInPreview = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInPreview);
			return cb_isInPreview;
		}

		static bool n_IsInPreview (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InPreview;
		}

		static Delegate cb_setInPreview_Z;
		static Delegate GetSetInPreview_ZHandler ()
		{
			if (cb_setInPreview_Z == null)
				cb_setInPreview_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetInPreview_Z);
			return cb_setInPreview_Z;
		}

		static void n_SetInPreview_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.InPreview = p0;
		}

		static IntPtr id_isInPreview;
		static IntPtr id_setInPreview_Z;
		/// <summary>
		/// InPreview uses isInPreview "()Z" and setInPreview "(Z)V", with the same virtual or
		/// non-virtual choice as the other accessors.
		/// </summary>
		public virtual unsafe bool InPreview {
			[Register ("isInPreview", "()Z", "GetIsInPreviewHandler")]
			get {
				if (id_isInPreview == IntPtr.Zero)
					id_isInPreview = JNIEnv.GetMethodID (class_ref, "isInPreview", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isInPreview);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isInPreview", "()Z"));
				} finally {
				}
			}
			[Register ("setInPreview", "(Z)V", "GetSetInPreviewHandler")]
			set {
				if (id_setInPreview_Z == IntPtr.Zero)
					id_setInPreview_Z = JNIEnv.GetMethodID (class_ref, "setInPreview", "(Z)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setInPreview_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInPreview", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to getLayer, which returns a Java int.
		/// </summary>
		static Delegate cb_getLayer;
		static Delegate GetGetLayerHandler ()
		{
			if (cb_getLayer == null)
				cb_getLayer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLayer);
			return cb_getLayer;
		}

		static int n_GetLayer (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Layer;
		}

		static Delegate cb_setLayer_I;
		static Delegate GetSetLayer_IHandler ()
		{
			if (cb_setLayer_I == null)
				cb_setLayer_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLayer_I);
			return cb_setLayer_I;
		}

		/// <summary>
		/// The int arrives unchanged, so a negative layer such as -1 reaches the managed setter as
		/// -1.
		/// </summary>
		static void n_SetLayer_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Layer = p0;
		}

		static IntPtr id_getLayer;
		static IntPtr id_setLayer_I;
		/// <summary>
		/// Layer maps getLayer "()I" and setLayer "(I)V", both using Java's 32-bit int.
		/// </summary>
		public virtual unsafe int Layer {
			[Register ("getLayer", "()I", "GetGetLayerHandler")]
			get {
				if (id_getLayer == IntPtr.Zero)
					id_getLayer = JNIEnv.GetMethodID (class_ref, "getLayer", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getLayer);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLayer", "()I"));
				} finally {
				}
			}
			[Register ("setLayer", "(I)V", "GetSetLayerHandler")]
			set {
				if (id_setLayer_I == IntPtr.Zero)
					id_setLayer_I = JNIEnv.GetMethodID (class_ref, "setLayer", "(I)V");
				// The value is wrapped in a JValue for setLayer, following the same threshold
				// rule.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setLayer_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLayer", "(I)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to getMatrix, whose result is a reference to a Matrix object.
		/// </summary>
		static Delegate cb_getMatrix;
		static Delegate GetGetMatrixHandler ()
		{
			if (cb_getMatrix == null)
				cb_getMatrix = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMatrix);
			return cb_getMatrix;
		}

		/// <summary>
		/// ToLocalJniHandle turns the managed Matrix into a local JNI reference, which Java
		/// receives as the return value.
		/// </summary>
		static IntPtr n_GetMatrix (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Matrix);
		}

		static Delegate cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_;
		static Delegate GetSetMatrix_Lcom_googlecode_mp4parser_util_Matrix_Handler ()
		{
			if (cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ == null)
				cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMatrix_Lcom_googlecode_mp4parser_util_Matrix_);
			return cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_;
		}

		/// <summary>
		/// The Matrix argument belongs to the Java caller and is wrapped with DoNotTransfer before
		/// it is written through the managed property.
		/// </summary>
		static void n_SetMatrix_Lcom_googlecode_mp4parser_util_Matrix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The wrapper refers to the same Java Matrix object the caller passed.
			global::Com.Googlecode.Mp4parser.Util.Matrix p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Util.Matrix> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Matrix = p0;
		}

		static IntPtr id_getMatrix;
		static IntPtr id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_;
		/// <summary>
		/// Matrix properties use the full class path "Lcom/googlecode/mp4parser/util/Matrix;" in
		/// their JNI signatures, so the lookup finds only methods with exactly that parameter or
		/// return type.
		/// </summary>
		public virtual unsafe global::Com.Googlecode.Mp4parser.Util.Matrix Matrix {
			[Register ("getMatrix", "()Lcom/googlecode/mp4parser/util/Matrix;", "GetGetMatrixHandler")]
			get {
				if (id_getMatrix == IntPtr.Zero)
					id_getMatrix = JNIEnv.GetMethodID (class_ref, "getMatrix", "()Lcom/googlecode/mp4parser/util/Matrix;");
				try {
					// TransferLocalRef makes the returned Matrix wrapper own the local reference
					// from the call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Util.Matrix> (JNIEnv.CallObjectMethod  (Handle, id_getMatrix), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Util.Matrix> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMatrix", "()Lcom/googlecode/mp4parser/util/Matrix;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setMatrix", "(Lcom/googlecode/mp4parser/util/Matrix;)V", "GetSetMatrixHandler")]
			set {
				if (id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ == IntPtr.Zero)
					id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ = JNIEnv.GetMethodID (class_ref, "setMatrix", "(Lcom/googlecode/mp4parser/util/Matrix;)V");
				// The Matrix wrapper is passed to Java as a JValue holding its JNI reference.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMatrix", "(Lcom/googlecode/mp4parser/util/Matrix;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to getModificationTime. It works like CreationTime but with its
		/// own delegate and IDs, so the two Date properties are independent.
		/// </summary>
		static Delegate cb_getModificationTime;
		static Delegate GetGetModificationTimeHandler ()
		{
			if (cb_getModificationTime == null)
				cb_getModificationTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetModificationTime);
			return cb_getModificationTime;
		}

		static IntPtr n_GetModificationTime (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives a local reference to the Date behind the managed ModificationTime.
			return JNIEnv.ToLocalJniHandle (__this.ModificationTime);
		}

		static Delegate cb_setModificationTime_Ljava_util_Date_;
		static Delegate GetSetModificationTime_Ljava_util_Date_Handler ()
		{
			if (cb_setModificationTime_Ljava_util_Date_ == null)
				cb_setModificationTime_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetModificationTime_Ljava_util_Date_);
			return cb_setModificationTime_Ljava_util_Date_;
		}

		static void n_SetModificationTime_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Date p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ModificationTime = p0;
		}

		static IntPtr id_getModificationTime;
		static IntPtr id_setModificationTime_Ljava_util_Date_;
		/// <summary>
		/// ModificationTime maps getModificationTime and setModificationTime with java.util.Date
		/// signatures.
		/// </summary>
		public virtual unsafe global::Java.Util.Date ModificationTime {
			[Register ("getModificationTime", "()Ljava/util/Date;", "GetGetModificationTimeHandler")]
			get {
				if (id_getModificationTime == IntPtr.Zero)
					id_getModificationTime = JNIEnv.GetMethodID (class_ref, "getModificationTime", "()Ljava/util/Date;");
				try {
					// The returned Date wrapper takes ownership of the call's local reference
					// through TransferLocalRef.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getModificationTime), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getModificationTime", "()Ljava/util/Date;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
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
		/// Delegate for Java calls to getTrackId, which returns a long.
		/// </summary>
		static Delegate cb_getTrackId;
		static Delegate GetGetTrackIdHandler ()
		{
			if (cb_getTrackId == null)
				cb_getTrackId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTrackId);
			return cb_getTrackId;
		}

		static long n_GetTrackId (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TrackId;
		}

		static Delegate cb_setTrackId_J;
		static Delegate GetSetTrackId_JHandler ()
		{
			if (cb_setTrackId_J == null)
				cb_setTrackId_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetTrackId_J);
			return cb_setTrackId_J;
		}

		/// <summary>
		/// The incoming long keeps its full 64-bit width when it reaches the managed TrackId
		/// setter.
		/// </summary>
		static void n_SetTrackId_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TrackId = p0;
		}

		static IntPtr id_getTrackId;
		static IntPtr id_setTrackId_J;
		/// <summary>
		/// TrackId is a 64-bit long in both directions ("()J" and "(J)V"), not an int.
		/// </summary>
		public virtual unsafe long TrackId {
			[Register ("getTrackId", "()J", "GetGetTrackIdHandler")]
			get {
				if (id_getTrackId == IntPtr.Zero)
					id_getTrackId = JNIEnv.GetMethodID (class_ref, "getTrackId", "()J");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getTrackId);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackId", "()J"));
				} finally {
				}
			}
			[Register ("setTrackId", "(J)V", "GetSetTrackIdHandler")]
			set {
				if (id_setTrackId_J == IntPtr.Zero)
					id_setTrackId_J = JNIEnv.GetMethodID (class_ref, "setTrackId", "(J)V");
				// The long is wrapped in a JValue so Java's setTrackId receives a long argument.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setTrackId_J, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTrackId", "(J)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to getVolume, whose Func shape returns a float.
		/// </summary>
		static Delegate cb_getVolume;
		static Delegate GetGetVolumeHandler ()
		{
			if (cb_getVolume == null)
				cb_getVolume = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetVolume);
			return cb_getVolume;
		}

		/// <summary>
		/// Volume is passed to Java as a 32-bit float. C# float has the same width, so no widening
		/// or narrowing happens.
		/// </summary>
		static float n_GetVolume (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Volume;
		}

		static Delegate cb_setVolume_F;
		static Delegate GetSetVolume_FHandler ()
		{
			if (cb_setVolume_F == null)
				cb_setVolume_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetVolume_F);
			return cb_setVolume_F;
		}

		static void n_SetVolume_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Volume = p0;
		}

		static IntPtr id_getVolume;
		static IntPtr id_setVolume_F;
		/// <summary>
		/// Volume maps getVolume "()F" and setVolume "(F)V"; "F" is the JNI code for float.
		/// </summary>
		public virtual unsafe float Volume {
			[Register ("getVolume", "()F", "GetGetVolumeHandler")]
			get {
				if (id_getVolume == IntPtr.Zero)
					id_getVolume = JNIEnv.GetMethodID (class_ref, "getVolume", "()F");
				try {
					// CallFloatMethod or its non-virtual form, following the threshold rule.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod (Handle, id_getVolume);
					else
						return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVolume", "()F"));
				} finally {
				}
			}
			[Register ("setVolume", "(F)V", "GetSetVolumeHandler")]
			set {
				if (id_setVolume_F == IntPtr.Zero)
					id_setVolume_F = JNIEnv.GetMethodID (class_ref, "setVolume", "(F)V");
				// The float goes through a JValue for setVolume, so 0.5f reaches Java as 0.5f.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setVolume_F, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVolume", "(F)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to getWidth. It follows the same pattern as Height.
		/// </summary>
		static Delegate cb_getWidth;
		static Delegate GetGetWidthHandler ()
		{
			if (cb_getWidth == null)
				cb_getWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetWidth);
			return cb_getWidth;
		}

		static double n_GetWidth (IntPtr jnienv, IntPtr native__this)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Width;
		}

		static Delegate cb_setWidth_D;
		static Delegate GetSetWidth_DHandler ()
		{
			if (cb_setWidth_D == null)
				cb_setWidth_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetWidth_D);
			return cb_setWidth_D;
		}

		/// <summary>
		/// The incoming double is written through the managed Width property unchanged.
		/// </summary>
		static void n_SetWidth_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Width = p0;
		}

		static IntPtr id_getWidth;
		static IntPtr id_setWidth_D;
		/// <summary>
		/// Width maps getWidth "()D" and setWidth "(D)V", both 64-bit doubles like Height.
		/// </summary>
		public virtual unsafe double Width {
			[Register ("getWidth", "()D", "GetGetWidthHandler")]
			get {
				if (id_getWidth == IntPtr.Zero)
					id_getWidth = JNIEnv.GetMethodID (class_ref, "getWidth", "()D");
				try {
					// Uses CallDoubleMethod on the exact type and the non-virtual variant on a
					// subclass.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getWidth);
					else
						return JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWidth", "()D"));
				} finally {
				}
			}
			[Register ("setWidth", "(D)V", "GetSetWidthHandler")]
			set {
				if (id_setWidth_D == IntPtr.Zero)
					id_setWidth_D = JNIEnv.GetMethodID (class_ref, "setWidth", "(D)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setWidth_D, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWidth", "(D)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for Java calls to _parseDetails with a ByteBuffer. The handler forwards the
		/// call to the managed _parseDetails of the wrapper bound to the calling Java object.
		/// </summary>
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// The object and buffer references come from the Java caller and are wrapped with
		/// DoNotTransfer, so the caller keeps ownership of both.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// p0 refers to the Java ByteBuffer the caller passed, so any reads or position changes
			// made by _parseDetails act on that same buffer.
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to getContent with a ByteBuffer. The handler forwards the call
		/// to the managed GetContent of the bound wrapper.
		/// </summary>
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Both references belong to the Java caller and are wrapped without taking ownership.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Coremedia.Iso.Boxes.TrackHeaderBox __this = global::Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.TrackHeaderBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The wrapper points at the caller's own ByteBuffer, so content written through it
			// lands in the buffer the Java caller supplied.
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}
#pragma warning restore 0169
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
	}
}
