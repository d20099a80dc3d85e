/*
 * Exposes a Java sample-to-group box object to C# through JNI, so managed code can read and set
 * its grouping type, its grouping type parameter and its list of entries, and read its content
 * size. Each property getter or setter looks up a Java method ID once, caches it in a static
 * field, and then calls into the Java object behind Handle. The static n_ methods run the other
 * way: when Java calls one of the registered methods on an object whose class is a managed
 * subclass, they find the managed peer and forward to its property. The nested Entry class does
 * the same for one entry, which holds an int group description index and a long sample count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping {
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/SampleToGroupBox", DoNotGenerateAcw = true)]
	public partial class SampleToGroupBox : AbstractFullBox {

		/// <summary>
		/// Cached JNI reference to the Java class; it starts as zero and is filled by the first
		/// read of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on first use and returns the cached value
				// afterwards, so the class lookup by name happens once per process rather than on
				// every member access.
				return JNIEnv.FindClass ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/SampleToGroupBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together tell each member whether the running object is
		/// exactly this class or a managed subclass, which picks virtual or nonvirtual Java calls
		/// below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SampleToGroupBox); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference.
		/// </summary>
		protected SampleToGroupBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public SampleToGroupBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already attached when the runtime built this managed object for an
			// existing Java instance, so returning here avoids creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is created from the subclass's own
				// registered Java type, so Java-side calls on it reach the subclass's overrides;
				// the cached id_ctor only fits this exact class.
				if (GetType () != typeof (SampleToGroupBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
					return;
				}

				// The constructor ID is looked up once and kept in id_ctor; TransferLocalRef lets
				// the wrapper take over the local reference returned by StartCreateInstance.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
			} finally {
			}
		}

		/// <summary>
		/// Each handler getter creates its delegate once and keeps it in a static field, so the
		/// same delegate stays referenced, and is not collected, for as long as native code may
		/// call through it.
		/// </summary>
		static Delegate cb_getContentSize;
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, long> (n_GetContentSize));
			return cb_getContentSize;
		}

		/// <summary>
		/// Entry point from Java: it resolves the managed peer without taking ownership of the
		/// caller's reference and returns the managed ContentSize, which lets a C# override answer
		/// a Java call.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			SampleToGroupBox __this = global::Java.Lang.Object.GetObject<SampleToGroupBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		static IntPtr id_getContentSize;
		protected override long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				// When the runtime type is exactly this class, a normal virtual call is used. For
				// a subclass, the nonvirtual call runs this class's Java body; a virtual call
				// there would dispatch back through n_GetContentSize into the override and recurse
				// without end. The subclass path looks up its method ID on every call instead of
				// caching it.
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getEntries;
		static Delegate GetGetEntriesHandler ()
		{
			if (cb_getEntries == null)
				cb_getEntries = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetEntries));
			return cb_getEntries;
		}

		/// <summary>
		/// Converts the managed Entries list into a new local JNI reference, which becomes the
		/// value returned to the Java caller.
		/// </summary>
		static IntPtr n_GetEntries (IntPtr jnienv, IntPtr native__this)
		{
			SampleToGroupBox __this = global::Java.Lang.Object.GetObject<SampleToGroupBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<SampleToGroupBox.Entry>.ToLocalJniHandle (__this.Entries);
		}

		static Delegate cb_setEntries_Ljava_util_List_;
		static Delegate GetSetEntries_Ljava_util_List_Handler ()
		{
			if (cb_setEntries_Ljava_util_List_ == null)
				cb_setEntries_Ljava_util_List_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetEntries_Ljava_util_List_));
			return cb_setEntries_Ljava_util_List_;
		}

		/// <summary>
		/// The incoming Java list is wrapped without taking ownership, because the reference
		/// belongs to the calling Java frame.
		/// </summary>
		static void n_SetEntries_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SampleToGroupBox __this = global::Java.Lang.Object.GetObject<SampleToGroupBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IList<SampleToGroupBox.Entry> p0 = JavaList<SampleToGroupBox.Entry>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Entries = p0;
		}

		static IntPtr id_getEntries;
		static IntPtr id_setEntries_Ljava_util_List_;
		/// <summary>
		/// The list returned by the getter is a wrapper around the Java list object, built from a
		/// local reference that FromJniHandle takes over through TransferLocalRef.
		/// </summary>
		public virtual IList<SampleToGroupBox.Entry> Entries {
			[Register ("getEntries", "()Ljava/util/List;", "GetGetEntriesHandler")]
			get {
				if (id_getEntries == IntPtr.Zero)
					id_getEntries = JNIEnv.GetMethodID (class_ref, "getEntries", "()Ljava/util/List;");
				try {
					// Same dispatch rule as ContentSize: a virtual call for this exact class, a
					// nonvirtual call to this class's Java method for subclasses.
					if (GetType () == ThresholdType)
						return JavaList<SampleToGroupBox.Entry>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getEntries), JniHandleOwnership.TransferLocalRef);
					else
						return JavaList<SampleToGroupBox.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setEntries", "(Ljava/util/List;)V", "GetSetEntries_Ljava_util_List_Handler")]
			set {
				if (id_setEntries_Ljava_util_List_ == IntPtr.Zero)
					id_setEntries_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setEntries", "(Ljava/util/List;)V");
				// The setter converts the managed list to a local reference first, so it can be
				// passed as a JValue argument to the Java setter.
				IntPtr native_value = JavaList<SampleToGroupBox.Entry>.ToLocalJniHandle (value);
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setEntries_Ljava_util_List_, new JValue (native_value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEntries", "(Ljava/util/List;)V"), new JValue (native_value));
				} finally {
					// The local reference is deleted in finally, so it is released even when the
					// Java call throws; otherwise each set would leak a local reference slot.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getGroupingType;
		static Delegate GetGetGroupingTypeHandler ()
		{
			if (cb_getGroupingType == null)
				cb_getGroupingType = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetGroupingType));
			return cb_getGroupingType;
		}

		/// <summary>
		/// JNIEnv.NewString makes a new Java string from the managed value; the local reference it
		/// returns goes back to the Java caller.
		/// </summary>
		static IntPtr n_GetGroupingType (IntPtr jnienv, IntPtr native__this)
		{
			SampleToGroupBox __this = global::Java.Lang.Object.GetObject<SampleToGroupBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GroupingType);
		}

		static Delegate cb_setGroupingType_Ljava_lang_String_;
		static Delegate GetSetGroupingType_Ljava_lang_String_Handler ()
		{
			if (cb_setGroupingType_Ljava_lang_String_ == null)
				cb_setGroupingType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetGroupingType_Ljava_lang_String_));
			return cb_setGroupingType_Ljava_lang_String_;
		}

		static void n_SetGroupingType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SampleToGroupBox __this = global::Java.Lang.Object.GetObject<SampleToGroupBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string argument is copied into a managed string without freeing the
			// caller's reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GroupingType = p0;
		}

		static IntPtr id_getGroupingType;
		static IntPtr id_setGroupingType_Ljava_lang_String_;
		public virtual string GroupingType {
			[Register ("getGroupingType", "()Ljava/lang/String;", "GetGetGroupingTypeHandler")]
			get {
				if (id_getGroupingType == IntPtr.Zero)
					id_getGroupingType = JNIEnv.GetMethodID (class_ref, "getGroupingType", "()Ljava/lang/String;");
				try {
					// GetString with TransferLocalRef converts the returned Java string to a
					// managed string and releases the local reference in the same step.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getGroupingType), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGroupingType", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setGroupingType", "(Ljava/lang/String;)V", "GetSetGroupingType_Ljava_lang_String_Handler")]
			set {
				if (id_setGroupingType_Ljava_lang_String_ == IntPtr.Zero)
					id_setGroupingType_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setGroupingType", "(Ljava/lang/String;)V");
				// The managed string becomes a Java string local reference, which is passed to the
				// Java setter and then freed in finally.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setGroupingType_Ljava_lang_String_, new JValue (native_value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGroupingType", "(Ljava/lang/String;)V"), new JValue (native_value));
				} finally {
					// Freed whether or not the call succeeded, as in the Entries setter.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getGroupingTypeParameter;
		static Delegate GetGetGroupingTypeParameterHandler ()
		{
			if (cb_getGroupingTypeParameter == null)
				cb_getGroupingTypeParameter = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetGroupingTypeParameter));
			return cb_getGroupingTypeParameter;
		}

		/// <summary>
		/// Follows the same pattern as n_GetGroupingType, but for the grouping type parameter.
		/// </summary>
		static IntPtr n_GetGroupingTypeParameter (IntPtr jnienv, IntPtr native__this)
		{
			SampleToGroupBox __this = global::Java.Lang.Object.GetObject<SampleToGroupBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GroupingTypeParameter);
		}

		static Delegate cb_setGroupingTypeParameter_Ljava_lang_String_;
		static Delegate GetSetGroupingTypeParameter_Ljava_lang_String_Handler ()
		{
			if (cb_setGroupingTypeParameter_Ljava_lang_String_ == null)
				cb_setGroupingTypeParameter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetGroupingTypeParameter_Ljava_lang_String_));
			return cb_setGroupingTypeParameter_Ljava_lang_String_;
		}

		static void n_SetGroupingTypeParameter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SampleToGroupBox __this = global::Java.Lang.Object.GetObject<SampleToGroupBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GroupingTypeParameter = p0;
		}

		static IntPtr id_getGroupingTypeParameter;
		static IntPtr id_setGroupingTypeParameter_Ljava_lang_String_;
		/// <summary>
		/// Works exactly like GroupingType: cached method IDs, virtual or nonvirtual dispatch
		/// chosen by the runtime type, and a local string reference freed in finally.
		/// </summary>
		public virtual string GroupingTypeParameter {
			[Register ("getGroupingTypeParameter", "()Ljava/lang/String;", "GetGetGroupingTypeParameterHandler")]
			get {
				if (id_getGroupingTypeParameter == IntPtr.Zero)
					id_getGroupingTypeParameter = JNIEnv.GetMethodID (class_ref, "getGroupingTypeParameter", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getGroupingTypeParameter), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGroupingTypeParameter", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setGroupingTypeParameter", "(Ljava/lang/String;)V", "GetSetGroupingTypeParameter_Ljava_lang_String_Handler")]
			set {
				if (id_setGroupingTypeParameter_Ljava_lang_String_ == IntPtr.Zero)
					id_setGroupingTypeParameter_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setGroupingTypeParameter", "(Ljava/lang/String;)V");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setGroupingTypeParameter_Ljava_lang_String_, new JValue (native_value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGroupingTypeParameter", "(Ljava/lang/String;)V"), new JValue (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n__parseDetails_Ljava_nio_ByteBuffer_));
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Called from Java with a ByteBuffer. It wraps the buffer without taking ownership and
		/// hands it to the managed peer's _parseDetails.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SampleToGroupBox __this = global::Java.Lang.Object.GetObject<SampleToGroupBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}

		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;

		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_GetContent_Ljava_nio_ByteBuffer_));
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Called from Java with a ByteBuffer. It wraps the buffer without taking ownership and
		/// passes it to the managed peer's GetContent.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SampleToGroupBox __this = global::Java.Lang.Object.GetObject<SampleToGroupBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}

		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;

		/// <summary>
		/// Managed peer for one Java entry object. Its two properties use the same cached-ID,
		/// dispatch and callback scheme as the outer class.
		/// </summary>
		[global::Android.Runtime.Register ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/SampleToGroupBox$Entry", DoNotGenerateAcw = true)]
		public class Entry : global::Java.Lang.Object {

			internal static IntPtr java_class_handle;
			/// <summary>
			/// Entry keeps its own class cache, separate from the outer class's java_class_handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/SampleToGroupBox$Entry", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SampleToGroupBox.Entry); }
			}

			/// <summary>
			/// Wraps an existing Java entry object; transfer says who owns the given reference.
			/// </summary>
			protected Entry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_JI;

			static Delegate cb_getGroupDescriptionIndex;
			static Delegate GetGetGroupDescriptionIndexHandler ()
			{
				if (cb_getGroupDescriptionIndex == null)
					cb_getGroupDescriptionIndex = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetGroupDescriptionIndex));
				return cb_getGroupDescriptionIndex;
			}

			/// <summary>
			/// Returns the managed peer's GroupDescriptionIndex to the Java caller as a JNI int.
			/// </summary>
			static int n_GetGroupDescriptionIndex (IntPtr jnienv, IntPtr native__this)
			{
				SampleToGroupBox.Entry __this = global::Java.Lang.Object.GetObject<SampleToGroupBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.GroupDescriptionIndex;
			}

			static Delegate cb_setGroupDescriptionIndex_I;
			static Delegate GetSetGroupDescriptionIndex_IHandler ()
			{
				if (cb_setGroupDescriptionIndex_I == null)
					cb_setGroupDescriptionIndex_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetGroupDescriptionIndex_I));
				return cb_setGroupDescriptionIndex_I;
			}

			static void n_SetGroupDescriptionIndex_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				SampleToGroupBox.Entry __this = global::Java.Lang.Object.GetObject<SampleToGroupBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.GroupDescriptionIndex = p0;
			}

			static IntPtr id_getGroupDescriptionIndex;
			static IntPtr id_setGroupDescriptionIndex_I;
			/// <summary>
			/// The int value is passed to Java directly inside a JValue, so unlike the string and
			/// list setters there is no local reference to free.
			/// </summary>
			public virtual int GroupDescriptionIndex {
				[Register ("getGroupDescriptionIndex", "()I", "GetGetGroupDescriptionIndexHandler")]
				get {
					if (id_getGroupDescriptionIndex == IntPtr.Zero)
						id_getGroupDescriptionIndex = JNIEnv.GetMethodID (class_ref, "getGroupDescriptionIndex", "()I");
					try {
						// A virtual call is used for an exact Entry; for a subclass, the
						// nonvirtual call runs Entry's own Java getter so that it does not
						// re-enter a managed override.
						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod (Handle, id_getGroupDescriptionIndex);
						else
							return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGroupDescriptionIndex", "()I"));
					} finally {
					}
				}
				[Register ("setGroupDescriptionIndex", "(I)V", "GetSetGroupDescriptionIndex_IHandler")]
				set {
					if (id_setGroupDescriptionIndex_I == IntPtr.Zero)
						id_setGroupDescriptionIndex_I = JNIEnv.GetMethodID (class_ref, "setGroupDescriptionIndex", "(I)V");
					try {
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod (Handle, id_setGroupDescriptionIndex_I, new JValue (value));
						else
							JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGroupDescriptionIndex", "(I)V"), new JValue (value));
					} finally {
					}
				}
			}

			static Delegate cb_getSampleCount;
			static Delegate GetGetSampleCountHandler ()
			{
				if (cb_getSampleCount == null)
					cb_getSampleCount = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, long> (n_GetSampleCount));
				return cb_getSampleCount;
			}

			/// <summary>
			/// Returns the managed peer's SampleCount to the Java caller as a JNI long.
			/// </summary>
			static long n_GetSampleCount (IntPtr jnienv, IntPtr native__this)
			{
				SampleToGroupBox.Entry __this = global::Java.Lang.Object.GetObject<SampleToGroupBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SampleCount;
			}

			static Delegate cb_setSampleCount_J;
			static Delegate GetSetSampleCount_JHandler ()
			{
				if (cb_setSampleCount_J == null)
					cb_setSampleCount_J = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, long> (n_SetSampleCount_J));
				return cb_setSampleCount_J;
			}

			/// <summary>
			/// Stores the long passed in from Java through the managed SampleCount setter, so any
			/// override sees the value.
			/// </summary>
			static void n_SetSampleCount_J (IntPtr jnienv, IntPtr native__this, long p0)
			{
				SampleToGroupBox.Entry __this = global::Java.Lang.Object.GetObject<SampleToGroupBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SampleCount = p0;
			}

			static IntPtr id_getSampleCount;
			static IntPtr id_setSampleCount_J;
			/// <summary>
			/// A 64-bit count, matching the J signature, so values above int range, such as
			/// 3000000000, pass through without truncation.
			/// </summary>
			public virtual long SampleCount {
				[Register ("getSampleCount", "()J", "GetGetSampleCountHandler")]
				get {
					if (id_getSampleCount == IntPtr.Zero)
						id_getSampleCount = JNIEnv.GetMethodID (class_ref, "getSampleCount", "()J");
					try {
						if (GetType () == ThresholdType)
							return JNIEnv.CallLongMethod (Handle, id_getSampleCount);
						else
							return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleCount", "()J"));
					} finally {
					}
				}
				[Register ("setSampleCount", "(J)V", "GetSetSampleCount_JHandler")]
				set {
					if (id_setSampleCount_J == IntPtr.Zero)
						id_setSampleCount_J = JNIEnv.GetMethodID (class_ref, "setSampleCount", "(J)V");
					try {
						// Same dispatch choice as the getter; the long value travels inside the
						// JValue with no reference cleanup needed.
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod (Handle, id_setSampleCount_J, new JValue (value));
						else
							JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSampleCount", "(J)V"), new JValue (value));
					} finally {
					}
				}
			}
		}
	}
}
