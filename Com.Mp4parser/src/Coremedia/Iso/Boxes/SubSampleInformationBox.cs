/*
 * Exposes a Java sub-sample information box and its two nested entry types to C# through JNI, with
 * each C# instance holding a handle to a Java peer. Property getters and setters look up Java
 * method IDs on first use, cache them in static fields, and call into Java. The static n_ methods
 * run the other way: Java calls them, and they forward to the C# members, so a managed subclass
 * can override them. SubSampleInformationBox holds a list of SubSampleEntry objects, and each
 * SubSampleEntry holds a list of SubsampleEntry objects carrying size, priority, discardable and
 * reserved values. Every property call goes through Handle, so it relies on the peer attached by a
 * constructor.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SubSampleInformationBox']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/SubSampleInformationBox", DoNotGenerateAcw=true)]
	public partial class SubSampleInformationBox : global::Com.Googlecode.Mp4parser.AbstractFullBox {
		/// <summary>
		/// Cache for the Java class reference, filled by the first read of class_ref and reused by
		/// every later read.
		/// </summary>
		internal  new static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class by its JNI name through JNIEnv.FindClass, which stores the
		/// result in java_class_handle so the lookup runs once. Every method ID lookup in this
		/// class starts from this reference.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/SubSampleInformationBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// Works with ThresholdType to choose the dispatch. When the runtime type equals
		/// ThresholdType, calls go virtual; otherwise they go non-virtual against this Java class.
		/// This lets a managed subclass override that calls base reach the Java implementation
		/// instead of re-entering itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SubSampleInformationBox); }
		}

		/// <summary>
		/// Wraps an existing Java object. transfer decides whether this wrapper takes over the
		/// passed reference or leaves it with the caller.
		/// </summary>
		protected SubSampleInformationBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Java constructor ID for "()V". It is looked up on the first construction of an exact
		/// SubSampleInformationBox and reused after that.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SubSampleInformationBox']/constructor[@name='SubSampleInformationBox' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SubSampleInformationBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a peer was already attached during base construction, so no
			// second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java instance is created from the subclass type, so
				// the subclass's own Java peer class is instantiated rather than the bound class.
				if (GetType () != typeof (SubSampleInformationBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Exact-type path: the constructor ID is cached once, then the object is created
				// from class_ref. TransferLocalRef hands the new local reference to this wrapper,
				// which owns it from then on.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Holds the callback delegate so the same instance is handed out on every request for it.
		/// </summary>
		static Delegate cb_getContentSize;
		static IntPtr id_getContentSize;
#pragma warning disable 0169
		/// <summary>
		/// This method is named in the Register attribute on ContentSize. It builds the delegate
		/// wrapping n_GetContentSize only on the first call and returns the cached one afterwards.
		/// </summary>
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Entry point that Java invokes. It maps native__this to the managed object without taking
		/// over the reference, then returns the managed ContentSize, so a subclass override answers
		/// the Java call.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the Java getContentSize, whose "()J" signature returns a Java long, mapped to a C#
		/// long. Only a getter is bound.
		/// </summary>
		protected override unsafe long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				// The method ID is cached on first use. The non-virtual branch below instead looks
				// up an ID from ThresholdClass on every call.
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					// Example: for an exact SubSampleInformationBox, GetType() equals
					// typeof(SubSampleInformationBox), so the call is virtual. For a subclass
					// MyBox, it is non-virtual on this Java class.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback caches for the Java list getter and setter, each filled lazily by its handler
		/// method below.
		/// </summary>
		static Delegate cb_getEntries;
		static Delegate cb_setEntries_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_GetEntries once, so Java can reach an overridden managed
		/// Entries getter.
		/// </summary>
		static Delegate GetGetEntriesHandler ()
		{
			if (cb_getEntries == null)
				cb_getEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEntries);
			return cb_getEntries;
		}

		/// <summary>
		/// Reads the managed Entries list, converts it to a new local Java list reference, and
		/// returns that reference to the Java caller.
		/// </summary>
		static IntPtr n_GetEntries (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry>.ToLocalJniHandle (__this.Entries);
		}

		/// <summary>
		/// Builds the delegate for n_SetEntries_Ljava_util_List_ on first call and returns the
		/// cached delegate afterwards.
		/// </summary>
		private static Delegate GetSetEntries_Ljava_util_List_Handler ()
		{
			if (cb_setEntries_Ljava_util_List_ == null)
				cb_setEntries_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEntries_Ljava_util_List_);
			return cb_setEntries_Ljava_util_List_;
		}

		/// <summary>
		/// Wraps the incoming Java list in a JavaList without taking over its reference, then
		/// assigns it through the managed Entries setter.
		/// </summary>
		private static void n_SetEntries_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry> p0 = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Entries = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getEntries;
		static IntPtr id_setEntries_Ljava_util_List_;
		/// <summary>
		/// Maps Java getEntries and setEntries, which exchange a java.util.List, to a C# IList of
		/// SubSampleEntry.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry> Entries {
			[Register ("getEntries", "()Ljava/util/List;", "GetGetEntriesHandler")]
			get {
				if (id_getEntries == IntPtr.Zero)
					id_getEntries = JNIEnv.GetMethodID (class_ref, "getEntries", "()Ljava/util/List;");
				try {

					// The local reference returned by Java is handed to the JavaList wrapper with
					// TransferLocalRef, so the wrapper owns it.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getEntries), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setEntries", "(Ljava/util/List;)V", "GetSetEntriesHandler")]
			set {
				if (id_setEntries_Ljava_util_List_ == IntPtr.Zero)
					id_setEntries_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setEntries", "(Ljava/util/List;)V");
				// The managed list is converted to a local Java list reference before dispatch.
				// That reference is then passed as the single JValue argument on either branch.
				IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry>.ToLocalJniHandle (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setEntries_Ljava_util_List_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEntries", "(Ljava/util/List;)V"), new JValue (native_value));
			}
		}

		/// <summary>
		/// Callback caches for the Java _parseDetails and getContent methods, both of which take a
		/// java.nio.ByteBuffer.
		/// </summary>
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		/// <summary>
		/// Builds, once, the delegate that lets Java dispatch _parseDetails to managed code.
		/// </summary>
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Wraps the ByteBuffer argument without owning its reference and passes it to
		/// _parseDetails on the managed object.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}

		/// <summary>
		/// Builds, once, the delegate for n_GetContent_Ljava_nio_ByteBuffer_.
		/// </summary>
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Follows the same path as the parse callback, but forwards the buffer to GetContent on
		/// the managed object.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Static method ID fields for the two ByteBuffer methods.
		/// </summary>
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SubSampleInformationBox.SubSampleEntry']"
		[Register ("com/coremedia/iso/boxes/SubSampleInformationBox$SubSampleEntry", DoNotGenerateAcw=true)]
		public partial class SubSampleEntry : global::Java.Lang.Object {
			/// <summary>
			/// Class handle cache for the nested Java class. It is separate from the outer class's
			/// field because the nested type hides that field with new.
			/// </summary>
			internal  new static IntPtr java_class_handle;
			/// <summary>
			/// Looks up the nested class by its binary name, using the $ separator, and caches it
			/// in java_class_handle like the outer class_ref.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/coremedia/iso/boxes/SubSampleInformationBox$SubSampleEntry", ref java_class_handle);
				}
			}

			/// <summary>
			/// Same dispatch threshold as the outer class, applied to SubSampleEntry and its
			/// subclasses.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SubSampleEntry); }
			}

			/// <summary>
			/// Wraps an existing Java SubSampleEntry object, with ownership of the reference
			/// decided by transfer.
			/// </summary>
			protected SubSampleEntry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SubSampleInformationBox.SubSampleEntry']/constructor[@name='SubSampleInformationBox.SubSampleEntry' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe SubSampleEntry ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Follows the same rules as the outer constructor: an attached handle ends
				// construction, a subclass creates its own Java peer, and the exact type creates
				// an instance through the cached "()V" constructor ID.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (SubSampleEntry)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Callback caches for the sample delta getter and setter.
			/// </summary>
			static Delegate cb_getSampleDelta;
			static Delegate cb_setSampleDelta_J;
#pragma warning disable 0169
			/// <summary>
			/// Builds the getter delegate on first call and reuses it afterwards.
			/// </summary>
			static Delegate GetGetSampleDeltaHandler ()
			{
				if (cb_getSampleDelta == null)
					cb_getSampleDelta = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSampleDelta);
				return cb_getSampleDelta;
			}

			/// <summary>
			/// Java-to-managed path for getSampleDelta. It resolves the managed object without
			/// owning the reference and returns its SampleDelta.
			/// </summary>
			static long n_GetSampleDelta (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SampleDelta;
			}

			/// <summary>
			/// Builds the setter delegate on first call and reuses it afterwards.
			/// </summary>
			static Delegate GetSetSampleDelta_JHandler ()
			{
				if (cb_setSampleDelta_J == null)
					cb_setSampleDelta_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetSampleDelta_J);
				return cb_setSampleDelta_J;
			}

			/// <summary>
			/// Java-to-managed path for setSampleDelta. p0 already arrives as a C# long, so it is
			/// assigned without conversion.
			/// </summary>
			static void n_SetSampleDelta_J (IntPtr jnienv, IntPtr native__this, long p0)
			{
				global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SampleDelta = p0;
			}
#pragma warning restore 0169

			static IntPtr id_getSampleDelta;
			static IntPtr id_setSampleDelta_J;
			/// <summary>
			/// Maps the Java long accessors getSampleDelta ("()J") and setSampleDelta ("(J)V").
			/// </summary>
			public virtual unsafe long SampleDelta {
				[Register ("getSampleDelta", "()J", "GetGetSampleDeltaHandler")]
				get {
					if (id_getSampleDelta == IntPtr.Zero)
						id_getSampleDelta = JNIEnv.GetMethodID (class_ref, "getSampleDelta", "()J");
					try {
						if (GetType () == ThresholdType)
							return JNIEnv.CallLongMethod  (Handle, id_getSampleDelta);
						else
							return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDelta", "()J"));
					} finally {
					}
				}
				[Register ("setSampleDelta", "(J)V", "GetSetSampleDeltaHandler")]
				set {
					if (id_setSampleDelta_J == IntPtr.Zero)
						id_setSampleDelta_J = JNIEnv.GetMethodID (class_ref, "setSampleDelta", "(J)V");
					// The value is wrapped in a JValue holding a long, matching the J parameter in
					// the signature.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setSampleDelta_J, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSampleDelta", "(J)V"), new JValue (value));
				}
			}

			/// <summary>
			/// Only a getter callback exists for the sub-sample count, matching the getter-only
			/// property below.
			/// </summary>
			static Delegate cb_getSubsampleCount;
#pragma warning disable 0169
			static Delegate GetGetSubsampleCountHandler ()
			{
				if (cb_getSubsampleCount == null)
					cb_getSubsampleCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSubsampleCount);
				return cb_getSubsampleCount;
			}

			/// <summary>
			/// Returns the managed SubsampleCount to a Java caller, which lets a subclass override
			/// supply the count.
			/// </summary>
			static int n_GetSubsampleCount (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SubsampleCount;
			}
#pragma warning restore 0169

			static IntPtr id_getSubsampleCount;
			/// <summary>
			/// Reads a Java int from getSubsampleCount ("()I"). No setter is bound, so the count is
			/// only read here.
			/// </summary>
			public virtual unsafe int SubsampleCount {
				[Register ("getSubsampleCount", "()I", "GetGetSubsampleCountHandler")]
				get {
					if (id_getSubsampleCount == IntPtr.Zero)
						id_getSubsampleCount = JNIEnv.GetMethodID (class_ref, "getSubsampleCount", "()I");
					try {
						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod  (Handle, id_getSubsampleCount);
						else
							return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubsampleCount", "()I"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Callback cache for the getter of the nested entry list.
			/// </summary>
			static Delegate cb_getSubsampleEntries;
#pragma warning disable 0169
			static Delegate GetGetSubsampleEntriesHandler ()
			{
				if (cb_getSubsampleEntries == null)
					cb_getSubsampleEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSubsampleEntries);
				return cb_getSubsampleEntries;
			}

			/// <summary>
			/// Converts the managed list of SubsampleEntry objects to a new local Java list
			/// reference for the Java caller.
			/// </summary>
			static IntPtr n_GetSubsampleEntries (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry>.ToLocalJniHandle (__this.SubsampleEntries);
			}
#pragma warning restore 0169

			static IntPtr id_getSubsampleEntries;
			/// <summary>
			/// Read-only mapping of Java getSubsampleEntries. Each read creates a new JavaList
			/// wrapper that owns the local reference from that call.
			/// </summary>
			public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry> SubsampleEntries {
				[Register ("getSubsampleEntries", "()Ljava/util/List;", "GetGetSubsampleEntriesHandler")]
				get {
					if (id_getSubsampleEntries == IntPtr.Zero)
						id_getSubsampleEntries = JNIEnv.GetMethodID (class_ref, "getSubsampleEntries", "()Ljava/util/List;");
					try {

						if (GetType () == ThresholdType)
							return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSubsampleEntries), JniHandleOwnership.TransferLocalRef);
						else
							return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubsampleEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SubSampleInformationBox.SubSampleEntry.SubsampleEntry']"
			[Register ("com/coremedia/iso/boxes/SubSampleInformationBox$SubSampleEntry$SubsampleEntry", DoNotGenerateAcw=true)]
			public partial class SubsampleEntry : global::Java.Lang.Object {
				/// <summary>
				/// Class handle cache for the doubly nested Java class.
				/// </summary>
				internal  new static IntPtr java_class_handle;
				internal new static IntPtr class_ref {
					get {
						// The JNI name uses two $ separators, one for each level of nesting.
						return JNIEnv.FindClass ("com/coremedia/iso/boxes/SubSampleInformationBox$SubSampleEntry$SubsampleEntry", ref java_class_handle);
					}
				}

				/// <summary>
				/// Dispatch threshold for SubsampleEntry. A managed subclass of it gets non-virtual
				/// calls into this Java class.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (SubsampleEntry); }
				}

				/// <summary>
				/// Wraps an existing Java SubsampleEntry object, with ownership of the reference
				/// decided by transfer.
				/// </summary>
				protected SubsampleEntry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				static IntPtr id_ctor;
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SubSampleInformationBox.SubSampleEntry.SubsampleEntry']/constructor[@name='SubSampleInformationBox.SubSampleEntry.SubsampleEntry' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe SubsampleEntry ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Same three-way construction as the outer types: an already attached handle,
					// a subclass peer, or the exact type through the cached constructor ID.
					if (Handle != IntPtr.Zero)
						return;

					try {
						if (GetType () != typeof (SubsampleEntry)) {
							SetHandle (
									JNIEnv.StartCreateInstance (GetType (), "()V"),
									JniHandleOwnership.TransferLocalRef);
							JNIEnv.FinishCreateInstance (Handle, "()V");
							return;
						}

						if (id_ctor == IntPtr.Zero)
							id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
						SetHandle (
								JNIEnv.StartCreateInstance (class_ref, id_ctor),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
					} finally {
					}
				}

				/// <summary>
				/// Callback caches for the discardable int getter and setter.
				/// </summary>
				static Delegate cb_getDiscardable;
				static Delegate cb_setDiscardable_I;
#pragma warning disable 0169
				static Delegate GetGetDiscardableHandler ()
				{
					if (cb_getDiscardable == null)
						cb_getDiscardable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDiscardable);
					return cb_getDiscardable;
				}

				/// <summary>
				/// Java-to-managed path for getDiscardable. It returns the managed Discardable
				/// value.
				/// </summary>
				static int n_GetDiscardable (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					return __this.Discardable;
				}

				static Delegate GetSetDiscardable_IHandler ()
				{
					if (cb_setDiscardable_I == null)
						cb_setDiscardable_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDiscardable_I);
					return cb_setDiscardable_I;
				}

				/// <summary>
				/// Java-to-managed path for setDiscardable. The int argument passes straight to the
				/// managed setter.
				/// </summary>
				static void n_SetDiscardable_I (IntPtr jnienv, IntPtr native__this, int p0)
				{
					global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.Discardable = p0;
				}
#pragma warning restore 0169

				static IntPtr id_getDiscardable;
				static IntPtr id_setDiscardable_I;
				/// <summary>
				/// Maps the Java int accessors getDiscardable ("()I") and setDiscardable ("(I)V").
				/// </summary>
				public virtual unsafe int Discardable {
					[Register ("getDiscardable", "()I", "GetGetDiscardableHandler")]
					get {
						if (id_getDiscardable == IntPtr.Zero)
							id_getDiscardable = JNIEnv.GetMethodID (class_ref, "getDiscardable", "()I");
						try {
							if (GetType () == ThresholdType)
								return JNIEnv.CallIntMethod  (Handle, id_getDiscardable);
							else
								return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDiscardable", "()I"));
						} finally {
						}
					}
					[Register ("setDiscardable", "(I)V", "GetSetDiscardableHandler")]
					set {
						if (id_setDiscardable_I == IntPtr.Zero)
							id_setDiscardable_I = JNIEnv.GetMethodID (class_ref, "setDiscardable", "(I)V");
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod (Handle, id_setDiscardable_I, new JValue (value));
						else
							JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDiscardable", "(I)V"), new JValue (value));
					}
				}

				/// <summary>
				/// Callback caches for the reserved long getter and setter.
				/// </summary>
				static Delegate cb_getReserved;
				static Delegate cb_setReserved_J;
#pragma warning disable 0169
				static Delegate GetGetReservedHandler ()
				{
					if (cb_getReserved == null)
						cb_getReserved = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetReserved);
					return cb_getReserved;
				}

				/// <summary>
				/// Java-to-managed path for getReserved. It returns the managed Reserved value.
				/// </summary>
				static long n_GetReserved (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					return __this.Reserved;
				}

				static Delegate GetSetReserved_JHandler ()
				{
					if (cb_setReserved_J == null)
						cb_setReserved_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetReserved_J);
					return cb_setReserved_J;
				}

				/// <summary>
				/// Java-to-managed path for setReserved. It assigns the long argument to the
				/// managed property.
				/// </summary>
				static void n_SetReserved_J (IntPtr jnienv, IntPtr native__this, long p0)
				{
					global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.Reserved = p0;
				}
#pragma warning restore 0169

				static IntPtr id_getReserved;
				static IntPtr id_setReserved_J;
				/// <summary>
				/// Maps the Java long accessors getReserved ("()J") and setReserved ("(J)V").
				/// </summary>
				public virtual unsafe long Reserved {
					[Register ("getReserved", "()J", "GetGetReservedHandler")]
					get {
						if (id_getReserved == IntPtr.Zero)
							id_getReserved = JNIEnv.GetMethodID (class_ref, "getReserved", "()J");
						try {
							if (GetType () == ThresholdType)
								return JNIEnv.CallLongMethod  (Handle, id_getReserved);
							else
								return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getReserved", "()J"));
						} finally {
						}
					}
					[Register ("setReserved", "(J)V", "GetSetReservedHandler")]
					set {
						if (id_setReserved_J == IntPtr.Zero)
							id_setReserved_J = JNIEnv.GetMethodID (class_ref, "setReserved", "(J)V");
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod (Handle, id_setReserved_J, new JValue (value));
						else
							JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setReserved", "(J)V"), new JValue (value));
					}
				}

				/// <summary>
				/// Callback caches for the priority int getter and setter.
				/// </summary>
				static Delegate cb_getSubsamplePriority;
				static Delegate cb_setSubsamplePriority_I;
#pragma warning disable 0169
				static Delegate GetGetSubsamplePriorityHandler ()
				{
					if (cb_getSubsamplePriority == null)
						cb_getSubsamplePriority = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSubsamplePriority);
					return cb_getSubsamplePriority;
				}

				/// <summary>
				/// Java-to-managed path for getSubsamplePriority.
				/// </summary>
				static int n_GetSubsamplePriority (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					return __this.SubsamplePriority;
				}

				static Delegate GetSetSubsamplePriority_IHandler ()
				{
					if (cb_setSubsamplePriority_I == null)
						cb_setSubsamplePriority_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSubsamplePriority_I);
					return cb_setSubsamplePriority_I;
				}

				/// <summary>
				/// Java-to-managed path for setSubsamplePriority. The int passes through unchanged.
				/// </summary>
				static void n_SetSubsamplePriority_I (IntPtr jnienv, IntPtr native__this, int p0)
				{
					global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SubsamplePriority = p0;
				}
#pragma warning restore 0169

				static IntPtr id_getSubsamplePriority;
				static IntPtr id_setSubsamplePriority_I;
				/// <summary>
				/// Maps the Java int accessors getSubsamplePriority ("()I") and
				/// setSubsamplePriority ("(I)V").
				/// </summary>
				public virtual unsafe int SubsamplePriority {
					[Register ("getSubsamplePriority", "()I", "GetGetSubsamplePriorityHandler")]
					get {
						if (id_getSubsamplePriority == IntPtr.Zero)
							id_getSubsamplePriority = JNIEnv.GetMethodID (class_ref, "getSubsamplePriority", "()I");
						try {
							if (GetType () == ThresholdType)
								return JNIEnv.CallIntMethod  (Handle, id_getSubsamplePriority);
							else
								return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubsamplePriority", "()I"));
						} finally {
						}
					}
					[Register ("setSubsamplePriority", "(I)V", "GetSetSubsamplePriorityHandler")]
					set {
						if (id_setSubsamplePriority_I == IntPtr.Zero)
							id_setSubsamplePriority_I = JNIEnv.GetMethodID (class_ref, "setSubsamplePriority", "(I)V");
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod (Handle, id_setSubsamplePriority_I, new JValue (value));
						else
							JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSubsamplePriority", "(I)V"), new JValue (value));
					}
				}

				/// <summary>
				/// Callback caches for the size long getter and setter.
				/// </summary>
				static Delegate cb_getSubsampleSize;
				static Delegate cb_setSubsampleSize_J;
#pragma warning disable 0169
				static Delegate GetGetSubsampleSizeHandler ()
				{
					if (cb_getSubsampleSize == null)
						cb_getSubsampleSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSubsampleSize);
					return cb_getSubsampleSize;
				}

				/// <summary>
				/// Java-to-managed path for getSubsampleSize.
				/// </summary>
				static long n_GetSubsampleSize (IntPtr jnienv, IntPtr native__this)
				{
					global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					return __this.SubsampleSize;
				}

				static Delegate GetSetSubsampleSize_JHandler ()
				{
					if (cb_setSubsampleSize_J == null)
						cb_setSubsampleSize_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetSubsampleSize_J);
					return cb_setSubsampleSize_J;
				}

				/// <summary>
				/// Java-to-managed path for setSubsampleSize. It assigns the long argument to the
				/// managed property.
				/// </summary>
				static void n_SetSubsampleSize_J (IntPtr jnienv, IntPtr native__this, long p0)
				{
					global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox.SubSampleEntry.SubsampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.SubsampleSize = p0;
				}
#pragma warning restore 0169

				static IntPtr id_getSubsampleSize;
				static IntPtr id_setSubsampleSize_J;
				/// <summary>
				/// Maps the Java long accessors getSubsampleSize ("()J") and setSubsampleSize
				/// ("(J)V"). Both use a 64-bit value on the C# and Java sides alike.
				/// </summary>
				public virtual unsafe long SubsampleSize {
					[Register ("getSubsampleSize", "()J", "GetGetSubsampleSizeHandler")]
					get {
						if (id_getSubsampleSize == IntPtr.Zero)
							id_getSubsampleSize = JNIEnv.GetMethodID (class_ref, "getSubsampleSize", "()J");
						try {
							if (GetType () == ThresholdType)
								return JNIEnv.CallLongMethod  (Handle, id_getSubsampleSize);
							else
								return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubsampleSize", "()J"));
						} finally {
						}
					}
					[Register ("setSubsampleSize", "(J)V", "GetSetSubsampleSizeHandler")]
					set {
						if (id_setSubsampleSize_J == IntPtr.Zero)
							id_setSubsampleSize_J = JNIEnv.GetMethodID (class_ref, "setSubsampleSize", "(J)V");
						// Calls virtually for an exact SubsampleEntry. For a managed subclass, it
						// calls this Java class's setSubsampleSize non-virtually, with the ID
						// looked up on each call.
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod (Handle, id_setSubsampleSize_J, new JValue (value));
						else
							JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSubsampleSize", "(J)V"), new JValue (value));
					}
				}

			}
		}
	}
}
