/*
 * Lets managed code use a Java object that implements the mp4parser Track interface through the
 * ITrack and ICloseable contracts. In the managed-to-Java direction, each property or method looks
 * up its Java method ID on first use and caches it in a per-instance field. It then calls into
 * Java and turns the returned local reference into a managed value, taking ownership of that
 * reference. In the other direction, the static n_ callbacks serve Java calling into a managed
 * ITrack, and each is paired with a handler getter that builds its delegate once. The constructor
 * validates the handle and keeps a global reference to the object's runtime class, which every
 * method-ID lookup uses and Dispose releases.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring {

	/// <summary>
	/// The Register attribute ties this class to the Java interface name. DoNotGenerateAcw=true
	/// tells the Android runtime not to produce a Java-side wrapper class for this type, because it
	/// only wraps existing Java instances.
	/// </summary>
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/Track", DoNotGenerateAcw=true)]
	internal class ITrackInvoker : Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.ITrack, global::Java.IO.ICloseable {
		/// <summary>
		/// Looked up once, when the type initializes, and shared by all instances. Only Validate
		/// uses it, as the reference type for the instance check. It differs from class_ref, which
		/// is the concrete class of one wrapped object.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/Track");

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object. Method IDs are
		/// resolved against it, so a lookup finds the implementation's own method. Dispose sets it
		/// to zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Validate runs inside the base-constructor argument. An incompatible handle therefore
		/// throws before the base class takes ownership of it and before any class reference is
		/// created.
		/// </summary>
		public ITrackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only until the current
			// native frame returns.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// Promoting it to a global reference lets the class handle outlive this call, so the
			// property getters can use it later.
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global one exists. Deleting it
			// frees its slot in the limited local-reference table.
			JNIEnv.DeleteLocalRef (local_ref);
		}
		
		/// <summary>
		/// Returns the managed peer registered for the handle, or creates one, using the given
		/// ownership mode for the reference.
		/// </summary>
		public static ITrack GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<ITrack> (handle, transfer);
		}
		
		/// <summary>
		/// Returns the handle unchanged when the check passes, so it can sit inline in the
		/// constructor's base call.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// IsInstanceOf also succeeds for any class implementing the Track interface, so every
			// implementation is accepted. The error message reports the actual Java class name of
			// the rejected instance.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.googlecode.mp4parser.authoring.Track"));
			return handle;
		}
		
		/// <summary>
		/// Releases the class reference before the base class disposes the wrapped object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check plus the reset below make a second Dispose call skip DeleteGlobalRef,
			// so the same global reference is never deleted twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// Hands the base class the class reference held by this instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return this.class_ref;
			}
		}
		
		/// <summary>
		/// Reports the managed type paired with ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get {
				return typeof (ITrackInvoker);
			}
		}
		

#pragma warning disable 169
		/// <summary>
		/// Caches the delegate for the callback below, so the delegate is created only once per
		/// process.
		/// </summary>
		static Delegate cb_getCompositionTimeEntries;
		/// <summary>
		/// Entry point for Java calling getCompositionTimeEntries on a managed ITrack.
		/// DoNotTransfer is used because the caller still owns native__this, and the wrapper must
		/// not release it.
		/// </summary>
		static IntPtr n_GetCompositionTimeEntries (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a new Java list holding the managed entries and returns a
			// local reference for the Java caller to receive.
			return JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.ToLocalJniHandle (__this.CompositionTimeEntries);
		}
#pragma warning restore 169

		/// <summary>
		/// Creates the wrapped delegate the first time it is asked for and returns the cached one
		/// afterwards. The Func type matches the callback's (env, this) to object-handle signature.
		/// </summary>
		static Delegate GetGetCompositionTimeEntriesHandler ()
		{
			if (cb_getCompositionTimeEntries == null)
				cb_getCompositionTimeEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCompositionTimeEntries);
			return cb_getCompositionTimeEntries;
		}

		/// <summary>
		/// Zero means the Java method ID has not been resolved yet for this instance.
		/// </summary>
		IntPtr id_getCompositionTimeEntries;
		/// <summary>
		/// Each read calls Java again and wraps the fresh result. The returned list is a wrapper
		/// over the Java list and not a stored managed copy.
		/// </summary>
		public global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> CompositionTimeEntries {
			get {
				if (id_getCompositionTimeEntries == IntPtr.Zero)
					id_getCompositionTimeEntries = JNIEnv.GetMethodID (class_ref, "getCompositionTimeEntries", "()Ljava/util/List;");
				// TransferLocalRef gives the list wrapper ownership of the local reference
				// returned by CallObjectMethod, so the caller does not delete it separately.
				return JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getCompositionTimeEntries), JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 169
		static Delegate cb_getDuration;
		/// <summary>
		/// Returns the primitive long directly, with no handle conversion needed.
		/// </summary>
		static long n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Duration;
		}
#pragma warning restore 169

		static Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration == null)
				cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDuration);
			return cb_getDuration;
		}

		IntPtr id_getDuration;
		public long Duration {
			get {
				if (id_getDuration == IntPtr.Zero)
					id_getDuration = JNIEnv.GetMethodID (class_ref, "getDuration", "()J");
				// The "()J" signature denotes a Java long, which CallLongMethod returns as a
				// managed long.
				return JNIEnv.CallLongMethod  (Handle, id_getDuration);
			}
		}

#pragma warning disable 169
		static Delegate cb_getEdits;
		static IntPtr n_GetEdits (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed Edits list is copied into a new Java list, and a local reference to it
			// is returned.
			return JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.ToLocalJniHandle (__this.Edits);
		}
#pragma warning restore 169

		static Delegate GetGetEditsHandler ()
		{
			if (cb_getEdits == null)
				cb_getEdits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEdits);
			return cb_getEdits;
		}

		IntPtr id_getEdits;
		public global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.Edit> Edits {
			get {
				if (id_getEdits == IntPtr.Zero)
					id_getEdits = JNIEnv.GetMethodID (class_ref, "getEdits", "()Ljava/util/List;");
				// Same ownership rule as the other list getters: the wrapper takes the returned
				// local reference.
				return JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getEdits), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getHandler;
		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a Java string from the managed Handler value and returns a local
			// reference to it.
			return JNIEnv.NewString (__this.Handler);
		}

		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null)
				cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
			return cb_getHandler;
		}

		IntPtr id_getHandler;
		public string Handler {
			get {
				if (id_getHandler == IntPtr.Zero)
					id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
				// GetString reads the Java string into a managed string and, through
				// TransferLocalRef, releases the local reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 169
		static Delegate cb_getName;
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same conversion as the Handler callback, applied to Name.
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 169

		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		IntPtr id_getName;
		public string Name {
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				// Resolved by its own method ID, separate from Handler's, but converted the same
				// way.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 169
		static Delegate cb_getSampleDependencies;
		static IntPtr n_GetSampleDependencies (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the managed dependency entries in a new Java list for the caller.
			return JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.ToLocalJniHandle (__this.SampleDependencies);
		}
#pragma warning restore 169

		static Delegate GetGetSampleDependenciesHandler ()
		{
			if (cb_getSampleDependencies == null)
				cb_getSampleDependencies = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDependencies);
			return cb_getSampleDependencies;
		}

		IntPtr id_getSampleDependencies;
		public global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> SampleDependencies {
			get {
				if (id_getSampleDependencies == IntPtr.Zero)
					id_getSampleDependencies = JNIEnv.GetMethodID (class_ref, "getSampleDependencies", "()Ljava/util/List;");
				return JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSampleDependencies), JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 169
		static Delegate cb_getSampleDescriptionBox;
		static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a new local reference to the Java object behind the managed
			// box peer.
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}
#pragma warning restore 169

		static Delegate GetGetSampleDescriptionBoxHandler ()
		{
			if (cb_getSampleDescriptionBox == null)
				cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
			return cb_getSampleDescriptionBox;
		}

		IntPtr id_getSampleDescriptionBox;
		public global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
				// GetObject yields the managed peer for the returned box and takes ownership of
				// the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 169
		static Delegate cb_getSampleGroups;
		static IntPtr n_GetSampleGroups (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The dictionary's values are long arrays, so both the keys and the array values are
			// converted into a Java map.
			return JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.ToLocalJniHandle (__this.SampleGroups);
		}
#pragma warning restore 169

		static Delegate GetGetSampleGroupsHandler ()
		{
			if (cb_getSampleGroups == null)
				cb_getSampleGroups = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleGroups);
			return cb_getSampleGroups;
		}

		IntPtr id_getSampleGroups;
		public global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]> SampleGroups {
			get {
				if (id_getSampleGroups == IntPtr.Zero)
					id_getSampleGroups = JNIEnv.GetMethodID (class_ref, "getSampleGroups", "()Ljava/util/Map;");
				// The "()Ljava/util/Map;" signature is why a JavaDictionary, rather than a
				// JavaList, wraps this result.
				return JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSampleGroups), JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 169
		static Delegate cb_getSamples;
		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
		}
#pragma warning restore 169

		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples == null)
				cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
			return cb_getSamples;
		}

		IntPtr id_getSamples;
		public global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
			get {
				if (id_getSamples == IntPtr.Zero)
					id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
				return JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 169
		static Delegate cb_getSubsampleInformationBox;
		static IntPtr n_GetSubsampleInformationBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a local reference to the Java object behind the managed subsample box.
			return JNIEnv.ToLocalJniHandle (__this.SubsampleInformationBox);
		}
#pragma warning restore 169

		static Delegate GetGetSubsampleInformationBoxHandler ()
		{
			if (cb_getSubsampleInformationBox == null)
				cb_getSubsampleInformationBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSubsampleInformationBox);
			return cb_getSubsampleInformationBox;
		}

		IntPtr id_getSubsampleInformationBox;
		public global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox SubsampleInformationBox {
			get {
				if (id_getSubsampleInformationBox == IntPtr.Zero)
					id_getSubsampleInformationBox = JNIEnv.GetMethodID (class_ref, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;");
				// Resolved against class_ref like every other getter, then wrapped as a managed
				// peer.
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallObjectMethod  (Handle, id_getSubsampleInformationBox), JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 169
		static Delegate cb_getTrackMetaData;
		static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the managed metadata object back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
		}
#pragma warning restore 169

		static Delegate GetGetTrackMetaDataHandler ()
		{
			if (cb_getTrackMetaData == null)
				cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
			return cb_getTrackMetaData;
		}

		IntPtr id_getTrackMetaData;
		public global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
			get {
				if (id_getTrackMetaData == IntPtr.Zero)
					id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
				// The JNI signature names the concrete TrackMetaData class, matching the managed
				// return type.
				return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod  (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 169
		static Delegate cb_getSampleDurations;
		static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray copies the managed long[] into a new Java long array and returns a local
			// reference to it.
			return JNIEnv.NewArray (__this.GetSampleDurations ());
		}
#pragma warning restore 169

		static Delegate GetGetSampleDurationsHandler ()
		{
			if (cb_getSampleDurations == null)
				cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
			return cb_getSampleDurations;
		}

		IntPtr id_getSampleDurations;
		/// <summary>
		/// Exposed as a method rather than a property, matching its ITrack member. Each call
		/// resolves the ID once and then fetches a new array.
		/// </summary>
		public long[] GetSampleDurations ()
		{
			if (id_getSampleDurations == IntPtr.Zero)
				id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
			// The "()[J" signature means a Java long array. GetArray copies it into a managed
			// array and releases the local reference, and the cast is needed because GetArray
			// returns an untyped Array.
			return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
		}

#pragma warning disable 169
		static Delegate cb_getSyncSamples;
		static IntPtr n_GetSyncSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the managed sync-sample numbers into a new Java long array for the caller.
			return JNIEnv.NewArray (__this.GetSyncSamples ());
		}
#pragma warning restore 169

		static Delegate GetGetSyncSamplesHandler ()
		{
			if (cb_getSyncSamples == null)
				cb_getSyncSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSyncSamples);
			return cb_getSyncSamples;
		}

		IntPtr id_getSyncSamples;
		public long[] GetSyncSamples ()
		{
			if (id_getSyncSamples == IntPtr.Zero)
				id_getSyncSamples = JNIEnv.GetMethodID (class_ref, "getSyncSamples", "()[J");
			// Converted exactly like the sample durations: the copy into a managed array takes
			// ownership of the returned reference.
			return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSyncSamples), JniHandleOwnership.TransferLocalRef, typeof (long));
		}

#pragma warning disable 169
		static Delegate cb_close;
		/// <summary>
		/// Returns nothing, so its delegate type is an Action rather than a Func.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.ITrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's close call to the managed implementation.
			__this.Close ();
		}
#pragma warning restore 169

		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		IntPtr id_close;
		/// <summary>
		/// Invokes Java close() on the wrapped object. This does not call Dispose and does not
		/// release this wrapper's class or object references.
		/// </summary>
		public void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			// CallVoidMethod matches the "()V" signature, and no result has to be converted.
			JNIEnv.CallVoidMethod  (Handle, id_close);
		}

	}
}
