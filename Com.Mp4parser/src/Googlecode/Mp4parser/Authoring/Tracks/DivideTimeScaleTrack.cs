/*
 * Exposes a Java track object from the mp4parser library to C# through JNI, implementing ITrack
 * and ICloseable by forwarding each member to the Java method with the matching JNI name and
 * signature. Each getter or method follows one pattern: on first use it looks up and caches a JNI
 * method ID, then calls the Java method on Handle and converts the JNI result (list, map, string,
 * array, object or primitive) into a managed value. In the other direction, each member has a
 * static handler factory and an n_ callback that the runtime can register, so Java code calling
 * that method on a managed subclass reaches the C# override. The class reference, method IDs and
 * callback delegates are static fields shared by all instances and are filled lazily, so no setup
 * call is needed before use.
 */
using System;
using System.Collections.Generic;
using Android;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Tracks {

	/// <summary>
	/// Binds the managed type to the named Java class; DoNotGenerateAcw=true means no Java callable
	/// wrapper is produced for this type itself, because the Java class already exists in the
	/// library.
	/// </summary>
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/DivideTimeScaleTrack", DoNotGenerateAcw=true)]
	public class DivideTimeScaleTrack : global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.ITrack, global::Java.IO.ICloseable {
		/// <summary>
		/// Cached JNI class reference, zero until class_ref is first read; FindClass stores the
		/// resolved handle here through the ref argument so later reads skip the lookup. Hides the
		/// base member of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every method ID lookup below resolves against this class, so it must be valid before any
		/// getter runs; reading the property is enough to fill it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/DivideTimeScaleTrack", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class that calls are dispatched against when the managed object is a subclass;
		/// the else branches pass it to CallNonvirtual* so the Java implementation in this class
		/// runs.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every member: equal means the object is exactly this wrapper
		/// type, so a normal virtual Java call is used.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DivideTimeScaleTrack); }
		}

		/// <summary>
		/// Wraps an already existing Java object; transfer says whether the wrapper takes over the
		/// given JNI reference or leaves it owned by the caller.
		/// </summary>
		protected DivideTimeScaleTrack (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_googlecode_mp4parser_authoring_Track_I;

		/// <summary>
		/// Delegate built once by the handler factory below and then reused; together with the
		/// method ID cache it is shared by every instance.
		/// </summary>
		static Delegate cb_getCompositionTimeEntries;
		static IntPtr id_getCompositionTimeEntries;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the property, so the runtime can call it when
		/// registering natives for a managed subclass; it returns the delegate that Java invokes in
		/// place of the Java getter.
		/// </summary>
		static Delegate GetGetCompositionTimeEntriesHandler ()
		{
			if (cb_getCompositionTimeEntries == null)
				cb_getCompositionTimeEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCompositionTimeEntries);
			return cb_getCompositionTimeEntries;
		}

		/// <summary>
		/// Entry point from Java: finds the managed peer for native__this without taking ownership
		/// of that reference (it belongs to the JNI caller), reads the property, which may be a
		/// subclass override, and hands a new local list reference back to Java.
		/// </summary>
		static IntPtr n_GetCompositionTimeEntries (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.ToLocalJniHandle (__this.CompositionTimeEntries);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the composition time entries as a managed IList backed by the java.util.List
		/// that the Java getter returns.
		/// </summary>
		public virtual unsafe IList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> CompositionTimeEntries {
			[Register ("getCompositionTimeEntries", "()Ljava/util/List;", "GetGetCompositionTimeEntriesHandler")]
			get {
				// Method ID is resolved against class_ref only once; zero marks "not yet looked
				// up".
				if (id_getCompositionTimeEntries == IntPtr.Zero)
					id_getCompositionTimeEntries = JNIEnv.GetMethodID (class_ref, "getCompositionTimeEntries", "()Ljava/util/List;");
				try {

					// For a managed subclass, e.g. class MyTrack : DivideTimeScaleTrack, GetType()
					// is MyTrack, so the else branch makes a nonvirtual call; a virtual call there
					// would route back into the managed override through the registered callback
					// and could recurse. The nonvirtual path looks its method ID up on each call
					// instead of using the cached field. TransferLocalRef lets the returned
					// wrapper own and release the local reference.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getCompositionTimeEntries), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCompositionTimeEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same delegate and method ID caching as above, for the Java getDuration method.
		/// </summary>
		static Delegate cb_getDuration;
		static IntPtr id_getDuration;
#pragma warning disable 0169
		static Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration == null)
				cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDuration);
			return cb_getDuration;
		}

		/// <summary>
		/// Returns the primitive long directly; unlike the object getters, no JNI handle is created
		/// for the result.
		/// </summary>
		static long n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Duration;
		}
#pragma warning restore 0169

		/// <summary>
		/// Total duration as reported by the Java track; the value comes from the Java getter
		/// as-is, with no unit conversion in C#.
		/// </summary>
		public virtual unsafe long Duration {
			[Register ("getDuration", "()J", "GetGetDurationHandler")]
			get {
				if (id_getDuration == IntPtr.Zero)
					id_getDuration = JNIEnv.GetMethodID (class_ref, "getDuration", "()J");
				try {

					// A long result needs no ownership handling, so both branches return the JNI
					// call's value directly.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getDuration);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDuration", "()J"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches for the getEdits bridge, filled on first use like the other members.
		/// </summary>
		static Delegate cb_getEdits;
		static IntPtr id_getEdits;
#pragma warning disable 0169
		static Delegate GetGetEditsHandler ()
		{
			if (cb_getEdits == null)
				cb_getEdits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEdits);
			return cb_getEdits;
		}

		/// <summary>
		/// Converts the managed Edits list, possibly supplied by a subclass override, into a local
		/// JNI list reference for the Java caller.
		/// </summary>
		static IntPtr n_GetEdits (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.ToLocalJniHandle (__this.Edits);
		}
#pragma warning restore 0169

		/// <summary>
		/// Edit list of the track, exposed as a managed IList of Edit wrappers over the Java list.
		/// </summary>
		public virtual unsafe IList<global::Com.Googlecode.Mp4parser.Authoring.Edit> Edits {
			[Register ("getEdits", "()Ljava/util/List;", "GetGetEditsHandler")]
			get {
				if (id_getEdits == IntPtr.Zero)
					id_getEdits = JNIEnv.GetMethodID (class_ref, "getEdits", "()Ljava/util/List;");
				try {

					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getEdits), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEdits", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches for the getHandler bridge; the "HandlerHandler" factory name comes from appending
		/// Handler to the getter name.
		/// </summary>
		static Delegate cb_getHandler;
		static IntPtr id_getHandler;
#pragma warning disable 0169
		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null)
				cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
			return cb_getHandler;
		}

		/// <summary>
		/// Strings cross the boundary as new Java strings: NewString builds one from the managed
		/// value before returning it to Java.
		/// </summary>
		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Handler);
		}
#pragma warning restore 0169

		/// <summary>
		/// Handler string reported by the Java track.
		/// </summary>
		public virtual unsafe string Handler {
			[Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
			get {
				if (id_getHandler == IntPtr.Zero)
					id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
				try {

					// GetString converts the returned java.lang.String into a managed string and,
					// with TransferLocalRef, disposes of the local reference afterwards.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches for the getName bridge.
		/// </summary>
		static Delegate cb_getName;
		static IntPtr id_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Same string marshalling as n_GetHandler, for the track name.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		/// <summary>
		/// Track name from the Java side, converted to a managed string.
		/// </summary>
		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches for the getSampleDependencies bridge.
		/// </summary>
		static Delegate cb_getSampleDependencies;
		static IntPtr id_getSampleDependencies;
#pragma warning disable 0169
		static Delegate GetGetSampleDependenciesHandler ()
		{
			if (cb_getSampleDependencies == null)
				cb_getSampleDependencies = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDependencies);
			return cb_getSampleDependencies;
		}

		/// <summary>
		/// Converts the managed dependency list into a local JNI list reference for Java.
		/// </summary>
		static IntPtr n_GetSampleDependencies (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.ToLocalJniHandle (__this.SampleDependencies);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-sample dependency entries, exposed as a managed IList of
		/// SampleDependencyTypeBox.Entry wrappers.
		/// </summary>
		public virtual unsafe IList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> SampleDependencies {
			[Register ("getSampleDependencies", "()Ljava/util/List;", "GetGetSampleDependenciesHandler")]
			get {
				if (id_getSampleDependencies == IntPtr.Zero)
					id_getSampleDependencies = JNIEnv.GetMethodID (class_ref, "getSampleDependencies", "()Ljava/util/List;");
				try {

					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSampleDependencies), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDependencies", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches for the getSampleDescriptionBox bridge.
		/// </summary>
		static Delegate cb_getSampleDescriptionBox;
		static IntPtr id_getSampleDescriptionBox;
#pragma warning disable 0169
		static Delegate GetGetSampleDescriptionBoxHandler ()
		{
			if (cb_getSampleDescriptionBox == null)
				cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
			return cb_getSampleDescriptionBox;
		}

		/// <summary>
		/// Objects go back to Java as a local reference to the peer of the managed
		/// SampleDescriptionBox.
		/// </summary>
		static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the sample description box held by the Java track.
		/// </summary>
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
				try {

					// GetObject maps the returned Java reference to a SampleDescriptionBox
					// wrapper; with TransferLocalRef the local reference is taken over by that
					// call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches for the getSampleGroups bridge.
		/// </summary>
		static Delegate cb_getSampleGroups;
		static IntPtr id_getSampleGroups;
#pragma warning disable 0169
		static Delegate GetGetSampleGroupsHandler ()
		{
			if (cb_getSampleGroups == null)
				cb_getSampleGroups = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleGroups);
			return cb_getSampleGroups;
		}

		/// <summary>
		/// Marshals the managed dictionary, with GroupEntry keys and long[] values, into a local
		/// java.util.Map reference.
		/// </summary>
		static IntPtr n_GetSampleGroups (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.ToLocalJniHandle (__this.SampleGroups);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sample groups keyed by GroupEntry, each value a long[] as typed by the dictionary,
		/// exposed as a managed IDictionary over the Java map.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]> SampleGroups {
			[Register ("getSampleGroups", "()Ljava/util/Map;", "GetGetSampleGroupsHandler")]
			get {
				if (id_getSampleGroups == IntPtr.Zero)
					id_getSampleGroups = JNIEnv.GetMethodID (class_ref, "getSampleGroups", "()Ljava/util/Map;");
				try {

					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSampleGroups), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleGroups", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches for the getSamples bridge.
		/// </summary>
		static Delegate cb_getSamples;
		static IntPtr id_getSamples;
#pragma warning disable 0169
		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples == null)
				cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
			return cb_getSamples;
		}

		/// <summary>
		/// Converts the managed sample list into a local JNI list reference.
		/// </summary>
		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
		}
#pragma warning restore 0169

		/// <summary>
		/// Samples of the track as a managed IList of ISample, backed by the Java list the getter
		/// returns.
		/// </summary>
		public virtual unsafe IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
			[Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
			get {
				if (id_getSamples == IntPtr.Zero)
					id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
				try {

					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches for the getSubsampleInformationBox bridge.
		/// </summary>
		static Delegate cb_getSubsampleInformationBox;
		static IntPtr id_getSubsampleInformationBox;
#pragma warning disable 0169
		static Delegate GetGetSubsampleInformationBoxHandler ()
		{
			if (cb_getSubsampleInformationBox == null)
				cb_getSubsampleInformationBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSubsampleInformationBox);
			return cb_getSubsampleInformationBox;
		}

		/// <summary>
		/// Returns a local reference to the Java peer of the managed SubSampleInformationBox.
		/// </summary>
		static IntPtr n_GetSubsampleInformationBox (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SubsampleInformationBox);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sub-sample information box from the Java track, wrapped as SubSampleInformationBox.
		/// </summary>
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox SubsampleInformationBox {
			[Register ("getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;", "GetGetSubsampleInformationBoxHandler")]
			get {
				if (id_getSubsampleInformationBox == IntPtr.Zero)
					id_getSubsampleInformationBox = JNIEnv.GetMethodID (class_ref, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallObjectMethod  (Handle, id_getSubsampleInformationBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches for the getTrackMetaData bridge.
		/// </summary>
		static Delegate cb_getTrackMetaData;
		static IntPtr id_getTrackMetaData;
#pragma warning disable 0169
		static Delegate GetGetTrackMetaDataHandler ()
		{
			if (cb_getTrackMetaData == null)
				cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
			return cb_getTrackMetaData;
		}

		/// <summary>
		/// Returns a local reference to the Java peer of the managed TrackMetaData.
		/// </summary>
		static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
		}
#pragma warning restore 0169

		/// <summary>
		/// Metadata of the track, wrapped as TrackMetaData via GetObject.
		/// </summary>
		public virtual unsafe global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
			[Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
			get {
				if (id_getTrackMetaData == IntPtr.Zero)
					id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod  (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches for the close bridge; the delegate type is an Action because close returns void.
		/// </summary>
		static Delegate cb_close;
		static IntPtr id_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Lets Java's close reach a managed override of Close, which satisfies ICloseable.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java close method; nothing is returned or converted, so only the dispatch
		/// choice between the virtual and nonvirtual call applies.
		/// </summary>
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Caches for the getSampleDurations bridge.
		/// </summary>
		static Delegate cb_getSampleDurations;
		static IntPtr id_getSampleDurations;
#pragma warning disable 0169
		static Delegate GetGetSampleDurationsHandler ()
		{
			if (cb_getSampleDurations == null)
				cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
			return cb_getSampleDurations;
		}

		/// <summary>
		/// NewArray turns the managed long[] into a Java long array handle for the Java caller.
		/// </summary>
		static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetSampleDurations ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-sample durations; GetArray, given typeof(long) as the element type, turns the
		/// returned Java long array into a managed long[] and takes over the local reference.
		/// </summary>
		[Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
		public virtual unsafe long[] GetSampleDurations ()
		{
			if (id_getSampleDurations == IntPtr.Zero)
				id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
			try {

				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray  (JNIEnv.CallObjectMethod  (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray  (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

		/// <summary>
		/// Caches for the getSyncSamples bridge.
		/// </summary>
		static Delegate cb_getSyncSamples;
		static IntPtr id_getSyncSamples;
#pragma warning disable 0169
		static Delegate GetGetSyncSamplesHandler ()
		{
			if (cb_getSyncSamples == null)
				cb_getSyncSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSyncSamples);
			return cb_getSyncSamples;
		}

		/// <summary>
		/// Same array marshalling as n_GetSampleDurations, for the sync sample numbers.
		/// </summary>
		static IntPtr n_GetSyncSamples (IntPtr jnienv, IntPtr native__this)
		{
			DivideTimeScaleTrack __this = global::Java.Lang.Object.GetObject<DivideTimeScaleTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetSyncSamples ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Sync sample numbers reported by the Java track, returned as a managed long[] through the
		/// same GetArray conversion as GetSampleDurations.
		/// </summary>
		[Register ("getSyncSamples", "()[J", "GetGetSyncSamplesHandler")]
		public virtual unsafe long[] GetSyncSamples ()
		{
			if (id_getSyncSamples == IntPtr.Zero)
				id_getSyncSamples = JNIEnv.GetMethodID (class_ref, "getSyncSamples", "()[J");
			try {

				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray  (JNIEnv.CallObjectMethod  (Handle, id_getSyncSamples), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray  (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSyncSamples", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

	}
}
