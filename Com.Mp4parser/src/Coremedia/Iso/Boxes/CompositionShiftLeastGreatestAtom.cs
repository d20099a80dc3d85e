/*
 * Exposes a Java box class to C# through JNI, with read and write access to five integer values
 * and read access to the content size. Each property looks up a Java method ID once and keeps it
 * in a static field. It then calls the Java method virtually on an exact instance, or
 * non-virtually on this class for managed subclasses, so the Java implementation runs. The static
 * n_ methods serve the opposite direction: Java reaches them through delegates that the
 * Get...Handler methods build once, and each one finds the managed wrapper for the Java object and
 * forwards to the matching member. The class handle, method IDs and delegates are static and
 * shared by every instance.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='CompositionShiftLeastGreatestAtom']"
	/// <previouslyGenerated>True</previouslyGenerated>
	[global::Android.Runtime.Register("com/coremedia/iso/boxes/CompositionShiftLeastGreatestAtom", DoNotGenerateAcw=true)]
	public partial class CompositionShiftLeastGreatestAtom : global::Com.Googlecode.Mp4parser.AbstractFullBox {

		/// <summary>
		/// Cached JNI handle for the Java class. class_ref passes it by reference to
		/// JNIEnv.FindClass, which fills it on the first lookup so later reads reuse it.
		/// </summary>
		internal new static IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java object instead of creating a new one; transfer says whether this
		/// wrapper takes over the given JNI reference or leaves it with the caller.
		/// </summary>
		protected CompositionShiftLeastGreatestAtom (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the no-argument Java constructor, resolved on the first direct construction
		/// and reused afterwards.
		/// </summary>
		static IntPtr id_ctor;
		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[Register (".ctor", "()V", "")]
		public CompositionShiftLeastGreatestAtom () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base was started with IntPtr.Zero, so Handle is normally empty here; if a Java
			// object is already attached, no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// A managed subclass needs a Java object of its own registered Java type, so the
				// instance is created from GetType() by signature instead of from this class's
				// cached constructor ID. Creating from class_ref would give a plain object of this
				// Java class, whose calls would not reach the subclass.
				if (GetType () != typeof (CompositionShiftLeastGreatestAtom)) {
					// TransferLocalRef gives the local reference returned by StartCreateInstance
					// to this wrapper, which takes ownership of it.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// The return skips the direct-construction path below, which would otherwise
					// create a second Java object.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// On the first construction id_ctor is zero, so "<init>" with signature "()V" is
				// looked up. Every later construction reuses the stored ID.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Handle has to be set before this call, because FinishCreateInstance runs the
				// Java constructor against it.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}
		/// <summary>
		/// Resolves the Java class lazily; every method-ID lookup in this class goes through it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/CompositionShiftLeastGreatestAtom", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together mark where managed overrides stop. Member
		/// calls compare GetType() with ThresholdType and, when they differ, dispatch non-virtually
		/// to ThresholdClass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CompositionShiftLeastGreatestAtom); }
		}


		/// <summary>
		/// Delegate for Java-to-managed calls of the getter, built at most once by the handler
		/// below and then reused.
		/// </summary>
		static Delegate cb_getCompositionOffsetToDisplayOffsetShift;
#pragma warning disable 0169
		static Delegate GetGetCompositionOffsetToDisplayOffsetShiftHandler ()
		{
			if (cb_getCompositionOffsetToDisplayOffsetShift == null)
				cb_getCompositionOffsetToDisplayOffsetShift = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCompositionOffsetToDisplayOffsetShift);
			return cb_getCompositionOffsetToDisplayOffsetShift;
		}

		/// <summary>
		/// Entry point Java uses when the getter is dispatched to managed code. jnienv is the JNI
		/// environment and native__this is the Java object reference.
		/// </summary>
		static int n_GetCompositionOffsetToDisplayOffsetShift (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer finds or creates the managed peer without taking ownership of the
			// incoming reference, which the Java caller keeps. Reading the property then goes
			// through the virtual managed getter, so a subclass override is used.
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CompositionOffsetToDisplayOffsetShift;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter counterpart of the handler above. It builds once a delegate that takes the JNI
		/// environment, the object and the new int value.
		/// </summary>
		static Delegate GetSetCompositionOffsetToDisplayOffsetShift_IHandler ()
		{
			if (cb_setCompositionOffsetToDisplayOffsetShift_I == null)
				cb_setCompositionOffsetToDisplayOffsetShift_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCompositionOffsetToDisplayOffsetShift_I);
			return cb_setCompositionOffsetToDisplayOffsetShift_I;
		}

		/// <summary>
		/// Receives the int from Java unchanged. No range check happens here, so any 32-bit value
		/// reaches the property setter.
		/// </summary>
		static void n_SetCompositionOffsetToDisplayOffsetShift_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CompositionOffsetToDisplayOffsetShift = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Setter delegate and both method IDs for CompositionOffsetToDisplayOffsetShift; an ID of
		/// zero means it has not been looked up yet.
		/// </summary>
		static Delegate cb_setCompositionOffsetToDisplayOffsetShift_I;
		static IntPtr id_getCompositionOffsetToDisplayOffsetShift;
		static IntPtr id_setCompositionOffsetToDisplayOffsetShift_I;
		/// <summary>
		/// Virtual so managed subclasses can override it. This implementation only forwards to the
		/// Java getter and setter of the same name.
		/// </summary>
		public virtual unsafe int CompositionOffsetToDisplayOffsetShift {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='CompositionShiftLeastGreatestAtom']/method[@name='getCompositionOffsetToDisplayOffsetShift' and count(parameter)=0]"
			[Register ("getCompositionOffsetToDisplayOffsetShift", "()I", "GetGetCompositionOffsetToDisplayOffsetShiftHandler")]
			get {
				// The lookup by name with the "()I" signature happens only while the cached field
				// is still zero; later calls use the stored ID.
				if (id_getCompositionOffsetToDisplayOffsetShift == IntPtr.Zero)
					id_getCompositionOffsetToDisplayOffsetShift = JNIEnv.GetMethodID (class_ref, "getCompositionOffsetToDisplayOffsetShift", "()I");
				try {
					// On the exact type, a normal virtual Java call is used. For a managed
					// subclass, a virtual call could come back through Java into that subclass's
					// override and recurse. So the call goes non-virtually to the implementation
					// on ThresholdClass, with its ID looked up there by name.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getCompositionOffsetToDisplayOffsetShift);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCompositionOffsetToDisplayOffsetShift", "()I"));
				} finally {
				}
			}
			[Register ("setCompositionOffsetToDisplayOffsetShift", "(I)V", "GetSetCompositionOffsetToDisplayOffsetShiftHandler")]
			set {
				if (id_setCompositionOffsetToDisplayOffsetShift_I == IntPtr.Zero)
					id_setCompositionOffsetToDisplayOffsetShift_I = JNIEnv.GetMethodID (class_ref, "setCompositionOffsetToDisplayOffsetShift", "(I)V");
				// Same dispatch rule as the getter. new JValue(value) packs the int as the single
				// JNI argument that matches the "(I)V" signature.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setCompositionOffsetToDisplayOffsetShift_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCompositionOffsetToDisplayOffsetShift", "(I)V"), new JValue (value));
			}
		}
		/// <summary>
		/// Callback delegate for the content-size getter, built lazily like the ones above.
		/// </summary>
		static Delegate cb_getContentSize;
#pragma warning disable 0169
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Returns the managed ContentSize as a 64-bit value, which Java receives as its long
		/// result.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}
#pragma warning restore 0169

		static IntPtr id_getContentSize;
		/// <summary>
		/// Protected override with only a getter. It reads the size as a Java long through the
		/// "()J" signature, using the same cached-ID and dispatch rules as the int properties.
		/// </summary>
		protected override unsafe long ContentSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='CompositionShiftLeastGreatestAtom']/method[@name='getContentSize' and count(parameter)=0]"
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					// On an object of exactly this type, GetType() equals ThresholdType and
					// CallLongMethod runs. On a managed subclass, CallNonvirtualLongMethod runs
					// the Java implementation declared on ThresholdClass.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}
		/// <summary>
		/// DisplayEndTime uses the same int-property pattern: a lazily built callback delegate,
		/// getter and setter entry points for Java, and cached IDs for the Java getDisplayEndTime
		/// and setDisplayEndTime.
		/// </summary>
		static Delegate cb_getDisplayEndTime;
#pragma warning disable 0169
		static Delegate GetGetDisplayEndTimeHandler ()
		{
			if (cb_getDisplayEndTime == null)
				cb_getDisplayEndTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDisplayEndTime);
			return cb_getDisplayEndTime;
		}

		static int n_GetDisplayEndTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DisplayEndTime;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetDisplayEndTime_IHandler ()
		{
			if (cb_setDisplayEndTime_I == null)
				cb_setDisplayEndTime_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDisplayEndTime_I);
			return cb_setDisplayEndTime_I;
		}

		static void n_SetDisplayEndTime_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisplayEndTime = p0;
		}
#pragma warning restore 0169

		static Delegate cb_setDisplayEndTime_I;
		static IntPtr id_getDisplayEndTime;
		static IntPtr id_setDisplayEndTime_I;
		/// <summary>
		/// Reads and writes the Java int through getDisplayEndTime and setDisplayEndTime. This
		/// wrapper does not relate it to DisplayStartTime or check any order between the two.
		/// </summary>
		public virtual unsafe int DisplayEndTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='CompositionShiftLeastGreatestAtom']/method[@name='getDisplayEndTime' and count(parameter)=0]"
			[Register ("getDisplayEndTime", "()I", "GetGetDisplayEndTimeHandler")]
			get {
				if (id_getDisplayEndTime == IntPtr.Zero)
					id_getDisplayEndTime = JNIEnv.GetMethodID (class_ref, "getDisplayEndTime", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getDisplayEndTime);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDisplayEndTime", "()I"));
				} finally {
				}
			}
			[Register ("setDisplayEndTime", "(I)V", "GetSetDisplayEndTimeHandler")]
			set {
				if (id_setDisplayEndTime_I == IntPtr.Zero)
					id_setDisplayEndTime_I = JNIEnv.GetMethodID (class_ref, "setDisplayEndTime", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDisplayEndTime_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDisplayEndTime", "(I)V"), new JValue (value));
			}
		}
		/// <summary>
		/// Callback plumbing for DisplayStartTime, the same in shape as the DisplayEndTime members
		/// above.
		/// </summary>
		static Delegate cb_getDisplayStartTime;
#pragma warning disable 0169
		static Delegate GetGetDisplayStartTimeHandler ()
		{
			if (cb_getDisplayStartTime == null)
				cb_getDisplayStartTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDisplayStartTime);
			return cb_getDisplayStartTime;
		}

		static int n_GetDisplayStartTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DisplayStartTime;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetDisplayStartTime_IHandler ()
		{
			if (cb_setDisplayStartTime_I == null)
				cb_setDisplayStartTime_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDisplayStartTime_I);
			return cb_setDisplayStartTime_I;
		}

		static void n_SetDisplayStartTime_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisplayStartTime = p0;
		}
#pragma warning restore 0169

		static Delegate cb_setDisplayStartTime_I;
		static IntPtr id_getDisplayStartTime;
		static IntPtr id_setDisplayStartTime_I;
		/// <summary>
		/// Forwards to the Java getDisplayStartTime and setDisplayStartTime, passing values as
		/// 32-bit ints with no conversion or validation.
		/// </summary>
		public virtual unsafe int DisplayStartTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='CompositionShiftLeastGreatestAtom']/method[@name='getDisplayStartTime' and count(parameter)=0]"
			[Register ("getDisplayStartTime", "()I", "GetGetDisplayStartTimeHandler")]
			get {
				if (id_getDisplayStartTime == IntPtr.Zero)
					id_getDisplayStartTime = JNIEnv.GetMethodID (class_ref, "getDisplayStartTime", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getDisplayStartTime);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDisplayStartTime", "()I"));
				} finally {
				}
			}
			[Register ("setDisplayStartTime", "(I)V", "GetSetDisplayStartTimeHandler")]
			set {
				if (id_setDisplayStartTime_I == IntPtr.Zero)
					id_setDisplayStartTime_I = JNIEnv.GetMethodID (class_ref, "setDisplayStartTime", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDisplayStartTime_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDisplayStartTime", "(I)V"), new JValue (value));
			}
		}
		/// <summary>
		/// Callback plumbing for GreatestDisplayOffset. Each delegate is created on first request
		/// and then cached.
		/// </summary>
		static Delegate cb_getGreatestDisplayOffset;
#pragma warning disable 0169
		static Delegate GetGetGreatestDisplayOffsetHandler ()
		{
			if (cb_getGreatestDisplayOffset == null)
				cb_getGreatestDisplayOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetGreatestDisplayOffset);
			return cb_getGreatestDisplayOffset;
		}

		static int n_GetGreatestDisplayOffset (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GreatestDisplayOffset;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetGreatestDisplayOffset_IHandler ()
		{
			if (cb_setGreatestDisplayOffset_I == null)
				cb_setGreatestDisplayOffset_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetGreatestDisplayOffset_I);
			return cb_setGreatestDisplayOffset_I;
		}

		static void n_SetGreatestDisplayOffset_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.GreatestDisplayOffset = p0;
		}
#pragma warning restore 0169

		static Delegate cb_setGreatestDisplayOffset_I;
		static IntPtr id_getGreatestDisplayOffset;
		static IntPtr id_setGreatestDisplayOffset_I;
		/// <summary>
		/// Forwards to the Java getGreatestDisplayOffset and setGreatestDisplayOffset. This wrapper
		/// does not compare the value with LeastDisplayOffset.
		/// </summary>
		public virtual unsafe int GreatestDisplayOffset {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='CompositionShiftLeastGreatestAtom']/method[@name='getGreatestDisplayOffset' and count(parameter)=0]"
			[Register ("getGreatestDisplayOffset", "()I", "GetGetGreatestDisplayOffsetHandler")]
			get {
				if (id_getGreatestDisplayOffset == IntPtr.Zero)
					id_getGreatestDisplayOffset = JNIEnv.GetMethodID (class_ref, "getGreatestDisplayOffset", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getGreatestDisplayOffset);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGreatestDisplayOffset", "()I"));
				} finally {
				}
			}
			[Register ("setGreatestDisplayOffset", "(I)V", "GetSetGreatestDisplayOffsetHandler")]
			set {
				if (id_setGreatestDisplayOffset_I == IntPtr.Zero)
					id_setGreatestDisplayOffset_I = JNIEnv.GetMethodID (class_ref, "setGreatestDisplayOffset", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setGreatestDisplayOffset_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGreatestDisplayOffset", "(I)V"), new JValue (value));
			}
		}
		/// <summary>
		/// Callback plumbing for LeastDisplayOffset, following the same lazy, cached delegate
		/// pattern.
		/// </summary>
		static Delegate cb_getLeastDisplayOffset;
#pragma warning disable 0169
		static Delegate GetGetLeastDisplayOffsetHandler ()
		{
			if (cb_getLeastDisplayOffset == null)
				cb_getLeastDisplayOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLeastDisplayOffset);
			return cb_getLeastDisplayOffset;
		}

		static int n_GetLeastDisplayOffset (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LeastDisplayOffset;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetLeastDisplayOffset_IHandler ()
		{
			if (cb_setLeastDisplayOffset_I == null)
				cb_setLeastDisplayOffset_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLeastDisplayOffset_I);
			return cb_setLeastDisplayOffset_I;
		}

		static void n_SetLeastDisplayOffset_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LeastDisplayOffset = p0;
		}
#pragma warning restore 0169

		static Delegate cb_setLeastDisplayOffset_I;
		static IntPtr id_getLeastDisplayOffset;
		static IntPtr id_setLeastDisplayOffset_I;
		/// <summary>
		/// Forwards to the Java getLeastDisplayOffset and setLeastDisplayOffset with the same
		/// dispatch choice between virtual and non-virtual calls.
		/// </summary>
		public virtual unsafe int LeastDisplayOffset {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='CompositionShiftLeastGreatestAtom']/method[@name='getLeastDisplayOffset' and count(parameter)=0]"
			[Register ("getLeastDisplayOffset", "()I", "GetGetLeastDisplayOffsetHandler")]
			get {
				if (id_getLeastDisplayOffset == IntPtr.Zero)
					id_getLeastDisplayOffset = JNIEnv.GetMethodID (class_ref, "getLeastDisplayOffset", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getLeastDisplayOffset);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLeastDisplayOffset", "()I"));
				} finally {
				}
			}
			[Register ("setLeastDisplayOffset", "(I)V", "GetSetLeastDisplayOffsetHandler")]
			set {
				if (id_setLeastDisplayOffset_I == IntPtr.Zero)
					id_setLeastDisplayOffset_I = JNIEnv.GetMethodID (class_ref, "setLeastDisplayOffset", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setLeastDisplayOffset_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLeastDisplayOffset", "(I)V"), new JValue (value));
			}
		}
		/// <summary>
		/// Callback delegate and method ID for _parseDetails with a java.nio.ByteBuffer parameter;
		/// the suffix in the names spells out that Java parameter type.
		/// </summary>
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Lets Java send a _parseDetails call on this object into managed code, together with the
		/// buffer argument.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the buffer argument as a managed ByteBuffer without taking ownership of its
			// reference, so the Java caller keeps it.
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback delegate and method ID for getContent with a ByteBuffer parameter, built on
		/// first request like the others.
		/// </summary>
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Lets Java send getContent on this object into the managed GetContent. The buffer is
		/// wrapped the same way as for _parseDetails.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionShiftLeastGreatestAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}
#pragma warning restore 0169
	}
}
