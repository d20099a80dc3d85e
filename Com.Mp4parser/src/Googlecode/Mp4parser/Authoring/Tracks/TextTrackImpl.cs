/*
 * Exposes a Java text track class and its nested Line class to managed code through JNI. Each
 * getter or method looks up its Java method ID once, caches it in a static field, calls the Java
 * method on the object's Handle, and turns the returned reference into a string, long array, list
 * or wrapped object. Each member also has a static handler that builds a delegate once. The
 * Register attribute names that handler so Java-side calls can reach managed overrides through the
 * matching n_ method. A call is virtual when the object is exactly this type, and nonvirtual on
 * ThresholdClass when the object is a managed subclass.
 */
using System ;
using System.Collections.Generic ;
using Android.Runtime ;

namespace Com.Googlecode.Mp4parser.Authoring.Tracks {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/TextTrackImpl", DoNotGenerateAcw=true)]
	public class TextTrackImpl : global::Com.Googlecode.Mp4parser.Authoring.AbstractTrack {
		/// <summary>
		/// Holds the Java class reference that FindClass fills in through its ref argument. The new
		/// modifier hides the base field, so this class caches its own class rather than the base
		/// class's.
		/// </summary>
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java object rather than creating one. The transfer value tells the
		/// base whether this wrapper takes ownership of javaReference.
		/// </summary>
		protected TextTrackImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
		}

		/// <summary>
		/// Cached constructor method ID. Zero means it has not been looked up yet, so the first
		/// direct construction pays for the lookup.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl']/constructor[@name='TextTrackImpl' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public TextTrackImpl ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor may already have bound a handle, for example when the wrapper
			// is created for an existing Java object. In that case no second Java instance is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own registered Java type, so the
				// instance is created from GetType() with the no-argument "()V" signature instead
				// of from class_ref.
				if (GetType () != typeof (TextTrackImpl)) {
					SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
					// Binding the handle with SetHandle before FinishCreateInstance runs the Java
					// constructor means this wrapper is already tied to the new object while that
					// constructor runs.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// Exact-type path: the no-argument constructor ID is resolved once and reused for
				// every later instance.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// The handle was stored by SetHandle with TransferLocalRef, so this wrapper owns
				// the reference it now passes to the constructor call.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for getHandler. It stays null until GetGetHandlerHandler first runs.
		/// </summary>
		static Delegate cb_getHandler;

		/// <summary>
		/// Resolves the Java class by its JNI name. Passing java_class_handle by ref lets the
		/// lookup reuse the class stored there on later reads.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/TextTrackImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// The class used for nonvirtual calls when the runtime type is a subclass. It always
		/// points at this Java class, so those calls reach its own implementations.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared against GetType() in every member to decide between a virtual and a nonvirtual
		/// JNI call.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TextTrackImpl); }
		}

