/*
 * Exposes the Java FragmentedMp4Builder class to .NET over JNI, and lets .NET subclasses override
 * its Java methods. Each bound member caches its JNI method ID in a static field on first use. An
 * exact FragmentedMp4Builder then makes a normal virtual Java call, while any subclass calls the
 * Java implementation non-virtually through ThresholdClass. Each bound method also has a static n_
 * callback, which Java invokes when a .NET subclass overrides the method. The callback wraps the
 * JNI arguments without taking ownership, calls the virtual .NET member, and turns any result back
 * into a Java value. The Get…Handler methods build and cache those callback delegates, and each
 * Register attribute ties a Java name and signature to its handler.
 */
using System;
using Android.Runtime;
using Com.Coremedia.Iso.Boxes;

namespace Com.Googlecode.Mp4parser.Authoring.Builder {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/FragmentedMp4Builder", DoNotGenerateAcw=true)]
	public partial class FragmentedMp4Builder : global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.Builder.IMp4Builder {

		/// <summary>
		/// Cached JNI field ID of the Java intersectionFinder field; zero means it has not been
		/// looked up yet. It is static, so one lookup serves every instance and both accessors of
		/// IntersectionFinder.
		/// </summary>
		static IntPtr intersectionFinder_jfieldId;

		/// <summary>
		/// Reads and writes the Java field named intersectionFinder directly through JNI, so no
		/// Java getter or setter method runs. FragmentIntersectionFinder and SetIntersectionFinder
		/// below go through Java methods instead, and an override of those methods is not seen
		/// here. The type descriptor in the lookup string must match the Java field declaration
		/// exactly, or the field lookup fails.
		/// </summary>
		[Register ("intersectionFinder")]
		protected IFragmentIntersectionFinder IntersectionFinder {
			get {
				// The JNI field ID is looked up on first use and reused afterwards. The getter and
				// setter share the same cached ID.
				if (intersectionFinder_jfieldId == IntPtr.Zero)
					intersectionFinder_jfieldId = JNIEnv.GetFieldID (class_ref, "intersectionFinder", "Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;");
				// GetObjectField returns a new local reference to the field's current value, or a
				// zero handle when the Java field holds null; GetObject then yields null.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, intersectionFinder_jfieldId);
				// TransferLocalRef hands the local reference returned by GetObjectField to the
				// wrapper, which then owns and releases it.
				return Java.Lang.Object.GetObject<IFragmentIntersectionFinder> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writing replaces whatever reference the Java field held. A null value becomes a zero
			// handle, so the Java field is set to null.
			set {
				// The lookup is repeated here because a set can come before any get; both
				// accessors fill the same static ID, so whichever runs first does the lookup.
				if (intersectionFinder_jfieldId == IntPtr.Zero)
					intersectionFinder_jfieldId = JNIEnv.GetFieldID (class_ref, "intersectionFinder", "Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;");
				// Pass a local reference to the Java field. The field keeps its own reference, so
				// this local one can be released once it is set.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				// The finally block releases the local reference even when SetField throws, so
				// repeated failing writes do not keep piling up local references in the current
				// JNI frame.
				try {
					JNIEnv.SetField (Handle, intersectionFinder_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Handle of the Java FragmentedMp4Builder class, filled by FindClass the first time
		/// class_ref is read and then reused by every ID lookup in this class.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every GetMethodID and GetFieldID call in this class resolves against this class. IDs
		/// therefore always come from the Java FragmentedMp4Builder type, even when the instance is
		/// a .NET subclass whose Java peer is a different class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// FindClass stores the class handle in java_class_handle and reuses it, so the
				// lookup is done once.
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/builder/FragmentedMp4Builder", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType decide whether a member call is dispatched virtually or
		/// non-virtually. See the Date getter.
		/// </summary>
		protected override IntPtr ThresholdClass {
			// Non-virtual calls made by subclasses go to this class, so they reach the Java
			// FragmentedMp4Builder method bodies and not those of the subclass's Java peer.
			get { return class_ref; }
		}

		/// <summary>
		/// Each bound member compares this with GetType(). Equality means the instance is exactly
		/// FragmentedMp4Builder and may use normal virtual dispatch; any derived .NET type takes
		/// the non-virtual path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (FragmentedMp4Builder); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object. transfer says whether the wrapper
		/// takes over javaReference, and no new Java object is created here.
		/// </summary>
		protected FragmentedMp4Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the Java no-argument constructor. Only the exact-type path uses it, because
		/// a subclass builds its own Java peer type instead.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/constructor[@name='FragmentedMp4Builder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe FragmentedMp4Builder ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when the runtime builds this wrapper around an existing
			// Java object. Creating a second Java instance then would detach the wrapper from that
			// object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A .NET subclass must create an instance of its own Java peer type, not of
				// FragmentedMp4Builder. Otherwise Java would never route overridden methods back
				// to the .NET code.
				if (GetType () != typeof (FragmentedMp4Builder)) {
					// StartCreateInstance, given a .NET Type, resolves the Java class registered
					// for that type and allocates it. TransferLocalRef makes the wrapper own the
					// returned local reference.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
							JniHandleOwnership.TransferLocalRef);
					// FinishCreateInstance runs the Java "()V" constructor on the object just
					// allocated. Splitting allocation from construction means Handle is already
					// set on this wrapper before any Java constructor code runs.
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
					// Returning here skips the FragmentedMp4Builder creation below, which would
					// otherwise replace the subclass peer's handle with a plain base-class object.
					return;
				}

				// The constructor method ID is looked up once and reused by every later plain
				// construction.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// The exact-type path uses the same two steps, this time by class_ref and the
				// cached constructor ID rather than by .NET Type.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				// The arguments are empty again: the class, the ID and the empty JValue array must
				// match those given to StartCreateInstance for the same "()V" constructor.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for n_GetDate. Holding it in a static field keeps it reachable for as
		/// long as Java may call through it.
		/// </summary>
		static Delegate cb_getDate;
		#pragma warning disable 0169
		static Delegate GetGetDateHandler ()
		{
			// The delegate is built once and cached. This handler is the one named in the Register
			// attribute, and it lets Java callbacks reach the .NET override.
			if (cb_getDate == null)
				cb_getDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDate);
			return cb_getDate;
		}

		/// <summary>
		/// Entry point that Java reaches for getDate on an instance whose class is a .NET subclass
		/// overriding Date. It reads the virtual Date property, so the override runs; if that
		/// override calls base.Date, the getter below takes its non-virtual branch and returns the
		/// Java value.
		/// </summary>
		static IntPtr n_GetDate (IntPtr jnienv, IntPtr native__this)
		{
			// Java keeps ownership of the incoming this reference, so the wrapper must not take it
			// over or release it.
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java expects a fresh local reference as the return value. A null Date gives a null
			// handle.
			return JNIEnv.ToLocalJniHandle (__this.Date);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Method ID of getDate on class_ref. It is filled the first time any instance reads Date.
		/// </summary>
		static IntPtr id_getDate;
		/// <summary>
		/// Virtual so that .NET subclasses can override it. The Register on the getter binds the
		/// Java getDate()Ljava/util/Date; method to GetGetDateHandler, which is how Java finds the
		/// override.
		/// </summary>
		public virtual unsafe Java.Util.Date Date {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='getDate' and count(parameter)=0]"
			[Register ("getDate", "()Ljava/util/Date;", "GetGetDateHandler")]
			get {
				// The cached ID is used only by the exact-type branch; the subclass branch does
				// its own lookup against ThresholdClass.
				if (id_getDate == IntPtr.Zero)
					id_getDate = JNIEnv.GetMethodID (class_ref, "getDate", "()Ljava/util/Date;");
				try {

					// An exact FragmentedMp4Builder makes a normal virtual call. A .NET subclass
					// instead calls the Java implementation non-virtually through ThresholdClass.
					// Without that, a .NET override that calls base would go into Java, be
					// dispatched back to the override, and recurse forever.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<Java.Util.Date>(JNIEnv.CallObjectMethod(Handle, id_getDate), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<Java.Util.Date>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getDate", "()Ljava/util/Date;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for n_GetFragmentIntersectionFinder. It is built by the handler below
		/// and kept static so it stays reachable.
		/// </summary>
		static Delegate cb_getFragmentIntersectionFinder;
		#pragma warning disable 0169
		static Delegate GetGetFragmentIntersectionFinderHandler ()
		{
			if (cb_getFragmentIntersectionFinder == null)
				cb_getFragmentIntersectionFinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFragmentIntersectionFinder);
			return cb_getFragmentIntersectionFinder;
		}

		/// <summary>
		/// Called from Java when a .NET subclass overrides FragmentIntersectionFinder. A null
		/// result from the override becomes a zero handle, which is a Java null.
		/// </summary>
		static IntPtr n_GetFragmentIntersectionFinder (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FragmentIntersectionFinder);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Method ID of the Java getter getFragmentIntersectionFinder. This is separate from
		/// intersectionFinder_jfieldId, which identifies the field read by the IntersectionFinder
		/// property.
		/// </summary>
		static IntPtr id_getFragmentIntersectionFinder;
		/// <summary>
		/// Goes through the Java getter method, so an override of that getter is honoured; the
		/// IntersectionFinder property reads the field directly instead. The result is wrapped as
		/// the IFragmentIntersectionFinder interface, and a null Java result gives null.
		/// </summary>
		public virtual unsafe IFragmentIntersectionFinder FragmentIntersectionFinder {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='getFragmentIntersectionFinder' and count(parameter)=0]"
			[Register ("getFragmentIntersectionFinder", "()Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;", "GetGetFragmentIntersectionFinderHandler")]
			get {
				if (id_getFragmentIntersectionFinder == IntPtr.Zero)
					id_getFragmentIntersectionFinder = JNIEnv.GetMethodID (class_ref, "getFragmentIntersectionFinder", "()Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;");
				try {

					// Same dispatch rule as the Date getter: a .NET subclass gets the Java
					// implementation non-virtually.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder>(JNIEnv.CallObjectMethod(Handle, id_getFragmentIntersectionFinder), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getFragmentIntersectionFinder", "()Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the build callback. Its name carries the Java parameter type,
		/// matching the handler name given in Build's Register attribute.
		/// </summary>
		static Delegate cb_build_Lcom_googlecode_mp4parser_authoring_Movie_;
		#pragma warning disable 0169
		static Delegate GetBuild_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			// The Func has four type arguments: the JNI environment, this, the movie handle, and
			// the returned handle, in the same order as the parameters of n_Build_….
			if (cb_build_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_build_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Build_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_build_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Java calls this for build(Movie) when a .NET subclass overrides Build. The movie and the
		/// result cross as Java references, and the BasicContainer is handed back as a fresh local
		/// reference.
		/// </summary>
		static IntPtr n_Build_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_movie)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Arguments arrive as references that Java owns, so they are wrapped without taking
			// ownership.
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_movie, JniHandleOwnership.DoNotTransfer);
			// The returned box goes back to Java as a new local reference, which the JNI caller
			// then owns.
			var __ret = JNIEnv.ToLocalJniHandle (__this.Build (movie));
			return __ret;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cached ID for build, filled the first time Build runs on any instance.
		/// </summary>
		static IntPtr id_build_Lcom_googlecode_mp4parser_authoring_Movie_;
		/// <summary>
		/// Takes a Movie and returns a BasicContainer from the Java build method. The handler named
		/// in Register is what makes an override of Build in a .NET subclass visible to Java
		/// callers.
		/// </summary>
		[Register ("build", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/googlecode/mp4parser/BasicContainer;", "GetBuild_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Googlecode.Mp4parser.BasicContainer Build (global::Com.Googlecode.Mp4parser.Authoring.Movie movie)
		{
			// sig is shared by the cached lookup and the non-virtual lookup below, so both
			// branches always resolve the same Java overload of build.
			const string sig = "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/googlecode/mp4parser/BasicContainer;";
			if (id_build_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_build_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "build", sig);
			// For an exact FragmentedMp4Builder this is a plain virtual JNI call. new
			// JValue(movie) passes the Java reference held by movie, and TransferLocalRef lets the
			// returned wrapper own the result reference.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.BasicContainer> (JNIEnv.CallObjectMethod (Handle, id_build_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (movie)), JniHandleOwnership.TransferLocalRef);
			// Every subclass comes here. GetMethodID on ThresholdClass together with
			// CallNonvirtualObjectMethod runs the Java class's own build even when the object is a
			// subclass peer, and this ID is looked up on each such call.
			return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.BasicContainer> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", sig), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for the createDinf callback, built once by the handler below.
		/// </summary>
		static Delegate cb_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		#pragma warning disable 0169
		static Delegate GetCreateDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// Java passes the Movie first and the Track second, matching the (Movie, Track) order of
		/// the Java signature. The Movie parameter is named p0 on both sides.
		/// </summary>
		static IntPtr n_CreateDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_track)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// p0 wraps the Movie argument without ownership, because the reference belongs to the
			// Java caller for the length of the call.
			var p0 = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateDinf (p0, track));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createDinf builds for a movie and a track, wrapped as a Box; a
		/// null Java result gives null.
		/// </summary>
		[Register ("createDinf", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;", "GetCreateDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateDinf (Com.Googlecode.Mp4parser.Authoring.Movie p0, Com.Googlecode.Mp4parser.Authoring.ITrack track)
		{
			// The ID field used here is declared after this method. Where a static field is
			// declared in the class does not change its use here.
			if (id_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "createDinf", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;");
			// Arguments follow the Java signature order, p0 then track. They must stay in this
			// order to match the (Movie, Track) signature the ID was looked up with.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_, new JValue (p0), new JValue (track)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createDinf", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;"), new JValue (p0), new JValue (track)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createDinf; zero until the first call of CreateDinf.
		/// </summary>
		static IntPtr id_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;

		/// <summary>
		/// Delegate cache for createEdts. The Java order here is (Track, Movie), the reverse of
		/// createDinf.
		/// </summary>
		static Delegate cb_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		#pragma warning disable 0169
		static Delegate GetCreateEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// native_p0 is the Track and native_p1 the Movie, following the Java signature (Track,
		/// Movie). They become track and movie before CreateEdts is called.
		/// </summary>
		static IntPtr n_CreateEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateEdts (track, movie));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createEdts builds for a track within a movie. The track comes
		/// first, as in CreateMdia, CreateMdiaHdlr, CreateMinf and CreateTrak.
		/// </summary>
		[Register ("createEdts", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateEdts (Com.Googlecode.Mp4parser.Authoring.ITrack track, Com.Googlecode.Mp4parser.Authoring.Movie movie)
		{
			if (id_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createEdts", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// track is passed before movie to match the signature used for the cached ID.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (track), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createEdts", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (track), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createEdts; zero until the first call of CreateEdts.
		/// </summary>
		static IntPtr id_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;

		static Delegate cb_createFragment_Ljava_util_List_Lcom_googlecode_mp4parser_authoring_Track_arrayJII;
		#pragma warning disable 0169
		static Delegate GetCreateFragment_Ljava_util_List_Lcom_googlecode_mp4parser_authoring_Track_arrayJIIHandler ()
		{
			// Seven Func type arguments: env, this, the list handle, the track handle, the array
			// handle, two ints, and finally the int result.
			if (cb_createFragment_Ljava_util_List_Lcom_googlecode_mp4parser_authoring_Track_arrayJII == null)
				cb_createFragment_Ljava_util_List_Lcom_googlecode_mp4parser_authoring_Track_arrayJII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, int, int>) n_CreateFragment_Ljava_util_List_Lcom_googlecode_mp4parser_authoring_Track_arrayJII);
			return cb_createFragment_Ljava_util_List_Lcom_googlecode_mp4parser_authoring_Track_arrayJII;
		}

		/// <summary>
		/// Java calls this for createFragment when a .NET subclass overrides CreateFragment. Of the
		/// five Java arguments, the list, track and long array are converted, and the two ints pass
		/// through unchanged.
		/// </summary>
		static int n_CreateFragment_Ljava_util_List_Lcom_googlecode_mp4parser_authoring_Track_arrayJII (IntPtr jnienv, IntPtr native__this, IntPtr native_tracks, IntPtr native_track, IntPtr native_startSamples, int nextFragmentCreateStartPos, int nextTrafNumber)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java list is wrapped as a JavaList of Box without taking ownership. Changes the
			// override makes through this list act on the Java list itself.
			var tracks = Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.Box>.FromJniHandle (native_tracks, JniHandleOwnership.DoNotTransfer);
			// The track is wrapped as the ITrack interface over the Java reference that the caller
			// still owns.
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			// The Java long array is copied into a managed array. Writes made by CreateFragment
			// therefore reach Java only through the copy-back below.
			var startSamples = (long[]) JNIEnv.GetArray (native_startSamples, JniHandleOwnership.DoNotTransfer, typeof (long));
			// For example, if Java passes startSamples {1, 5} and the override sets
			// startSamples[0] = 3, the copy-back below leaves the Java array as {3, 5}. The int
			// that is returned passes to Java unchanged.
			int __ret = __this.CreateFragment (tracks, track, startSamples, nextFragmentCreateStartPos, nextTrafNumber);
			// Copy the managed array back so the Java caller sees any changes made to
			// startSamples. A null Java array gives a null managed array, so nothing is copied.
			if (startSamples != null)
				JNIEnv.CopyArray (startSamples, native_startSamples);
			return __ret;
		}

		/// <summary>
		/// Calls Java createFragment with a list of boxes, a track, a long array and two ints, and
		/// returns its int result directly, with no wrapping.
		/// </summary>
		[Register ("createFragment", "(Ljava/util/List;Lcom/googlecode/mp4parser/authoring/Track;[JII)I", "GetCreateFragment_Ljava_util_List_Lcom_googlecode_mp4parser_authoring_Track_arrayJIIHandler")]
		public virtual unsafe int CreateFragment (global::System.Collections.Generic.IList<Com.Coremedia.Iso.Boxes.Box> tracks, Com.Googlecode.Mp4parser.Authoring.ITrack track, long[] startSamples, int nextFragmentCreateStartPos, int nextTrafNumber)
		{
			if (id_createFragment_Ljava_util_List_Lcom_googlecode_mp4parser_authoring_Track_arrayJII == IntPtr.Zero)
				id_createFragment_Ljava_util_List_Lcom_googlecode_mp4parser_authoring_Track_arrayJII = JNIEnv.GetMethodID (class_ref, "createFragment", "(Ljava/util/List;Lcom/googlecode/mp4parser/authoring/Track;[JII)I");
			// tracks becomes a local reference to a Java list for this call.
			IntPtr native_tracks = global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.Box>.ToLocalJniHandle (tracks);
			// NewArray copies startSamples into a new Java long[], and from then on the managed
			// array and the Java array are separate storage. For startSamples {1, 5}, Java
			// receives its own {1, 5}.
			IntPtr native_startSamples = JNIEnv.NewArray (startSamples);
			// native_tracks and native_startSamples are passed as raw handles inside JValue, while
			// track is passed as a wrapper; both forms carry a Java reference.
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_createFragment_Ljava_util_List_Lcom_googlecode_mp4parser_authoring_Track_arrayJII, new JValue (native_tracks), new JValue (track), new JValue (native_startSamples), new JValue (nextFragmentCreateStartPos), new JValue (nextTrafNumber));
			// A subclass calls Java createFragment non-virtually through ThresholdClass. The int
			// comes back as is, so there is no ownership to transfer.
			return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createFragment", "(Ljava/util/List;Lcom/googlecode/mp4parser/authoring/Track;[JII)I"), new JValue (native_tracks), new JValue (track), new JValue (native_startSamples), new JValue (nextFragmentCreateStartPos), new JValue (nextTrafNumber));
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createFragment; zero until the first call of CreateFragment.
		/// </summary>
		static IntPtr id_createFragment_Ljava_util_List_Lcom_googlecode_mp4parser_authoring_Track_arrayJII;

		/// <summary>
		/// Delegate cache for the createFtyp callback, which takes only a Movie.
		/// </summary>
		static Delegate cb_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_;
		#pragma warning disable 0169
		static Delegate GetCreateFtyp_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateFtyp_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Java calls this for createFtyp(Movie) on a .NET subclass that overrides CreateFtyp. The
		/// single Movie argument is wrapped without taking ownership.
		/// </summary>
		static IntPtr n_CreateFtyp_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_movie)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_movie, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateFtyp (movie));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createFtyp builds from the movie alone. It shares its
		/// one-argument shape with CreateMoov, CreateMvex and CreateMvhd.
		/// </summary>
		[Register ("createFtyp", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateFtyp_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateFtyp (Com.Googlecode.Mp4parser.Authoring.Movie movie)
		{
			if (id_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createFtyp", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// The exact-type branch passes the movie's Java reference and takes ownership of the
			// returned local reference through the Box wrapper.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (movie)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createFtyp", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createFtyp; zero until the first call of CreateFtyp.
		/// </summary>
		static IntPtr id_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_;

		static Delegate cb_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I;
		#pragma warning disable 0169
		static Delegate GetCreateMdat_JJLcom_googlecode_mp4parser_authoring_Track_IHandler ()
		{
			if (cb_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I == null)
				cb_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, int, IntPtr>) n_CreateMdat_JJLcom_googlecode_mp4parser_authoring_Track_I);
			return cb_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I;
		}

		/// <summary>
		/// startSample and endSample arrive as 64-bit Java longs and trackNumber as a 32-bit int.
		/// Only the track needs wrapping before CreateMdat is called.
		/// </summary>
		static IntPtr n_CreateMdat_JJLcom_googlecode_mp4parser_authoring_Track_I (IntPtr jnienv, IntPtr native__this, long startSample, long endSample, IntPtr native_track, int trackNumber)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateMdat (startSample, endSample, track, trackNumber));
			return __ret;
		}

		/// <summary>
		/// This wrapper checks nothing about the range. Any startSample, endSample and trackNumber
		/// values, including negative ones or an endSample below startSample, go to Java as given.
		/// </summary>
		[Register ("createMdat", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;", "GetCreateMdat_JJLcom_googlecode_mp4parser_authoring_Track_IHandler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateMdat (long startSample, long endSample, Com.Googlecode.Mp4parser.Authoring.ITrack track, int trackNumber)
		{
			if (id_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I == IntPtr.Zero)
				id_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I = JNIEnv.GetMethodID (class_ref, "createMdat", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;");
			// new JValue(long) carries the full 64-bit values, so a sample index above
			// int.MaxValue, such as 3000000000, reaches Java intact.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I, new JValue (startSample), new JValue (endSample), new JValue (track), new JValue (trackNumber)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMdat", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;"), new JValue (startSample), new JValue (endSample), new JValue (track), new JValue (trackNumber)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createMdat; zero until the first call of CreateMdat.
		/// </summary>
		static IntPtr id_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I;

		/// <summary>
		/// Delegate cache for createMdhd, whose Java order is (Movie, Track).
		/// </summary>
		static Delegate cb_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		#pragma warning disable 0169
		static Delegate GetCreateMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// The Movie comes first, as p0, and the Track second, matching the Java signature (Movie,
		/// Track).
		/// </summary>
		static IntPtr n_CreateMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_track)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateMdhd (p0, track));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createMdhd builds for a movie and a track, wrapped as a Box.
		/// </summary>
		[Register ("createMdhd", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateMdhd (Com.Googlecode.Mp4parser.Authoring.Movie p0, Com.Googlecode.Mp4parser.Authoring.ITrack track)
		{
			if (id_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "createMdhd", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;");
			// p0 is passed before track, in the order of the signature used for the cached ID.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_, new JValue (p0), new JValue (track)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMdhd", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;"), new JValue (p0), new JValue (track)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createMdhd; zero until the first call of CreateMdhd.
		/// </summary>
		static IntPtr id_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;

		/// <summary>
		/// Delegate cache for createMdia, whose Java order is (Track, Movie).
		/// </summary>
		static Delegate cb_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		#pragma warning disable 0169
		static Delegate GetCreateMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// native_p0 is the Track and native_p1 the Movie, as in createEdts.
		/// </summary>
		static IntPtr n_CreateMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateMdia (track, movie));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createMdia builds for a track within a movie.
		/// </summary>
		[Register ("createMdia", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateMdia (Com.Googlecode.Mp4parser.Authoring.ITrack track, Com.Googlecode.Mp4parser.Authoring.Movie movie)
		{
			if (id_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMdia", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// track is passed before movie to match the (Track, Movie) signature.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (track), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMdia", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (track), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createMdia; zero until the first call of CreateMdia.
		/// </summary>
		static IntPtr id_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;

		/// <summary>
		/// Delegate cache for createMdiaHdlr, which also takes (Track, Movie).
		/// </summary>
		static Delegate cb_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		#pragma warning disable 0169
		static Delegate GetCreateMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// native_p0 is the Track and native_p1 the Movie. Both are wrapped without ownership
		/// before CreateMdiaHdlr is called.
		/// </summary>
		static IntPtr n_CreateMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateMdiaHdlr (track, movie));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createMdiaHdlr builds for a track within a movie.
		/// </summary>
		[Register ("createMdiaHdlr", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateMdiaHdlr (Com.Googlecode.Mp4parser.Authoring.ITrack track, Com.Googlecode.Mp4parser.Authoring.Movie movie)
		{
			if (id_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMdiaHdlr", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// The argument order, track then movie, must match the signature looked up above.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (track), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMdiaHdlr", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (track), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createMdiaHdlr; zero until the first call of CreateMdiaHdlr.
		/// </summary>
		static IntPtr id_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;

		/// <summary>
		/// Delegate cache for createMfra. Its second Java parameter is a Container rather than a
		/// Track.
		/// </summary>
		static Delegate cb_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_;
		#pragma warning disable 0169
		static Delegate GetCreateMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_Handler ()
		{
			if (cb_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_ == null)
				cb_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_);
			return cb_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_;
		}

		/// <summary>
		/// The parent argument is wrapped as Com.Coremedia.Iso.Boxes.Container, so the override
		/// receives the movie together with the container that Java supplies.
		/// </summary>
		static IntPtr n_CreateMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_ (IntPtr jnienv, IntPtr native__this, IntPtr native_movie, IntPtr native_parent)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_movie, JniHandleOwnership.DoNotTransfer);
			var parent = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.Container> (native_parent, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateMfra (movie, parent));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createMfra builds from a movie and a parent container.
		/// </summary>
		[Register ("createMfra", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateMfra (Com.Googlecode.Mp4parser.Authoring.Movie movie, Com.Coremedia.Iso.Boxes.Container parent)
		{
			if (id_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_ == IntPtr.Zero)
				id_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_ = JNIEnv.GetMethodID (class_ref, "createMfra", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;");
			// movie is passed first and parent second, as in the (Movie, Container) signature.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_, new JValue (movie), new JValue (parent)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMfra", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;"), new JValue (movie), new JValue (parent)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createMfra; zero until the first call of CreateMfra.
		/// </summary>
		static IntPtr id_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_;

		/// <summary>
		/// Delegate cache for createMinf, whose Java order is (Track, Movie).
		/// </summary>
		static Delegate cb_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		#pragma warning disable 0169
		static Delegate GetCreateMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// The incoming handles are already named track and movie, in the signature order (Track,
		/// Movie).
		/// </summary>
		static IntPtr n_CreateMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_track, IntPtr native_movie)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_movie, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateMinf (track, movie));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createMinf builds for a track within a movie.
		/// </summary>
		[Register ("createMinf", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateMinf (Com.Googlecode.Mp4parser.Authoring.ITrack track, Com.Googlecode.Mp4parser.Authoring.Movie movie)
		{
			if (id_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMinf", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// track is passed before movie to match the (Track, Movie) signature.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (track), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMinf", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (track), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createMinf; zero until the first call of CreateMinf.
		/// </summary>
		static IntPtr id_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;

		/// <summary>
		/// Delegate cache for createMoof. It has the same Func shape as createMdat: long, long,
		/// track handle, int, then the result handle.
		/// </summary>
		static Delegate cb_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I;
		#pragma warning disable 0169
		static Delegate GetCreateMoof_JJLcom_googlecode_mp4parser_authoring_Track_IHandler ()
		{
			if (cb_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I == null)
				cb_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, int, IntPtr>) n_CreateMoof_JJLcom_googlecode_mp4parser_authoring_Track_I);
			return cb_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I;
		}

		/// <summary>
		/// Java calls this for createMoof when a .NET subclass overrides CreateMoof. The long and
		/// int arguments pass through as they arrive, and only the track is wrapped.
		/// </summary>
		static IntPtr n_CreateMoof_JJLcom_googlecode_mp4parser_authoring_Track_I (IntPtr jnienv, IntPtr native__this, long startSample, long endSample, IntPtr native_track, int trackNumber)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateMoof (startSample, endSample, track, trackNumber));
			return __ret;
		}

		/// <summary>
		/// Takes the same argument shape as CreateMdat, a sample range, a track and a track number,
		/// and returns the Box that Java createMoof builds.
		/// </summary>
		[Register ("createMoof", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;", "GetCreateMoof_JJLcom_googlecode_mp4parser_authoring_Track_IHandler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateMoof (long startSample, long endSample, Com.Googlecode.Mp4parser.Authoring.ITrack track, int trackNumber)
		{
			if (id_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I == IntPtr.Zero)
				id_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I = JNIEnv.GetMethodID (class_ref, "createMoof", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;");
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I, new JValue (startSample), new JValue (endSample), new JValue (track), new JValue (trackNumber)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMoof", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;"), new JValue (startSample), new JValue (endSample), new JValue (track), new JValue (trackNumber)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createMoof; zero until the first call of CreateMoof.
		/// </summary>
		static IntPtr id_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I;

		/// <summary>
		/// Delegate cache for createMoofMdat, the only box method here whose Java result is a List
		/// rather than a single Box.
		/// </summary>
		static Delegate cb_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_;
		#pragma warning disable 0169
		static Delegate GetCreateMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Java calls this for createMoofMdat(Movie) when a .NET subclass overrides CreateMoofMdat.
		/// </summary>
		static IntPtr n_CreateMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_movie)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_movie, JniHandleOwnership.DoNotTransfer);
			// The managed list result is converted into a Java list handle so the Java caller
			// receives a java.util.List.
			var __ret = Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.Box>.ToLocalJniHandle (__this.CreateMoofMdat (movie));
			return __ret;
		}

		/// <summary>
		/// Returns a list of boxes rather than one Box. The Java List result is wrapped by
		/// JavaList.FromJniHandle with TransferLocalRef, so the returned IList is backed by that
		/// Java list.
		/// </summary>
		[Register ("createMoofMdat", "(Lcom/googlecode/mp4parser/authoring/Movie;)Ljava/util/List;", "GetCreateMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<Com.Coremedia.Iso.Boxes.Box> CreateMoofMdat (Com.Googlecode.Mp4parser.Authoring.Movie movie)
		{
			if (id_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMoofMdat", "(Lcom/googlecode/mp4parser/authoring/Movie;)Ljava/util/List;");
			// The exact-type branch wraps the list returned by the virtual Java call.
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.Box>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (movie)), JniHandleOwnership.TransferLocalRef);
			return global::Android.Runtime.JavaList<Com.Coremedia.Iso.Boxes.Box>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMoofMdat", "(Lcom/googlecode/mp4parser/authoring/Movie;)Ljava/util/List;"), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createMoofMdat; zero until the first call of CreateMoofMdat.
		/// </summary>
		static IntPtr id_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_;

		/// <summary>
		/// Delegate cache for the createMoov callback, which takes only a Movie.
		/// </summary>
		static Delegate cb_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_;
		#pragma warning disable 0169
		static Delegate GetCreateMoov_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMoov_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Java calls this for createMoov(Movie) on a .NET subclass that overrides CreateMoov, and
		/// receives the override's Box as a new local reference.
		/// </summary>
		static IntPtr n_CreateMoov_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_movie)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_movie, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateMoov (movie));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createMoov builds from the movie alone.
		/// </summary>
		[Register ("createMoov", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMoov_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateMoov (Com.Googlecode.Mp4parser.Authoring.Movie movie)
		{
			if (id_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMoov", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// The movie's Java reference goes into the single JValue that createMoov expects.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (movie)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMoov", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createMoov; zero until the first call of CreateMoov.
		/// </summary>
		static IntPtr id_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_;

		/// <summary>
		/// Delegate cache for the createMvex callback, which takes only a Movie.
		/// </summary>
		static Delegate cb_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_;
		#pragma warning disable 0169
		static Delegate GetCreateMvex_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMvex_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Java calls this for createMvex(Movie) when a .NET subclass overrides CreateMvex.
		/// </summary>
		static IntPtr n_CreateMvex_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_movie)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_movie, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateMvex (movie));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createMvex builds from the movie alone.
		/// </summary>
		[Register ("createMvex", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMvex_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateMvex (Com.Googlecode.Mp4parser.Authoring.Movie movie)
		{
			if (id_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMvex", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// The exact-type branch is a virtual call with one movie argument.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (movie)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMvex", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createMvex; zero until the first call of CreateMvex.
		/// </summary>
		static IntPtr id_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_;

		/// <summary>
		/// Delegate cache for the createMvhd callback, which takes only a Movie.
		/// </summary>
		static Delegate cb_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_;
		#pragma warning disable 0169
		static Delegate GetCreateMvhd_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMvhd_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Java calls this for createMvhd(Movie) when a .NET subclass overrides CreateMvhd; a null
		/// Box from the override becomes a Java null.
		/// </summary>
		static IntPtr n_CreateMvhd_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_movie)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_movie, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateMvhd (movie));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createMvhd builds from the movie alone.
		/// </summary>
		[Register ("createMvhd", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMvhd_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateMvhd (Com.Googlecode.Mp4parser.Authoring.Movie movie)
		{
			if (id_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMvhd", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// The movie is passed as its Java reference; a subclass takes the non-virtual path on
			// the next line.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (movie)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMvhd", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createMvhd; zero until the first call of CreateMvhd.
		/// </summary>
		static IntPtr id_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_;

		/// <summary>
		/// Delegate cache for createStbl, whose Java order is (Movie, Track).
		/// </summary>
		static Delegate cb_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		#pragma warning disable 0169
		static Delegate GetCreateStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// The Movie comes first and the Track second, following the Java signature.
		/// </summary>
		static IntPtr n_CreateStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_movie, IntPtr native_track)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_movie, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateStbl (movie, track));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createStbl builds for a movie and a track.
		/// </summary>
		[Register ("createStbl", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;", "GetCreateStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateStbl (Com.Googlecode.Mp4parser.Authoring.Movie movie, Com.Googlecode.Mp4parser.Authoring.ITrack track)
		{
			if (id_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "createStbl", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;");
			// movie is passed before track to match the (Movie, Track) signature.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_, new JValue (movie), new JValue (track)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createStbl", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;"), new JValue (movie), new JValue (track)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createStbl; zero until the first call of CreateStbl.
		/// </summary>
		static IntPtr id_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;

		/// <summary>
		/// Delegate cache for createStsd. It is an Action rather than a Func, because the Java
		/// method returns void.
		/// </summary>
		static Delegate cb_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
		#pragma warning disable 0169
		static Delegate GetCreateStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler ()
		{
			if (cb_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == null)
				cb_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_);
			return cb_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
		}

		/// <summary>
		/// The track and the SampleTableBox are both wrapped without ownership, since the Java
		/// caller keeps its references.
		/// </summary>
		static void n_CreateStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_track, IntPtr native_stbl)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			var stbl = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.SampleTableBox> (native_stbl, JniHandleOwnership.DoNotTransfer);
			// This callback has no return value; any effect of CreateStsd is made on the stbl box
			// passed in.
			__this.CreateStsd (track, stbl);
		}

		/// <summary>
		/// Unlike the Create… methods that return a Box, this returns nothing. Java createStsd
		/// takes the track and an existing SampleTableBox.
		/// </summary>
		[Register ("createStsd", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V", "GetCreateStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler")]
		public virtual unsafe void CreateStsd (Com.Googlecode.Mp4parser.Authoring.ITrack track, Com.Coremedia.Iso.Boxes.SampleTableBox stbl)
		{
			if (id_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == IntPtr.Zero)
				id_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNIEnv.GetMethodID (class_ref, "createStsd", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V");
			// CallVoidMethod is used because the Java signature ends in V, so there is no result
			// to wrap.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_, new JValue (track), new JValue (stbl));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createStsd", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V"), new JValue (track), new JValue (stbl));
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createStsd; zero until the first call of CreateStsd.
		/// </summary>
		static IntPtr id_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;

		/// <summary>
		/// Delegate cache for createTfra, which takes (Track, Container).
		/// </summary>
		static Delegate cb_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_;
		#pragma warning disable 0169
		static Delegate GetCreateTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_Handler ()
		{
			if (cb_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_ == null)
				cb_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_);
			return cb_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_;
		}

		/// <summary>
		/// The Track comes first and the parent Container second, each wrapped without ownership.
		/// </summary>
		static IntPtr n_CreateTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_ (IntPtr jnienv, IntPtr native__this, IntPtr native_track, IntPtr native_parent)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			var parent = Java.Lang.Object.GetObject<Com.Coremedia.Iso.Boxes.Container> (native_parent, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateTfra (track, parent));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createTfra builds for a track and a parent container.
		/// </summary>
		[Register ("createTfra", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;", "GetCreateTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateTfra (Com.Googlecode.Mp4parser.Authoring.ITrack track, Com.Coremedia.Iso.Boxes.Container parent)
		{
			if (id_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_ == IntPtr.Zero)
				id_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_ = JNIEnv.GetMethodID (class_ref, "createTfra", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;");
			// track is passed before parent to match the (Track, Container) signature.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_, new JValue (track), new JValue (parent)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createTfra", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;"), new JValue (track), new JValue (parent)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createTfra; zero until the first call of CreateTfra.
		/// </summary>
		static IntPtr id_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_;

		/// <summary>
		/// Delegate cache for createTkhd, whose Java order is (Movie, Track).
		/// </summary>
		static Delegate cb_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		#pragma warning disable 0169
		static Delegate GetCreateTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// The Movie comes first and the Track second, as in createStbl and createTrex.
		/// </summary>
		static IntPtr n_CreateTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_movie, IntPtr native_track)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_movie, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateTkhd (movie, track));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createTkhd builds for a movie and a track.
		/// </summary>
		[Register ("createTkhd", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;", "GetCreateTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateTkhd (Com.Googlecode.Mp4parser.Authoring.Movie movie, Com.Googlecode.Mp4parser.Authoring.ITrack track)
		{
			if (id_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "createTkhd", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;");
			// movie is passed before track to match the (Movie, Track) signature.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_, new JValue (movie), new JValue (track)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createTkhd", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;"), new JValue (movie), new JValue (track)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createTkhd; zero until the first call of CreateTkhd.
		/// </summary>
		static IntPtr id_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;

		/// <summary>
		/// Delegate cache for createTrak, whose Java order is (Track, Movie).
		/// </summary>
		static Delegate cb_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		#pragma warning disable 0169
		static Delegate GetCreateTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// The Track comes first and the Movie second, the reverse of createTkhd.
		/// </summary>
		static IntPtr n_CreateTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_track, IntPtr native_movie)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_movie, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateTrak (track, movie));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createTrak builds for a track within a movie.
		/// </summary>
		[Register ("createTrak", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateTrak (Com.Googlecode.Mp4parser.Authoring.ITrack track, Com.Googlecode.Mp4parser.Authoring.Movie movie)
		{
			if (id_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createTrak", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// track is passed before movie to match the (Track, Movie) signature.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (track), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createTrak", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (track), new JValue (movie)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createTrak; zero until the first call of CreateTrak.
		/// </summary>
		static IntPtr id_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;

		/// <summary>
		/// Delegate cache for createTrex, whose Java order is (Movie, Track).
		/// </summary>
		static Delegate cb_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		#pragma warning disable 0169
		static Delegate GetCreateTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// The Movie comes first and the Track second, following the Java signature.
		/// </summary>
		static IntPtr n_CreateTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_movie, IntPtr native_track)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var movie = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Movie> (native_movie, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.CreateTrex (movie, track));
			return __ret;
		}

		/// <summary>
		/// Returns the Box that Java createTrex builds for a movie and a track.
		/// </summary>
		[Register ("createTrex", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;", "GetCreateTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateTrex (Com.Googlecode.Mp4parser.Authoring.Movie movie, Com.Googlecode.Mp4parser.Authoring.ITrack track)
		{
			if (id_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "createTrex", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;");
			// movie is passed before track, in the order of the signature used for the cached ID.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_, new JValue (movie), new JValue (track)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createTrex", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;"), new JValue (movie), new JValue (track)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for createTrex; zero until the first call of CreateTrex.
		/// </summary>
		static IntPtr id_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;

		/// <summary>
		/// Delegate cache for getSampleSizes. The Func returns IntPtr because the long[] result
		/// crosses JNI as an array handle.
		/// </summary>
		static Delegate cb_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I;
		#pragma warning disable 0169
		static Delegate GetGetSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_IHandler ()
		{
			if (cb_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I == null)
				cb_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, int, IntPtr>) n_GetSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I);
			return cb_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I;
		}

		/// <summary>
		/// trackId is the int at the end of the Java signature (JJ…I). The two longs pass through
		/// unchanged, and only the track is wrapped.
		/// </summary>
		static IntPtr n_GetSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I (IntPtr jnienv, IntPtr native__this, long startSample, long endSample, IntPtr native_track, int trackId)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			// A new Java array is created from the managed sample sizes on each call. Later
			// changes to the managed array are not seen by Java.
			var __ret = JNIEnv.NewArray (__this.GetSampleSizes (startSample, endSample, track, trackId));
			return __ret;
		}

		/// <summary>
		/// Returns a managed long[] copied from the Java long[] result. With TransferLocalRef the
		/// local reference is released after the copy, so the returned array does not track later
		/// changes on the Java side.
		/// </summary>
		[Register ("getSampleSizes", "(JJLcom/googlecode/mp4parser/authoring/Track;I)[J", "GetGetSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_IHandler")]
		public virtual unsafe long[] GetSampleSizes (long startSample, long endSample, Com.Googlecode.Mp4parser.Authoring.ITrack track, int trackId)
		{
			if (id_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I == IntPtr.Zero)
				id_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I = JNIEnv.GetMethodID (class_ref, "getSampleSizes", "(JJLcom/googlecode/mp4parser/authoring/Track;I)[J");
			// typeof(long) tells GetArray which element type to read, and it must agree with the
			// [J return type in the signature.
			if (GetType () == ThresholdType)
				return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I, new JValue (startSample), new JValue (endSample), new JValue (track), new JValue (trackId)), JniHandleOwnership.TransferLocalRef, typeof (long));
			return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleSizes", "(JJLcom/googlecode/mp4parser/authoring/Track;I)[J"), new JValue (startSample), new JValue (endSample), new JValue (track), new JValue (trackId)), JniHandleOwnership.TransferLocalRef, typeof (long));
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for getSampleSizes; zero until the first call of GetSampleSizes.
		/// </summary>
		static IntPtr id_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I;

		/// <summary>
		/// Delegate cache for getSamples, whose Java result is a List.
		/// </summary>
		static Delegate cb_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I;
		#pragma warning disable 0169
		static Delegate GetGetSamples_JJLcom_googlecode_mp4parser_authoring_Track_IHandler ()
		{
			if (cb_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I == null)
				cb_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, int, IntPtr>) n_GetSamples_JJLcom_googlecode_mp4parser_authoring_Track_I);
			return cb_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I;
		}

		/// <summary>
		/// Java calls this for getSamples when a .NET subclass overrides GetSamples. The range and
		/// trackId pass through, and only the track is wrapped.
		/// </summary>
		static IntPtr n_GetSamples_JJLcom_googlecode_mp4parser_authoring_Track_I (IntPtr jnienv, IntPtr native__this, long startSample, long endSample, IntPtr native_track, int trackId)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var track = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.ITrack> (native_track, JniHandleOwnership.DoNotTransfer);
			// The managed sample list is converted into a Java list handle on each return.
			var __ret = Android.Runtime.JavaList<ISample>.ToLocalJniHandle (__this.GetSamples (startSample, endSample, track, trackId));
			return __ret;
		}

		/// <summary>
		/// Returns an IList of ISample backed by the Java List result, for the given sample range,
		/// track and trackId.
		/// </summary>
		[Register ("getSamples", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Ljava/util/List;", "GetGetSamples_JJLcom_googlecode_mp4parser_authoring_Track_IHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<ISample> GetSamples (long startSample, long endSample, Com.Googlecode.Mp4parser.Authoring.ITrack track, int trackId)
		{
			if (id_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I == IntPtr.Zero)
				id_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I = JNIEnv.GetMethodID (class_ref, "getSamples", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Ljava/util/List;");
			// The exact-type branch wraps the returned list and takes over its local reference.
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JavaList<ISample>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I, new JValue (startSample), new JValue (endSample), new JValue (track), new JValue (trackId)), JniHandleOwnership.TransferLocalRef);
			return global::Android.Runtime.JavaList<ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Ljava/util/List;"), new JValue (startSample), new JValue (endSample), new JValue (track), new JValue (trackId)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for getSamples; zero until the first call of GetSamples.
		/// </summary>
		static IntPtr id_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I;

		/// <summary>
		/// Delegate cache for setIntersectionFinder. It is an Action because the Java setter
		/// returns void.
		/// </summary>
		static Delegate cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_;
		#pragma warning disable 0169
		static Delegate GetSetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_Handler ()
		{
			if (cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ == null)
				cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_);
			return cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_;
		}

		/// <summary>
		/// Java calls this for setIntersectionFinder when a .NET subclass overrides
		/// SetIntersectionFinder.
		/// </summary>
		static void n_SetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intersectionFinder)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var intersectionFinder = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder> (native_intersectionFinder, JniHandleOwnership.DoNotTransfer);
			// The finder is passed as a wrapper over the Java reference, which the JNI caller
			// still owns.
			__this.SetIntersectionFinder (intersectionFinder);
		}

		/// <summary>
		/// Sets the finder through the Java setter method, so any logic in Java
		/// setIntersectionFinder runs. The IntersectionFinder property instead writes the field
		/// directly.
		/// </summary>
		[Register ("setIntersectionFinder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V", "GetSetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_Handler")]
		public virtual unsafe void SetIntersectionFinder (Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder intersectionFinder)
		{
			if (id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ == IntPtr.Zero)
				id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ = JNIEnv.GetMethodID (class_ref, "setIntersectionFinder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V");
			// The finder's Java reference is passed in a single JValue; a null finder is passed as
			// a Java null.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_, new JValue (intersectionFinder));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIntersectionFinder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V"), new JValue (intersectionFinder));
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for setIntersectionFinder; zero until the first call of SetIntersectionFinder.
		/// </summary>
		static IntPtr id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_;

		/// <summary>
		/// Delegate cache for sortTracksInSequence. The Func carries a list handle, an int and a
		/// map handle, then the result handle.
		/// </summary>
		static Delegate cb_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_;
		#pragma warning disable 0169
		static Delegate GetSortTracksInSequence_Ljava_util_List_ILjava_util_Map_Handler ()
		{
			if (cb_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_ == null)
				cb_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr, IntPtr>) n_SortTracksInSequence_Ljava_util_List_ILjava_util_Map_);
			return cb_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_;
		}

		/// <summary>
		/// Java calls this for sortTracksInSequence when a .NET subclass overrides
		/// SortTracksInSequence. The list and the map are wrapped without ownership, and first
		/// passes through unchanged.
		/// </summary>
		static IntPtr n_SortTracksInSequence_Ljava_util_List_ILjava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_unsortedTracks, int first, IntPtr native_track2SampleCount)
		{
			var __this = Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var unsortedTracks = Android.Runtime.JavaList<Com.Googlecode.Mp4parser.Authoring.ITrack>.FromJniHandle (native_unsortedTracks, JniHandleOwnership.DoNotTransfer);
			// The Java map is wrapped as a dictionary keyed by track, holding long arrays. It is
			// read without taking ownership of the map reference.
			var track2SampleCount = Android.Runtime.JavaDictionary<Com.Googlecode.Mp4parser.Authoring.ITrack, long[]>.FromJniHandle (native_track2SampleCount, JniHandleOwnership.DoNotTransfer);
			// The sorted track list is returned to Java as a new local list reference.
			var __ret = Android.Runtime.JavaList<Com.Googlecode.Mp4parser.Authoring.ITrack>.ToLocalJniHandle (__this.SortTracksInSequence (unsortedTracks, first, track2SampleCount));
			return __ret;
		}

		/// <summary>
		/// Passes unsortedTracks, the int first, and track2SampleCount, a map from track to long[],
		/// to Java sortTracksInSequence, then wraps the Java list that comes back. Both collections
		/// are turned into Java handles before the call.
		/// </summary>
		[Register ("sortTracksInSequence", "(Ljava/util/List;ILjava/util/Map;)Ljava/util/List;", "GetSortTracksInSequence_Ljava_util_List_ILjava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<Com.Googlecode.Mp4parser.Authoring.ITrack> SortTracksInSequence (global::System.Collections.Generic.IList<Com.Googlecode.Mp4parser.Authoring.ITrack> unsortedTracks, int first, global::System.Collections.Generic.IDictionary<Com.Googlecode.Mp4parser.Authoring.ITrack, long[]> track2SampleCount)
		{
			if (id_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_ == IntPtr.Zero)
				id_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_ = JNIEnv.GetMethodID (class_ref, "sortTracksInSequence", "(Ljava/util/List;ILjava/util/Map;)Ljava/util/List;");
			// ToLocalJniHandle gives a local reference to a Java list that holds the tracks for
			// this call.
			IntPtr native_unsortedTracks = global::Android.Runtime.JavaList<Com.Googlecode.Mp4parser.Authoring.ITrack>.ToLocalJniHandle (unsortedTracks);
			// The dictionary is turned into a local reference to a Java map for the call, keyed by
			// track.
			IntPtr native_track2SampleCount = global::Android.Runtime.JavaDictionary<Com.Googlecode.Mp4parser.Authoring.ITrack, long[]>.ToLocalJniHandle (track2SampleCount);
			// The list handle, the int and the map handle are passed in the (List, int, Map) order
			// of the signature.
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JavaList<Com.Googlecode.Mp4parser.Authoring.ITrack>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_, new JValue (native_unsortedTracks), new JValue (first), new JValue (native_track2SampleCount)), JniHandleOwnership.TransferLocalRef);
			// A subclass reaches Java sortTracksInSequence non-virtually, and the returned list is
			// wrapped the same way as in the exact-type branch.
			return global::Android.Runtime.JavaList<Com.Googlecode.Mp4parser.Authoring.ITrack>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sortTracksInSequence", "(Ljava/util/List;ILjava/util/Map;)Ljava/util/List;"), new JValue (native_unsortedTracks), new JValue (first), new JValue (native_track2SampleCount)), JniHandleOwnership.TransferLocalRef);
		}
		#pragma warning restore 0169

		/// <summary>
		/// ID for sortTracksInSequence; zero until the first call of SortTracksInSequence.
		/// </summary>
		static IntPtr id_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_;
	}
}
