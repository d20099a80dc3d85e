/*
 * Exposes a Java track metadata object to C# by forwarding each property get and set, and Clone,
 * over JNI to the same-named Java methods of the single Java instance held in Handle. Each
 * accessor resolves its Java method id once, caches it in a static field, then calls either
 * virtually or, for managed subclasses, non-virtually against the Java base class. For calls going
 * the other way, each member has a handler factory named in its Register attribute and an n_
 * method that Java reaches on a managed subclass's peer; the n_ method finds the C# wrapper and
 * runs the C# property. Values are converted between JNI handles and managed types at each
 * crossing. Every static cache starts at zero or null and is filled lazily on first use.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring {
	/// <java-name>
	/// com/googlecode/mp4parser/authoring/TrackMetaData
	/// </java-name>
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/TrackMetaData", DoNotGenerateAcw=true)]
	public partial class TrackMetaData : global::Java.Lang.Object, global::Java.Lang.ICloneable {
		/// <summary>
		/// Receives the Java class reference that class_ref looks up; new hides the base class
		/// field of the same name, so this type keeps its own class handle rather than sharing the
		/// base one.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Cached JNI method id of the Java no-argument constructor, zero until the first direct
		/// construction of exactly this type.
		/// </summary>
		static IntPtr id_ctor;

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer says whether this
		/// wrapper now owns the passed reference and must release it, or only borrows it from the
		/// caller.
		/// </summary>
		protected TrackMetaData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/constructor[@name='TrackMetaData' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public TrackMetaData () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached to this wrapper, so no second
			// Java instance is created for it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java instance of the Java peer class registered for
				// its own runtime type, not a plain TrackMetaData, so that Java-side calls on
				// overridden methods reach the subclass's C# code.
				if (GetType () != typeof (TrackMetaData)) {
					// StartCreateInstance allocates the Java object and returns a local reference;
					// TransferLocalRef hands that reference to the wrapper, which takes it over
					// instead of leaving it for the caller to release.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// The Java constructor runs only in FinishCreateInstance, after SetHandle has
					// tied the handle to this wrapper, so a callback into C# during Java
					// construction already finds this instance.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

                // The constructor id is looked up once against class_ref and reused; a JNI method
                // id stays valid while its class remains loaded.
                if (id_ctor == IntPtr.Zero) {
                    id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
                }
                SetHandle(
					JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);

                // Same two-step order as the subclass path: attach the handle first, then run the
                // Java constructor with the cached id.
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
            } finally {
			}
		}

		/// <summary>
		/// Looks up the Java class by its slash-separated JNI name each time it is read, passing
		/// java_class_handle by reference so the result is stored there and later reads can reuse
		/// it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/TrackMetaData", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the base Java.Lang.Object which Java class marks the edge of this binding;
		/// accessors call non-virtually on this class when the instance is a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type paired with ThresholdClass; GetType() equals it only for plain
		/// TrackMetaData instances, never for a managed subclass, which is what each accessor
		/// tests.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TrackMetaData); }
		}


		/// <summary>
		/// Delegate for Java calls to getCreationTime, built on the first request and then reused
		/// for every later request.
		/// </summary>
		static Delegate cb_getCreationTime;
#pragma warning disable 0169
        /// <summary>
        /// Named in the getter's Register attribute, this factory is how the runtime finds the
        /// callback to register for a managed subclass's Java peer; JNINativeWrapper.CreateDelegate
        /// wraps n_GetCreationTime so it can be entered from Java.
        /// </summary>
        static Delegate GetGetCreationTimeHandler() {
            if (cb_getCreationTime == null) {
                cb_getCreationTime = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetCreationTime);
            }

            return cb_getCreationTime;
        }

        /// <summary>
        /// Entered from Java with the JNI environment and the Java object; GetObject with
        /// DoNotTransfer finds the C# wrapper without taking over the reference Java still owns,
        /// then reads the virtual property so a C# override takes effect.
        /// </summary>
        static IntPtr n_GetCreationTime(IntPtr jnienv, IntPtr native__this) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle turns the returned Date wrapper into a new local reference for Java
            // to receive as the method result.
            return JNIEnv.ToLocalJniHandle(__this.CreationTime);
        }
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Counterpart factory for setCreationTime; its delegate is cached in
		/// cb_setCreationTime_Ljava_util_Date_, declared with the property below.
		/// </summary>
		static Delegate GetSetCreationTime_Ljava_util_Date_Handler ()
		{
			if (cb_setCreationTime_Ljava_util_Date_ == null)
				cb_setCreationTime_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCreationTime_Ljava_util_Date_);
			return cb_setCreationTime_Ljava_util_Date_;
		}

        static void n_SetCreationTime_Ljava_util_Date_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Date argument is borrowed from Java only for this call, so DoNotTransfer leaves
            // its reference with the Java caller.
            Java.Util.Date p0 = Java.Lang.Object.GetObject<Java.Util.Date>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CreationTime = p0;
        }
#pragma warning restore 0169

		/// <summary>
		/// Method ids for getCreationTime and setCreationTime, each zero until its accessor first
		/// runs.
		/// </summary>
		static IntPtr id_getCreationTime;
		static IntPtr id_setCreationTime_Ljava_util_Date_;
		static Delegate cb_setCreationTime_Ljava_util_Date_;
		/// <summary>
		/// Reads and writes the Java object's creation time as a java.util.Date wrapper; both
		/// accessors go through Handle to the Java getter and setter.
		/// </summary>
		public virtual unsafe global::Java.Util.Date CreationTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/method[@name='getCreationTime' and count(parameter)=0]"
			[Register ("getCreationTime", "()Ljava/util/Date;", "GetGetCreationTimeHandler")]
			get {
				// The first get pays for GetMethodID against class_ref; later gets reuse the
				// cached id.
				if (id_getCreationTime == IntPtr.Zero)
					id_getCreationTime = JNIEnv.GetMethodID (class_ref, "getCreationTime", "()Ljava/util/Date;");

				try {

					// Plain instances call virtually. For a subclass the call is non-virtual on
					// ThresholdClass, so it runs the Java TrackMetaData body even when the
					// subclass's Java peer overrides getCreationTime and routes back into C#;
					// otherwise base.CreationTime inside a C# override would call itself forever.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getCreationTime), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCreationTime", "()Ljava/util/Date;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Descriptor (Ljava/util/Date;)V means one java.util.Date parameter and no return
			// value.
			[Register ("setCreationTime", "(Ljava/util/Date;)V", "GetSetCreationTime_Ljava_util_Date_Handler")]
			set {
				if (id_setCreationTime_Ljava_util_Date_ == IntPtr.Zero)
					id_setCreationTime_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "setCreationTime", "(Ljava/util/Date;)V");
				try {
					// One JValue slot per Java parameter, allocated on the stack for the length of
					// the call; a JValue built from the Date carries that object's Java handle.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Same dispatch rule as the getter: virtual for plain instances, non-virtual
					// on ThresholdClass for subclasses.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setCreationTime_Ljava_util_Date_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCreationTime", "(Ljava/util/Date;)V"), __args);
				} finally {
				}
			}
		}


		/// <summary>
		/// Delegate for Java calls to getGroup, created once by GetGetGroupHandler.
		/// </summary>
		static Delegate cb_getGroup;
#pragma warning disable 0169
        static Delegate GetGetGroupHandler() {
            if (cb_getGroup == null) {
                cb_getGroup = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetGroup);
            }

            return cb_getGroup;
        }

        /// <summary>
        /// The int passes straight through; primitive values need no handle conversion in either
        /// direction.
        /// </summary>
        static int n_GetGroup(IntPtr jnienv, IntPtr native__this) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Group;
        }
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetGroup_IHandler ()
		{
			if (cb_setGroup_I == null)
				cb_setGroup_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetGroup_I);
			return cb_setGroup_I;
		}

        static void n_SetGroup_I(IntPtr jnienv, IntPtr native__this, int p0) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Group = p0;
        }
#pragma warning restore 0169

		static IntPtr id_getGroup;
		static IntPtr id_setGroup_I;
		static Delegate cb_setGroup_I;
		public virtual unsafe int Group {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/method[@name='getGroup' and count(parameter)=0]"
			[Register ("getGroup", "()I", "GetGetGroupHandler")]
			get {
				if (id_getGroup == IntPtr.Zero)
					id_getGroup = JNIEnv.GetMethodID (class_ref, "getGroup", "()I");

				try {

					// Same virtual versus non-virtual choice as CreationTime, using CallIntMethod
					// so the Java int comes back unboxed.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getGroup);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGroup", "()I"));
				} finally {
				}
			}
			[Register ("setGroup", "(I)V", "GetSetGroup_IHandler")]
			set {
				if (id_setGroup_I == IntPtr.Zero)
					id_setGroup_I = JNIEnv.GetMethodID (class_ref, "setGroup", "(I)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// A JValue built from an int holds the value itself, not a reference, so
					// nothing needs releasing after the call.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setGroup_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGroup", "(I)V"), __args);
				} finally {
				}
			}
		}


		/// <summary>
		/// Delegate for Java calls to getHeight, created once by GetGetHeightHandler.
		/// </summary>
		static Delegate cb_getHeight;
#pragma warning disable 0169
        static Delegate GetGetHeightHandler() {
            if (cb_getHeight == null) {
                cb_getHeight = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, double>)n_GetHeight);
            }

            return cb_getHeight;
        }

        /// <summary>
        /// Doubles cross JNI unchanged as Java's 64-bit double, descriptor D.
        /// </summary>
        static double n_GetHeight(IntPtr jnienv, IntPtr native__this) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Height;
        }
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetHeight_DHandler ()
		{
			if (cb_setHeight_D == null)
				cb_setHeight_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetHeight_D);
			return cb_setHeight_D;
		}

        /// <summary>
        /// The double parameter arrives by value from Java and is assigned through the virtual
        /// property, so a C# override of the setter runs.
        /// </summary>
        static void n_SetHeight_D(IntPtr jnienv, IntPtr native__this, double p0) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Height = p0;
        }
#pragma warning restore 0169

		static IntPtr id_getHeight;
		static IntPtr id_setHeight_D;
		static Delegate cb_setHeight_D;
		/// <summary>
		/// Java double property read with ()D and written with (D)V.
		/// </summary>
		public virtual unsafe double Height {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/method[@name='getHeight' and count(parameter)=0]"
			[Register ("getHeight", "()D", "GetGetHeightHandler")]
			get {
				if (id_getHeight == IntPtr.Zero)
					id_getHeight = JNIEnv.GetMethodID (class_ref, "getHeight", "()D");

				try {

					// For a subclass the method id is resolved against ThresholdClass at call time
					// rather than taken from id_getHeight.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod  (Handle, id_getHeight);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHeight", "()D"));
				} finally {
				}
			}
			[Register ("setHeight", "(D)V", "GetSetHeight_DHandler")]
			set {
				if (id_setHeight_D == IntPtr.Zero)
					id_setHeight_D = JNIEnv.GetMethodID (class_ref, "setHeight", "(D)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Setter dispatch follows the same rule, passing the single double in the
					// JValue slot.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setHeight_D, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setHeight", "(D)V"), __args);
				} finally {
				}
			}
		}


		/// <summary>
		/// Delegate for Java calls to getLanguage, created once by GetGetLanguageHandler.
		/// </summary>
		static Delegate cb_getLanguage;
#pragma warning disable 0169
        static Delegate GetGetLanguageHandler() {
            if (cb_getLanguage == null) {
                cb_getLanguage = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetLanguage);
            }

            return cb_getLanguage;
        }

        static IntPtr n_GetLanguage(IntPtr jnienv, IntPtr native__this) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString builds a new Java string from the C# string and returns a local reference
            // that Java receives as the result.
            return JNIEnv.NewString(__this.Language);
        }
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetLanguage_Ljava_lang_String_Handler ()
		{
			if (cb_setLanguage_Ljava_lang_String_ == null)
				cb_setLanguage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLanguage_Ljava_lang_String_);
			return cb_setLanguage_Ljava_lang_String_;
		}

        static void n_SetLanguage_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetString with DoNotTransfer copies the Java characters into a C# string and leaves
            // the reference with Java.
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Language = p0;
        }
#pragma warning restore 0169

		static IntPtr id_getLanguage;
		static IntPtr id_setLanguage_Ljava_lang_String_;
		static Delegate cb_setLanguage_Ljava_lang_String_;
		/// <summary>
		/// Java String property seen as a C# string; unlike the object properties, values are
		/// copied between the two string types on every crossing.
		/// </summary>
		public virtual unsafe string Language {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/method[@name='getLanguage' and count(parameter)=0]"
			[Register ("getLanguage", "()Ljava/lang/String;", "GetGetLanguageHandler")]
			get {
				if (id_getLanguage == IntPtr.Zero)
					id_getLanguage = JNIEnv.GetMethodID (class_ref, "getLanguage", "()Ljava/lang/String;");

				try {

					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getLanguage), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLanguage", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setLanguage", "(Ljava/lang/String;)V", "GetSetLanguage_Ljava_lang_String_Handler")]
			set {
				if (id_setLanguage_Ljava_lang_String_ == IntPtr.Zero)
					id_setLanguage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLanguage", "(Ljava/lang/String;)V");
				// A C# string has no Java handle of its own, so a Java string is created before
				// the call; it is made outside try, so finally only deletes a reference that was
				// actually created.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setLanguage_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLanguage", "(Ljava/lang/String;)V"), __args);
				} finally {
					// Deleting the local reference after the call stops repeated sets from piling
					// up local references; the Java side keeps its own reference if it stores the
					// string.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}


		/// <summary>
		/// Delegate for Java calls to getLayer, created once by GetGetLayerHandler.
		/// </summary>
		static Delegate cb_getLayer;
#pragma warning disable 0169
        static Delegate GetGetLayerHandler() {
            if (cb_getLayer == null) {
                cb_getLayer = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetLayer);
            }

            return cb_getLayer;
        }

        /// <summary>
        /// Returns the int from the C# property to Java unchanged.
        /// </summary>
        static int n_GetLayer(IntPtr jnienv, IntPtr native__this) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Layer;
        }
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetLayer_IHandler ()
		{
			if (cb_setLayer_I == null)
				cb_setLayer_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLayer_I);
			return cb_setLayer_I;
		}

        static void n_SetLayer_I(IntPtr jnienv, IntPtr native__this, int p0) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Layer = p0;
        }
#pragma warning restore 0169

		static IntPtr id_getLayer;
		static IntPtr id_setLayer_I;
		static Delegate cb_setLayer_I;
		public virtual unsafe int Layer {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/method[@name='getLayer' and count(parameter)=0]"
			[Register ("getLayer", "()I", "GetGetLayerHandler")]
			get {
				if (id_getLayer == IntPtr.Zero)
					id_getLayer = JNIEnv.GetMethodID (class_ref, "getLayer", "()I");

				try {

					// Virtual call for plain instances, non-virtual on ThresholdClass for
					// subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getLayer);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLayer", "()I"));
				} finally {
				}
			}
			[Register ("setLayer", "(I)V", "GetSetLayer_IHandler")]
			set {
				if (id_setLayer_I == IntPtr.Zero)
					id_setLayer_I = JNIEnv.GetMethodID (class_ref, "setLayer", "(I)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Setter dispatch with the int carried by value in a single JValue.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setLayer_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLayer", "(I)V"), __args);
				} finally {
				}
			}
		}


		/// <summary>
		/// Delegate for Java calls to getMatrix, created once by GetGetMatrixHandler.
		/// </summary>
		static Delegate cb_getMatrix;
#pragma warning disable 0169
        static Delegate GetGetMatrixHandler() {
            if (cb_getMatrix == null) {
                cb_getMatrix = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetMatrix);
            }

            return cb_getMatrix;
        }

        static IntPtr n_GetMatrix(IntPtr jnienv, IntPtr native__this) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Matrix wrapper's Java object goes back to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle(__this.Matrix);
        }
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetMatrix_Lcom_googlecode_mp4parser_util_Matrix_Handler ()
		{
			if (cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ == null)
				cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMatrix_Lcom_googlecode_mp4parser_util_Matrix_);
			return cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_;
		}

        static void n_SetMatrix_Lcom_googlecode_mp4parser_util_Matrix_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the Java Matrix argument as a C# Matrix, borrowing its reference for this call
            // only.
            Com.Googlecode.Mp4parser.Util.Matrix p0 = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Util.Matrix>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Matrix = p0;
        }
#pragma warning restore 0169

		static IntPtr id_getMatrix;
		static IntPtr id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_;
		static Delegate cb_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_;
		/// <summary>
		/// Matrix is another wrapped Java type; the getter turns the returned handle into a Matrix
		/// wrapper and the setter passes the wrapper's Java handle.
		/// </summary>
		public virtual unsafe global::Com.Googlecode.Mp4parser.Util.Matrix Matrix {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/method[@name='getMatrix' and count(parameter)=0]"
			[Register ("getMatrix", "()Lcom/googlecode/mp4parser/util/Matrix;", "GetGetMatrixHandler")]
			get {
				if (id_getMatrix == IntPtr.Zero)
					id_getMatrix = JNIEnv.GetMethodID (class_ref, "getMatrix", "()Lcom/googlecode/mp4parser/util/Matrix;");

				try {

					// TransferLocalRef lets GetObject take over the local reference returned by
					// getMatrix so it is released rather than left behind.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Util.Matrix> (JNIEnv.CallObjectMethod  (Handle, id_getMatrix), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Util.Matrix> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMatrix", "()Lcom/googlecode/mp4parser/util/Matrix;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setMatrix", "(Lcom/googlecode/mp4parser/util/Matrix;)V", "GetSetMatrix_Lcom_googlecode_mp4parser_util_Matrix_Handler")]
			set {
				if (id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ == IntPtr.Zero)
					id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_ = JNIEnv.GetMethodID (class_ref, "setMatrix", "(Lcom/googlecode/mp4parser/util/Matrix;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// The JValue takes the Java handle of the Matrix wrapper passed in.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setMatrix_Lcom_googlecode_mp4parser_util_Matrix_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMatrix", "(Lcom/googlecode/mp4parser/util/Matrix;)V"), __args);
				} finally {
				}
			}
		}


		/// <summary>
		/// Delegate for Java calls to getModificationTime, created once by
		/// GetGetModificationTimeHandler.
		/// </summary>
		static Delegate cb_getModificationTime;
#pragma warning disable 0169
        static Delegate GetGetModificationTimeHandler() {
            if (cb_getModificationTime == null) {
                cb_getModificationTime = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetModificationTime);
            }

            return cb_getModificationTime;
        }

        /// <summary>
        /// Same shape as n_GetCreationTime: find the wrapper, read the virtual property, return a
        /// new local reference.
        /// </summary>
        static IntPtr n_GetModificationTime(IntPtr jnienv, IntPtr native__this) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.ModificationTime);
        }
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetModificationTime_Ljava_util_Date_Handler ()
		{
			if (cb_setModificationTime_Ljava_util_Date_ == null)
				cb_setModificationTime_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetModificationTime_Ljava_util_Date_);
			return cb_setModificationTime_Ljava_util_Date_;
		}

        static void n_SetModificationTime_Ljava_util_Date_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Date argument is borrowed from Java, so its reference stays with the caller.
            Java.Util.Date p0 = Java.Lang.Object.GetObject<Java.Util.Date>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.ModificationTime = p0;
        }
#pragma warning restore 0169

		static IntPtr id_getModificationTime;
		static IntPtr id_setModificationTime_Ljava_util_Date_;
		static Delegate cb_setModificationTime_Ljava_util_Date_;
		/// <summary>
		/// Java modification time as a java.util.Date wrapper, handled exactly like CreationTime
		/// with its own cached method ids.
		/// </summary>
		public virtual unsafe global::Java.Util.Date ModificationTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/method[@name='getModificationTime' and count(parameter)=0]"
			[Register ("getModificationTime", "()Ljava/util/Date;", "GetGetModificationTimeHandler")]
			get {
				if (id_getModificationTime == IntPtr.Zero)
					id_getModificationTime = JNIEnv.GetMethodID (class_ref, "getModificationTime", "()Ljava/util/Date;");

				try {

					// For a subclass, non-virtual dispatch on ThresholdClass keeps a C# override's
					// base call from looping back through Java.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getModificationTime), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getModificationTime", "()Ljava/util/Date;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setModificationTime", "(Ljava/util/Date;)V", "GetSetModificationTime_Ljava_util_Date_Handler")]
			set {
				if (id_setModificationTime_Ljava_util_Date_ == IntPtr.Zero)
					id_setModificationTime_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "setModificationTime", "(Ljava/util/Date;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Setter dispatch follows the same virtual versus non-virtual rule.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setModificationTime_Ljava_util_Date_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setModificationTime", "(Ljava/util/Date;)V"), __args);
				} finally {
				}
			}
		}


		/// <summary>
		/// Delegate for Java calls to getTimescale, created once by GetGetTimescaleHandler.
		/// </summary>
		static Delegate cb_getTimescale;
#pragma warning disable 0169
        static Delegate GetGetTimescaleHandler() {
            if (cb_getTimescale == null) {
                cb_getTimescale = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>)n_GetTimescale);
            }

            return cb_getTimescale;
        }

        /// <summary>
        /// C# long and Java long, descriptor J, are both 64-bit, so values cross unchanged.
        /// </summary>
        static long n_GetTimescale(IntPtr jnienv, IntPtr native__this) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Timescale;
        }
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetTimescale_JHandler ()
		{
			if (cb_setTimescale_J == null)
				cb_setTimescale_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetTimescale_J);
			return cb_setTimescale_J;
		}

        static void n_SetTimescale_J(IntPtr jnienv, IntPtr native__this, long p0) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Timescale = p0;
        }
#pragma warning restore 0169

		static IntPtr id_getTimescale;
		static IntPtr id_setTimescale_J;
		static Delegate cb_setTimescale_J;
		/// <summary>
		/// Java long property read with ()J and written with (J)V.
		/// </summary>
		public virtual unsafe long Timescale {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/method[@name='getTimescale' and count(parameter)=0]"
			[Register ("getTimescale", "()J", "GetGetTimescaleHandler")]
			get {
				if (id_getTimescale == IntPtr.Zero)
					id_getTimescale = JNIEnv.GetMethodID (class_ref, "getTimescale", "()J");

				try {

					// CallLongMethod returns the Java long directly; no handle is involved.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getTimescale);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimescale", "()J"));
				} finally {
				}
			}
			[Register ("setTimescale", "(J)V", "GetSetTimescale_JHandler")]
			set {
				if (id_setTimescale_J == IntPtr.Zero)
					id_setTimescale_J = JNIEnv.GetMethodID (class_ref, "setTimescale", "(J)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// The long is stored by value in the JValue slot.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTimescale_J, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTimescale", "(J)V"), __args);
				} finally {
				}
			}
		}


		/// <summary>
		/// Delegate for Java calls to getTrackId, created once by GetGetTrackIdHandler.
		/// </summary>
		static Delegate cb_getTrackId;
#pragma warning disable 0169
        static Delegate GetGetTrackIdHandler() {
            if (cb_getTrackId == null) {
                cb_getTrackId = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>)n_GetTrackId);
            }

            return cb_getTrackId;
        }

        /// <summary>
        /// Returns the long from the C# property to Java unchanged.
        /// </summary>
        static long n_GetTrackId(IntPtr jnienv, IntPtr native__this) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.TrackId;
        }
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetTrackId_JHandler ()
		{
			if (cb_setTrackId_J == null)
				cb_setTrackId_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetTrackId_J);
			return cb_setTrackId_J;
		}

        static void n_SetTrackId_J(IntPtr jnienv, IntPtr native__this, long p0) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.TrackId = p0;
        }
#pragma warning restore 0169

		static IntPtr id_getTrackId;
		static IntPtr id_setTrackId_J;
		static Delegate cb_setTrackId_J;
		/// <summary>
		/// Java long property read with ()J and written with (J)V, following the same pattern as
		/// Timescale.
		/// </summary>
		public virtual unsafe long TrackId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/method[@name='getTrackId' and count(parameter)=0]"
			[Register ("getTrackId", "()J", "GetGetTrackIdHandler")]
			get {
				if (id_getTrackId == IntPtr.Zero)
					id_getTrackId = JNIEnv.GetMethodID (class_ref, "getTrackId", "()J");

				try {

					// Virtual call for plain instances, non-virtual on ThresholdClass for
					// subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getTrackId);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackId", "()J"));
				} finally {
				}
			}
			[Register ("setTrackId", "(J)V", "GetSetTrackId_JHandler")]
			set {
				if (id_setTrackId_J == IntPtr.Zero)
					id_setTrackId_J = JNIEnv.GetMethodID (class_ref, "setTrackId", "(J)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Setter dispatch with the long carried by value.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTrackId_J, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTrackId", "(J)V"), __args);
				} finally {
				}
			}
		}


		/// <summary>
		/// Delegate for Java calls to getVolume, created once by GetGetVolumeHandler.
		/// </summary>
		static Delegate cb_getVolume;
#pragma warning disable 0169
        static Delegate GetGetVolumeHandler() {
            if (cb_getVolume == null) {
                cb_getVolume = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, float>)n_GetVolume);
            }

            return cb_getVolume;
        }

        /// <summary>
        /// C# float matches Java's 32-bit float, descriptor F, so the value passes unchanged.
        /// </summary>
        static float n_GetVolume(IntPtr jnienv, IntPtr native__this) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Volume;
        }
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetVolume_FHandler ()
		{
			if (cb_setVolume_F == null)
				cb_setVolume_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetVolume_F);
			return cb_setVolume_F;
		}

        static void n_SetVolume_F(IntPtr jnienv, IntPtr native__this, float p0) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Volume = p0;
        }
#pragma warning restore 0169

		static IntPtr id_getVolume;
		static IntPtr id_setVolume_F;
		static Delegate cb_setVolume_F;
		/// <summary>
		/// Java float property read with ()F and written with (F)V.
		/// </summary>
		public virtual unsafe float Volume {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/method[@name='getVolume' and count(parameter)=0]"
			[Register ("getVolume", "()F", "GetGetVolumeHandler")]
			get {
				if (id_getVolume == IntPtr.Zero)
					id_getVolume = JNIEnv.GetMethodID (class_ref, "getVolume", "()F");

				try {

					// CallFloatMethod returns the Java float directly; subclasses go through the
					// non-virtual branch.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_getVolume);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVolume", "()F"));
				} finally {
				}
			}
			[Register ("setVolume", "(F)V", "GetSetVolume_FHandler")]
			set {
				if (id_setVolume_F == IntPtr.Zero)
					id_setVolume_F = JNIEnv.GetMethodID (class_ref, "setVolume", "(F)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Setter dispatch with the float carried by value in the single JValue.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setVolume_F, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVolume", "(F)V"), __args);
				} finally {
				}
			}
		}


		/// <summary>
		/// Delegate for Java calls to getWidth, created once by GetGetWidthHandler.
		/// </summary>
		static Delegate cb_getWidth;
#pragma warning disable 0169
        static Delegate GetGetWidthHandler() {
            if (cb_getWidth == null) {
                cb_getWidth = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, double>)n_GetWidth);
            }

            return cb_getWidth;
        }

        /// <summary>
        /// Returns the double from the C# property to Java unchanged.
        /// </summary>
        static double n_GetWidth(IntPtr jnienv, IntPtr native__this) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Width;
        }
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetWidth_DHandler ()
		{
			if (cb_setWidth_D == null)
				cb_setWidth_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetWidth_D);
			return cb_setWidth_D;
		}

        static void n_SetWidth_D(IntPtr jnienv, IntPtr native__this, double p0) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Width = p0;
        }
#pragma warning restore 0169

		static IntPtr id_getWidth;
		static IntPtr id_setWidth_D;
		static Delegate cb_setWidth_D;
		/// <summary>
		/// Java double property read with ()D and written with (D)V, paired with Height.
		/// </summary>
		public virtual unsafe double Width {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/method[@name='getWidth' and count(parameter)=0]"
			[Register ("getWidth", "()D", "GetGetWidthHandler")]
			get {
				if (id_getWidth == IntPtr.Zero)
					id_getWidth = JNIEnv.GetMethodID (class_ref, "getWidth", "()D");

				try {

					// Same dispatch choice as Height, resolving the id against ThresholdClass for
					// subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod  (Handle, id_getWidth);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWidth", "()D"));
				} finally {
				}
			}
			[Register ("setWidth", "(D)V", "GetSetWidth_DHandler")]
			set {
				if (id_setWidth_D == IntPtr.Zero)
					id_setWidth_D = JNIEnv.GetMethodID (class_ref, "setWidth", "(D)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Setter dispatch with the double carried by value.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setWidth_D, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWidth", "(D)V"), __args);
				} finally {
				}
			}
		}


		/// <summary>
		/// Delegate for Java calls to clone, created once by GetCloneHandler.
		/// </summary>
		static Delegate cb_clone;
#pragma warning disable 0169
        static Delegate GetCloneHandler() {
            if (cb_clone == null) {
                cb_clone = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Clone);
            }

            return cb_clone;
        }

        /// <summary>
        /// Lets a Java call to clone on a subclass peer reach a C# override of Clone; the result
        /// goes back to Java as a new local reference.
        /// </summary>
        static IntPtr n_Clone(IntPtr jnienv, IntPtr native__this) {
            Com.Googlecode.Mp4parser.Authoring.TrackMetaData __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.TrackMetaData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.Clone());
        }
#pragma warning restore 0169

		/// <summary>
		/// Cached id of Java clone. Clone returns whatever Java's clone produces, typed only as
		/// Java.Lang.Object.
		/// </summary>
		static IntPtr id_clone;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='TrackMetaData']/method[@name='clone' and count(parameter)=0]"
		[Register ("clone", "()Ljava/lang/Object;", "GetCloneHandler")]
		public virtual unsafe global::Java.Lang.Object Clone ()
		{
			if (id_clone == IntPtr.Zero)
				id_clone = JNIEnv.GetMethodID (class_ref, "clone", "()Ljava/lang/Object;");

			try {

				// Descriptor ()Ljava/lang/Object; returns an object reference; TransferLocalRef
				// lets the resulting wrapper take over that local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_clone), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clone", "()Ljava/lang/Object;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
