/*
 * Wraps a Java SilenceTrackImpl object so that managed code can use it as an ITrack and an
 * ICloseable. Every member call crosses JNI. Each getter or method caches its Java method ID in a
 * static id_ field on first use, then calls the Java method on Handle. It turns the returned
 * reference into a managed list, map, string, array or wrapper. The static n_ callbacks carry
 * calls the other way: Java reaches a managed override through a delegate that the matching
 * Get...Handler caches in a cb_ field. All members resolve IDs through class_ref, and they need
 * Handle, which the constructor attaches.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Com.Googlecode.Mp4parser.Authoring.Tracks {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/SilenceTrackImpl", DoNotGenerateAcw=true)]
	public class SilenceTrackImpl
		: global::Java.Lang.Object
		, global::Com.Googlecode.Mp4parser.Authoring.ITrack
		, global::Java.IO.ICloseable
		, global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Cache of the Java class reference. JNIEnv.FindClass fills it the first time class_ref is
		/// read, and every later lookup reuses it. The new modifier hides the base class field of
		/// the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// Used by the runtime to wrap a Java reference that already exists. The transfer argument
		/// says whether this wrapper takes ownership of the reference and must release it, or only
		/// borrows it.
		/// </summary>
		protected SilenceTrackImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Resolves the Java class by its JNI name. Because java_class_handle is passed by ref, the
		/// class is looked up once and the cached reference is returned afterwards. Every method-ID
		/// lookup in this class starts here.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/SilenceTrackImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class used for non-virtual calls when the runtime type is a managed subclass.
		/// Here it is the same class that class_ref returns.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Every member compares this with GetType(). Equality means the object is exactly this
		/// binding type, so a plain virtual Java call reaches the right implementation.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SilenceTrackImpl); }
		}



		/// <summary>
		/// Cached ID of the Java constructor that takes a Track and a long. It is looked up on the
		/// first construction of an exact SilenceTrackImpl and reused afterwards.
		/// </summary>
		private static IntPtr id_ctor_Lcom_googlecode_mp4parser_authoring_Track_J;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/constructor[@name='SilenceTrackImpl' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[2][@type='long']]"
		[Register (".ctor", "(Lcom/googlecode/mp4parser/authoring/Track;J)V", "")]
		public SilenceTrackImpl (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, long p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given IntPtr.Zero, so Handle is normally still zero here.
			// If a handle is already attached, no second Java object is created and both arguments
			// are ignored.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own registered Java type rather
				// than of SilenceTrackImpl. Otherwise Java calls would never reach the subclass's
				// overrides.
				if (GetType () != typeof (SilenceTrackImpl)) {
					// Creation is split in two. StartCreateInstance allocates an instance for the
					// runtime type, and SetHandle attaches it, taking ownership of the local
					// reference. FinishCreateInstance then runs the Java constructor on that
					// handle with the same track and long.
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/googlecode/mp4parser/authoring/Track;J)V", new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Lcom/googlecode/mp4parser/authoring/Track;J)V", new JValue (p0), new JValue (p1));
					// Returning here skips the exact-type path below, which would otherwise build
					// a second Java object.
					return;
				}
				// JNI addresses constructors by the name <init>. The signature
				// (Lcom/googlecode/mp4parser/authoring/Track;J)V means one Track argument and one
				// long, returning void.
				if (id_ctor_Lcom_googlecode_mp4parser_authoring_Track_J == IntPtr.Zero)
					id_ctor_Lcom_googlecode_mp4parser_authoring_Track_J = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/googlecode/mp4parser/authoring/Track;J)V");
				// NewObject allocates and constructs in a single call. TransferLocalRef hands the
				// local reference to this wrapper, which keeps it as Handle.
				SetHandle (JNIEnv.NewObject (class_ref, id_ctor_Lcom_googlecode_mp4parser_authoring_Track_J, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getCompositionTimeEntries. It is static, so all
		/// instances share the one delegate built by GetGetCompositionTimeEntriesHandler.
		/// </summary>
		static Delegate cb_getCompositionTimeEntries;
		/// <summary>
		/// Java method ID for getCompositionTimeEntries. It stays zero until CompositionTimeEntries
		/// is first read.
		/// </summary>
		static IntPtr id_getCompositionTimeEntries;
		/// <summary>
		/// Entered from Java when getCompositionTimeEntries runs on an object whose managed type
		/// overrides CompositionTimeEntries. It finds the managed peer and returns that peer's list
		/// as a Java reference.
		/// </summary>
		static IntPtr n_GetCompositionTimeEntries (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this belongs to the Java caller, so the lookup
			// must not release it.
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList.ToLocalJniHandle turns the managed IList into a Java list and returns a
			// local reference, which the JNI caller receives as the method result.
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.ToLocalJniHandle (__this.CompositionTimeEntries);
		}

		/// <summary>
		/// The third argument of the Register attribute on the getter names this method. The
		/// runtime calls it to obtain the native entry point when binding the Java method to a
		/// managed override.
		/// </summary>
		static Delegate GetGetCompositionTimeEntriesHandler ()
		{
			// The null check makes creation lazy. JNINativeWrapper.CreateDelegate wraps
			// n_GetCompositionTimeEntries in a delegate that can be handed to JNI.
			if (cb_getCompositionTimeEntries == null)
				cb_getCompositionTimeEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCompositionTimeEntries);
			return cb_getCompositionTimeEntries;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getCompositionTimeEntries' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> CompositionTimeEntries {
			// Binds the getter to the Java method getCompositionTimeEntries, whose signature
			// ()Ljava/util/List; takes nothing and returns a java.util.List.
			[Register ("getCompositionTimeEntries", "()Ljava/util/List;", "GetGetCompositionTimeEntriesHandler")]
			get {
				// Only the first read pays for the JNI lookup; later reads use the static field.
				if (id_getCompositionTimeEntries == IntPtr.Zero)
					id_getCompositionTimeEntries = JNIEnv.GetMethodID (class_ref, "getCompositionTimeEntries", "()Ljava/util/List;");

				try {
					// For the exact type, a virtual call is used. For a subclass, the call is made
					// non-virtually against ThresholdClass, which runs the Java implementation
					// directly instead of dispatching back into the managed override. For example,
					// a subclass override that reads base.CompositionTimeEntries would otherwise
					// re-enter itself. In that branch the method ID is looked up again on every
					// call. FromJniHandle wraps the returned list, and TransferLocalRef makes the
					// wrapper release the local reference.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getCompositionTimeEntries), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCompositionTimeEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getDuration, shared by all instances.
		/// </summary>
		static Delegate cb_getDuration;
		/// <summary>
		/// Method ID for getDuration, filled on the first read of Duration.
		/// </summary>
		static IntPtr id_getDuration;
		/// <summary>
		/// The Java long result passes back by value, so unlike the list getters no reference
		/// conversion is needed.
		/// </summary>
		static long n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Duration;
		}

		/// <summary>
		/// The runtime calls this, named in the Register attribute, to bind getDuration to a
		/// managed override. The delegate is built once.
		/// </summary>
		static Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration == null)
				cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDuration);
			return cb_getDuration;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getDuration' and count(parameter)=0]"
		public virtual unsafe long Duration {
			// Signature ()J means no arguments and a Java long result.
			[Register ("getDuration", "()J", "GetGetDurationHandler")]
			get {
				if (id_getDuration == IntPtr.Zero)
					id_getDuration = JNIEnv.GetMethodID (class_ref, "getDuration", "()J");

				try {
					// The exact type calls virtually, and a subclass calls the Java implementation
					// non-virtually. The long comes back by value, so no local reference has to be
					// released.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getDuration);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDuration", "()J"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getEdits.
		/// </summary>
		static Delegate cb_getEdits;
		/// <summary>
		/// Method ID for getEdits, zero until Edits is first read.
		/// </summary>
		static IntPtr id_getEdits;
		/// <summary>
		/// Runs when Java calls getEdits on an overriding managed type. It returns the override's
		/// list of Edit objects as a Java list reference.
		/// </summary>
		static IntPtr n_GetEdits (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList.ToLocalJniHandle converts the managed IList of Edit into a Java list local
			// reference for the caller.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.ToLocalJniHandle (__this.Edits);
		}

		/// <summary>
		/// The Register attribute on the Edits getter names this handler, and it builds the
		/// delegate once.
		/// </summary>
		static Delegate GetGetEditsHandler ()
		{
			if (cb_getEdits == null)
				cb_getEdits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEdits);
			return cb_getEdits;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getEdits' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.Edit> Edits {
			// Binds the Edits getter to Java getEdits, which returns a java.util.List.
			[Register ("getEdits", "()Ljava/util/List;", "GetGetEditsHandler")]
			get {
				if (id_getEdits == IntPtr.Zero)
					id_getEdits = JNIEnv.GetMethodID (class_ref, "getEdits", "()Ljava/util/List;");

				try {
					// The same dispatch rule applies as for CompositionTimeEntries. The result is
					// wrapped as a JavaList of Edit, and the local reference passes to that
					// wrapper.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getEdits), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Edit>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEdits", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getHandler.
		/// </summary>
		static Delegate cb_getHandler;
		/// <summary>
		/// Method ID for getHandler, filled on the first read of Handler.
		/// </summary>
		static IntPtr id_getHandler;
		/// <summary>
		/// Called from Java for an overriding managed type. The managed string result must be
		/// turned into a Java String before returning.
		/// </summary>
		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewString creates a Java String from the managed string and returns its local
			// reference to the caller.
			return JNIEnv.NewString (__this.Handler);
		}

		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null)
				cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
			return cb_getHandler;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getHandler' and count(parameter)=0]"
		public virtual unsafe string Handler {
			// Signature ()Ljava/lang/String; means a Java String result.
			[Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
			get {
				if (id_getHandler == IntPtr.Zero)
					id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");

				try {
					// JNIEnv.GetString copies the Java String into a managed string.
					// TransferLocalRef then frees the local reference.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getName.
		/// </summary>
		static Delegate cb_getName;
		/// <summary>
		/// Method ID for getName, looked up on the first read of Name.
		/// </summary>
		static IntPtr id_getName;
		/// <summary>
		/// Called from Java for an overriding managed type. It returns the managed Name as a new
		/// Java String.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name);
		}

		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getName' and count(parameter)=0]"
		public virtual unsafe string Name {
			// Binds Name to Java getName, which returns a java.lang.String.
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");

				try {
					// The exact type calls virtually, and a subclass calls non-virtually on
					// ThresholdClass. GetString converts the result and frees the local reference.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getSampleDependencies.
		/// </summary>
		static Delegate cb_getSampleDependencies;
		/// <summary>
		/// Method ID for getSampleDependencies.
		/// </summary>
		static IntPtr id_getSampleDependencies;
		/// <summary>
		/// Called from Java for an overriding managed type. It returns the override's
		/// SampleDependencyTypeBox.Entry list as a Java list.
		/// </summary>
		static IntPtr n_GetSampleDependencies (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed IList into a Java list local reference with
			// JavaList.ToLocalJniHandle.
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.ToLocalJniHandle (__this.SampleDependencies);
		}

		static Delegate GetGetSampleDependenciesHandler ()
		{
			if (cb_getSampleDependencies == null)
				cb_getSampleDependencies = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDependencies);
			return cb_getSampleDependencies;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getSampleDependencies' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> SampleDependencies {
			// Binds SampleDependencies to Java getSampleDependencies, which returns a
			// java.util.List.
			[Register ("getSampleDependencies", "()Ljava/util/List;", "GetGetSampleDependenciesHandler")]
			get {
				if (id_getSampleDependencies == IntPtr.Zero)
					id_getSampleDependencies = JNIEnv.GetMethodID (class_ref, "getSampleDependencies", "()Ljava/util/List;");

				try {
					// The result is wrapped as a JavaList of SampleDependencyTypeBox.Entry, which
					// takes over the local reference.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSampleDependencies), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDependencies", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getSampleDescriptionBox.
		/// </summary>
		static Delegate cb_getSampleDescriptionBox;
		/// <summary>
		/// Method ID for getSampleDescriptionBox.
		/// </summary>
		static IntPtr id_getSampleDescriptionBox;
		/// <summary>
		/// Called from Java for an overriding managed type. It returns the override's box as a Java
		/// object reference.
		/// </summary>
		static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.ToLocalJniHandle returns a local reference to the Java peer of the managed
			// box, which is the form JNI expects as the return value.
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}

		static Delegate GetGetSampleDescriptionBoxHandler ()
		{
			if (cb_getSampleDescriptionBox == null)
				cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
			return cb_getSampleDescriptionBox;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getSampleDescriptionBox' and count(parameter)=0]"
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			// Binds the getter to Java getSampleDescriptionBox, which returns a
			// com.coremedia.iso.boxes.SampleDescriptionBox.
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");

				try {
					// Java.Lang.Object.GetObject finds or creates the managed wrapper for the
					// returned box. With TransferLocalRef it takes over the local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getSampleGroups.
		/// </summary>
		static Delegate cb_getSampleGroups;
		/// <summary>
		/// Method ID for getSampleGroups.
		/// </summary>
		static IntPtr id_getSampleGroups;
		/// <summary>
		/// Called from Java for an overriding managed type. It returns the override's map of
		/// GroupEntry to long arrays as a Java map.
		/// </summary>
		static IntPtr n_GetSampleGroups (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaDictionary.ToLocalJniHandle turns the managed IDictionary into a Java map local
			// reference. Its values are long arrays.
			return global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.ToLocalJniHandle (__this.SampleGroups);
		}

		static Delegate GetGetSampleGroupsHandler ()
		{
			if (cb_getSampleGroups == null)
				cb_getSampleGroups = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleGroups);
			return cb_getSampleGroups;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getSampleGroups' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]> SampleGroups {
			// Binds SampleGroups to Java getSampleGroups, which returns a java.util.Map.
			[Register ("getSampleGroups", "()Ljava/util/Map;", "GetGetSampleGroupsHandler")]
			get {
				if (id_getSampleGroups == IntPtr.Zero)
					id_getSampleGroups = JNIEnv.GetMethodID (class_ref, "getSampleGroups", "()Ljava/util/Map;");

				try {
					// The returned map is wrapped as a JavaDictionary keyed by GroupEntry with
					// long[] values, and the wrapper owns the local reference.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSampleGroups), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleGroups", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getSamples.
		/// </summary>
		static Delegate cb_getSamples;
		/// <summary>
		/// Method ID for getSamples.
		/// </summary>
		static IntPtr id_getSamples;
		/// <summary>
		/// Called from Java for an overriding managed type. It returns the override's ISample list
		/// as a Java list.
		/// </summary>
		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList.ToLocalJniHandle converts the managed sample list into a Java list local
			// reference.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
		}

		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples == null)
				cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
			return cb_getSamples;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getSamples' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
			// Binds Samples to Java getSamples, which returns a java.util.List.
			[Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
			get {
				if (id_getSamples == IntPtr.Zero)
					id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");

				try {
					// The result is wrapped as a JavaList of ISample, and TransferLocalRef passes
					// it the local reference.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getSubsampleInformationBox.
		/// </summary>
		static Delegate cb_getSubsampleInformationBox;
		/// <summary>
		/// Method ID for getSubsampleInformationBox.
		/// </summary>
		static IntPtr id_getSubsampleInformationBox;
		/// <summary>
		/// Called from Java for an overriding managed type. It returns the managed box as a Java
		/// object reference.
		/// </summary>
		static IntPtr n_GetSubsampleInformationBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a local reference to the Java peer of the managed SubSampleInformationBox.
			return JNIEnv.ToLocalJniHandle (__this.SubsampleInformationBox);
		}

		static Delegate GetGetSubsampleInformationBoxHandler ()
		{
			if (cb_getSubsampleInformationBox == null)
				cb_getSubsampleInformationBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSubsampleInformationBox);
			return cb_getSubsampleInformationBox;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getSubsampleInformationBox' and count(parameter)=0]"
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox SubsampleInformationBox {
			// Binds the getter to Java getSubsampleInformationBox, which returns a
			// com.coremedia.iso.boxes.SubSampleInformationBox.
			[Register ("getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;", "GetGetSubsampleInformationBoxHandler")]
			get {
				if (id_getSubsampleInformationBox == IntPtr.Zero)
					id_getSubsampleInformationBox = JNIEnv.GetMethodID (class_ref, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;");

				try {
					// GetObject maps the returned reference to a managed SubSampleInformationBox
					// wrapper and takes over the local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallObjectMethod  (Handle, id_getSubsampleInformationBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getTrackMetaData.
		/// </summary>
		static Delegate cb_getTrackMetaData;
		/// <summary>
		/// Method ID for getTrackMetaData.
		/// </summary>
		static IntPtr id_getTrackMetaData;
		/// <summary>
		/// Called from Java for an overriding managed type. It returns the managed TrackMetaData as
		/// a Java object reference.
		/// </summary>
		static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.ToLocalJniHandle gives the caller a local reference to the metadata's Java
			// peer.
			return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
		}

		static Delegate GetGetTrackMetaDataHandler ()
		{
			if (cb_getTrackMetaData == null)
				cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
			return cb_getTrackMetaData;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getTrackMetaData' and count(parameter)=0]"
		public virtual unsafe global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
			// Binds TrackMetaData to Java getTrackMetaData, which returns a
			// com.googlecode.mp4parser.authoring.TrackMetaData.
			[Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
			get {
				if (id_getTrackMetaData == IntPtr.Zero)
					id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");

				try {
					// GetObject returns the managed wrapper for the returned metadata and owns the
					// local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod  (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of close.
		/// </summary>
		static Delegate cb_close;
		/// <summary>
		/// Method ID for close, filled on the first call to Close.
		/// </summary>
		static IntPtr id_close;
		/// <summary>
		/// Typed as Action because close returns void. It only forwards to the managed Close of the
		/// peer.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}

		/// <summary>
		/// The Register attribute on Close names this handler, and it creates the delegate once.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			// Signature ()V means no arguments and no result.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");

			try {
				// The exact type calls close virtually, and a subclass calls it non-virtually on
				// ThresholdClass. There is no result to convert.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getSampleDurations.
		/// </summary>
		static Delegate cb_getSampleDurations;
		/// <summary>
		/// Method ID for getSampleDurations.
		/// </summary>
		static IntPtr id_getSampleDurations;
		/// <summary>
		/// Called from Java for an overriding managed type. It returns the override's managed long
		/// array as a Java long array.
		/// </summary>
		static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewArray builds a new Java long array from the managed array and returns its
			// local reference.
			return JNIEnv.NewArray (__this.GetSampleDurations ());
		}

		static Delegate GetGetSampleDurationsHandler ()
		{
			if (cb_getSampleDurations == null)
				cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
			return cb_getSampleDurations;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getSampleDurations' and count(parameter)=0]"
		[Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
		public virtual unsafe long[] GetSampleDurations ()
		{
			// Signature ()[J means a Java long[] result.
			if (id_getSampleDurations == IntPtr.Zero)
				id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");

			try {
				// JNIEnv.GetArray reads the returned Java array into a managed long[], typed by
				// typeof(long), and TransferLocalRef releases the Java reference. The non-virtual
				// branch applies to subclasses.
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getSyncSamples.
		/// </summary>
		static Delegate cb_getSyncSamples;
		/// <summary>
		/// Method ID for getSyncSamples.
		/// </summary>
		static IntPtr id_getSyncSamples;
		/// <summary>
		/// Called from Java for an overriding managed type. It converts the override's long array
		/// into a Java array.
		/// </summary>
		static IntPtr n_GetSyncSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.SilenceTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewArray turns the managed result into a Java long array local reference.
			return JNIEnv.NewArray (__this.GetSyncSamples ());
		}

		static Delegate GetGetSyncSamplesHandler ()
		{
			if (cb_getSyncSamples == null)
				cb_getSyncSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSyncSamples);
			return cb_getSyncSamples;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='SilenceTrackImpl']/method[@name='getSyncSamples' and count(parameter)=0]"
		[Register ("getSyncSamples", "()[J", "GetGetSyncSamplesHandler")]
		public virtual unsafe long[] GetSyncSamples ()
		{
			// Also has the signature ()[J, a Java long array with no arguments.
			if (id_getSyncSamples == IntPtr.Zero)
				id_getSyncSamples = JNIEnv.GetMethodID (class_ref, "getSyncSamples", "()[J");

			try {
				// Same conversion as GetSampleDurations: the Java long[] becomes a managed long[],
				// and the local reference is freed.
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSyncSamples), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSyncSamples", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

	}
}
