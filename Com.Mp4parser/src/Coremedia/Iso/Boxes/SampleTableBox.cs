/*
 * Exposes a Java sample-table container box to managed code as a peer class that forwards every
 * call over JNI. The static class_ref resolves the Java class once, and each of the eight
 * read-only properties caches its JNI method ID on first use and then calls the Java getter,
 * wrapping the returned local reference as a managed object. Each property also has a static
 * handler and a native callback, so Java can call back into a managed subclass that overrides the
 * property. ThresholdType and ThresholdClass decide whether a property uses an ordinary virtual
 * call or a nonvirtual call to the Java base implementation.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleTableBox']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/SampleTableBox", DoNotGenerateAcw=true)]
	public class SampleTableBox : global::Com.Googlecode.Mp4parser.AbstractContainerBox
	{
		/// <summary>
		/// Cached JNI class handle, filled in by JNIEnv.FindClass through the ref argument on the
		/// first read of class_ref. It is static, so all instances share one handle.
		/// </summary>
		internal static new IntPtr java_class_handle;

		// Registered as: com/coremedia/iso/boxes/SampleTableBox
		internal new static IntPtr class_ref {
			get {
				// FindClass only performs a lookup while java_class_handle is still zero, so later
				// reads return the cached handle without touching JNI.
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/SampleTableBox", ref SampleTableBox.java_class_handle);
			}
		}

		/// <summary>
		/// The runtime compares this class with the object's real Java class to decide dispatch. It
		/// is also the class used for the nonvirtual calls in the property getters.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The getters compare GetType() against this value. A match means the object is exactly
		/// SampleTableBox, so a normal virtual Java call is correct. Any other value means a
		/// managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SampleTableBox); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. The transfer flag tells
		/// the base class whether it takes ownership of javaReference or must leave it to the
		/// caller.
		/// </summary>
		protected SampleTableBox (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}
        
		/// <summary>
		/// JNI method ID of the Java no-argument constructor. It is looked up lazily and only on
		/// the path where the exact class is being constructed.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleTableBox']/constructor[@name='SampleTableBox' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SampleTableBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so Handle is normally zero here. A nonzero handle
			// means a peer was already attached, and creating a second Java object would orphan
			// it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object must be an instance of that subclass's
				// own Java class so its overrides are reachable from Java. The type-based
				// StartCreateInstance overload resolves that class from GetType() instead of using
				// class_ref.
				if (GetType () != typeof (SampleTableBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Creation runs in two steps. StartCreateInstance allocates the object and
					// SetHandle binds it to this peer before FinishCreateInstance runs the Java
					// constructor, so a callback made during construction can already find the
					// managed object.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The lookup is repeated if two threads race, but both get the same ID for the
				// same class and method, so the shared field stays consistent.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands the local reference from StartCreateInstance to this
				// peer. The peer manages that reference from then on, so the code never deletes it
				// here.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java "()V" constructor on the object just allocated, using the method
				// ID cached above.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Holds the delegate that Java calls when a managed subclass overrides ChunkOffsetBox. It
		/// is kept in a static field so the garbage collector does not collect it while native code
		/// still points at it.
		/// </summary>
		static Delegate cb_getChunkOffsetBox;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the getter. The runtime calls it when it registers
		/// native methods for a subclass, and the delegate is created only on the first call.
		/// </summary>
		static Delegate GetGetChunkOffsetBoxHandler ()
		{
			if (cb_getChunkOffsetBox == null)
				cb_getChunkOffsetBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChunkOffsetBox);
			return cb_getChunkOffsetBox;
		}

		/// <summary>
		/// Entry point for Java calls into a managed override. jnienv is the calling thread's JNI
		/// environment, and native__this is the Java object the getter was called on.
		/// </summary>
		static IntPtr n_GetChunkOffsetBox (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this belongs to the caller's JNI frame.
			// GetObject finds or creates the managed peer without taking over that reference.
			global::Com.Coremedia.Iso.Boxes.SampleTableBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so an override runs. The result is returned to Java as a
			// new local reference, which Java owns once the call returns.
			return JNIEnv.ToLocalJniHandle (__this.ChunkOffsetBox);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID of getChunkOffsetBox on the exact class. The subclass branch below does not
		/// use it.
		/// </summary>
		static IntPtr id_getChunkOffsetBox;
		/// <summary>
		/// Virtual, so a subclass may override it. Calling base from that override goes through the
		/// nonvirtual path below.
		/// </summary>
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.ChunkOffsetBox ChunkOffsetBox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleTableBox']/method[@name='getChunkOffsetBox' and count(parameter)=0]"
			[Register ("getChunkOffsetBox", "()Lcom/coremedia/iso/boxes/ChunkOffsetBox;", "GetGetChunkOffsetBoxHandler")]
			get {
				// The ID is resolved against class_ref on first use and reused on later reads,
				// which avoids a JNI lookup on every access.
				if (id_getChunkOffsetBox == IntPtr.Zero)
					id_getChunkOffsetBox = JNIEnv.GetMethodID (class_ref, "getChunkOffsetBox", "()Lcom/coremedia/iso/boxes/ChunkOffsetBox;");
				try {

					// Example: if a subclass MyTable overrides ChunkOffsetBox and calls
					// base.ChunkOffsetBox, GetType() is MyTable and not SampleTableBox. The else
					// branch then calls the Java base method nonvirtually. A virtual call would
					// dispatch back into the Java override, return to n_GetChunkOffsetBox and loop
					// forever. The else branch looks up its method ID on every call rather than
					// caching it.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ChunkOffsetBox> (JNIEnv.CallObjectMethod  (Handle, id_getChunkOffsetBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.ChunkOffsetBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChunkOffsetBox", "()Lcom/coremedia/iso/boxes/ChunkOffsetBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Keeps the callback delegate for CompositionTimeToSample alive, following the same scheme
		/// as cb_getChunkOffsetBox.
		/// </summary>
		static Delegate cb_getCompositionTimeToSample;
#pragma warning disable 0169
		static Delegate GetGetCompositionTimeToSampleHandler ()
		{
			if (cb_getCompositionTimeToSample == null)
				cb_getCompositionTimeToSample = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCompositionTimeToSample);
			return cb_getCompositionTimeToSample;
		}

		/// <summary>
		/// Converts the Java receiver to its managed peer and returns the virtual property's result
		/// as a local reference.
		/// </summary>
		static IntPtr n_GetCompositionTimeToSample (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SampleTableBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CompositionTimeToSample);
		}
#pragma warning restore 0169

		static IntPtr id_getCompositionTimeToSample;
		/// <summary>
		/// The Java getter's result is wrapped with TransferLocalRef, so the returned managed
		/// object takes ownership of that local reference.
		/// </summary>
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample CompositionTimeToSample {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleTableBox']/method[@name='getCompositionTimeToSample' and count(parameter)=0]"
			[Register ("getCompositionTimeToSample", "()Lcom/coremedia/iso/boxes/CompositionTimeToSample;", "GetGetCompositionTimeToSampleHandler")]
			get {
				if (id_getCompositionTimeToSample == IntPtr.Zero)
					id_getCompositionTimeToSample = JNIEnv.GetMethodID (class_ref, "getCompositionTimeToSample", "()Lcom/coremedia/iso/boxes/CompositionTimeToSample;");
				try {

					// The same dispatch rule applies here: a virtual call for the exact class and
					// a nonvirtual base call for subclasses.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample> (JNIEnv.CallObjectMethod  (Handle, id_getCompositionTimeToSample), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCompositionTimeToSample", "()Lcom/coremedia/iso/boxes/CompositionTimeToSample;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static delegate cache for SampleDependencyTypeBox callbacks, created lazily by the
		/// handler below.
		/// </summary>
		static Delegate cb_getSampleDependencyTypeBox;
#pragma warning disable 0169
		static Delegate GetGetSampleDependencyTypeBoxHandler ()
		{
			if (cb_getSampleDependencyTypeBox == null)
				cb_getSampleDependencyTypeBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDependencyTypeBox);
			return cb_getSampleDependencyTypeBox;
		}

		static IntPtr n_GetSampleDependencyTypeBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SampleTableBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SampleDependencyTypeBox);
		}
#pragma warning restore 0169

		static IntPtr id_getSampleDependencyTypeBox;
		/// <summary>
		/// Each read crosses into Java and wraps the result again. Callers that need the value
		/// repeatedly can keep the returned object.
		/// </summary>
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox SampleDependencyTypeBox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleTableBox']/method[@name='getSampleDependencyTypeBox' and count(parameter)=0]"
			[Register ("getSampleDependencyTypeBox", "()Lcom/coremedia/iso/boxes/SampleDependencyTypeBox;", "GetGetSampleDependencyTypeBoxHandler")]
			get {
				if (id_getSampleDependencyTypeBox == IntPtr.Zero)
					id_getSampleDependencyTypeBox = JNIEnv.GetMethodID (class_ref, "getSampleDependencyTypeBox", "()Lcom/coremedia/iso/boxes/SampleDependencyTypeBox;");
				try {

					// Chooses the virtual or nonvirtual call by comparing the runtime type with
					// ThresholdType.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleDependencyTypeBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDependencyTypeBox", "()Lcom/coremedia/iso/boxes/SampleDependencyTypeBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static delegate cache for SampleDescriptionBox callbacks.
		/// </summary>
		static Delegate cb_getSampleDescriptionBox;
#pragma warning disable 0169
		static Delegate GetGetSampleDescriptionBoxHandler ()
		{
			if (cb_getSampleDescriptionBox == null)
				cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
			return cb_getSampleDescriptionBox;
		}

		static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SampleTableBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}
#pragma warning restore 0169

		static IntPtr id_getSampleDescriptionBox;
		/// <summary>
		/// Same JNI pattern as the other getters, with the method ID cached in
		/// id_getSampleDescriptionBox.
		/// </summary>
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleTableBox']/method[@name='getSampleDescriptionBox' and count(parameter)=0]"
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static delegate cache for SampleSizeBox callbacks.
		/// </summary>
		static Delegate cb_getSampleSizeBox;
#pragma warning disable 0169
		static Delegate GetGetSampleSizeBoxHandler ()
		{
			if (cb_getSampleSizeBox == null)
				cb_getSampleSizeBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleSizeBox);
			return cb_getSampleSizeBox;
		}

		static IntPtr n_GetSampleSizeBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SampleTableBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SampleSizeBox);
		}
#pragma warning restore 0169

		static IntPtr id_getSampleSizeBox;
		/// <summary>
		/// Wraps the Java getSampleSizeBox result. The JNI signature string must match the Java
		/// method exactly, or GetMethodID cannot resolve it.
		/// </summary>
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.SampleSizeBox SampleSizeBox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleTableBox']/method[@name='getSampleSizeBox' and count(parameter)=0]"
			[Register ("getSampleSizeBox", "()Lcom/coremedia/iso/boxes/SampleSizeBox;", "GetGetSampleSizeBoxHandler")]
			get {
				if (id_getSampleSizeBox == IntPtr.Zero)
					id_getSampleSizeBox = JNIEnv.GetMethodID (class_ref, "getSampleSizeBox", "()Lcom/coremedia/iso/boxes/SampleSizeBox;");
				try {

					// A nonvirtual call is needed for subclasses so that a base call from an
					// override does not recurse.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleSizeBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleSizeBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleSizeBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleSizeBox", "()Lcom/coremedia/iso/boxes/SampleSizeBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static delegate cache for SampleToChunkBox callbacks.
		/// </summary>
		static Delegate cb_getSampleToChunkBox;
#pragma warning disable 0169
		static Delegate GetGetSampleToChunkBoxHandler ()
		{
			if (cb_getSampleToChunkBox == null)
				cb_getSampleToChunkBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleToChunkBox);
			return cb_getSampleToChunkBox;
		}

		static IntPtr n_GetSampleToChunkBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SampleTableBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SampleToChunkBox);
		}
#pragma warning restore 0169

		static IntPtr id_getSampleToChunkBox;
		/// <summary>
		/// Reads the child box through Java. The managed side keeps no copy between reads.
		/// </summary>
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.SampleToChunkBox SampleToChunkBox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleTableBox']/method[@name='getSampleToChunkBox' and count(parameter)=0]"
			[Register ("getSampleToChunkBox", "()Lcom/coremedia/iso/boxes/SampleToChunkBox;", "GetGetSampleToChunkBoxHandler")]
			get {
				if (id_getSampleToChunkBox == IntPtr.Zero)
					id_getSampleToChunkBox = JNIEnv.GetMethodID (class_ref, "getSampleToChunkBox", "()Lcom/coremedia/iso/boxes/SampleToChunkBox;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleToChunkBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleToChunkBox", "()Lcom/coremedia/iso/boxes/SampleToChunkBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static delegate cache for SyncSampleBox callbacks.
		/// </summary>
		static Delegate cb_getSyncSampleBox;
#pragma warning disable 0169
		static Delegate GetGetSyncSampleBoxHandler ()
		{
			if (cb_getSyncSampleBox == null)
				cb_getSyncSampleBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSyncSampleBox);
			return cb_getSyncSampleBox;
		}

		static IntPtr n_GetSyncSampleBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SampleTableBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SyncSampleBox);
		}
#pragma warning restore 0169

		static IntPtr id_getSyncSampleBox;
		/// <summary>
		/// Follows the same two-branch dispatch as ChunkOffsetBox, and the same trace applies to a
		/// subclass override.
		/// </summary>
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.SyncSampleBox SyncSampleBox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleTableBox']/method[@name='getSyncSampleBox' and count(parameter)=0]"
			[Register ("getSyncSampleBox", "()Lcom/coremedia/iso/boxes/SyncSampleBox;", "GetGetSyncSampleBoxHandler")]
			get {
				if (id_getSyncSampleBox == IntPtr.Zero)
					id_getSyncSampleBox = JNIEnv.GetMethodID (class_ref, "getSyncSampleBox", "()Lcom/coremedia/iso/boxes/SyncSampleBox;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SyncSampleBox> (JNIEnv.CallObjectMethod  (Handle, id_getSyncSampleBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SyncSampleBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSyncSampleBox", "()Lcom/coremedia/iso/boxes/SyncSampleBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static delegate cache for TimeToSampleBox callbacks, the last of the eight property
		/// handlers.
		/// </summary>
		static Delegate cb_getTimeToSampleBox;
#pragma warning disable 0169
		static Delegate GetGetTimeToSampleBoxHandler ()
		{
			if (cb_getTimeToSampleBox == null)
				cb_getTimeToSampleBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTimeToSampleBox);
			return cb_getTimeToSampleBox;
		}

		static IntPtr n_GetTimeToSampleBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SampleTableBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TimeToSampleBox);
		}
#pragma warning restore 0169

		static IntPtr id_getTimeToSampleBox;
		/// <summary>
		/// Reads the time-to-sample child through Java, caching its method ID in
		/// id_getTimeToSampleBox on first access.
		/// </summary>
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.TimeToSampleBox TimeToSampleBox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleTableBox']/method[@name='getTimeToSampleBox' and count(parameter)=0]"
			[Register ("getTimeToSampleBox", "()Lcom/coremedia/iso/boxes/TimeToSampleBox;", "GetGetTimeToSampleBoxHandler")]
			get {
				if (id_getTimeToSampleBox == IntPtr.Zero)
					id_getTimeToSampleBox = JNIEnv.GetMethodID (class_ref, "getTimeToSampleBox", "()Lcom/coremedia/iso/boxes/TimeToSampleBox;");
				try {

					// The exact class uses the cached ID. Subclasses resolve the ID on
					// ThresholdClass on each call and invoke the Java base method nonvirtually.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.TimeToSampleBox> (JNIEnv.CallObjectMethod  (Handle, id_getTimeToSampleBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.TimeToSampleBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeToSampleBox", "()Lcom/coremedia/iso/boxes/TimeToSampleBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
