/*
 * Lets C# code use a Java track class from the mp4parser library through JNI, reading its samples,
 * durations, sync samples, edits, metadata, sample groups and key ID, and closing it. Each member
 * follows one path: it resolves a jmethodID against class_ref on first use and caches it in a
 * static field. It then calls the Java method on Handle and wraps or converts what JNI returns.
 * The reverse path starts at the Register attributes, each naming a static Get...Handler that
 * builds and caches a delegate to an n_ method. Java calls that n_ method when a managed subclass
 * overrides the member; it finds the managed peer and turns its result back into a JNI value. The
 * cached IDs and delegates are static, so all instances share them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Tracks {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/CencEncryptingTrackImpl", DoNotGenerateAcw=true)]
	public class CencEncryptingTrackImpl : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class reference that FindClass fills in; it starts as IntPtr.Zero and is
		/// passed by ref, so the class is looked up only on the first access to class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every GetMethodID call in this class goes through this property, so the Java class is
		/// always resolved before a method ID is requested; later reads return the handle already
		/// stored in java_class_handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/CencEncryptingTrackImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class that nonvirtual calls are bound to, so that when the object is a managed
		/// subclass each call runs this class's own Java implementation instead of going through
		/// virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each member compares GetType() with this value; equality means the instance is exactly
		/// CencEncryptingTrackImpl and a plain virtual Java call can be used.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CencEncryptingTrackImpl); }
		}


		static IntPtr id_ctor_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_UUID_Ljavax_crypto_SecretKey_Z;
		static IntPtr id_ctor_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_UUID_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_Z;
		/// <summary>
		/// Wraps an existing Java object; transfer tells the base class whether the wrapper takes
		/// over the given JNI reference or leaves it with the caller.
		/// </summary>
		protected CencEncryptingTrackImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}



		/// <summary>
		/// Cached jmethodID for getCompositionTimeEntries; it stays IntPtr.Zero until the getter
		/// first runs and is reused on every later call.
		/// </summary>
		static IntPtr id_getCompositionTimeEntries;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getCompositionTimeEntries' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> CompositionTimeEntries {
			// The third argument names the static handler below, which the runtime uses to send
			// Java calls of getCompositionTimeEntries to a managed override.
			[Register ("getCompositionTimeEntries", "()Ljava/util/List;", "GetGetCompositionTimeEntriesHandler")]
			get {
				if (id_getCompositionTimeEntries == IntPtr.Zero)
					id_getCompositionTimeEntries = JNIEnv.GetMethodID (class_ref, "getCompositionTimeEntries", "()Ljava/util/List;");
				// Java returns the List as a local reference; FromJniHandle wraps it in a
				// JavaList, and TransferLocalRef hands that reference to the wrapper, so it is not
				// released here.
				try {

					// Example: if a managed class Foo derives from this one and overrides
					// CompositionTimeEntries, GetType() is Foo and not ThresholdType. The
					// nonvirtual call then runs Java's own getCompositionTimeEntries instead of
					// dispatching back through Java into Foo's override, which would call into
					// this getter again without end.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getCompositionTimeEntries), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCompositionTimeEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		/// <summary>
		/// Delegate for the Java-to-managed callback, created once by
		/// GetGetCompositionTimeEntriesHandler and shared by all instances.
		/// </summary>
		static Delegate cb_getCompositionTimeEntries;
#pragma warning disable 0169
		/// <summary>
		/// The runtime calls this by the name given in the Register attribute when it binds a
		/// managed override to Java; JNINativeWrapper.CreateDelegate wraps
		/// n_GetCompositionTimeEntries so that managed exceptions are handled at the JNI boundary.
		/// </summary>
		static Delegate GetGetCompositionTimeEntriesHandler ()
		{
			if (cb_getCompositionTimeEntries == null)
				cb_getCompositionTimeEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCompositionTimeEntries);
			return cb_getCompositionTimeEntries;
		}

		/// <summary>
		/// Called from Java with the JNI environment and the Java this reference; it returns a JNI
		/// reference to the list built by the managed override.
		/// </summary>
		static IntPtr n_GetCompositionTimeEntries (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the Java caller; the lookup gives back
			// the managed peer already tied to that Java object.
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list into a new local java.util.List reference, which Java
			// receives as the method's return value.
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.ToLocalJniHandle (__this.CompositionTimeEntries);
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getDefaultKeyId, whose Java signature returns a java.util.UUID.
		/// </summary>
		static IntPtr id_getDefaultKeyId;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getDefaultKeyId' and count(parameter)=0]"
		public virtual unsafe global::Java.Util.UUID DefaultKeyId {
			[Register ("getDefaultKeyId", "()Ljava/util/UUID;", "GetGetDefaultKeyIdHandler")]
			get {
				if (id_getDefaultKeyId == IntPtr.Zero)
					id_getDefaultKeyId = JNIEnv.GetMethodID (class_ref, "getDefaultKeyId", "()Ljava/util/UUID;");
				try {

					// GetObject gives the managed UUID wrapper for the returned reference, or null
					// when Java returns null, and takes ownership of the local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (JNIEnv.CallObjectMethod  (Handle, id_getDefaultKeyId), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDefaultKeyId", "()Ljava/util/UUID;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getDefaultKeyId;
#pragma warning disable 0169
		static Delegate GetGetDefaultKeyIdHandler ()
		{
			if (cb_getDefaultKeyId == null)
				cb_getDefaultKeyId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultKeyId);
			return cb_getDefaultKeyId;
		}

		static IntPtr n_GetDefaultKeyId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a new local reference to the UUID's Java object for Java to
			// receive, or IntPtr.Zero when the override returns null.
			return JNIEnv.ToLocalJniHandle (__this.DefaultKeyId);
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getDuration, which returns a Java long ("J" in the signature).
		/// </summary>
		static IntPtr id_getDuration;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getDuration' and count(parameter)=0]"
		public virtual unsafe long Duration {
			[Register ("getDuration", "()J", "GetGetDurationHandler")]
			get {
				if (id_getDuration == IntPtr.Zero)
					id_getDuration = JNIEnv.GetMethodID (class_ref, "getDuration", "()J");
				try {

					// A primitive long comes back by value, so unlike the object-returning members
					// there is no reference to wrap or hand over.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getDuration);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDuration", "()J"));
				} finally {
				}
			}
		}
		static Delegate cb_getDuration;
#pragma warning disable 0169
		static Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration == null)
				cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDuration);
			return cb_getDuration;
		}

		/// <summary>
		/// The managed override's long is returned to Java as is, with no conversion.
		/// </summary>
		static long n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Duration;
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getEdits, which returns a java.util.List of Edit objects.
		/// </summary>
		static IntPtr id_getEdits;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getEdits' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.Edit> Edits {
			[Register ("getEdits", "()Ljava/util/List;", "GetGetEditsHandler")]
			get {
				if (id_getEdits == IntPtr.Zero)
					id_getEdits = JNIEnv.GetMethodID (class_ref, "getEdits", "()Ljava/util/List;");
				try {

					// Same dispatch as CompositionTimeEntries: JavaList wraps the returned list
					// and takes ownership of its local reference.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getEdits), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEdits", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getEdits;
#pragma warning disable 0169
		static Delegate GetGetEditsHandler ()
		{
			if (cb_getEdits == null)
				cb_getEdits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEdits);
			return cb_getEdits;
		}

		static IntPtr n_GetEdits (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed list of Edit objects is converted to a new local java.util.List
			// reference for Java.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.ToLocalJniHandle (__this.Edits);
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getHandler, which returns a java.lang.String.
		/// </summary>
		static IntPtr id_getHandler;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getHandler' and count(parameter)=0]"
		public virtual unsafe string Handler {
			[Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
			get {
				if (id_getHandler == IntPtr.Zero)
					id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
				try {

					// GetString converts the returned Java string into a .NET string and, with
					// TransferLocalRef, frees the local reference; a null Java string gives null.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getHandler;
#pragma warning disable 0169
		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null)
				cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
			return cb_getHandler;
		}

		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a Java string from the managed result and returns its local
			// reference to Java.
			return JNIEnv.NewString (__this.Handler);
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for hasSubSampleEncryption, which returns a Java boolean ("Z").
		/// </summary>
		static IntPtr id_hasSubSampleEncryption;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='hasSubSampleEncryption' and count(parameter)=0]"
		public virtual unsafe bool HasSubSampleEncryption {
			[Register ("hasSubSampleEncryption", "()Z", "GetHasSubSampleEncryptionHandler")]
			get {
				if (id_hasSubSampleEncryption == IntPtr.Zero)
					id_hasSubSampleEncryption = JNIEnv.GetMethodID (class_ref, "hasSubSampleEncryption", "()Z");
				try {

					// A primitive boolean comes back by value, so there is nothing to wrap or
					// free.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_hasSubSampleEncryption);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasSubSampleEncryption", "()Z"));
				} finally {
				}
			}
		}
		static Delegate cb_hasSubSampleEncryption;
#pragma warning disable 0169
		static Delegate GetHasSubSampleEncryptionHandler ()
		{
			if (cb_hasSubSampleEncryption == null)
				cb_hasSubSampleEncryption = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasSubSampleEncryption);
			return cb_hasSubSampleEncryption;
		}

		/// <summary>
		/// The managed override's bool is handed straight back to Java.
		/// </summary>
		static bool n_HasSubSampleEncryption (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasSubSampleEncryption;
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getName, which returns a java.lang.String.
		/// </summary>
		static IntPtr id_getName;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getName' and count(parameter)=0]"
		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				try {

					// Handled like Handler: GetString converts the Java string and frees the local
					// reference.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed name is turned into a new Java string reference for the caller.
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getSampleDependencies, which returns a java.util.List.
		/// </summary>
		static IntPtr id_getSampleDependencies;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getSampleDependencies' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> SampleDependencies {
			[Register ("getSampleDependencies", "()Ljava/util/List;", "GetGetSampleDependenciesHandler")]
			get {
				if (id_getSampleDependencies == IntPtr.Zero)
					id_getSampleDependencies = JNIEnv.GetMethodID (class_ref, "getSampleDependencies", "()Ljava/util/List;");
				try {

					// The list of SampleDependencyTypeBox.Entry values is wrapped as a JavaList
					// that owns the returned local reference.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSampleDependencies), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDependencies", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getSampleDependencies;
#pragma warning disable 0169
		static Delegate GetGetSampleDependenciesHandler ()
		{
			if (cb_getSampleDependencies == null)
				cb_getSampleDependencies = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDependencies);
			return cb_getSampleDependencies;
		}

		static IntPtr n_GetSampleDependencies (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list into a new local java.util.List reference for Java.
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.ToLocalJniHandle (__this.SampleDependencies);
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getSampleDescriptionBox, which returns a SampleDescriptionBox
		/// object.
		/// </summary>
		static IntPtr id_getSampleDescriptionBox;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getSampleDescriptionBox' and count(parameter)=0]"
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
				try {

					// GetObject wraps the returned reference in a managed SampleDescriptionBox
					// peer, or gives null when Java returns null.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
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
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the Java object behind the managed
			// SampleDescriptionBox.
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getSampleGroups, which returns a java.util.Map.
		/// </summary>
		static IntPtr id_getSampleGroups;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getSampleGroups' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]> SampleGroups {
			[Register ("getSampleGroups", "()Ljava/util/Map;", "GetGetSampleGroupsHandler")]
			get {
				if (id_getSampleGroups == IntPtr.Zero)
					id_getSampleGroups = JNIEnv.GetMethodID (class_ref, "getSampleGroups", "()Ljava/util/Map;");
				try {

					// JavaDictionary wraps the returned Map as a dictionary keyed by GroupEntry
					// with long[] values and takes ownership of the local reference.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSampleGroups), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleGroups", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getSampleGroups;
#pragma warning disable 0169
		static Delegate GetGetSampleGroupsHandler ()
		{
			if (cb_getSampleGroups == null)
				cb_getSampleGroups = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleGroups);
			return cb_getSampleGroups;
		}

		static IntPtr n_GetSampleGroups (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed dictionary into a new local java.util.Map reference for Java.
			return global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.ToLocalJniHandle (__this.SampleGroups);
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getSamples, which returns a java.util.List of samples.
		/// </summary>
		static IntPtr id_getSamples;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getSamples' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
			[Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
			get {
				if (id_getSamples == IntPtr.Zero)
					id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
				try {

					// The returned list is exposed as a JavaList of ISample, which owns the local
					// reference it was given.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getSamples;
#pragma warning disable 0169
		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples == null)
				cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
			return cb_getSamples;
		}

		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed sample list goes back to Java as a new local java.util.List reference.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getSubsampleInformationBox, which returns a SubSampleInformationBox
		/// object.
		/// </summary>
		static IntPtr id_getSubsampleInformationBox;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getSubsampleInformationBox' and count(parameter)=0]"
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox SubsampleInformationBox {
			[Register ("getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;", "GetGetSubsampleInformationBoxHandler")]
			get {
				if (id_getSubsampleInformationBox == IntPtr.Zero)
					id_getSubsampleInformationBox = JNIEnv.GetMethodID (class_ref, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;");
				try {

					// GetObject wraps the returned reference in a managed SubSampleInformationBox,
					// or gives null when Java returns null.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallObjectMethod  (Handle, id_getSubsampleInformationBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getSubsampleInformationBox;
#pragma warning disable 0169
		static Delegate GetGetSubsampleInformationBoxHandler ()
		{
			if (cb_getSubsampleInformationBox == null)
				cb_getSubsampleInformationBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSubsampleInformationBox);
			return cb_getSubsampleInformationBox;
		}

		static IntPtr n_GetSubsampleInformationBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the Java object behind the managed box.
			return JNIEnv.ToLocalJniHandle (__this.SubsampleInformationBox);
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getTrackMetaData, which returns a TrackMetaData object.
		/// </summary>
		static IntPtr id_getTrackMetaData;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getTrackMetaData' and count(parameter)=0]"
		public virtual unsafe global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
			[Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
			get {
				if (id_getTrackMetaData == IntPtr.Zero)
					id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
				try {

					// GetObject wraps the returned reference in a managed TrackMetaData peer that
					// takes ownership of it.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod  (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getTrackMetaData;
#pragma warning disable 0169
		static Delegate GetGetTrackMetaDataHandler ()
		{
			if (cb_getTrackMetaData == null)
				cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
			return cb_getTrackMetaData;
		}

		static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the Java object behind the managed TrackMetaData.
			return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for close, which takes no arguments and returns void ("V").
		/// </summary>
		static IntPtr id_close;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {
				// Nothing is returned, so nothing needs wrapping; a Java exception thrown by close
				// is raised as a managed exception when the JNI call returns.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			} finally {
			}
		}
		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			// Close has no arguments or result, so the callback is an Action over just the JNI
			// environment and this pointers, not a Func.
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed override of Close for the Java caller; there is no value to convert
			// back.
			__this.Close ();
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getSampleDurations, which returns a Java long array ("[J").
		/// </summary>
		static IntPtr id_getSampleDurations;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getSampleDurations' and count(parameter)=0]"
		[Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
		public virtual unsafe long[] GetSampleDurations ()
		{
			if (id_getSampleDurations == IntPtr.Zero)
				id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
			try {
				// GetArray turns the returned Java long[] into a managed long[], with typeof(long)
				// giving the element type, and frees the local reference.
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}
		static Delegate cb_getSampleDurations;
#pragma warning disable 0169
		static Delegate GetGetSampleDurationsHandler ()
		{
			if (cb_getSampleDurations == null)
				cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
			return cb_getSampleDurations;
		}

		static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray builds a Java long[] from the managed override's result and returns its
			// local reference to Java.
			return JNIEnv.NewArray (__this.GetSampleDurations ());
		}
#pragma warning restore 0169
		/// <summary>
		/// Cached jmethodID for getSyncSamples, which also returns a Java long array.
		/// </summary>
		static IntPtr id_getSyncSamples;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CencEncryptingTrackImpl']/method[@name='getSyncSamples' and count(parameter)=0]"
		[Register ("getSyncSamples", "()[J", "GetGetSyncSamplesHandler")]
		public virtual unsafe long[] GetSyncSamples ()
		{
			if (id_getSyncSamples == IntPtr.Zero)
				id_getSyncSamples = JNIEnv.GetMethodID (class_ref, "getSyncSamples", "()[J");
			try {
				// Converted like GetSampleDurations: the Java long[] becomes a managed long[] and
				// its local reference is freed.
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSyncSamples), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSyncSamples", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}
		static Delegate cb_getSyncSamples;
#pragma warning disable 0169
		static Delegate GetGetSyncSamplesHandler ()
		{
			if (cb_getSyncSamples == null)
				cb_getSyncSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSyncSamples);
			return cb_getSyncSamples;
		}

		static IntPtr n_GetSyncSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.CencEncryptingTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed array of sync samples becomes a new Java long[] local reference for the
			// caller.
			return JNIEnv.NewArray (__this.GetSyncSamples ());
		}
#pragma warning restore 0169
	}
}
