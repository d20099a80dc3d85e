/*
 * Exposes a Java MP4 builder class and its nested interleaved media-data box to .NET through JNI.
 * Each method and property accessor bound here has three parts: a static method-ID field with a
 * public virtual wrapper that calls into Java, a static n_ callback that Java invokes to reach a
 * managed override, and a Get...Handler that lazily creates and caches the delegate for that
 * callback. A call on an instance of the exact wrapper type is dispatched virtually in Java. A
 * call on a managed subclass goes non-virtually to the Java base implementation, so an override
 * that calls base does not loop back into itself. Maps and lists cross the boundary as
 * JavaDictionary and JavaList wrappers, and every cache is static and filled on first use, with
 * class_ref resolved before any method ID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Com.Coremedia.Iso;
using Com.Coremedia.Iso.Boxes;
using Java.IO;
using Java.Lang;
using Com.Googlecode.Mp4parser;
using Com.Googlecode.Mp4parser.Authoring;
using Com.Googlecode.Mp4parser.Authoring.Builder;

// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']"
namespace Com.Googlecode.Mp4parser.Authoring.Builder {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/DefaultMp4Builder", DoNotGenerateAcw=true)]
	public partial class DefaultMp4Builder
		: global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.Builder.IMp4Builder {
		/// <summary>
		/// Cached global class reference, filled on the first FindClass and reused afterwards; do
		/// not clear it while instances exist.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// The getter passes java_class_handle by reference, so FindClass fills it on the first
		/// access and later accesses return the stored handle without another lookup. Every method
		/// ID in the outer class is resolved against this handle, so it is the first thing any
		/// construction, call or callback path here touches.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// The class name is in JNI form with slashes instead of dots. It has to match the
				// Java class and the Register attribute on the class, or no member lookup in this
				// class can resolve.
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/builder/DefaultMp4Builder", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together tell member calls when the managed type is
		/// this exact binding and when it is a subclass that must use non-virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			// Returning class_ref pins the non-virtual branches to this Java class. A subclass
			// call therefore lands in the library's own implementation and never in the subclass's
			// Java peer.
			get { return class_ref; }
		}

		/// <summary>
		/// Every wrapper compares this with GetType(). For a plain new DefaultMp4Builder() both are
		/// DefaultMp4Builder and the virtual branch runs; for a managed subclass the two types
		/// differ and the non-virtual branch runs.
		/// </summary>
		protected override global::System.Type ThresholdType {
			// This uses typeof of the exact class rather than GetType(), which is what makes the
			// equality test fail for every subclass.
			get { return typeof (DefaultMp4Builder); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
		/// takes over the JNI reference or leaves it with the caller.
		/// </summary>
		protected DefaultMp4Builder (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// This field is filled only on the plain-type path of the constructor, because a subclass
		/// returns before the lookup. It stays zero in a process that only ever constructs
		/// subclasses.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/constructor[@name='DefaultMp4Builder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DefaultMp4Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the object is being wrapped around an existing Java
			// instance, so no second Java object may be created here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A subclass of this wrapper needs its own Java peer type so that Java calls back
				// into the overrides; constructing by the managed type's signature makes the
				// runtime pick that peer instead of the plain library class.
				if (GetType () != typeof (DefaultMp4Builder)) {
					// Unlike the plain path, no constructor ID is cached here: the runtime
					// resolves the peer class and its no-argument constructor from the managed
					// type on each construction.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// The "()V" here must match the signature given to StartCreateInstance, since
					// both describe the same no-argument constructor of the subclass's Java peer.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					// The subclass path has finished the Java construction, so the
					// default-constructor lookup below must not also run.
					return;
				}

				// The constructor method ID is looked up once and cached; it is valid for as long
				// as the class reference is.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// The new local reference is handed to this object, which becomes responsible for
				// it, so it must not be released again elsewhere.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Start and finish are split so the managed object is bound to its handle before
				// the Java constructor body runs and can call back into overrides.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Each cb_ field caches the delegate Java invokes for a registered override; it is created
		/// on first request and then shared across all instances.
		/// </summary>
		static Delegate cb_build_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the registration attribute of the Build member; the runtime calls this by name
		/// when it binds a subclass's override, so renaming it breaks the binding.
		/// </summary>
		static Delegate GetBuild_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			// No lock guards this check, so two threads arriving together may each build a
			// delegate, and one stores over the other. Both wrap the same static method, so the
			// delegates are equivalent. The Func type lists the environment pointer, the receiver,
			// the Movie handle and the returned handle, in that order.
			if (cb_build_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_build_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Build_Lcom_googlecode_mp4parser_authoring_Movie_);
			// One stored delegate serves every subclass that overrides Build, because the callback
			// only locates the receiver and then dispatches virtually.
			return cb_build_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Java-to-.NET entry point for build: it resolves the managed wrapper for the Java
		/// receiver without taking over its reference, then calls the overridable Build.
		/// </summary>
		static IntPtr n_Build_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The receiver lookup resolves to the existing managed peer. For a subclass instance
			// __this is the subclass object, so the call below reaches its override and not the
			// wrapper's own Build.
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A zero handle from Java wraps to null, so an override of Build must be ready for a
			// null movie.
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The result goes back as a new local reference because Java owns whatever is returned
			// across JNI; a null result becomes a null handle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Build (p0));
			// Returning IntPtr.Zero here is how Java receives a null container.
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for the managed-to-Java call of build; it stays zero until first use.
		/// </summary>
		static IntPtr id_build_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/method[@name='build' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("build", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/googlecode/mp4parser/BasicContainer;", "GetBuild_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Googlecode.Mp4parser.BasicContainer Build (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			// Holding the descriptor in one constant keeps the cached lookup and the uncached
			// non-virtual lookup on the same string. Most other wrappers in this class repeat the
			// literal instead, and those copies must be kept identical by hand.
			const string sig = "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/googlecode/mp4parser/BasicContainer;";
			// The ID is looked up against class_ref, which is held as a global reference, so the
			// stored ID stays usable on later calls.
			if (id_build_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_build_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "build", sig);
			// Exact-type branch: an ordinary Java virtual call on this object's handle. JValue
			// wraps the movie's handle, and GetObject with TransferLocalRef adopts the returned
			// local reference and releases it once wrapped.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.BasicContainer> (JNIEnv.CallObjectMethod (Handle, id_build_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			// Subclass branch: the method ID is resolved against ThresholdClass on every call
			// rather than taken from the cache. Example: an override of Build that calls
			// base.Build arrives here with GetType() unequal to ThresholdType, so Java runs the
			// library's build directly. A virtual call would instead run the peer's build, which
			// calls n_Build and the override again without end.
			return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.BasicContainer> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", sig), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Holds the callback delegate for createCtts once built; it is null until the runtime
		/// first asks for it through the handler below.
		/// </summary>
		static Delegate cb_createCtts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name given as the third argument of the Register
		/// attribute on CreateCtts, so the two strings must match exactly.
		/// </summary>
		static Delegate GetCreateCtts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler ()
		{
			// The delegate is an Action rather than a Func because the Java method returns void.
			// Its four pointers are the environment, the receiver, the track and the sample table
			// box.
			if (cb_createCtts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == null)
				cb_createCtts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateCtts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_);
			return cb_createCtts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
		}

		/// <summary>
		/// Void callback: Java passes the track and the sample table box, and the override adds its
		/// entry to that box rather than returning anything.
		/// </summary>
		static void n_CreateCtts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// This resolves the managed peer. For a subclass it is the object whose CreateCtts
			// override Java is asking for.
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Arguments are wrapped with DoNotTransfer because JNI argument references belong to
			// the caller and are released when the native call returns.
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The box is passed in rather than returned, so whatever the override contributes must
			// be done through p1.
			global::Com.Coremedia.Iso.Boxes.SampleTableBox p1 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The call is virtual, so a subclass override runs here. An override that wants the
			// default behaviour calls base.CreateCtts, which goes back to Java through the
			// non-virtual branch.
			__this.CreateCtts (p0, p1);
		}

		/// <summary>
		/// The descriptor ends in V for void and names the Java Track interface, which appears on
		/// the managed side as ITrack.
		/// </summary>
		[Register ("createCtts", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V", "GetCreateCtts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler")]
		public virtual unsafe void CreateCtts (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Coremedia.Iso.Boxes.SampleTableBox p1)
		{
			// The cache field tested here is declared after this method. Static fields start at
			// zero wherever they appear in the class, so the order of declarations does not
			// matter.
			if (id_createCtts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == IntPtr.Zero)
				id_createCtts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNIEnv.GetMethodID (class_ref, "createCtts", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V");
			// Both arguments go straight into JValue because they are already Java-backed objects;
			// only map and list arguments need converting first.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_createCtts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createCtts", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V"), new JValue (p0), new JValue (p1));
		}
#pragma warning restore 0169

		/// <summary>
		/// This is set on the first managed call to CreateCtts, whichever branch follows, and only
		/// the exact-type branch reuses it.
		/// </summary>
		static IntPtr id_createCtts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;

		/// <summary>
		/// Delegate cache for the createEdts callback, which, unlike the void sample-table hooks,
		/// hands a Box back to Java.
		/// </summary>
		static Delegate cb_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		static Delegate GetCreateEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			// The Func has five type arguments: environment, receiver, track and movie, with the
			// returned Box handle last.
			if (cb_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// The edit-list callback returns a box, so its result is converted to a local reference
		/// like the other box-producing hooks.
		/// </summary>
		static IntPtr n_CreateEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a fresh local reference to the box the override
			// produced, or a zero handle when the override returns null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.CreateEdts (p0, p1));
			return __ret;
		}

		/// <summary>
		/// GetMethodID matches on the name and the full descriptor together, so the return part of
		/// the descriptor, the Box interface, must match what the Java method declares.
		/// </summary>
		[Register ("createEdts", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateEdts (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Googlecode.Mp4parser.Authoring.Movie p1)
		{
			if (id_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createEdts", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// The returned Box is wrapped by GetObject with TransferLocalRef, so Java's local
			// reference is released once the wrapper holds its own.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			// This uses the same non-virtual pattern as Build, with the arguments in descriptor
			// order: track first, then movie.
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createEdts", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
		}
#pragma warning restore 0169

		static IntPtr id_createEdts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;

		/// <summary>
		/// Delegate cache for createFileTypeBox, which takes only the movie and returns a Box.
		/// </summary>
		static Delegate cb_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		static Delegate GetCreateFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			// Func<IntPtr, IntPtr, IntPtr, IntPtr> covers the environment, the receiver and the
			// movie handle, with the returned box handle as the last type argument.
			if (cb_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// This has the same shape as n_Build: wrap the receiver and the movie, call the virtual
		/// method, and hand the result back as a local reference.
		/// </summary>
		static IntPtr n_CreateFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A null box from the override becomes a zero handle for Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.CreateFileTypeBox (p0));
			return __ret;
		}

		[Register ("createFileTypeBox", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateFileTypeBox (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			if (id_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createFileTypeBox", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// For an exact instance this reaches the library's createFileTypeBox through normal
			// Java dispatch.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createFileTypeBox", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}
#pragma warning restore 0169

		static IntPtr id_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_;

		/// <summary>
		/// Delegate cache for createMovieBox, the first hook here whose arguments include the
		/// per-track map.
		/// </summary>
		static Delegate cb_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetCreateMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Handler ()
		{
			// The Func type has five type arguments: environment, receiver, movie and map handles,
			// then the returned box.
			if (cb_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ == null)
				cb_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_);
			return cb_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;
		}

		/// <summary>
		/// The Java map is wrapped as a live dictionary view rather than copied, so the override
		/// sees the same track-to-int-array entries Java holds.
		/// </summary>
		static IntPtr n_CreateMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Keys are tracks and values are int arrays per track; the dictionary is only valid
			// during this callback because its reference is not kept.
			global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p1 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// The override receives the dictionary view from above and returns a Box, which is
			// handed back to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.CreateMovieBox (p0, p1));
			return __ret;
		}

		/// <summary>
		/// The descriptor names the raw java.util.Map. The managed side types it as
		/// IDictionary&lt;ITrack, int[]&gt;, and Java does not check the element types at the call.
		/// </summary>
		[Register ("createMovieBox", "(Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateMovieBox (global::Com.Googlecode.Mp4parser.Authoring.Movie p0, global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p1)
		{
			if (id_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ == IntPtr.Zero)
				id_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "createMovieBox", "(Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/Box;");
			// The managed dictionary must become a Java Map handle before the call, because JValue
			// carries only Java references. Converting once before the branch lets both branches
			// pass the same handle.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.ToLocalJniHandle (p1);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_, new JValue (p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			// The non-virtual branch passes the same converted handle, so both paths see identical
			// map contents.
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMovieBox", "(Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/Box;"), new JValue (p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
		}
#pragma warning restore 0169

		static IntPtr id_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;

		/// <summary>
		/// Delegate cache for the createSdtp callback, a void hook that takes a track and its
		/// sample table box.
		/// </summary>
		static Delegate cb_createSdtp_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
#pragma warning disable 0169
		/// <summary>
		/// Its name is the handler string in the Register attribute on CreateSdtp.
		/// </summary>
		static Delegate GetCreateSdtp_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler ()
		{
			if (cb_createSdtp_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == null)
				cb_createSdtp_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateSdtp_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_);
			return cb_createSdtp_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
		}

		/// <summary>
		/// The argument order is environment, receiver, track and box, matching the descriptor on
		/// CreateSdtp.
		/// </summary>
		static void n_CreateSdtp_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.Boxes.SampleTableBox p1 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The override works on the box passed in; nothing is returned to Java.
			__this.CreateSdtp (p0, p1);
		}

		/// <summary>
		/// The descriptor shape (Track, SampleTableBox)V is shared with createCtts, createStsd,
		/// createStss, createStsz, createStts and createSubs.
		/// </summary>
		[Register ("createSdtp", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V", "GetCreateSdtp_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler")]
		public virtual unsafe void CreateSdtp (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Coremedia.Iso.Boxes.SampleTableBox p1)
		{
			if (id_createSdtp_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == IntPtr.Zero)
				id_createSdtp_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNIEnv.GetMethodID (class_ref, "createSdtp", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V");
			// The exact-type branch reuses the ID cached just above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_createSdtp_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createSdtp", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V"), new JValue (p0), new JValue (p1));
		}
#pragma warning restore 0169

		static IntPtr id_createSdtp_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;

		/// <summary>
		/// Delegate cache for createStbl, which takes the track, the movie and the per-track map
		/// and returns a Box.
		/// </summary>
		static Delegate cb_createStbl_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetCreateStbl_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Handler ()
		{
			// The Func has six type arguments: five pointers in (environment, receiver, track,
			// movie, map) and the returned box.
			if (cb_createStbl_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ == null)
				cb_createStbl_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateStbl_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_);
			return cb_createStbl_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;
		}

		/// <summary>
		/// The sample-table callback receives the track, movie and per-track map and returns the
		/// finished box to Java.
		/// </summary>
		static IntPtr n_CreateStbl_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The map is wrapped with DoNotTransfer, so the Java caller keeps ownership of the map
			// reference, and the dictionary is only a view over it.
			global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p2 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			// The override's Box result is converted to a local reference for Java; a null result
			// gives a zero handle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.CreateStbl (p0, p1, p2));
			return __ret;
		}

		/// <summary>
		/// The map is the third parameter in the Java method; the descriptor lists Track, Movie,
		/// then Map.
		/// </summary>
		[Register ("createStbl", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/Box;", "GetCreateStbl_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateStbl (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Googlecode.Mp4parser.Authoring.Movie p1, global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p2)
		{
			if (id_createStbl_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ == IntPtr.Zero)
				id_createStbl_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "createStbl", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/Box;");
			// Only the dictionary needs conversion. Track and movie are already Java-backed and go
			// straight into JValue.
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.ToLocalJniHandle (p2);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createStbl_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_, new JValue (p0), new JValue (p1), new JValue (native_p2)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createStbl", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/Box;"), new JValue (p0), new JValue (p1), new JValue (native_p2)), JniHandleOwnership.TransferLocalRef);
		}
#pragma warning restore 0169

		static IntPtr id_createStbl_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;

		/// <summary>
		/// Delegate cache for createStco, the hook with the most arguments in this class: track,
		/// movie, map and box.
		/// </summary>
		static Delegate cb_createStco_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_;
#pragma warning disable 0169
		static Delegate GetCreateStco_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_Handler ()
		{
			// The Action has six IntPtr type arguments: environment, receiver, track, movie, map
			// and box, with no return slot.
			if (cb_createStco_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_ == null)
				cb_createStco_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateStco_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_);
			return cb_createStco_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_;
		}

		/// <summary>
		/// Chunk-offset hook with four arguments; its delegate type must list all six pointers,
		/// environment and receiver included, to match the Java signature.
		/// </summary>
		static void n_CreateStco_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The map is the third Java argument, between the movie and the sample table box, and
			// the pointers must be read in that same order.
			global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p2 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.Boxes.SampleTableBox p3 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (native_p3, JniHandleOwnership.DoNotTransfer);
			// The override fills the box in place; nothing returns to Java.
			__this.CreateStco (p0, p1, p2, p3);
		}

		[Register ("createStco", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;Lcom/coremedia/iso/boxes/SampleTableBox;)V", "GetCreateStco_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_Handler")]
		public virtual unsafe void CreateStco (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Googlecode.Mp4parser.Authoring.Movie p1, global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p2, global::Com.Coremedia.Iso.Boxes.SampleTableBox p3)
		{
			if (id_createStco_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_ == IntPtr.Zero)
				id_createStco_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNIEnv.GetMethodID (class_ref, "createStco", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;Lcom/coremedia/iso/boxes/SampleTableBox;)V");
			// Only the dictionary argument is converted. Track, movie and box go into JValue as
			// they are.
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.ToLocalJniHandle (p2);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_createStco_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_, new JValue (p0), new JValue (p1), new JValue (native_p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createStco", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;Lcom/coremedia/iso/boxes/SampleTableBox;)V"), new JValue (p0), new JValue (p1), new JValue (native_p2), new JValue (p3));
		}
#pragma warning restore 0169

		static IntPtr id_createStco_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_;

		/// <summary>
		/// Delegate cache for the createStsc callback, which takes a track, the map and a box but
		/// no movie.
		/// </summary>
		static Delegate cb_createStsc_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_;
#pragma warning disable 0169
		static Delegate GetCreateStsc_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_Handler ()
		{
			// Five IntPtr type arguments: environment, receiver, track, map and box.
			if (cb_createStsc_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_ == null)
				cb_createStsc_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateStsc_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_);
			return cb_createStsc_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_;
		}

		/// <summary>
		/// The sample-to-chunk hook takes the track, the per-track map and the target box, and
		/// fills the box in place.
		/// </summary>
		static void n_CreateStsc_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The map is the second Java argument here, because createStsc has no movie parameter.
			global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p1 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.Boxes.SampleTableBox p2 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.CreateStsc (p0, p1, p2);
		}

		/// <summary>
		/// The descriptor lists Track, Map and SampleTableBox; the position of Map differs from
		/// createStco and createStbl.
		/// </summary>
		[Register ("createStsc", "(Lcom/googlecode/mp4parser/authoring/Track;Ljava/util/Map;Lcom/coremedia/iso/boxes/SampleTableBox;)V", "GetCreateStsc_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_Handler")]
		public virtual unsafe void CreateStsc (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p1, global::Com.Coremedia.Iso.Boxes.SampleTableBox p2)
		{
			if (id_createStsc_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_ == IntPtr.Zero)
				id_createStsc_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNIEnv.GetMethodID (class_ref, "createStsc", "(Lcom/googlecode/mp4parser/authoring/Track;Ljava/util/Map;Lcom/coremedia/iso/boxes/SampleTableBox;)V");
			// The dictionary is p1 here, not p2 as in CreateStco and CreateStbl, so the converted
			// handle goes into the second JValue.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.ToLocalJniHandle (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_createStsc_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_, new JValue (p0), new JValue (native_p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createStsc", "(Lcom/googlecode/mp4parser/authoring/Track;Ljava/util/Map;Lcom/coremedia/iso/boxes/SampleTableBox;)V"), new JValue (p0), new JValue (native_p1), new JValue (p2));
		}
#pragma warning restore 0169

		static IntPtr id_createStsc_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_Map_Lcom_coremedia_iso_boxes_SampleTableBox_;

		/// <summary>
		/// Delegate cache for createStsd. Like the other hooks with descriptor (Track,
		/// SampleTableBox)V, it has an identical delegate shape and differs only in the Java name.
		/// </summary>
		static Delegate cb_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
#pragma warning disable 0169
		static Delegate GetCreateStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler ()
		{
			// The handler creates the delegate once and returns the stored one on later requests.
			if (cb_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == null)
				cb_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_);
			return cb_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
		}

		static void n_CreateStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.Boxes.SampleTableBox p1 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The override receives the sample table box and adds to it rather than returning a
			// box.
			__this.CreateStsd (p0, p1);
		}

		[Register ("createStsd", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V", "GetCreateStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler")]
		public virtual unsafe void CreateStsd (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Coremedia.Iso.Boxes.SampleTableBox p1)
		{
			if (id_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == IntPtr.Zero)
				id_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNIEnv.GetMethodID (class_ref, "createStsd", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V");
			// The exact-type branch makes a normal Java virtual call; subclasses take the
			// non-virtual branch so that base.CreateStsd reaches the library code.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createStsd", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V"), new JValue (p0), new JValue (p1));
		}
#pragma warning restore 0169

		static IntPtr id_createStsd_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;

		/// <summary>
		/// Delegate cache for createStss, which has the same argument shape as createStsd.
		/// </summary>
		static Delegate cb_createStss_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
#pragma warning disable 0169
		static Delegate GetCreateStss_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler ()
		{
			// The Action type lists environment, receiver, track and box.
			if (cb_createStss_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == null)
				cb_createStss_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateStss_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_);
			return cb_createStss_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
		}

		static void n_CreateStss_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.Boxes.SampleTableBox p1 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The override is called virtually, so a subclass can replace or extend the Java
			// default through base.CreateStss.
			__this.CreateStss (p0, p1);
		}

		[Register ("createStss", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V", "GetCreateStss_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler")]
		public virtual unsafe void CreateStss (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Coremedia.Iso.Boxes.SampleTableBox p1)
		{
			if (id_createStss_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == IntPtr.Zero)
				id_createStss_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNIEnv.GetMethodID (class_ref, "createStss", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V");
			// The ID here comes from the outer class_ref, which must already resolve.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_createStss_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createStss", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V"), new JValue (p0), new JValue (p1));
		}
#pragma warning restore 0169

		static IntPtr id_createStss_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;

		/// <summary>
		/// Delegate cache for createStsz, which has the same void track-and-box shape.
		/// </summary>
		static Delegate cb_createStsz_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
#pragma warning disable 0169
		static Delegate GetCreateStsz_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler ()
		{
			if (cb_createStsz_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == null)
				cb_createStsz_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateStsz_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_);
			return cb_createStsz_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
		}

		static void n_CreateStsz_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.Boxes.SampleTableBox p1 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (native_p1, JniHandleOwnership.DoNotTransfer);
			// This forwards the wrapped track and box to the overridable CreateStsz.
			__this.CreateStsz (p0, p1);
		}

		[Register ("createStsz", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V", "GetCreateStsz_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler")]
		public virtual unsafe void CreateStsz (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Coremedia.Iso.Boxes.SampleTableBox p1)
		{
			if (id_createStsz_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == IntPtr.Zero)
				id_createStsz_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNIEnv.GetMethodID (class_ref, "createStsz", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V");
			// If the instance is exactly this type, Java virtual dispatch runs the library method.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_createStsz_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createStsz", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V"), new JValue (p0), new JValue (p1));
		}
#pragma warning restore 0169

		static IntPtr id_createStsz_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;

		/// <summary>
		/// Delegate cache for createStts, which has the same shape as createStsz.
		/// </summary>
		static Delegate cb_createStts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
#pragma warning disable 0169
		static Delegate GetCreateStts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler ()
		{
			if (cb_createStts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == null)
				cb_createStts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateStts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_);
			return cb_createStts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
		}

		static void n_CreateStts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.Boxes.SampleTableBox p1 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (native_p1, JniHandleOwnership.DoNotTransfer);
			// This forwards to the overridable CreateStts with the box to be filled.
			__this.CreateStts (p0, p1);
		}

		[Register ("createStts", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V", "GetCreateStts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler")]
		public virtual unsafe void CreateStts (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Coremedia.Iso.Boxes.SampleTableBox p1)
		{
			if (id_createStts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == IntPtr.Zero)
				id_createStts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNIEnv.GetMethodID (class_ref, "createStts", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V");
			// A subclass instance falls to the else branch, which resolves the method ID again on
			// each call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_createStts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createStts", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V"), new JValue (p0), new JValue (p1));
		}
#pragma warning restore 0169

		static IntPtr id_createStts_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;

		/// <summary>
		/// Delegate cache for createSubs, the last of the track-and-box hooks.
		/// </summary>
		static Delegate cb_createSubs_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
#pragma warning disable 0169
		static Delegate GetCreateSubs_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler ()
		{
			if (cb_createSubs_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == null)
				cb_createSubs_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateSubs_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_);
			return cb_createSubs_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;
		}

		static void n_CreateSubs_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.Boxes.SampleTableBox p1 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (native_p1, JniHandleOwnership.DoNotTransfer);
			// This forwards to the overridable CreateSubs; the box argument carries the result.
			__this.CreateSubs (p0, p1);
		}

		[Register ("createSubs", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V", "GetCreateSubs_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_Handler")]
		public virtual unsafe void CreateSubs (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Coremedia.Iso.Boxes.SampleTableBox p1)
		{
			if (id_createSubs_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ == IntPtr.Zero)
				id_createSubs_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_ = JNIEnv.GetMethodID (class_ref, "createSubs", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V");
			// Both branches pass track and box in descriptor order.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_createSubs_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createSubs", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/SampleTableBox;)V"), new JValue (p0), new JValue (p1));
		}
#pragma warning restore 0169

		static IntPtr id_createSubs_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_SampleTableBox_;

		/// <summary>
		/// Delegate cache for createTrackBox, which takes the same three inputs as createStbl and
		/// returns a Box.
		/// </summary>
		static Delegate cb_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetCreateTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Handler ()
		{
			// The Func has six type arguments: environment, receiver, track, movie, map, and the
			// returned box handle.
			if (cb_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ == null)
				cb_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_);
			return cb_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;
		}

		static IntPtr n_CreateTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The map view is valid only during this callback, since its handle is owned by the
			// Java caller.
			global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p2 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			// The Box the override builds goes back as a local reference, or as a zero handle when
			// it is null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.CreateTrackBox (p0, p1, p2));
			return __ret;
		}

		[Register ("createTrackBox", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/Box;", "GetCreateTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateTrackBox (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Googlecode.Mp4parser.Authoring.Movie p1, global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p2)
		{
			if (id_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ == IntPtr.Zero)
				id_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "createTrackBox", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/Box;");
			// As in CreateStbl, the dictionary is converted once before the branch so both calls
			// pass the same handle.
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.ToLocalJniHandle (p2);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_, new JValue (p0), new JValue (p1), new JValue (native_p2)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createTrackBox", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/Box;"), new JValue (p0), new JValue (p1), new JValue (native_p2)), JniHandleOwnership.TransferLocalRef);
		}
#pragma warning restore 0169

		static IntPtr id_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;

		/// <summary>
		/// Delegate cache for createUdta, which takes only the movie and returns a Box.
		/// </summary>
		static Delegate cb_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		static Delegate GetCreateUdta_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateUdta_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		static IntPtr n_CreateUdta_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A null Box from the override reaches Java as a zero handle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.CreateUdta (p0));
			return __ret;
		}

		[Register ("createUdta", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateUdta_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Box CreateUdta (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			if (id_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createUdta", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// For an exact instance, Java dispatch runs the library's createUdta.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createUdta", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}
#pragma warning restore 0169

		static IntPtr id_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_;

		/// <summary>
		/// Method ID cache for the gcd call that takes two longs; no callback is registered for it
		/// here.
		/// </summary>
		static IntPtr id_gcd_JJ;

		/// <summary>
		/// Delegate cache for getTimescale, the only hook in the outer class that returns a
		/// primitive.
		/// </summary>
		static Delegate cb_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		static Delegate GetGetTimescale_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long>) n_GetTimescale_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Returns a primitive long straight through, so no reference conversion is needed on the
		/// way back to Java.
		/// </summary>
		static long n_GetTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The override's long goes to Java unchanged; both sides use 64-bit signed integers,
			// so no narrowing happens.
			long __ret = __this.GetTimescale (p0);
			return __ret;
		}

		/// <summary>
		/// The descriptor ends in J, which selects the long-returning call helpers below.
		/// </summary>
		[Register ("getTimescale", "(Lcom/googlecode/mp4parser/authoring/Movie;)J", "GetGetTimescale_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe long GetTimescale (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			if (id_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "getTimescale", "(Lcom/googlecode/mp4parser/authoring/Movie;)J");
			// CallLongMethod returns the primitive directly, so there is no reference to wrap or
			// release.
			if (GetType () == ThresholdType)
				return JNIEnv.CallLongMethod (Handle, id_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (p0));
			// The non-virtual long call resolves the method ID against ThresholdClass each time,
			// like the object-returning wrappers.
			return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimescale", "(Lcom/googlecode/mp4parser/authoring/Movie;)J"), new JValue (p0));
		}
#pragma warning restore 0169

		static IntPtr id_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_;

		/// <summary>
		/// Delegate cache for putSamples, the only hook here that both takes and returns a
		/// java.util.List.
		/// </summary>
		static Delegate cb_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetPutSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_Handler ()
		{
			// The Func type lists environment, receiver, track and list handles, then the returned
			// list handle.
			if (cb_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_ == null)
				cb_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_PutSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_);
			return cb_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_;
		}

		/// <summary>
		/// The sample list is wrapped as a live Java list view, and the returned list is converted
		/// back through the list helper so Java receives a java.util.List.
		/// </summary>
		static IntPtr n_PutSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The incoming Java list is wrapped as an IList view with DoNotTransfer, so the caller
			// keeps ownership of its reference.
			global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> p1 = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// A null list from the override turns into a null handle for Java.
			IntPtr __ret = JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle ( __this.PutSamples (p0, p1));
			return __ret;
		}

		/// <summary>
		/// Both the second parameter and the return type in the descriptor are java.util.List, with
		/// ISample as the managed element type.
		/// </summary>
		[Register ("putSamples", "(Lcom/googlecode/mp4parser/authoring/Track;Ljava/util/List;)Ljava/util/List;", "GetPutSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> PutSamples (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> p1)
		{
			if (id_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_ == IntPtr.Zero)
				id_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "putSamples", "(Lcom/googlecode/mp4parser/authoring/Track;Ljava/util/List;)Ljava/util/List;");
			// The managed list is converted to a Java List handle before the call, because JValue
			// carries only references.
			IntPtr native_p1 = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (p1);
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_, new JValue (p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			// The non-virtual branch passes the same converted list handle and wraps its result
			// the same way.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "putSamples", "(Lcom/googlecode/mp4parser/authoring/Track;Ljava/util/List;)Ljava/util/List;"), new JValue (p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
		}
#pragma warning restore 0169

		static IntPtr id_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_;

		/// <summary>
		/// Delegate cache for setIntersectionFinder, a void setter taking one interface-typed
		/// argument.
		/// </summary>
		static Delegate cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_;
#pragma warning disable 0169
		static Delegate GetSetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_Handler ()
		{
			// The Action type lists only environment, receiver and the finder handle.
			if (cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ == null)
				cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_);
			return cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_;
		}

		/// <summary>
		/// Setter hook with no return value; it forwards the finder to the managed override.
		/// </summary>
		static void n_SetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The finder handle resolves to an IFragmentIntersectionFinder wrapper; a zero handle
			// gives null.
			global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetIntersectionFinder (p0);
		}

		/// <summary>
		/// The descriptor names FragmentIntersectionFinder, which surfaces on the managed side as
		/// the IFragmentIntersectionFinder interface.
		/// </summary>
		[Register ("setIntersectionFinder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V", "GetSetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_Handler")]
		public virtual unsafe void SetIntersectionFinder (global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder p0)
		{
			if (id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ == IntPtr.Zero)
				id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ = JNIEnv.GetMethodID (class_ref, "setIntersectionFinder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V");
			// JValue accepts the interface-typed argument because it is a Java-backed object.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIntersectionFinder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V"), new JValue (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_;

		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']"
		[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/DefaultMp4Builder$InterleaveChunkMdat", DoNotGenerateAcw=true)]
		public partial class InterleaveChunkMdat
			: global::Java.Lang.Object, global::Com.Coremedia.Iso.Boxes.Box {
			/// <summary>
			/// The nested class keeps its own class-reference cache separate from the outer
			/// builder's; the two Java classes differ.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// This uses the same FindClass caching as the outer class_ref, keyed by the nested
			/// class name. Inside this nested class, class_ref refers to this property, not the
			/// outer one.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					// The $ joins the outer and nested class names in JNI form, matching the
					// Register attribute above the nested class.
					return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/builder/DefaultMp4Builder$InterleaveChunkMdat", ref java_class_handle);
				}
			}

			/// <summary>
			/// The nested class returns its own class_ref, so non-virtual calls target the nested
			/// Java class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				// A subclass of the nested type fails this equality test and takes the non-virtual
				// branch.
				get { return typeof (DefaultMp4Builder.InterleaveChunkMdat); }
			}

			/// <summary>
			/// Wrapper constructor for Java-created instances only; there is no public constructor,
			/// so .NET code obtains these objects from the library.
			/// </summary>
			protected InterleaveChunkMdat (IntPtr javaReference, JniHandleOwnership transfer) : 
					base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Delegate cache for the getDataOffset callback.
			/// </summary>
			static Delegate cb_getDataOffset;
#pragma warning disable 0169
			static Delegate GetGetDataOffsetHandler ()
			{
				// Func<IntPtr, IntPtr, long> covers the environment and the receiver and returns
				// the offset; there are no arguments.
				if (cb_getDataOffset == null)
					cb_getDataOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDataOffset);
				return cb_getDataOffset;
			}

			/// <summary>
			/// Property getters are exposed to Java through n_ methods too, so overriding a
			/// property in a subclass changes what Java sees.
			/// </summary>
			static long n_GetDataOffset (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// This reads the virtual DataOffset property, so a subclass overriding it controls
				// what Java receives.
				return __this.DataOffset;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache for getDataOffset, looked up against the nested class_ref.
			/// </summary>
			static IntPtr id_getDataOffset;
			/// <summary>
			/// Byte offset of the box data as reported by the Java object; the value is a Java long
			/// and is passed through unchanged.
			/// </summary>
			public virtual unsafe long DataOffset {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='getDataOffset' and count(parameter)=0]"
				[Register ("getDataOffset", "()J", "GetGetDataOffsetHandler")]
				get  {
					// This lookup uses the nested class's class_ref, since getDataOffset belongs
					// to the nested Java class.
					if (id_getDataOffset == IntPtr.Zero)
						id_getDataOffset = JNIEnv.GetMethodID (class_ref, "getDataOffset", "()J");
					try {
						// When the instance is exactly this binding, a normal virtual call is
						// made; otherwise a non-virtual call targets the Java base implementation,
						// so a subclass override calling base does not loop back into itself.
						if (GetType () == ThresholdType)
							return JNIEnv.CallLongMethod  (Handle, id_getDataOffset);
						else
							return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDataOffset", "()J"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for getOffset.
			/// </summary>
			static Delegate cb_getOffset;
#pragma warning disable 0169
			static Delegate GetGetOffsetHandler ()
			{
				// The handler is created on first request and shared by every subclass overriding
				// Offset.
				if (cb_getOffset == null)
					cb_getOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetOffset);
				return cb_getOffset;
			}

			static long n_GetOffset (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// This reads the virtual Offset property, so Java sees any managed override.
				return __this.Offset;
			}
#pragma warning restore 0169

			static IntPtr id_getOffset;
			/// <summary>
			/// Offset maps to Java getOffset ()J. Each read goes through JNI, and no value is kept
			/// on the managed side.
			/// </summary>
			public virtual unsafe long Offset {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='getOffset' and count(parameter)=0]"
				[Register ("getOffset", "()J", "GetGetOffsetHandler")]
				get  {
					// The ID is cached on first read and reused by the exact-type branch.
					if (id_getOffset == IntPtr.Zero)
						id_getOffset = JNIEnv.GetMethodID (class_ref, "getOffset", "()J");
					try {
						// Both branches return the Java long unchanged.
						if (GetType () == ThresholdType)
							return JNIEnv.CallLongMethod  (Handle, id_getOffset);
						else
							return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOffset", "()J"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the getParent callback.
			/// </summary>
			static Delegate cb_getParent;
#pragma warning disable 0169
			static Delegate GetGetParentHandler ()
			{
				// The Func returns an IntPtr because the parent is a Java reference.
				if (cb_getParent == null)
					cb_getParent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParent);
				return cb_getParent;
			}

			/// <summary>
			/// The parent container is returned as a new local reference; null becomes a null
			/// handle.
			/// </summary>
			static IntPtr n_GetParent (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reading Parent here goes through the virtual getter, so a subclass override
				// decides what Java receives.
				return JNIEnv.ToLocalJniHandle ( __this.Parent);
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for the setParent callback.
			/// </summary>
			static Delegate cb_setParent_Lcom_coremedia_iso_boxes_Container_;
#pragma warning disable 0169
			static Delegate GetSetParent_Lcom_coremedia_iso_boxes_Container_Handler ()
			{
				// Action<IntPtr, IntPtr, IntPtr> covers the environment, the receiver and the
				// container, with no return.
				if (cb_setParent_Lcom_coremedia_iso_boxes_Container_ == null)
					cb_setParent_Lcom_coremedia_iso_boxes_Container_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetParent_Lcom_coremedia_iso_boxes_Container_);
				return cb_setParent_Lcom_coremedia_iso_boxes_Container_;
			}

			/// <summary>
			/// Setting the parent from Java routes through the managed Parent setter, so a subclass
			/// can intercept it.
			/// </summary>
			static void n_SetParent_Lcom_coremedia_iso_boxes_Container_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A zero container handle from Java wraps to null, so the parent is then set to
				// null.
				global::Com.Coremedia.Iso.Boxes.Container p0 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Container> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Assigning through the property reaches the virtual setter, so a subclass
				// override sees every parent Java sets.
				__this.Parent = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// Getter and setter have separate IDs because they are distinct Java methods with
			/// different descriptors.
			/// </summary>
			static IntPtr id_getParent;
			static IntPtr id_setParent_Lcom_coremedia_iso_boxes_Container_;
			/// <summary>
			/// Parent pairs Java getParent and setParent, and each accessor carries its own
			/// Register attribute and handler.
			/// </summary>
			public virtual unsafe global::Com.Coremedia.Iso.Boxes.Container Parent {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='getParent' and count(parameter)=0]"
				[Register ("getParent", "()Lcom/coremedia/iso/boxes/Container;", "GetGetParentHandler")]
				get  {
					// The getter's ID is cached independently of the setter's.
					if (id_getParent == IntPtr.Zero)
						id_getParent = JNIEnv.GetMethodID (class_ref, "getParent", "()Lcom/coremedia/iso/boxes/Container;");
					try {
						// The Java return is a local reference owned by this call, so it is handed
						// over with TransferLocalRef and freed once wrapped.
						if (GetType () == ThresholdType)
							return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Container> (JNIEnv.CallObjectMethod  (Handle, id_getParent), JniHandleOwnership.TransferLocalRef);
						else
							return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Container> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getParent", "()Lcom/coremedia/iso/boxes/Container;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				// The setter's Register attribute names the setParent handler, separate from the
				// getter's.
				[Register ("setParent", "(Lcom/coremedia/iso/boxes/Container;)V", "GetSetParent_Lcom_coremedia_iso_boxes_Container_Handler")]
				set {
					// The setParent ID is filled on the first managed assignment.
					if (id_setParent_Lcom_coremedia_iso_boxes_Container_ == IntPtr.Zero)
						id_setParent_Lcom_coremedia_iso_boxes_Container_ = JNIEnv.GetMethodID (class_ref, "setParent", "(Lcom/coremedia/iso/boxes/Container;)V");
					// value goes into JValue directly; a null container passes a null reference to
					// Java.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setParent_Lcom_coremedia_iso_boxes_Container_, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setParent", "(Lcom/coremedia/iso/boxes/Container;)V"), new JValue (value));
				}
			}

			/// <summary>
			/// Delegate cache for getSize.
			/// </summary>
			static Delegate cb_getSize;
#pragma warning disable 0169
			static Delegate GetGetSizeHandler ()
			{
				// The Func returns a long, matching the ()J descriptor on Size.
				if (cb_getSize == null)
					cb_getSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSize);
				return cb_getSize;
			}

			static long n_GetSize (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// This reads the virtual Size property, so an override changes the size Java sees.
				return __this.Size;
			}
#pragma warning restore 0169

			static IntPtr id_getSize;
			/// <summary>
			/// Box size in bytes as reported by Java, kept as a long so sizes beyond the 32-bit
			/// range are not truncated.
			/// </summary>
			public virtual unsafe long Size {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='getSize' and count(parameter)=0]"
				[Register ("getSize", "()J", "GetGetSizeHandler")]
				get  {
					// The ID is resolved against the nested class_ref.
					if (id_getSize == IntPtr.Zero)
						id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()J");
					try {
						// For an exact instance the call is virtual; for a subclass it goes
						// non-virtually to the Java base.
						if (GetType () == ThresholdType)
							return JNIEnv.CallLongMethod  (Handle, id_getSize);
						else
							return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSize", "()J"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the getType callback.
			/// </summary>
			static Delegate cb_getType;
#pragma warning disable 0169
			static Delegate GetGetTypeHandler ()
			{
				// The Func returns an IntPtr that will hold a new Java string.
				if (cb_getType == null)
					cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
				return cb_getType;
			}

			/// <summary>
			/// Despite its name, this is the callback for Java's getType string accessor and is
			/// unrelated to the GetType() used in the dispatch checks.
			/// </summary>
			static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed string is copied into a new Java string; that local reference is
				// owned by the Java caller.
				return JNIEnv.NewString ( __this.Type);
			}
#pragma warning restore 0169

			static IntPtr id_getType;
			/// <summary>
			/// Type returns the Java box's type string. It is a property, distinct from the
			/// GetType() method that the checks in this class use to compare runtime types.
			/// </summary>
			public virtual unsafe string Type {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='getType' and count(parameter)=0]"
				[Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler")]
				get  {
					// The lookup uses the ()Ljava/lang/String; descriptor, so the result is a Java
					// string reference.
					if (id_getType == IntPtr.Zero)
						id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Ljava/lang/String;");
					try {
						// The Java string reference is consumed and released while it is converted
						// into a managed string.
						if (GetType () == ThresholdType)
							return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
						else
							return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the getBox callback.
			/// </summary>
			static Delegate cb_getBox_Ljava_nio_channels_WritableByteChannel_;
#pragma warning disable 0169
			static Delegate GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler ()
			{
				// Action<IntPtr, IntPtr, IntPtr> covers the environment, the receiver and the
				// channel handle, with no return.
				if (cb_getBox_Ljava_nio_channels_WritableByteChannel_ == null)
					cb_getBox_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetBox_Ljava_nio_channels_WritableByteChannel_);
				return cb_getBox_Ljava_nio_channels_WritableByteChannel_;
			}

			/// <summary>
			/// Writes the box into the channel Java supplies; the channel reference belongs to the
			/// caller and is not kept.
			/// </summary>
			static void n_GetBox_Ljava_nio_channels_WritableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Nio.Channels.IWritableByteChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IWritableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
				// This forwards to the virtual GetBox, so a subclass can write the box itself or
				// defer to base.GetBox.
				__this.GetBox (p0);
			}
#pragma warning restore 0169

			static IntPtr id_getBox_Ljava_nio_channels_WritableByteChannel_;
			/// <summary>
			/// Despite the name, getBox returns void and takes the channel to write into, as the
			/// descriptor shows.
			/// </summary>
			[Register ("getBox", "(Ljava/nio/channels/WritableByteChannel;)V", "GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler")]
			public virtual unsafe void GetBox (global::Java.Nio.Channels.IWritableByteChannel p0)
			{
				// The ID is cached on first use against the nested class_ref.
				if (id_getBox_Ljava_nio_channels_WritableByteChannel_ == IntPtr.Zero)
					id_getBox_Ljava_nio_channels_WritableByteChannel_ = JNIEnv.GetMethodID (class_ref, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V");
				// The channel is passed as a JValue holding its Java handle.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_getBox_Ljava_nio_channels_WritableByteChannel_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V"), new JValue (p0));
			}

			/// <summary>
			/// Delegate cache for the parse callback, the only one here mixing a primitive argument
			/// with references.
			/// </summary>
			static Delegate cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
#pragma warning disable 0169
			static Delegate GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler ()
			{
				// The Action has a long in the fifth slot: environment, receiver, data source,
				// byte buffer, the long, then the parser, mirroring the descriptor's order.
				if (cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ == null)
					cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, long, IntPtr>) n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_);
				return cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
			}

			/// <summary>
			/// The long argument arrives as a primitive and needs no wrapping; only the object
			/// arguments are resolved into managed wrappers.
			/// </summary>
			static void n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2, IntPtr native_p3)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The three reference arguments are wrapped with DoNotTransfer because they belong
				// to the Java caller.
				global::Com.Googlecode.Mp4parser.DataSource p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.DataSource> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Nio.ByteBuffer p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Com.Coremedia.Iso.BoxParser p3 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.BoxParser> (native_p3, JniHandleOwnership.DoNotTransfer);
				// The arguments reach Parse in the same order Java supplied them, with the long
				// passed by value.
				__this.Parse (p0, p1, p2, p3);
			}
#pragma warning restore 0169

			static IntPtr id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
			/// <summary>
			/// The J between ByteBuffer and BoxParser in the descriptor is the long parameter p2.
			/// </summary>
			[Register ("parse", "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V", "GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler")]
			public virtual unsafe void Parse (global::Com.Googlecode.Mp4parser.DataSource p0, global::Java.Nio.ByteBuffer p1, long p2, global::Com.Coremedia.Iso.BoxParser p3)
			{
				// As in Build, a single constant feeds both the cached lookup and the non-virtual
				// lookup, so they cannot drift apart.
				const string sig = "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V";
				if (id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ == IntPtr.Zero)
					id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ = JNIEnv.GetMethodID (class_ref, "parse", sig);
				// new JValue(p2) carries the long by value, while the other three JValues carry
				// Java handles.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", sig), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
			}
		}
	}
}
