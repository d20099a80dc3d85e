/*
 * Exposes the Java class com/googlecode/mp4parser/authoring/AbstractTrack to .NET and lets .NET
 * subclasses stand in for it when Java calls into them. Each Java method gets a cached method ID
 * for calls from .NET into Java. It also gets a lazily built delegate and a static n_ callback,
 * which Java invokes to reach the managed override. Concrete getters choose between a virtual and
 * a nonvirtual JNI call by comparing the runtime type with ThresholdType. Abstract members are
 * left to subclasses or to AbstractTrackInvoker. The class handle and the id_ and cb_ statics are
 * shared by all instances and filled on first use.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Coremedia.Iso.Boxes;

namespace Com.Googlecode.Mp4parser.Authoring {
	/// <summary>
	/// DoNotGenerateAcw stops a Java callable wrapper from being produced for this type, and the
	/// Register name binds it to the Java class that already exists.
	/// </summary>
	[Register ("com/googlecode/mp4parser/authoring/AbstractTrack", DoNotGenerateAcw = true)]
	public abstract class AbstractTrack : global::Java.Lang.Object, ITrack, global::Java.IO.ICloseable {

		/// <summary>
		/// Cached class reference: FindClass fills it through the ref argument on the first access
		/// to class_ref and returns the stored handle afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/AbstractTrack", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where this binding ends and subclasses begin. Each
		/// concrete getter compares GetType() with ThresholdType to decide whether Java virtual
		/// dispatch is allowed.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AbstractTrack); }
		}

		/// <summary>
		/// Wraps an existing Java object. transfer says whether this wrapper takes over the passed
		/// JNI reference or leaves it with the caller.
		/// </summary>
		protected AbstractTrack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Connector delegate for getCompositionTimeEntries. It is built once and then reused, and
		/// every cb_ field below follows the same lazy pattern.
		/// </summary>
		static Delegate cb_getCompositionTimeEntries;
		/// <summary>
		/// The Register attribute on the getter names this method. The runtime calls it to obtain
		/// the delegate it registers as the Java native for a managed subclass.
		/// </summary>
		static Delegate GetGetCompositionTimeEntriesHandler ()
		{
			if (cb_getCompositionTimeEntries == null)
				cb_getCompositionTimeEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCompositionTimeEntries);
			return cb_getCompositionTimeEntries;
		}

		/// <summary>
		/// Runs when Java calls getCompositionTimeEntries on an object backed by a managed
		/// subclass. It reads the possibly overridden property and turns the .NET list into a local
		/// JNI reference that is returned to Java.
		/// </summary>
		static IntPtr n_GetCompositionTimeEntries (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the JNI caller, and taking ownership
			// would release Java's own reference to the object.
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.ToLocalJniHandle (__this.CompositionTimeEntries);
		}

		/// <summary>
		/// Method ID resolved once against class_ref. IntPtr.Zero means it has not been looked up
		/// yet.
		/// </summary>
		static IntPtr id_getCompositionTimeEntries;
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> CompositionTimeEntries {
			[Register ("getCompositionTimeEntries", "()Ljava/util/List;", "GetGetCompositionTimeEntriesHandler")]
			get {
				if (id_getCompositionTimeEntries == IntPtr.Zero)
					id_getCompositionTimeEntries = JNIEnv.GetMethodID (class_ref, "getCompositionTimeEntries", "()Ljava/util/List;");
				try {
					// Example: a subclass MyTrack overrides this property and calls base.
					// GetType() is MyTrack, not AbstractTrack, so the else branch makes a
					// nonvirtual call to AbstractTrack's Java body. A virtual call there would
					// dispatch back through n_GetCompositionTimeEntries into MyTrack and recurse.
					// An AbstractTrackInvoker instance matches its own ThresholdType and takes the
					// virtual call.
					if (((object) this).GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getCompositionTimeEntries), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCompositionTimeEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Duration follows the same connector, callback and cached-ID layout as
		/// CompositionTimeEntries.
		/// </summary>
		static Delegate cb_getDuration;
		static Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration == null)
				cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDuration);
			return cb_getDuration;
		}

		static long n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A Java long maps straight to a .NET long, so no reference conversion or release is
			// needed here.
			return __this.Duration;
		}

		static IntPtr id_getDuration;
		public virtual unsafe long Duration {
			[Register ("getDuration", "()J", "GetGetDurationHandler")]
			get {
				if (id_getDuration == IntPtr.Zero)
					id_getDuration = JNIEnv.GetMethodID (class_ref, "getDuration", "()J");
				try {
					// The nonvirtual branch resolves its method ID against ThresholdClass on every
					// call instead of caching it in id_getDuration.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getDuration);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDuration", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getEdits;
		static Delegate GetGetEditsHandler ()
		{
			if (cb_getEdits == null)
				cb_getEdits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEdits);
			return cb_getEdits;
		}

		static IntPtr n_GetEdits (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle builds a Java list from the managed Edits. JNI releases that local
			// reference when the native call returns.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.ToLocalJniHandle (__this.Edits);
		}

		static IntPtr id_getEdits;
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.Edit> Edits {
			[Register ("getEdits", "()Ljava/util/List;", "GetGetEditsHandler")]
			get {
				if (id_getEdits == IntPtr.Zero)
					id_getEdits = JNIEnv.GetMethodID (class_ref, "getEdits", "()Ljava/util/List;");
				try {
					// TransferLocalRef hands the local reference from CallObjectMethod to the
					// JavaList wrapper, which then owns it.
					if (((object) this).GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getEdits), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEdits", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getName;
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString turns the managed name into a java.lang.String local reference for the
			// Java caller.
			return JNIEnv.NewString (__this.Name);
		}

		static IntPtr id_getName;
		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				try {
					// GetString takes ownership of the returned local reference through
					// TransferLocalRef, so repeated calls do not pile up JNI local references.
					if (((object) this).GetType () == ThresholdType)
						return (string) JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
					else
						return (string) JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSampleDependencies;
		static Delegate GetGetSampleDependenciesHandler ()
		{
			if (cb_getSampleDependencies == null)
				cb_getSampleDependencies = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDependencies);
			return cb_getSampleDependencies;
		}

		static IntPtr n_GetSampleDependencies (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same list marshalling as Edits, with SampleDependencyTypeBox.Entry elements.
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.ToLocalJniHandle (__this.SampleDependencies);
		}

		static IntPtr id_getSampleDependencies;
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> SampleDependencies {
			[Register ("getSampleDependencies", "()Ljava/util/List;", "GetGetSampleDependenciesHandler")]
			get {
				if (id_getSampleDependencies == IntPtr.Zero)
					id_getSampleDependencies = JNIEnv.GetMethodID (class_ref, "getSampleDependencies", "()Ljava/util/List;");
				try {
					if (((object) this).GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSampleDependencies), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDependencies", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSampleGroups;
		static Delegate GetGetSampleGroupsHandler ()
		{
			if (cb_getSampleGroups == null)
				cb_getSampleGroups = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleGroups);
			return cb_getSampleGroups;
		}

		static IntPtr n_GetSampleGroups (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Map keys are GroupEntry objects and values are long[] arrays. JavaDictionary
			// produces the java.util.Map that the Java signature of getSampleGroups declares.
			return global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.ToLocalJniHandle (__this.SampleGroups);
		}

		static IntPtr id_getSampleGroups;
		/// <summary>
		/// Returns a dictionary wrapper over the Java map; the threshold test below chooses virtual
		/// or nonvirtual dispatch as for the other getters.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]> SampleGroups {
			[Register ("getSampleGroups", "()Ljava/util/Map;", "GetGetSampleGroupsHandler")]
			get {
				if (id_getSampleGroups == IntPtr.Zero)
					id_getSampleGroups = JNIEnv.GetMethodID (class_ref, "getSampleGroups", "()Ljava/util/Map;");
				try {
					if (((object) this).GetType () == ThresholdType)
						return global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSampleGroups), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleGroups", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSubsampleInformationBox;
		static Delegate GetGetSubsampleInformationBoxHandler ()
		{
			if (cb_getSubsampleInformationBox == null)
				cb_getSubsampleInformationBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSubsampleInformationBox);
			return cb_getSubsampleInformationBox;
		}

		static IntPtr n_GetSubsampleInformationBox (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The box is a Java-backed object, so ToLocalJniHandle returns a fresh local reference
			// to its Java peer rather than converting a collection.
			return JNIEnv.ToLocalJniHandle (__this.SubsampleInformationBox);
		}

		static IntPtr id_getSubsampleInformationBox;
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox SubsampleInformationBox {
			[Register ("getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;", "GetGetSubsampleInformationBoxHandler")]
			get {
				if (id_getSubsampleInformationBox == IntPtr.Zero)
					id_getSubsampleInformationBox = JNIEnv.GetMethodID (class_ref, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;");
				try {
					// GetObject maps the returned handle to a managed SubSampleInformationBox and
					// takes over the local reference.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallObjectMethod (Handle, id_getSubsampleInformationBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSyncSamples;
		static Delegate GetGetSyncSamplesHandler ()
		{
			if (cb_getSyncSamples == null)
				cb_getSyncSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSyncSamples);
			return cb_getSyncSamples;
		}

		static IntPtr n_GetSyncSamples (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray builds a Java long[] from the managed result, matching the ()[J signature.
			return JNIEnv.NewArray (__this.GetSyncSamples ());
		}

		static IntPtr id_getSyncSamples;
		/// <summary>
		/// Exposed as a method rather than a property, but registered and dispatched the same way
		/// as the getters above.
		/// </summary>
		[Register ("getSyncSamples", "()[J", "GetGetSyncSamplesHandler")]
		public virtual unsafe long[] GetSyncSamples ()
		{
			if (id_getSyncSamples == IntPtr.Zero)
				id_getSyncSamples = JNIEnv.GetMethodID (class_ref, "getSyncSamples", "()[J");
			try {
				// GetArray with typeof(long) turns the returned jlongArray into a managed long[].
				if (((object) this).GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getSyncSamples), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSyncSamples", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

		static Delegate cb_getSampleDurations;
		static Delegate GetGetSampleDurationsHandler ()
		{
			if (cb_getSampleDurations == null)
				cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
			return cb_getSampleDurations;
		}

		static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetSampleDurations ());
		}

		/// <summary>
		/// Abstract here, so there is no id_ field in this class. Managed subclasses implement it,
		/// and AbstractTrackInvoker supplies the Java call.
		/// </summary>
		[Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
		public abstract long[] GetSampleDurations ();

		static Delegate cb_getHandler;
		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null)
				cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
			return cb_getHandler;
		}

		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Handler is abstract, so this callback always reaches a managed override when Java
			// calls getHandler.
			return JNIEnv.NewString (__this.Handler);
		}

		public abstract string Handler {
			[Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
			get;
		}

		static Delegate cb_getSampleDescriptionBox;
		static Delegate GetGetSampleDescriptionBoxHandler ()
		{
			if (cb_getSampleDescriptionBox == null)
				cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
			return cb_getSampleDescriptionBox;
		}

		static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed subclass's SampleDescriptionBox back into a local JNI reference
			// for Java.
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}

		public abstract global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get;
		}

		static Delegate cb_getSamples;
		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples == null)
				cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
			return cb_getSamples;
		}

		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList<ISample> builds a java.util.List from whatever list the subclass returns.
			return global::Android.Runtime.JavaList<ISample>.ToLocalJniHandle (__this.Samples);
		}

		public abstract global::System.Collections.Generic.IList<ISample> Samples {
			[Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
			get;
		}

		static Delegate cb_getTrackMetaData;
		static Delegate GetGetTrackMetaDataHandler ()
		{
			if (cb_getTrackMetaData == null)
				cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
			return cb_getTrackMetaData;
		}

		static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same single-object marshalling as SubsampleInformationBox, for the track metadata.
			return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
		}

		public abstract TrackMetaData TrackMetaData {
			[Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
			get;
		}

		static Delegate cb_close;
		/// <summary>
		/// Action rather than Func because close() returns void.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			AbstractTrack __this = global::Java.Lang.Object.GetObject<AbstractTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A Java close() call on a managed subclass ends up in its Close override.
			__this.Close ();
		}

		/// <summary>
		/// Implements ICloseable.Close. There is no default body here, so every concrete subclass
		/// has to supply its own.
		/// </summary>
		[Register ("close", "()V", "GetCloseHandler")]
		public abstract void Close ();
	}
}
