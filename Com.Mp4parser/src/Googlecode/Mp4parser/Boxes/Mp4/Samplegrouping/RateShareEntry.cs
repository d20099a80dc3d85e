/*
 * Exposes the Java RateShareEntry sample-group entry and its nested Entry to C# over JNI. Through
 * it, managed code can read and write the discard priority, the bitrate limits, the operation
 * point cut, the target rate share, the list of entries, the type string and the serialized
 * ByteBuffer. Each property accessor looks up a Java method ID on first use, caches it, and calls
 * the Java method on the wrapped Handle; it switches to a non-virtual call when the runtime type
 * is a managed subclass. The static n_ methods run the other way: Java calls them through
 * delegates made by the Get...Handler methods named in each Register attribute, and they forward
 * to the managed members. All method IDs and delegates sit in static fields that every instance
 * shares, filled lazily.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping {
	[global::Android.Runtime.Register("com/googlecode/mp4parser/boxes/mp4/samplegrouping/RateShareEntry", DoNotGenerateAcw=true)]
	public partial class RateShareEntry : global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry {
		/// <summary>
		/// Cache slot that JNIEnv.FindClass fills through class_ref. Because it is static, the Java
		/// class is resolved once and reused by every instance. The new modifier hides the
		/// inherited field of the same name, so this class keeps its own handle apart from
		/// GroupEntry's.
		/// </summary>
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is resolved the first time a plain
		/// RateShareEntry is constructed directly and reused afterwards. It stays zero while only
		/// subclasses are created, because their path never touches it.
		/// </summary>
		static IntPtr id_ctor;

		/// <summary>
		/// Delegates that Java invokes for calls into managed code. Each is created at most once by
		/// its Get...Handler method and then kept in this static field, so the same delegate object
		/// stays referenced and is reused on every registration request.
		/// </summary>
		static Delegate cb_getDiscardPriority;
		static Delegate cb_setDiscardPriority_S;

		/// <summary>
		/// Java method IDs for the property accessors. Each is zero until its accessor first runs
		/// and resolves it against class_ref.
		/// </summary>
		static IntPtr id_getDiscardPriority;
		static IntPtr id_setDiscardPriority_S;
		static Delegate cb_getEntries;
		static Delegate cb_setEntries_Ljava_util_List_;

		static IntPtr id_getEntries;
		static IntPtr id_setEntries_Ljava_util_List_;
		static Delegate cb_getMaximumBitrate;
		static Delegate cb_setMaximumBitrate_I;

		static IntPtr id_getMaximumBitrate;
		static IntPtr id_setMaximumBitrate_I;
		static Delegate cb_getMinimumBitrate;
		static Delegate cb_setMinimumBitrate_I;

		static IntPtr id_getMinimumBitrate;
		static IntPtr id_setMinimumBitrate_I;
		static Delegate cb_getOperationPointCut;
		static Delegate cb_setOperationPointCut_S;

		static IntPtr id_getOperationPointCut;
		static IntPtr id_setOperationPointCut_S;
		static Delegate cb_getTargetRateShare;
		static Delegate cb_setTargetRateShare_S;

		static IntPtr id_getTargetRateShare;
		static IntPtr id_setTargetRateShare_S;
		static Delegate cb_getType;

		static IntPtr id_getType;
		static Delegate cb_get;

		static IntPtr id_get;
		static Delegate cb_parse_Ljava_nio_ByteBuffer_;

		static IntPtr id_parse_Ljava_nio_ByteBuffer_;
		static Func<IntPtr, IntPtr, short> discardPriorityGetter;
		static Action<IntPtr, IntPtr, short> discardPrioritySetter;
		static Func<IntPtr, IntPtr, IntPtr> entriesGetter;
		static Action<IntPtr, IntPtr, IntPtr> entriesSetter;
		static Func<IntPtr, IntPtr, int> maximumBitrateGetter;
		static Action<IntPtr, IntPtr, int> maximumBitrateSetter;
		static Func<IntPtr, IntPtr, int> minimumBitrateGetter;
		static Action<IntPtr, IntPtr, int> minimumBitrateSetter;
		static Func<IntPtr, IntPtr, short> operationPointCutGetter;
		static Action<IntPtr, IntPtr, short> operationPointCutSetter;
		static Func<IntPtr, IntPtr, short> targetRateShareGetter;
		static Action<IntPtr, IntPtr, short> targetRateShareSetter;
		static Func<IntPtr, IntPtr, IntPtr> typeGetter;
		static Func<IntPtr, IntPtr, IntPtr> getInvoker;
		static Action<IntPtr, IntPtr, IntPtr> parseInvoker;

		/// <summary>
		/// Wraps an existing Java object reference. The transfer argument tells the base class
		/// whether the wrapper takes over the reference (TransferLocalRef) or leaves it with the
		/// caller (DoNotTransfer).
		/// </summary>
		protected RateShareEntry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RateShareEntry']"
		[Register (".ctor", "()V", "")]
		public RateShareEntry () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor may already have bound a Java object, for example when this
			// instance is the peer of an object Java created. In that case the method returns
			// here, so a second Java object is never allocated for the same wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is created from the subclass type itself
				// using the ()V signature. Java then holds an instance of the class registered for
				// that subclass, so the subclass overrides can be reached through the n_
				// callbacks.
				if (GetType () != typeof (RateShareEntry)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
							JniHandleOwnership.TransferLocalRef);
					// StartCreateInstance allocates the object and FinishCreateInstance runs its
					// constructor. Setting the handle between these two calls attaches the managed
					// peer before any Java constructor code can call back into it.
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
					return;
				}

				// Direct path for a plain RateShareEntry. The constructor ID is resolved once,
				// kept in id_ctor, and reused by later instances.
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
		/// Resolves the Java class by its JNI name on first access and returns the handle cached in
		/// java_class_handle on later accesses. Every method ID lookup in this class goes through
		/// it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/RateShareEntry", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class whose methods the non-virtual calls bind to when the managed type
		/// is a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Every accessor compares GetType() with this value. If they are equal, the object is a
		/// plain RateShareEntry and a virtual Java call is fine. If they differ, the object is a
		/// managed subclass, where a virtual call could dispatch back into the subclass override
		/// and loop.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (RateShareEntry); }
		}

		/// <summary>
		/// Named by the Register attribute on the DiscardPriority getter. It returns the delegate
		/// Java uses when it calls getDiscardPriority on an object whose managed subclass overrides
		/// the property, and creates that delegate on the first request.
		/// </summary>
		static Delegate GetGetDiscardPriorityHandler ()
		{
			if (cb_getDiscardPriority == null)
				cb_getDiscardPriority = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, short>) n_GetDiscardPriority);
			return cb_getDiscardPriority;
		}

		/// <summary>
		/// Entry point for calls from Java. GetObject with DoNotTransfer maps native__this to its
		/// managed peer without taking ownership of the reference. The value is then read through
		/// the virtual property, so a subclass override supplies the answer.
		/// </summary>
		static short n_GetDiscardPriority (IntPtr jnienv, IntPtr native__this)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DiscardPriority;
		}

		static Delegate GetSetDiscardPriority_SHandler ()
		{
			if (cb_setDiscardPriority_S == null)
				cb_setDiscardPriority_S = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, short>) n_SetDiscardPriority_S);
			return cb_setDiscardPriority_S;
		}

		/// <summary>
		/// Setter counterpart: Java passes the 16-bit value unchanged, and it is stored through the
		/// managed DiscardPriority setter.
		/// </summary>
		static void n_SetDiscardPriority_S (IntPtr jnienv, IntPtr native__this, short p0)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DiscardPriority = p0;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RateShareEntry']/method[@name='getDiscardPriority' and count(parameter)=0]"
		public virtual unsafe short DiscardPriority {
			// The virtual branch reuses the cached ID. The non-virtual branch looks up its method
			// ID again on every call, so subclass instances pay one extra lookup per access.
			[Register ("getDiscardPriority", "()S", "GetGetDiscardPriorityHandler")]
			get {
				if (id_getDiscardPriority == IntPtr.Zero)
					id_getDiscardPriority = JNIEnv.GetMethodID (class_ref, "getDiscardPriority", "()S");

				try {
					// Example: a subclass MyEntry overrides DiscardPriority and calls
					// base.DiscardPriority. GetType() is then MyEntry, not RateShareEntry, so the
					// non-virtual call runs RateShareEntry's own Java getDiscardPriority instead
					// of dispatching back to MyEntry's override.
					if (GetType () == ThresholdType)
						return JNIEnv.CallShortMethod  (Handle, id_getDiscardPriority);
					else
						return JNIEnv.CallNonvirtualShortMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDiscardPriority", "()S"));
				} finally {
				}
			}
			[Register ("setDiscardPriority", "(S)V", "GetSetDiscardPriority_SHandler")]
			set {
				if (id_setDiscardPriority_S == IntPtr.Zero)
					id_setDiscardPriority_S = JNIEnv.GetMethodID (class_ref, "setDiscardPriority", "(S)V");
				try {
					// The single short argument is packed into a one-element JValue array on the
					// stack. The array lives only for this call, which is long enough because the
					// JNI call reads it before the setter returns.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setDiscardPriority_S, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDiscardPriority", "(S)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Handler for getEntries, created on the first request and reused afterwards.
		/// </summary>
		static Delegate GetGetEntriesHandler ()
		{
			if (cb_getEntries == null)
				cb_getEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEntries);
			return cb_getEntries;
		}

		static IntPtr n_GetEntries (IntPtr jnienv, IntPtr native__this)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list into a new local JNI reference to a Java list, which Java
			// receives as the method's return value.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry>.ToLocalJniHandle (__this.Entries);
		}

		static Delegate GetSetEntries_Ljava_util_List_Handler ()
		{
			if (cb_setEntries_Ljava_util_List_ == null)
				cb_setEntries_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEntries_Ljava_util_List_);
			return cb_setEntries_Ljava_util_List_;
		}

		static void n_SetEntries_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Java list as an IList of Entry with DoNotTransfer, so the
			// argument reference stays owned by Java while the managed setter stores the list.
			global::System.Collections.Generic.IList<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry> p0 = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Entries = p0;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RateShareEntry']/method[@name='getEntries' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry> Entries {
			[Register ("getEntries", "()Ljava/util/List;", "GetGetEntriesHandler")]
			get {
				if (id_getEntries == IntPtr.Zero)
					id_getEntries = JNIEnv.GetMethodID (class_ref, "getEntries", "()Ljava/util/List;");

				try {
					// The local reference returned by getEntries goes to JavaList.FromJniHandle
					// with TransferLocalRef, so the returned wrapper takes ownership of it and the
					// caller has nothing to release.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getEntries), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setEntries", "(Ljava/util/List;)V", "GetSetEntries_Ljava_util_List_Handler")]
			set {
				if (id_setEntries_Ljava_util_List_ == IntPtr.Zero)
					id_setEntries_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setEntries", "(Ljava/util/List;)V");
				// The managed list is turned into a local JNI reference before the call. This
				// happens outside the try block, so a conversion failure never reaches the finally
				// clause with an unset reference.
				IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry>.ToLocalJniHandle (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setEntries_Ljava_util_List_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEntries", "(Ljava/util/List;)V"), __args);
				} finally {
					// Releases the local reference created by ToLocalJniHandle whether or not the
					// Java call throws, so repeated assignments do not build up local references.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Handler for getMaximumBitrate, created on the first request and reused afterwards.
		/// </summary>
		static Delegate GetGetMaximumBitrateHandler ()
		{
			if (cb_getMaximumBitrate == null)
				cb_getMaximumBitrate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaximumBitrate);
			return cb_getMaximumBitrate;
		}

		/// <summary>
		/// Callback from Java that returns the maximum bitrate as a Java int, which is 32-bit
		/// signed like C# int, so no conversion is needed.
		/// </summary>
		static int n_GetMaximumBitrate (IntPtr jnienv, IntPtr native__this)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaximumBitrate;
		}

		static Delegate GetSetMaximumBitrate_IHandler ()
		{
			if (cb_setMaximumBitrate_I == null)
				cb_setMaximumBitrate_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaximumBitrate_I);
			return cb_setMaximumBitrate_I;
		}

		static void n_SetMaximumBitrate_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MaximumBitrate = p0;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RateShareEntry']/method[@name='getMaximumBitrate' and count(parameter)=0]"
		public virtual unsafe int MaximumBitrate {
			[Register ("getMaximumBitrate", "()I", "GetGetMaximumBitrateHandler")]
			get {
				if (id_getMaximumBitrate == IntPtr.Zero)
					id_getMaximumBitrate = JNIEnv.GetMethodID (class_ref, "getMaximumBitrate", "()I");

				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getMaximumBitrate);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMaximumBitrate", "()I"));
				} finally {
				}
			}
			// Passes value as a Java int without any range check in this wrapper, so any int,
			// including a negative one, reaches setMaximumBitrate unchanged.
			[Register ("setMaximumBitrate", "(I)V", "GetSetMaximumBitrate_IHandler")]
			set {
				if (id_setMaximumBitrate_I == IntPtr.Zero)
					id_setMaximumBitrate_I = JNIEnv.GetMethodID (class_ref, "setMaximumBitrate", "(I)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setMaximumBitrate_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMaximumBitrate", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Handler for getMinimumBitrate, built the first time it is requested.
		/// </summary>
		static Delegate GetGetMinimumBitrateHandler ()
		{
			if (cb_getMinimumBitrate == null)
				cb_getMinimumBitrate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMinimumBitrate);
			return cb_getMinimumBitrate;
		}

		/// <summary>
		/// Same callback pattern as the maximum bitrate, reading MinimumBitrate through the managed
		/// property.
		/// </summary>
		static int n_GetMinimumBitrate (IntPtr jnienv, IntPtr native__this)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MinimumBitrate;
		}

		static Delegate GetSetMinimumBitrate_IHandler ()
		{
			if (cb_setMinimumBitrate_I == null)
				cb_setMinimumBitrate_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMinimumBitrate_I);
			return cb_setMinimumBitrate_I;
		}

		static void n_SetMinimumBitrate_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MinimumBitrate = p0;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RateShareEntry']/method[@name='getMinimumBitrate' and count(parameter)=0]"
		public virtual unsafe int MinimumBitrate {
			// This wrapper never compares MinimumBitrate with MaximumBitrate. Each accessor
			// forwards only its own value to Java.
			[Register ("getMinimumBitrate", "()I", "GetGetMinimumBitrateHandler")]
			get {
				if (id_getMinimumBitrate == IntPtr.Zero)
					id_getMinimumBitrate = JNIEnv.GetMethodID (class_ref, "getMinimumBitrate", "()I");

				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getMinimumBitrate);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMinimumBitrate", "()I"));
				} finally {
				}
			}
			// The setter caches its own method ID, separate from the getter's, because the two
			// Java methods have different names and signatures.
			[Register ("setMinimumBitrate", "(I)V", "GetSetMinimumBitrate_IHandler")]
			set {
				if (id_setMinimumBitrate_I == IntPtr.Zero)
					id_setMinimumBitrate_I = JNIEnv.GetMethodID (class_ref, "setMinimumBitrate", "(I)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setMinimumBitrate_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMinimumBitrate", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Handler for getOperationPointCut, created lazily and reused afterwards.
		/// </summary>
		static Delegate GetGetOperationPointCutHandler ()
		{
			if (cb_getOperationPointCut == null)
				cb_getOperationPointCut = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, short>) n_GetOperationPointCut);
			return cb_getOperationPointCut;
		}

		/// <summary>
		/// Callback from Java that reads OperationPointCut through the managed property, so a
		/// subclass override is honoured.
		/// </summary>
		static short n_GetOperationPointCut (IntPtr jnienv, IntPtr native__this)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OperationPointCut;
		}

		static Delegate GetSetOperationPointCut_SHandler ()
		{
			if (cb_setOperationPointCut_S == null)
				cb_setOperationPointCut_S = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, short>) n_SetOperationPointCut_S);
			return cb_setOperationPointCut_S;
		}

		static void n_SetOperationPointCut_S (IntPtr jnienv, IntPtr native__this, short p0)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OperationPointCut = p0;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RateShareEntry']/method[@name='getOperationPointCut' and count(parameter)=0]"
		public virtual unsafe short OperationPointCut {
			// A Java short and a C# short are both 16-bit signed, so any value from -32768 to
			// 32767 crosses unchanged in either direction.
			[Register ("getOperationPointCut", "()S", "GetGetOperationPointCutHandler")]
			get {
				if (id_getOperationPointCut == IntPtr.Zero)
					id_getOperationPointCut = JNIEnv.GetMethodID (class_ref, "getOperationPointCut", "()S");

				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallShortMethod  (Handle, id_getOperationPointCut);
					else
						return JNIEnv.CallNonvirtualShortMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOperationPointCut", "()S"));
				} finally {
				}
			}
			[Register ("setOperationPointCut", "(S)V", "GetSetOperationPointCut_SHandler")]
			set {
				// The ID is resolved against class_ref, not ThresholdClass, so the cached value
				// always refers to RateShareEntry's own setOperationPointCut.
				if (id_setOperationPointCut_S == IntPtr.Zero)
					id_setOperationPointCut_S = JNIEnv.GetMethodID (class_ref, "setOperationPointCut", "(S)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setOperationPointCut_S, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOperationPointCut", "(S)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Handler for getTargetRateShare on the outer class. It is distinct from the handler of
		/// the same name in Entry, since each class keeps its own static delegate.
		/// </summary>
		static Delegate GetGetTargetRateShareHandler ()
		{
			if (cb_getTargetRateShare == null)
				cb_getTargetRateShare = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, short>) n_GetTargetRateShare);
			return cb_getTargetRateShare;
		}

		static short n_GetTargetRateShare (IntPtr jnienv, IntPtr native__this)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TargetRateShare;
		}

		static Delegate GetSetTargetRateShare_SHandler ()
		{
			if (cb_setTargetRateShare_S == null)
				cb_setTargetRateShare_S = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, short>) n_SetTargetRateShare_S);
			return cb_setTargetRateShare_S;
		}

		static void n_SetTargetRateShare_S (IntPtr jnienv, IntPtr native__this, short p0)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TargetRateShare = p0;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RateShareEntry']/method[@name='getTargetRateShare' and count(parameter)=0]"
		public virtual unsafe short TargetRateShare {
			// This accessor calls getTargetRateShare on the RateShareEntry object, while
			// Entry.TargetRateShare calls the method of the same name on an Entry object. Their
			// IDs are cached separately because each belongs to its own Java class.
			[Register ("getTargetRateShare", "()S", "GetGetTargetRateShareHandler")]
			get {
				if (id_getTargetRateShare == IntPtr.Zero)
					id_getTargetRateShare = JNIEnv.GetMethodID (class_ref, "getTargetRateShare", "()S");

				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallShortMethod  (Handle, id_getTargetRateShare);
					else
						return JNIEnv.CallNonvirtualShortMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTargetRateShare", "()S"));
				} finally {
				}
			}
			[Register ("setTargetRateShare", "(S)V", "GetSetTargetRateShare_SHandler")]
			set {
				// Setting this value touches only the RateShareEntry object. The TargetRateShare
				// of each Entry in Entries is left unchanged by this call.
				if (id_setTargetRateShare_S == IntPtr.Zero)
					id_setTargetRateShare_S = JNIEnv.GetMethodID (class_ref, "setTargetRateShare", "(S)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTargetRateShare_S, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTargetRateShare", "(S)V"), __args);
				} finally {
				}
			}
		}

		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Converts the managed Type string into a new Java string with JNIEnv.NewString and
		/// returns that local reference to Java.
		/// </summary>
		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Type);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RateShareEntry']/method[@name='getType' and count(parameter)=0]"
		public override unsafe string Type {
			// Overrides the Type property of GroupEntry. The returned Java string reference is
			// read with TransferLocalRef, so it is released once the managed string has been
			// built.
			[Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler")]
			get {
				if (id_getType == IntPtr.Zero)
					id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Ljava/lang/String;");

				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Handler for get(), created on the first request.
		/// </summary>
		static Delegate GetGetHandler ()
		{
			if (cb_get == null)
				cb_get = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Get);
			return cb_get;
		}

		static IntPtr n_Get (IntPtr jnienv, IntPtr native__this)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the ByteBuffer produced by the managed Get back into a local JNI reference
			// for Java to receive.
			return JNIEnv.ToLocalJniHandle (__this.Get ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RateShareEntry']/method[@name='get' and count(parameter)=0]"
		[Register ("get", "()Ljava/nio/ByteBuffer;", "GetGetHandler")]
		public override unsafe global::Java.Nio.ByteBuffer Get ()
		{
			// Calls Java get() and wraps the returned ByteBuffer. GetObject with TransferLocalRef
			// takes ownership of the local reference that the call returned.
			if (id_get == IntPtr.Zero)
				id_get = JNIEnv.GetMethodID (class_ref, "get", "()Ljava/nio/ByteBuffer;");

			try {
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (JNIEnv.CallObjectMethod  (Handle, id_get), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "get", "()Ljava/nio/ByteBuffer;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Handler for parse(ByteBuffer), created on the first request and reused afterwards.
		/// </summary>
		static Delegate GetParse_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_parse_Ljava_nio_ByteBuffer_ == null)
				cb_parse_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Parse_Ljava_nio_ByteBuffer_);
			return cb_parse_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Entry point from Java for parse(ByteBuffer). The buffer is wrapped with DoNotTransfer
		/// because Java still owns the argument reference, then it is passed to Parse on this
		/// object's managed peer.
		/// </summary>
		static void n_Parse_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Parse (p0);
		}
		
		[global::Android.Runtime.Register ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/RateShareEntry$Entry", DoNotGenerateAcw=true)]
		public partial class Entry : global::Java.Lang.Object {
			/// <summary>
			/// Static cache for the Entry class handle, kept apart from the outer class's
			/// java_class_handle so that each class resolves its own Java class.
			/// </summary>
			internal static new IntPtr java_class_handle;

			static IntPtr id_ctor_IS;

			static Delegate cb_getAvailableBitrate;
			static Delegate cb_setAvailableBitrate_I;

			static IntPtr id_getAvailableBitrate;
			static IntPtr id_setAvailableBitrate_I;
			static Delegate cb_getTargetRateShare;
			static Delegate cb_setTargetRateShare_S;

			static IntPtr id_getTargetRateShare;
			static IntPtr id_setTargetRateShare_S;
			static Func<IntPtr, IntPtr, int> availableBitrateGetter;
			static Action<IntPtr, IntPtr, int> availableBitrateSetter;
			static Func<IntPtr, IntPtr, short> targetRateShareGetter;
			static Action<IntPtr, IntPtr, short> targetRateShareSetter;

			/// <summary>
			/// Wraps an existing Java Entry reference, as happens when the Entries list hands Java
			/// Entry objects to managed code.
			/// </summary>
			protected Entry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RateShareEntry.Entry']"
			internal static new IntPtr class_ref {
				// The $ in the JNI name marks Entry as a nested class of RateShareEntry on the
				// Java side; the lookup needs this exact form to find the class.
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/boxes/mp4/samplegrouping/RateShareEntry$Entry", ref java_class_handle);
				}
			}

			/// <summary>
			/// Same threshold check as the outer class, but against Entry, so managed subclasses of
			/// Entry get non-virtual calls to Entry's Java methods.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Entry); }
			}

			/// <summary>
			/// Handler for getAvailableBitrate, created on the first request and reused afterwards.
			/// </summary>
			static Delegate GetGetAvailableBitrateHandler ()
			{
				if (cb_getAvailableBitrate == null)
					cb_getAvailableBitrate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAvailableBitrate);
				return cb_getAvailableBitrate;
			}

			/// <summary>
			/// Callback from Java that resolves the Entry peer without taking ownership of the
			/// reference and returns its AvailableBitrate.
			/// </summary>
			static int n_GetAvailableBitrate (IntPtr jnienv, IntPtr native__this)
			{
				Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.AvailableBitrate;
			}

			static Delegate GetSetAvailableBitrate_IHandler ()
			{
				if (cb_setAvailableBitrate_I == null)
					cb_setAvailableBitrate_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetAvailableBitrate_I);
				return cb_setAvailableBitrate_I;
			}

			/// <summary>
			/// Callback from Java that stores the incoming int through the managed AvailableBitrate
			/// setter.
			/// </summary>
			static void n_SetAvailableBitrate_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.AvailableBitrate = p0;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RateShareEntry.Entry']/method[@name='getAvailableBitrate' and count(parameter)=0]"
			public virtual unsafe int AvailableBitrate {
				[Register ("getAvailableBitrate", "()I", "GetGetAvailableBitrateHandler")]
				get {
					if (id_getAvailableBitrate == IntPtr.Zero)
						id_getAvailableBitrate = JNIEnv.GetMethodID (class_ref, "getAvailableBitrate", "()I");

					try {
						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod  (Handle, id_getAvailableBitrate);
						else
							return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAvailableBitrate", "()I"));
					} finally {
					}
				}
				// Packs the int into a single stack JValue and calls setAvailableBitrate, choosing
				// a virtual or non-virtual call with the same threshold rule as the getter.
				[Register ("setAvailableBitrate", "(I)V", "GetSetAvailableBitrate_IHandler")]
				set {
					if (id_setAvailableBitrate_I == IntPtr.Zero)
						id_setAvailableBitrate_I = JNIEnv.GetMethodID (class_ref, "setAvailableBitrate", "(I)V");
					try {
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (value);
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod  (Handle, id_setAvailableBitrate_I, __args);
						else
							JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAvailableBitrate", "(I)V"), __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Handler for the Entry version of getTargetRateShare, stored in Entry's own static
			/// field.
			/// </summary>
			static Delegate GetGetTargetRateShareHandler ()
			{
				if (cb_getTargetRateShare == null)
					cb_getTargetRateShare = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, short>) n_GetTargetRateShare);
				return cb_getTargetRateShare;
			}

			/// <summary>
			/// Callback from Java that reads TargetRateShare through the Entry peer's managed
			/// property.
			/// </summary>
			static short n_GetTargetRateShare (IntPtr jnienv, IntPtr native__this)
			{
				Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.TargetRateShare;
			}

			static Delegate GetSetTargetRateShare_SHandler ()
			{
				if (cb_setTargetRateShare_S == null)
					cb_setTargetRateShare_S = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, short>) n_SetTargetRateShare_S);
				return cb_setTargetRateShare_S;
			}

			static void n_SetTargetRateShare_S (IntPtr jnienv, IntPtr native__this, short p0)
			{
				Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.RateShareEntry.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.TargetRateShare = p0;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.mp4.samplegrouping']/class[@name='RateShareEntry.Entry']/method[@name='getTargetRateShare' and count(parameter)=0]"
			public virtual unsafe short TargetRateShare {
				// Resolves getTargetRateShare against Entry's class_ref, so this ID is never
				// confused with the outer class's ID of the same name.
				[Register ("getTargetRateShare", "()S", "GetGetTargetRateShareHandler")]
				get {
					if (id_getTargetRateShare == IntPtr.Zero)
						id_getTargetRateShare = JNIEnv.GetMethodID (class_ref, "getTargetRateShare", "()S");

					try {
						if (GetType () == ThresholdType)
							return JNIEnv.CallShortMethod  (Handle, id_getTargetRateShare);
						else
							return JNIEnv.CallNonvirtualShortMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTargetRateShare", "()S"));
					} finally {
					}
				}
				// Sends the 16-bit value unchanged to setTargetRateShare on this Entry object.
				// Other entries and the owning RateShareEntry are not affected by this call.
				[Register ("setTargetRateShare", "(S)V", "GetSetTargetRateShare_SHandler")]
				set {
					if (id_setTargetRateShare_S == IntPtr.Zero)
						id_setTargetRateShare_S = JNIEnv.GetMethodID (class_ref, "setTargetRateShare", "(S)V");
					try {
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (value);
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod  (Handle, id_setTargetRateShare_S, __args);
						else
							JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTargetRateShare", "(S)V"), __args);
					} finally {
					}
				}
			}
		}
	}
}
