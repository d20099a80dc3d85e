/*
 * Binds a Java full-box class holding a list of Entry objects, each with an initial delay and a
 * rate as 64-bit values. Managed reads and writes of Entries, InitialDelay, Rate and ContentSize
 * go through JNI, caching each method ID on first use. Static n_ callbacks let Java reach managed
 * overrides of those members. Entries crosses the boundary as a java.util.List, converted to and
 * from an IList of Entry wrappers. Entry's one constructor in this code wraps a Java object that
 * already exists.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {
	[global::Android.Runtime.RegisterAttribute ("com/coremedia/iso/boxes/ProgressiveDownloadInformationBox", DoNotGenerateAcw=true)]
	public partial class ProgressiveDownloadInformationBox : global::Com.Googlecode.Mp4parser.AbstractFullBox {
		[global::Android.Runtime.RegisterAttribute ("com/coremedia/iso/boxes/ProgressiveDownloadInformationBox$Entry", DoNotGenerateAcw=true)]
		public partial class Entry : global::Java.Lang.Object {
			/// <summary>
			/// Entry caches its own Java class reference, separate from the outer box's; the $ in
			/// the name is the JNI form for a nested class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/coremedia/iso/boxes/ProgressiveDownloadInformationBox$Entry", ref java_class_handle);
				}
			}

			/// <summary>
			/// Wraps a Java Entry that already exists; transfer decides whether the wrapper owns
			/// the reference.
			/// </summary>
			protected Entry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor_JJ;

			/// <summary>
			/// These threshold members let InitialDelay and Rate choose a nonvirtual call on the
			/// Java Entry methods when the object is a managed subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Entry); }
			}

			static Delegate cb_getInitialDelay;
#pragma warning disable 0169
			static Delegate GetGetInitialDelayHandler ()
			{
				if (cb_getInitialDelay == null)
					cb_getInitialDelay = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetInitialDelay);
				return cb_getInitialDelay;
			}

			/// <summary>
			/// Bridge from Java's getInitialDelay: resolves the managed Entry for the reference and
			/// returns its InitialDelay as a jlong.
			/// </summary>
			static long n_GetInitialDelay (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.InitialDelay;
			}
#pragma warning restore 0169

			static Delegate cb_setInitialDelay_J;
#pragma warning disable 0169
			static Delegate GetSetInitialDelay_JHandler ()
			{
				if (cb_setInitialDelay_J == null)
					cb_setInitialDelay_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetInitialDelay_J);
				return cb_setInitialDelay_J;
			}

			/// <summary>
			/// Java passes the new delay as a plain long, so no conversion or reference cleanup is
			/// needed, unlike the string and list setters.
			/// </summary>
			static void n_SetInitialDelay_J (IntPtr jnienv, IntPtr native__this, long p0)
			{
				global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.InitialDelay = p0;
			}
#pragma warning restore 0169

			static IntPtr id_getInitialDelay;
			static IntPtr id_setInitialDelay_J;
			/// <summary>
			/// InitialDelay has no managed storage; every get or set is a JNI call on the Java
			/// Entry.
			/// </summary>
			public virtual unsafe long InitialDelay {
				[Register ("getInitialDelay", "()J", "GetGetInitialDelayHandler")]
				get {
					if (id_getInitialDelay == IntPtr.Zero)
						id_getInitialDelay = JNIEnv.GetMethodID (class_ref, "getInitialDelay", "()J");
					try {

						if (GetType () == ThresholdType)
							return JNIEnv.CallLongMethod  (Handle, id_getInitialDelay);
						else
							return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInitialDelay", "()J"));
					} finally {
					}
				}
				[Register ("setInitialDelay", "(J)V", "GetSetInitialDelayHandler")]
				set {
					if (id_setInitialDelay_J == IntPtr.Zero)
						id_setInitialDelay_J = JNIEnv.GetMethodID (class_ref, "setInitialDelay", "(J)V");
					// The long travels in a single JValue. For a subclass, the nonvirtual call
					// keeps Java from dispatching back into the managed override.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setInitialDelay_J, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInitialDelay", "(J)V"), new JValue (value));
				}
			}

			/// <summary>
			/// Rate mirrors InitialDelay: a cached delegate for Java's getRate and setRate calls
			/// into managed code, and a property that forwards to Java.
			/// </summary>
			static Delegate cb_getRate;
#pragma warning disable 0169
			static Delegate GetGetRateHandler ()
			{
				if (cb_getRate == null)
					cb_getRate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetRate);
				return cb_getRate;
			}

			static long n_GetRate (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Rate;
			}
#pragma warning restore 0169

			static Delegate cb_setRate_J;
#pragma warning disable 0169
			static Delegate GetSetRate_JHandler ()
			{
				if (cb_setRate_J == null)
					cb_setRate_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetRate_J);
				return cb_setRate_J;
			}

			static void n_SetRate_J (IntPtr jnienv, IntPtr native__this, long p0)
			{
				global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Rate = p0;
			}
#pragma warning restore 0169

			static IntPtr id_getRate;
			static IntPtr id_setRate_J;
			public virtual unsafe long Rate {
				[Register ("getRate", "()J", "GetGetRateHandler")]
				get {
					if (id_getRate == IntPtr.Zero)
						id_getRate = JNIEnv.GetMethodID (class_ref, "getRate", "()J");
					try {

						// For a plain Entry, GetType() equals typeof(Entry), so getRate is called
						// virtually through the cached id_getRate. For a subclass, the method ID
						// is fetched from ThresholdClass on every call rather than cached.
						if (GetType () == ThresholdType)
							return JNIEnv.CallLongMethod  (Handle, id_getRate);
						else
							return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRate", "()J"));
					} finally {
					}
				}
				[Register ("setRate", "(J)V", "GetSetRateHandler")]
				set {
					if (id_setRate_J == IntPtr.Zero)
						id_setRate_J = JNIEnv.GetMethodID (class_ref, "setRate", "(J)V");
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setRate_J, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRate", "(J)V"), new JValue (value));
				}
			}

		}

		/// <summary>
		/// The outer box's class reference, cached the same way as Entry's.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/ProgressiveDownloadInformationBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// Wraps an existing Java box; transfer says whether the wrapper owns the reference.
		/// </summary>
		protected ProgressiveDownloadInformationBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public ProgressiveDownloadInformationBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already bound, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created as its own Java peer class, looked up from
				// GetType().
				if (GetType () != typeof (ProgressiveDownloadInformationBox)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// For the exact type, the cached constructor ID allocates and initialises the Java
				// object, and the wrapper takes over the local reference.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Compared with GetType() by every accessor below to choose between a virtual and a
		/// nonvirtual JNI call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ProgressiveDownloadInformationBox); }
		}

		/// <summary>
		/// Delegate for Java's call into managed getContentSize, created once and reused.
		/// </summary>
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
			global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}
#pragma warning restore 0169

		static IntPtr id_getContentSize;
		/// <summary>
		/// ContentSize is read from Java's getContentSize on every access.
		/// </summary>
		protected override unsafe long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java's call into managed getEntries, created once and reused.
		/// </summary>
		static Delegate cb_getEntries;
#pragma warning disable 0169
		static Delegate GetGetEntriesHandler ()
		{
			if (cb_getEntries == null)
				cb_getEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEntries);
			return cb_getEntries;
		}

		/// <summary>
		/// Converts the managed Entries list into a new Java list local reference, which is
		/// returned to Java.
		/// </summary>
		static IntPtr n_GetEntries (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry>.ToLocalJniHandle (__this.Entries);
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
			global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry> p0 = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Entries = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getEntries;
		static IntPtr id_setEntries_Ljava_util_List_;
		/// <summary>
		/// Entries is exchanged with Java as a java.util.List, per the ()Ljava/util/List;
		/// signature.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry> Entries {
			[Register ("getEntries", "()Ljava/util/List;", "GetGetEntriesHandler")]
			get {
				if (id_getEntries == IntPtr.Zero)
					id_getEntries = JNIEnv.GetMethodID (class_ref, "getEntries", "()Ljava/util/List;");
				try {

					// FromJniHandle with TransferLocalRef builds the IList from the returned list
					// and takes over its local reference. The exact type uses the cached method
					// ID; a subclass takes the nonvirtual path.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getEntries), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setEntries", "(Ljava/util/List;)V", "GetSetEntriesHandler")]
			set {
				if (id_setEntries_Ljava_util_List_ == IntPtr.Zero)
					id_setEntries_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setEntries", "(Ljava/util/List;)V");
				// The managed list becomes a Java list local reference, passed as the one
				// argument.
				IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox.Entry>.ToLocalJniHandle (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setEntries_Ljava_util_List_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEntries", "(Ljava/util/List;)V"), new JValue (native_value));
			}
		}

		/// <summary>
		/// Java passes a ByteBuffer to _parseDetails through this delegate; it is created once and
		/// cached.
		/// </summary>
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer, because the Java caller still owns the ByteBuffer reference.
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}
#pragma warning restore 0169

		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Forwards the ByteBuffer to the managed GetContent; nothing is returned to Java.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ProgressiveDownloadInformationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}
#pragma warning restore 0169

		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
	}
}
