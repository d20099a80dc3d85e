/*
 * Wraps a Java box object that holds a list of per-sample dependency entries, so managed code can
 * read and change it through JNI. Each property getter or setter looks up and caches a Java method
 * ID, then calls into Java, using a non-virtual call when the managed object is a subclass. The
 * static n_ methods go the other way: Java calls them through delegates made once and cached, and
 * they forward to the managed members, so managed overrides are what Java sees. The nested Entry
 * type wraps each list element the same way and exposes four integer fields.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes
{
	/// <summary>
	/// Contains information about the sample dependency properties as defined in "14496-10:2005 AVC".
	/// </summary>
	[global::Android.Runtime.Register("com/coremedia/iso/boxes/SampleDependencyTypeBox", DoNotGenerateAcw=true)]
	public partial class SampleDependencyTypeBox : global::Com.Googlecode.Mp4parser.AbstractFullBox
	{

		/// <summary>
		/// Holds the Java class reference that JNIEnv.FindClass fills in through class_ref on first
		/// use. The new modifier hides the base class's field, so this class keeps its own cached
		/// reference and does not share the parent's.
		/// </summary>
		internal new static IntPtr java_class_handle;

		/// <summary>
		/// Used when a Java object already exists and needs a managed wrapper; transfer tells the
		/// base whether to take over the given reference or leave it with the caller.
		/// </summary>
		protected SampleDependencyTypeBox (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached method ID of the Java no-argument constructor; IntPtr.Zero means it has not been
		/// looked up yet.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleDependencyTypeBox']/constructor[@name='SampleDependencyTypeBox' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SampleDependencyTypeBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already bound, for example when the runtime
			// activated this object from Java; creating a second instance would leave one of them
			// unused.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java instance is created from the subclass's own
				// Java type, so Java calls on it can reach the subclass's overrides instead of
				// only the base Java class.
				if (GetType () != typeof (SampleDependencyTypeBox)) {
					// TransferLocalRef hands the new local reference to the wrapper, which then
					// owns it; the Java constructor itself runs only in FinishCreateInstance.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The method ID is looked up once and reused, because JNI lookups by name and
				// signature are slow.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Allocation and the constructor call are split, so Handle is already set when the
				// Java constructor runs and any callback it makes into managed code finds this
				// wrapper.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Resolves the Java class by its JNI name on every access; FindClass reuses
		/// java_class_handle once it is set, so only the first call does a real lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/SampleDependencyTypeBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the Java class whose own method bodies are called when a subclass must skip
		/// virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each accessor: equal means a plain instance, different means
		/// a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SampleDependencyTypeBox); }
		}

		/// <summary>
		/// Delegate created once and kept in a static field, so it stays alive while Java can still
		/// call it.
		/// </summary>
		static Delegate cb_getContentSize;
		private static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Called from Java with the raw object pointer; DoNotTransfer leaves the reference with
		/// the JNI frame, and reading ContentSize lets a managed override supply the Java result.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		static IntPtr id_getContentSize;
		/// <summary>
		/// Size of the box's content as reported by the Java object, returned as a 64-bit long.
		/// </summary>
		protected override long ContentSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleDependencyTypeBox']/method[@name='getContentSize' and count(parameter)=0]"
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {

					// A subclass gets a non-virtual call so the Java implementation runs; a
					// virtual call would dispatch back to a managed override and could loop. In
					// this branch the method ID is looked up on each call and not cached.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Same lazy, static delegate caching as for ContentSize, here for the list getter.
		/// </summary>
		static Delegate cb_getEntries;
		private static Delegate GetGetEntriesHandler ()
		{
			if (cb_getEntries == null)
				cb_getEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEntries);
			return cb_getEntries;
		}

		/// <summary>
		/// Returns a new local reference to a Java list built from the managed Entries value, which
		/// is what the JNI caller expects to receive.
		/// </summary>
		static IntPtr n_GetEntries (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.ToLocalJniHandle (__this.Entries);
		}

		static Delegate cb_setEntries_Ljava_util_List_;
		private static Delegate GetSetEntries_Ljava_util_List_Handler ()
		{
			if (cb_setEntries_Ljava_util_List_ == null)
				cb_setEntries_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEntries_Ljava_util_List_);
			return cb_setEntries_Ljava_util_List_;
		}

		/// <summary>
		/// Java passes the list as a raw handle; it is wrapped as a managed IList without taking
		/// ownership, because the reference belongs to the calling frame.
		/// </summary>
		static void n_SetEntries_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> p0 = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Entries = p0;
		}

		static IntPtr id_getEntries;
		static IntPtr id_setEntries_Ljava_util_List_;
		/// <summary>
		/// The box's dependency entries, one Entry per sample. Reads wrap the Java list the getter
		/// returns; writes turn the managed list into a Java list before passing it on.
		/// </summary>
		public virtual global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> Entries {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleDependencyTypeBox']/method[@name='getEntries' and count(parameter)=0]"
			[Register ("getEntries", "()Ljava/util/List;", "GetGetEntriesHandler")]
			get {
				if (id_getEntries == IntPtr.Zero)
					id_getEntries = JNIEnv.GetMethodID (class_ref, "getEntries", "()Ljava/util/List;");
				try {

					// TransferLocalRef makes the wrapper own the local reference that
					// CallObjectMethod returns, so the caller does not have to free it.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getEntries), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setEntries", "(Ljava/util/List;)V", "GetSetEntriesHandler")]
			set {
				if (id_setEntries_Ljava_util_List_ == IntPtr.Zero)
					id_setEntries_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setEntries", "(Ljava/util/List;)V");
				// The managed list is turned into a JNI list handle before the call; it is passed
				// as a JValue argument to setEntries.
				IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.ToLocalJniHandle (value);
				// Same plain-or-subclass choice as in the getter, so a subclass writes through the
				// Java implementation and does not recurse into its own override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setEntries_Ljava_util_List_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEntries", "(Ljava/util/List;)V"), new JValue (native_value));
			}
		}

		/// <summary>
		/// Cached delegate for Java's _parseDetails callback, which gets the byte buffer to read
		/// the box body from.
		/// </summary>
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		private static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Wraps both the box and the ByteBuffer without taking ownership, then hands the buffer to
		/// the managed _parseDetails, so parsing can be overridden in managed code.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}

		/// <summary>
		/// Cached delegate for the getContent callback, which takes a ByteBuffer.
		/// </summary>
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		private static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Mirror of the parse callback: Java passes a buffer, and the managed GetContent gets it,
		/// presumably to write the box content into it.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}

		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleDependencyTypeBox']/class[@name='SampleDependencyTypeBox.Entry']"
		[global::Android.Runtime.Register ("com/coremedia/iso/boxes/SampleDependencyTypeBox$Entry", DoNotGenerateAcw=true)]
		public partial class Entry : global::Java.Lang.Object
		{

			/// <summary>
			/// Separate cached class reference for the nested Java class, written as Outer$Entry in
			/// JNI form; new keeps it apart from the outer class's field.
			/// </summary>
			internal new static IntPtr java_class_handle;

			/// <summary>
			/// Wraps an existing Java Entry; this is how list elements coming back from Entries get
			/// their managed objects.
			/// </summary>
			protected Entry (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor_I;

			/// <summary>
			/// Looked up with the $ name, because JNI names nested classes that way and a dotted
			/// name would not resolve.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/coremedia/iso/boxes/SampleDependencyTypeBox$Entry", ref java_class_handle);
				}
			}

			/// <summary>
			/// Threshold pair for Entry, used by its four properties to pick virtual or non-virtual
			/// calls as in the outer class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Entry); }
			}

			/// <summary>
			/// Delegate for Java reading the reserved field, made once and cached in a static
			/// field.
			/// </summary>
			static Delegate cb_getReserved;
			private static Delegate GetGetReservedHandler ()
			{
				if (cb_getReserved == null)
					cb_getReserved = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetReserved);
				return cb_getReserved;
			}

			/// <summary>
			/// Java reads Reserved through the managed property, so a managed override decides the
			/// value returned.
			/// </summary>
			static int n_GetReserved (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Reserved;
			}

			static Delegate cb_setReserved_I;
			private static Delegate GetSetReserved_IHandler ()
			{
				if (cb_setReserved_I == null)
					cb_setReserved_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetReserved_I);
				return cb_setReserved_I;
			}

			/// <summary>
			/// Java writes Reserved through the managed setter; the int comes straight across, with
			/// no handle conversion.
			/// </summary>
			static void n_SetReserved_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Reserved = p0;
			}

			static IntPtr id_getReserved;
			static IntPtr id_setReserved_I;
			/// <summary>
			/// Reserved field of one entry as a plain int from Java's getReserved; no range check
			/// is done on the managed side.
			/// </summary>
			public virtual int Reserved {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleDependencyTypeBox.Entry']/method[@name='getReserved' and count(parameter)=0]"
				[Register ("getReserved", "()I", "GetGetReservedHandler")]
				get {
					if (id_getReserved == IntPtr.Zero)
						id_getReserved = JNIEnv.GetMethodID (class_ref, "getReserved", "()I");
					try {

						// Plain instances use the cached ID; subclasses do a fresh lookup and a
						// non-virtual call, so the Java accessor body runs.
						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod  (Handle, id_getReserved);
						else
							return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getReserved", "()I"));
					} finally {
					}
				}
				[Register ("setReserved", "(I)V", "GetSetReservedHandler")]
				set {
					if (id_setReserved_I == IntPtr.Zero)
						id_setReserved_I = JNIEnv.GetMethodID (class_ref, "setReserved", "(I)V");
					// Setters follow the same choice, but there is no try/finally because nothing
					// has to be released or returned.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setReserved_I, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setReserved", "(I)V"), new JValue (value));
				}
			}

			static Delegate cb_getSampleDependsOn;
			private static Delegate GetGetSampleDependsOnHandler ()
			{
				if (cb_getSampleDependsOn == null)
					cb_getSampleDependsOn = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSampleDependsOn);
				return cb_getSampleDependsOn;
			}

			/// <summary>
			/// Forwards Java's read of the sample's depends-on value to the managed property.
			/// </summary>
			static int n_GetSampleDependsOn (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SampleDependsOn;
			}

			static Delegate cb_setSampleDependsOn_I;
			private static Delegate GetSetSampleDependsOn_IHandler ()
			{
				if (cb_setSampleDependsOn_I == null)
					cb_setSampleDependsOn_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSampleDependsOn_I);
				return cb_setSampleDependsOn_I;
			}

			static void n_SetSampleDependsOn_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SampleDependsOn = p0;
			}

			static IntPtr id_getSampleDependsOn;
			static IntPtr id_setSampleDependsOn_I;
			/// <summary>
			/// Int read from and written to the Java Entry; values are passed through unchanged, so
			/// range rules are left to the Java side.
			/// </summary>
			public virtual int SampleDependsOn {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleDependencyTypeBox.Entry']/method[@name='getSampleDependsOn' and count(parameter)=0]"
				[Register ("getSampleDependsOn", "()I", "GetGetSampleDependsOnHandler")]
				get {
					if (id_getSampleDependsOn == IntPtr.Zero)
						id_getSampleDependsOn = JNIEnv.GetMethodID (class_ref, "getSampleDependsOn", "()I");
					try {

						// The method ID is cached only on the plain path; the subclass path looks
						// it up on each call.
						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod  (Handle, id_getSampleDependsOn);
						else
							return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDependsOn", "()I"));
					} finally {
					}
				}
				[Register ("setSampleDependsOn", "(I)V", "GetSetSampleDependsOnHandler")]
				set {
					if (id_setSampleDependsOn_I == IntPtr.Zero)
						id_setSampleDependsOn_I = JNIEnv.GetMethodID (class_ref, "setSampleDependsOn", "(I)V");
					// The value is wrapped in a JValue because JNI call arguments are passed as an
					// array of that union type.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setSampleDependsOn_I, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSampleDependsOn", "(I)V"), new JValue (value));
				}
			}

			static Delegate cb_getSampleHasRedundancy;
			private static Delegate GetGetSampleHasRedundancyHandler ()
			{
				if (cb_getSampleHasRedundancy == null)
					cb_getSampleHasRedundancy = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSampleHasRedundancy);
				return cb_getSampleHasRedundancy;
			}

			/// <summary>
			/// Gives Java the managed SampleHasRedundancy value, so overrides can supply it.
			/// </summary>
			static int n_GetSampleHasRedundancy (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SampleHasRedundancy;
			}

			static Delegate cb_setSampleHasRedundancy_I;
			private static Delegate GetSetSampleHasRedundancy_IHandler ()
			{
				if (cb_setSampleHasRedundancy_I == null)
					cb_setSampleHasRedundancy_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSampleHasRedundancy_I);
				return cb_setSampleHasRedundancy_I;
			}

			static void n_SetSampleHasRedundancy_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SampleHasRedundancy = p0;
			}

			static IntPtr id_getSampleHasRedundancy;
			static IntPtr id_setSampleHasRedundancy_I;
			/// <summary>
			/// Redundancy value of one entry as an int, using the same get/set pattern as the other
			/// Entry fields.
			/// </summary>
			public virtual int SampleHasRedundancy {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleDependencyTypeBox.Entry']/method[@name='getSampleHasRedundancy' and count(parameter)=0]"
				[Register ("getSampleHasRedundancy", "()I", "GetGetSampleHasRedundancyHandler")]
				get {
					if (id_getSampleHasRedundancy == IntPtr.Zero)
						id_getSampleHasRedundancy = JNIEnv.GetMethodID (class_ref, "getSampleHasRedundancy", "()I");
					try {

						// Same dispatch split: a virtual call for Entry itself, a non-virtual call
						// for managed subclasses to avoid calling back into an override.
						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod  (Handle, id_getSampleHasRedundancy);
						else
							return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleHasRedundancy", "()I"));
					} finally {
					}
				}
				[Register ("setSampleHasRedundancy", "(I)V", "GetSetSampleHasRedundancyHandler")]
				set {
					if (id_setSampleHasRedundancy_I == IntPtr.Zero)
						id_setSampleHasRedundancy_I = JNIEnv.GetMethodID (class_ref, "setSampleHasRedundancy", "(I)V");
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setSampleHasRedundancy_I, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSampleHasRedundancy", "(I)V"), new JValue (value));
				}
			}

			static Delegate cb_getSampleIsDependentOn;
			private static Delegate GetGetSampleIsDependentOnHandler ()
			{
				if (cb_getSampleIsDependentOn == null)
					cb_getSampleIsDependentOn = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSampleIsDependentOn);
				return cb_getSampleIsDependentOn;
			}

			/// <summary>
			/// Gives Java the managed SampleIsDependentOn value, which a subclass may override.
			/// </summary>
			static int n_GetSampleIsDependentOn (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SampleIsDependentOn;
			}

			static Delegate cb_setSampleIsDependentOn_I;
			private static Delegate GetSetSampleIsDependentOn_IHandler ()
			{
				if (cb_setSampleIsDependentOn_I == null)
					cb_setSampleIsDependentOn_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSampleIsDependentOn_I);
				return cb_setSampleIsDependentOn_I;
			}

			/// <summary>
			/// Java writes SampleIsDependentOn through the managed setter, so a managed override
			/// can act on the new value.
			/// </summary>
			static void n_SetSampleIsDependentOn_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SampleIsDependentOn = p0;
			}

			static IntPtr id_getSampleIsDependentOn;
			static IntPtr id_setSampleIsDependentOn_I;
			/// <summary>
			/// Whether other samples depend on this one, stored as an int on the Java Entry and
			/// passed through unchanged.
			/// </summary>
			public virtual int SampleIsDependentOn {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleDependencyTypeBox.Entry']/method[@name='getSampleIsDependentOn' and count(parameter)=0]"
				[Register ("getSampleIsDependentOn", "()I", "GetGetSampleIsDependentOnHandler")]
				get {
					if (id_getSampleIsDependentOn == IntPtr.Zero)
						id_getSampleIsDependentOn = JNIEnv.GetMethodID (class_ref, "getSampleIsDependentOn", "()I");
					try {

						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod  (Handle, id_getSampleIsDependentOn);
						else
							return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleIsDependentOn", "()I"));
					} finally {
					}
				}
				[Register ("setSampleIsDependentOn", "(I)V", "GetSetSampleIsDependentOnHandler")]
				set {
					if (id_setSampleIsDependentOn_I == IntPtr.Zero)
						id_setSampleIsDependentOn_I = JNIEnv.GetMethodID (class_ref, "setSampleIsDependentOn", "(I)V");
					// Last of the setters. A subclass instance writes straight to the Java method
					// body, so its own override of this property is not called again.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setSampleIsDependentOn_I, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSampleIsDependentOn", "(I)V"), new JValue (value));
				}
			}
		}
	}
}