		/// <summary>
		/// Named by the Register attribute on Handler. It wraps n_GetHandler with JNINativeWrapper
		/// once and returns the same delegate on every later call.
		/// </summary>
		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null)
				cb_getHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
			return cb_getHandler;
		}

		/// <summary>
		/// Entry point for Java calls to getHandler. It finds the managed wrapper for native__this
		/// without taking ownership, reads Handler (which may be a subclass override), and returns
		/// the result as a new Java string reference.
		/// </summary>
		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Handler);
		}

		/// <summary>
		/// Cached ID for getHandler, used only on the exact-type path.
		/// </summary>
		static IntPtr id_getHandler;
		/// <summary>
		/// Reads the handler string from the Java object. The returned local reference is consumed
		/// by GetString, because TransferLocalRef hands it over for conversion and release.
		/// </summary>
		public override string Handler {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl']/method[@name='getHandler' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
			get {
				if (id_getHandler == IntPtr.Zero)
					id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
				try {
					// Example: for a managed subclass, GetType() differs from TextTrackImpl, so
					// the else branch calls this class's getHandler nonvirtually. A virtual call
					// there would dispatch to the subclass's Java peer and route back into the
					// managed override. That branch looks up the method ID on every call instead
					// of using the cache.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for getSampleDescriptionBox, created on first use.
		/// </summary>
		static Delegate cb_getSampleDescriptionBox;

		/// <summary>
		/// Handler named by the Register attribute on SampleDescriptionBox. It builds the delegate
		/// for n_GetSampleDescriptionBox once.
		/// </summary>
		static Delegate GetGetSampleDescriptionBoxHandler ()
		{
			if (cb_getSampleDescriptionBox == null)
				cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
			return cb_getSampleDescriptionBox;
		}

		/// <summary>
		/// Java-to-managed bridge. It reads SampleDescriptionBox from the managed wrapper and
		/// returns it to Java as a local reference created by ToLocalJniHandle.
		/// </summary>
		static IntPtr n_GetSampleDescriptionBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SampleDescriptionBox);
		}

		static IntPtr id_getSampleDescriptionBox;
		/// <summary>
		/// Gets the sample description box as a wrapped Java object. GetObject takes over the
		/// returned local reference through TransferLocalRef.
		/// </summary>
		public override global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl']/method[@name='getSampleDescriptionBox' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
				try {
					// The same virtual/nonvirtual split as Handler, chosen by comparing the
					// runtime type with ThresholdType.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for getSamples.
		/// </summary>
		static Delegate cb_getSamples;

		/// <summary>
		/// Creates the getSamples bridge delegate once and returns it on every call, including the
		/// first.
		/// </summary>
		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples == null)
				cb_getSamples = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
			return cb_getSamples;
		}

		/// <summary>
		/// Hands the managed Samples list back to Java. JavaList.ToLocalJniHandle turns the IList
		/// into a Java list reference that Java can use as the method result.
		/// </summary>
		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.Samples);
		}

		static IntPtr id_getSamples;
		/// <summary>
		/// Returns the track's samples as a JavaList wrapped around the Java list from getSamples.
		/// Reads and writes on the result go through that Java list.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl']/method[@name='getSamples' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
			get {
				if (id_getSamples == IntPtr.Zero)
					id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
				try {
					// FromJniHandle takes the returned local reference under TransferLocalRef, so
					// no extra cleanup is needed here.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for getSubs, created on first request.
		/// </summary>
		static Delegate cb_getSubs;

		/// <summary>
		/// Supplies the delegate the runtime binds for getSubs. It wraps n_GetSubs once.
		/// </summary>
		static Delegate GetGetSubsHandler ()
		{
			if (cb_getSubs == null)
				cb_getSubs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSubs);
			return cb_getSubs;
		}

		/// <summary>
		/// Converts the managed Subs list, typed to the nested Line class, into a Java list
		/// reference for the Java caller.
		/// </summary>
		static IntPtr n_GetSubs (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl.Line>.ToLocalJniHandle (__this.Subs);
		}

		static IntPtr id_getSubs;
		/// <summary>
		/// Declared virtual rather than override, because the base track type has no such member.
		/// It exposes the subtitle lines as Line wrappers over the Java list.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl.Line> Subs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl']/method[@name='getSubs' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSubs", "()Ljava/util/List;", "GetGetSubsHandler")]
			get {
				if (id_getSubs == IntPtr.Zero)
					id_getSubs = JNIEnv.GetMethodID (class_ref, "getSubs", "()Ljava/util/List;");
				try {
					// Subclass instances take the nonvirtual branch, which reaches this class's
					// own getSubs rather than an override.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl.Line>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSubs), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl.Line>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubs", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for getTrackMetaData.
		/// </summary>
		static Delegate cb_getTrackMetaData;

		/// <summary>
		/// Creates the bridge delegate for getTrackMetaData once and reuses it.
		/// </summary>
		static Delegate GetGetTrackMetaDataHandler ()
		{
			if (cb_getTrackMetaData == null)
				cb_getTrackMetaData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
			return cb_getTrackMetaData;
		}

		/// <summary>
		/// Returns the managed TrackMetaData to Java as a local reference via ToLocalJniHandle.
		/// </summary>
		static IntPtr n_GetTrackMetaData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TrackMetaData);
		}

		static IntPtr id_getTrackMetaData;
		/// <summary>
		/// Reads the track metadata object from Java and wraps it with GetObject, which takes over
		/// the returned local reference.
		/// </summary>
		public override global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl']/method[@name='getTrackMetaData' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
			get {
				if (id_getTrackMetaData == IntPtr.Zero)
					id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallObjectMethod (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for close. It uses an Action rather than a Func because the Java method
		/// returns void.
		/// </summary>
		static Delegate cb_close;

		/// <summary>
		/// Named by the Register attribute on Close. It builds the n_Close delegate only on first
		/// use.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Routes a Java-side close call to the managed Close, so a subclass override runs. Nothing
		/// is returned to Java.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}

		static IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl']/method[@name='close' and count(parameter)=0]"
		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler")]
		public override unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {
				// Uses the void JNI calls, with the same split as the getters: virtual for the
				// exact type, nonvirtual on ThresholdClass for subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for getSampleDurations.
		/// </summary>
		static Delegate cb_getSampleDurations;

		/// <summary>
		/// Creates the getSampleDurations bridge delegate once.
		/// </summary>
		static Delegate GetGetSampleDurationsHandler ()
		{
			if (cb_getSampleDurations == null)
				cb_getSampleDurations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
			return cb_getSampleDurations;
		}

		/// <summary>
		/// Converts the managed long[] from GetSampleDurations into a new Java long array (JNI
		/// signature [J) for the caller.
		/// </summary>
		static IntPtr n_GetSampleDurations (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetSampleDurations ());
		}

		static IntPtr id_getSampleDurations;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl']/method[@name='getSampleDurations' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
		public override unsafe long[] GetSampleDurations ()
		{
			if (id_getSampleDurations == IntPtr.Zero)
				id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
			try {
				if (GetType () == ThresholdType)
					return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
				else
					return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}
		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl.Line']"
		[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/TextTrackImpl$Line", DoNotGenerateAcw=true)]
		public class Line : global::Java.Lang.Object {
			/// <summary>
			/// Separate class-handle cache for the nested type. Hiding the inherited field keeps it
			/// apart from the outer class and from Java.Lang.Object.
			/// </summary>
			internal static new IntPtr java_class_handle;

			/// <summary>
			/// Wraps an existing Java Line reference. Ownership follows the transfer argument.
			/// </summary>
			protected Line (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
			}

			/// <summary>
			/// Cached delegate for getFrom.
			/// </summary>
			static Delegate cb_getFrom;

			/// <summary>
			/// Uses the JNI binary name with '$', because the Java Line is a nested class of
			/// TextTrackImpl.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/TextTrackImpl$Line", ref java_class_handle);
				}
			}

			/// <summary>
			/// The class that the nonvirtual calls from Line subclasses are bound to.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with the runtime type, so only exact Line instances use the cached virtual
			/// call.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Line); }
			}

			/// <summary>
			/// Creates the getFrom delegate once. The Func returns long, so no reference conversion
			/// is involved.
			/// </summary>
			static Delegate GetGetFromHandler ()
			{
				if (cb_getFrom == null)
					cb_getFrom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetFrom);
				return cb_getFrom;
			}

			/// <summary>
			/// Returns From from the managed wrapper straight to Java as a primitive long.
			/// </summary>
			static long n_GetFrom (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl.Line __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl.Line> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.From;
			}

			static IntPtr id_getFrom;
			/// <summary>
			/// Reads the Java long through CallLongMethod. Primitive results need no reference
			/// handling.
			/// </summary>
			public virtual unsafe long From {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl.Line']/method[@name='getFrom' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getFrom", "()J", "GetGetFromHandler")]
				get {
					if (id_getFrom == IntPtr.Zero)
						id_getFrom = JNIEnv.GetMethodID (class_ref, "getFrom", "()J");
					try {
						if (GetType () == ThresholdType)
							return JNIEnv.CallLongMethod  (Handle, id_getFrom);
						else
							return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFrom", "()J"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Cached delegate for getText.
			/// </summary>
			static Delegate cb_getText;

			/// <summary>
			/// Builds the getText bridge delegate once and returns it.
			/// </summary>
			static Delegate GetGetTextHandler ()
			{
				if (cb_getText == null)
					cb_getText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetText);
				return cb_getText;
			}

			/// <summary>
			/// Converts the managed Text string into a new Java string reference for the caller.
			/// </summary>
			static IntPtr n_GetText (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl.Line __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl.Line> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.Text);
			}

			static IntPtr id_getText;
			/// <summary>
			/// Reads the line's text. GetString converts the returned Java string and takes over
			/// its local reference.
			/// </summary>
			public virtual string Text {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl.Line']/method[@name='getText' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getText", "()Ljava/lang/String;", "GetGetTextHandler")]
				get {
					if (id_getText == IntPtr.Zero)
						id_getText = JNIEnv.GetMethodID (class_ref, "getText", "()Ljava/lang/String;");
					try {
						if (GetType () == ThresholdType)
							return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getText), JniHandleOwnership.TransferLocalRef);
						else
							return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getText", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Cached delegate for getTo.
			/// </summary>
			static Delegate cb_getTo;

			/// <summary>
			/// Creates the getTo delegate once, with a long return like getFrom.
			/// </summary>
			static Delegate GetGetToHandler ()
			{
				if (cb_getTo == null)
					cb_getTo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTo);
				return cb_getTo;
			}

			/// <summary>
			/// Returns To from the managed wrapper to Java as a primitive long.
			/// </summary>
			static long n_GetTo (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl.Line __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.TextTrackImpl.Line> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.To;
			}

			static IntPtr id_getTo;
			/// <summary>
			/// Reads the Java getTo value, choosing a virtual or nonvirtual call by runtime type.
			/// </summary>
			public virtual unsafe long To {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl.Line']/method[@name='getTo' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getTo", "()J", "GetGetToHandler")]
				get {
					if (id_getTo == IntPtr.Zero)
						id_getTo = JNIEnv.GetMethodID (class_ref, "getTo", "()J");
					try {
						if (GetType () == ThresholdType)
							return JNIEnv.CallLongMethod  (Handle, id_getTo);
						else
							return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTo", "()J"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Cached ID of the constructor taking two longs and a String.
			/// </summary>
			static IntPtr id_ctor_JJLjava_lang_String_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='TextTrackImpl.Line']/constructor[@name='TextTrackImpl.Line' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String']]"
			[global::Android.Runtime.Register (".ctor", "(JJLjava/lang/String;)V", "")]
			public unsafe Line (long p0, long p1, string p2)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// The Java string is created before the try block, so the finally block can
				// release it on every path, including the early return on the subclass path.
				IntPtr native_p2 = JNIEnv.NewString (p2);
				try {
					// A subclass builds its own Java type with the same signature and argument
					// values, then returns before the exact-type path.
					if (GetType () != typeof (Line)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(JJLjava/lang/String;)V", new JValue (p0), new JValue (p1), new JValue (native_p2)),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(JJLjava/lang/String;)V", new JValue (p0), new JValue (p1), new JValue (native_p2));
						return;
					}

					// Exact-type path: the three-argument constructor ID is resolved once and
					// cached.
					if (id_ctor_JJLjava_lang_String_ == IntPtr.Zero)
						id_ctor_JJLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(JJLjava/lang/String;)V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_JJLjava_lang_String_, new JValue (p0), new JValue (p1), new JValue (native_p2)),
							JniHandleOwnership.TransferLocalRef);
					// FinishCreateInstance runs the constructor with the same three values given
					// to StartCreateInstance.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JJLjava_lang_String_, new JValue (p0), new JValue (p1), new JValue (native_p2));
				} finally {
					// The local string reference is needed only while the constructor call runs.
					// Deleting it here frees the slot once construction ends, whether or not it
					// succeeded.
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}
		}
	}
}
