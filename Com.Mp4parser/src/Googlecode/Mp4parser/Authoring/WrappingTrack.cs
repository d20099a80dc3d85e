/*
 * Exposes a Java track object to C# through JNI, implementing ITrack by forwarding each property
 * and method to the Java method of the same name. Each member lazily caches a JNI method ID and
 * wraps what Java returns as a managed list, dictionary, string, long array or peer object. For
 * calls going the other way, each member also has a static n_ callback and a handler factory named
 * in its Register attribute, so that Java calls on a managed subclass reach the C# override. The
 * ThresholdType check in every member picks between a virtual call and a nonvirtual call to the
 * Java WrappingTrack code. All method ID lookups go through class_ref, so the Java class must
 * resolve before any member can run.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;
using Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping;

namespace Com.Googlecode.Mp4parser.Authoring {

	/// <summary>
	/// The Register attribute binds this type to the Java class at that path, and DoNotGenerateAcw
	/// stops the toolchain from producing a Java callable wrapper for it, because the Java class
	/// already exists.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/googlecode/mp4parser/authoring/WrappingTrack", DoNotGenerateAcw = true)]
	public class WrappingTrack
		: global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.ITrack {

		/// <summary>
		/// Holds the class reference that JNIEnv.FindClass stores through the ref argument, so the
		/// class lookup by name runs only while this is still IntPtr.Zero.
		/// </summary>
		internal static	 IntPtr	java_class_handle;
		/// <summary>
		/// Every method ID lookup below passes this, so the first member used on any instance
		/// triggers the class lookup, and a failed lookup there would break every later call.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/WrappingTrack", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, this tells the base Java.Lang.Object and the members below
		/// which Java class counts as this binding's own implementation.
		/// </summary>
		protected override IntPtr	ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each member: equal means the object is a plain WrappingTrack,
		/// while anything else is a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (WrappingTrack); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the given JNI reference or leaves it with the caller.
		/// </summary>
		protected WrappingTrack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_googlecode_mp4parser_authoring_Track_;

		/// <summary>
		/// Caches the delegate built for Java-to-C# calls of getCompositionTimeEntries, so that
		/// JNINativeWrapper.CreateDelegate runs at most once while it is non-null.
		/// </summary>
		static  Delegate cb_getCompositionTimeEntries;
#pragma warning disable 0169
		/// <summary>
		/// Reached only through its name in the Register attribute on CompositionTimeEntries, which
		/// the runtime uses to hook native methods for managed subclasses.
		/// </summary>
		static Delegate GetGetCompositionTimeEntriesHandler ()
		{
			if (cb_getCompositionTimeEntries == null)
				cb_getCompositionTimeEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCompositionTimeEntries);
			return cb_getCompositionTimeEntries;
		}

		/// <summary>
		/// Runs when Java calls getCompositionTimeEntries on a managed subclass instance: it finds
		/// the C# peer, reads the possibly overridden property and hands back a Java list.
		/// </summary>
		static IntPtr n_GetCompositionTimeEntries (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the this-reference arriving from Java stays owned by
			// the Java caller; taking it over would release a reference the caller still needs.
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed list into a local JNI reference, which Java
			// receives as the method's return value.
			return JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.ToLocalJniHandle (__this.CompositionTimeEntries);
		}
#pragma warning restore 0169

		static IntPtr id_getCompositionTimeEntries;
		/// <summary>
		/// Entries of the Java track's composition-time table, returned as a JavaList that wraps
		/// the Java java.util.List.
		/// </summary>
		public virtual IList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> CompositionTimeEntries {
			[Register ("getCompositionTimeEntries", "()Ljava/util/List;", "GetGetCompositionTimeEntriesHandler")]
			get {
				// The method ID depends only on class_ref, name and signature, so it is looked up
				// once and reused for every later call.
				if (id_getCompositionTimeEntries == IntPtr.Zero)
					id_getCompositionTimeEntries = JNIEnv.GetMethodID (class_ref, "getCompositionTimeEntries", "()Ljava/util/List;");
				try {
					// On a plain WrappingTrack a normal virtual call is enough. On a subclass, a
					// virtual Java call would dispatch back into the managed override through
					// n_GetCompositionTimeEntries, so a nonvirtual call pinned to ThresholdClass
					// runs the Java implementation instead.
					if (GetType () == ThresholdType)
						return JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getCompositionTimeEntries), JniHandleOwnership.TransferLocalRef);
					else
						return JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCompositionTimeEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static  Delegate cb_getDuration;
#pragma warning disable 0169
		static Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration == null)
				cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDuration);
			return cb_getDuration;
		}

		/// <summary>
		/// Java callback for getDuration; a long crosses JNI as a primitive, so the value is
		/// returned as it is with no handle conversion.
		/// </summary>
		static long n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Duration;
		}
#pragma warning restore 0169

		static IntPtr id_getDuration;
		/// <summary>
		/// Reads the Java track's duration as a 64-bit value through the JNI signature "()J"; the
		/// unit is whatever the Java method defines.
		/// </summary>
		public virtual long Duration {
			[Register ("getDuration", "()J", "GetGetDurationHandler")]
			get {
				if (id_getDuration == IntPtr.Zero)
					id_getDuration = JNIEnv.GetMethodID (class_ref, "getDuration", "()J");
				try {
					// CallLongMethod returns the primitive directly, so unlike the
					// object-returning members there is no local reference here to wrap or
					// release.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getDuration);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDuration", "()J"));
				} finally {
				}
			}
		}

		static  Delegate cb_getEdits;
#pragma warning disable 0169
		static Delegate GetGetEditsHandler ()
		{
			if (cb_getEdits == null)
				cb_getEdits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEdits);
			return cb_getEdits;
		}

		/// <summary>
		/// Java callback for getEdits: reads the managed Edits property, which a subclass may
		/// override, and returns it to Java as a local list reference.
		/// </summary>
		static IntPtr n_GetEdits (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.ToLocalJniHandle (__this.Edits);
		}
#pragma warning restore 0169

		static IntPtr id_getEdits;
		/// <summary>
		/// Returns the Java track's edit list wrapped as an IList of Edit peers.
		/// </summary>
		public virtual IList<global::Com.Googlecode.Mp4parser.Authoring.Edit> Edits {
			[Register ("getEdits", "()Ljava/util/List;", "GetGetEditsHandler")]
			get {
				if (id_getEdits == IntPtr.Zero)
					id_getEdits = JNIEnv.GetMethodID (class_ref, "getEdits", "()Ljava/util/List;");
				try {
					// TransferLocalRef hands the local reference produced by the call to the
					// JavaList wrapper, so the wrapper becomes its owner and the caller must not
					// delete it.
					if (GetType () == ThresholdType)
						return JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getEdits), JniHandleOwnership.TransferLocalRef);
					else
						return JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEdits", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static  Delegate cb_getHandler;
#pragma warning disable 0169
		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null)
				cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
			return cb_getHandler;
		}

		/// <summary>
		/// Java callback for getHandler, running the same peer lookup as the other n_ methods
		/// before converting the result.
		/// </summary>
		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewString makes a new Java string from the managed value, which Java receives
			// as the return value.
			return JNIEnv.NewString (__this.Handler);
		}
#pragma warning restore 0169

		static IntPtr id_getHandler;
		/// <summary>
		/// The handler string of the Java track, read from getHandler and turned into a .NET
		/// string.
		/// </summary>
		public virtual string Handler {
			[Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
			get {
				if (id_getHandler == IntPtr.Zero)
					id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
				try {
					// JNIEnv.GetString reads the Java string into a .NET string, and
					// TransferLocalRef lets it release the local reference afterwards, so repeated
					// reads do not pile up local references.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static  Delegate cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed Name to Java as a newly created Java string.
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		static IntPtr id_getName;
		/// <summary>
		/// The track name from the Java getName method, read the same way as Handler.
		/// </summary>
		public virtual string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static  Delegate cb_getSampleDependencies;
#pragma warning disable 0169
		static Delegate GetGetSampleDependenciesHandler ()
		{
			if (cb_getSampleDependencies == null)
				cb_getSampleDependencies = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDependencies);
			return cb_getSampleDependencies;
		}

		static IntPtr n_GetSampleDependencies (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed SampleDependencies list into a local Java list reference for
			// the Java caller.
			return JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.ToLocalJniHandle (__this.SampleDependencies);
		}
#pragma warning restore 0169

		static IntPtr id_getSampleDependencies;
		/// <summary>
		/// Per-sample dependency entries of the Java track, wrapped as a JavaList of
		/// SampleDependencyTypeBox.Entry.
		/// </summary>
		public virtual IList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> SampleDependencies {
			[Register ("getSampleDependencies", "()Ljava/util/List;", "GetGetSampleDependenciesHandler")]
			get {
				if (id_getSampleDependencies == IntPtr.Zero)
					id_getSampleDependencies = JNIEnv.GetMethodID (class_ref, "getSampleDependencies", "()Ljava/util/List;");
				try {
					if (GetType () == ThresholdType)
						return JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSampleDependencies), JniHandleOwnership.TransferLocalRef);
					else
						return JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDependencies", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static  Delegate cb_getSampleDescriptionBox;
#pragma warning disable 0169
		static Delegate GetGetSampleDescriptionBoxHandler ()
		{
			if (cb_getSampleDescriptionBox == null)
				cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
			return cb_getSampleDescriptionBox;
		}

		static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.ToLocalJniHandle passes the peer's Java object back as a local reference
			// rather than building a new Java object.
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}
#pragma warning restore 0169

		static IntPtr id_getSampleDescriptionBox;
		/// <summary>
		/// The Java track's sample description box, returned as its managed peer.
		/// </summary>
		public virtual global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
				try {
					// GetObject looks up or creates the managed peer for the returned reference,
					// and TransferLocalRef gives that reference to GetObject to manage.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static  Delegate cb_getSampleGroups;
#pragma warning disable 0169
		static Delegate GetGetSampleGroupsHandler ()
		{
			if (cb_getSampleGroups == null)
				cb_getSampleGroups = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleGroups);
			return cb_getSampleGroups;
		}

		static IntPtr n_GetSampleGroups (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed dictionary into a local Java map reference so a Java caller of
			// getSampleGroups receives a java.util.Map.
			return JavaDictionary<GroupEntry, long[]>.ToLocalJniHandle (__this.SampleGroups);
		}
#pragma warning restore 0169

		static IntPtr id_getSampleGroups;
		/// <summary>
		/// Maps each sample group entry to a long array, read from the Java getSampleGroups map and
		/// wrapped as a JavaDictionary.
		/// </summary>
		public virtual IDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]> SampleGroups {
			[Register ("getSampleGroups", "()Ljava/util/Map;", "GetGetSampleGroupsHandler")]
			get {
				if (id_getSampleGroups == IntPtr.Zero)
					id_getSampleGroups = JNIEnv.GetMethodID (class_ref, "getSampleGroups", "()Ljava/util/Map;");
				try {
					// The key and value types of the wrapper come from this declaration, while the
					// JNI signature only says java.util.Map, so the two must stay matched by hand.
					if (GetType () == ThresholdType)
						return JavaDictionary<GroupEntry, long[]>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSampleGroups), JniHandleOwnership.TransferLocalRef);
					else
						return JavaDictionary<GroupEntry, long[]>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleGroups", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static  Delegate cb_getSamples;
#pragma warning disable 0169
		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples == null)
				cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
			return cb_getSamples;
		}

		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed Samples list to Java as a local list reference of ISample.
			return JavaList<ISample>.ToLocalJniHandle (__this.Samples);
		}
#pragma warning restore 0169

		static IntPtr id_getSamples;
		/// <summary>
		/// The Java track's samples, wrapped as an IList of ISample.
		/// </summary>
		public virtual IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
			[Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
			get {
				if (id_getSamples == IntPtr.Zero)
					id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
				try {
					if (GetType () == ThresholdType)
						return JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
					else
						return JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static  Delegate cb_getSubsampleInformationBox;
#pragma warning disable 0169
		static Delegate GetGetSubsampleInformationBoxHandler ()
		{
			if (cb_getSubsampleInformationBox == null)
				cb_getSubsampleInformationBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSubsampleInformationBox);
			return cb_getSubsampleInformationBox;
		}

		static IntPtr n_GetSubsampleInformationBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the managed subsample box back to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.SubsampleInformationBox);
		}
#pragma warning restore 0169

		static IntPtr id_getSubsampleInformationBox;
		/// <summary>
		/// The Java track's subsample information box, read from getSubsampleInformationBox and
		/// returned as its managed peer.
		/// </summary>
		public virtual global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox SubsampleInformationBox {
			[Register ("getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;", "GetGetSubsampleInformationBoxHandler")]
			get {
				if (id_getSubsampleInformationBox == IntPtr.Zero)
					id_getSubsampleInformationBox = JNIEnv.GetMethodID (class_ref, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallObjectMethod (Handle, id_getSubsampleInformationBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static  Delegate cb_getTrackMetaData;
#pragma warning disable 0169
		static Delegate GetGetTrackMetaDataHandler ()
		{
			if (cb_getTrackMetaData == null)
				cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
			return cb_getTrackMetaData;
		}

		static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the managed TrackMetaData back to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
		}
#pragma warning restore 0169

		static IntPtr id_getTrackMetaData;
		/// <summary>
		/// The Java track's metadata object, read from getTrackMetaData and returned as a managed
		/// TrackMetaData peer.
		/// </summary>
		public virtual global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
			[Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
			get {
				if (id_getTrackMetaData == IntPtr.Zero)
					id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// The Close callback uses an Action delegate rather than a Func, because the Java method
		/// returns void.
		/// </summary>
		static  Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Runs when Java calls close on a managed subclass instance, forwarding to the possibly
		/// overridden C# Close.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		static IntPtr id_close;
		/// <summary>
		/// Forwards to the Java close method, signature "()V"; any effect on the track is defined
		/// by the Java method.
		/// </summary>
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {
				// The same virtual-or-nonvirtual split as the getters, so a subclass overriding
				// Close and calling base reaches the Java code rather than itself.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			} finally {
			}
		}

		static  Delegate cb_getSampleDurations;
#pragma warning disable 0169
		static Delegate GetGetSampleDurationsHandler ()
		{
			if (cb_getSampleDurations == null)
				cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
			return cb_getSampleDurations;
		}

		static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewArray builds a Java long array from the managed result of
			// GetSampleDurations for the Java caller.
			return JNIEnv.NewArray (__this.GetSampleDurations ());
		}
#pragma warning restore 0169

		static IntPtr id_getSampleDurations;
		/// <summary>
		/// A method rather than a property, matching the Java getSampleDurations that returns a
		/// long array through signature "()[J".
		/// </summary>
		[Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
		public virtual long[] GetSampleDurations ()
		{
			if (id_getSampleDurations == IntPtr.Zero)
				id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
			try {
				// JNIEnv.GetArray reads the returned Java array as element type long and takes the
				// local reference; the result is cast to long[].
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

		static  Delegate cb_getSyncSamples;
#pragma warning disable 0169
		static Delegate GetGetSyncSamplesHandler ()
		{
			if (cb_getSyncSamples == null)
				cb_getSyncSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSyncSamples);
			return cb_getSyncSamples;
		}

		static IntPtr n_GetSyncSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.WrappingTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Builds a Java long array from the managed GetSyncSamples result for the Java caller.
			return JNIEnv.NewArray (__this.GetSyncSamples ());
		}
#pragma warning restore 0169

		static IntPtr id_getSyncSamples;
		/// <summary>
		/// Returns the Java track's sync sample values as a long array, read the same way as
		/// GetSampleDurations.
		/// </summary>
		[Register ("getSyncSamples", "()[J", "GetGetSyncSamplesHandler")]
		public virtual long[] GetSyncSamples ()
		{
			if (id_getSyncSamples == IntPtr.Zero)
				id_getSyncSamples = JNIEnv.GetMethodID (class_ref, "getSyncSamples", "()[J");
			try {
				// On a subclass the ID is fetched from ThresholdClass on each call rather than
				// taken from id_getSyncSamples, so that path repeats the lookup every time.
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getSyncSamples), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSyncSamples", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

	}
}
