/*
 * Wraps a Java MP4 track box class so C# code can create it and read its media, sample table and
 * track header child boxes through JNI. The public constructor builds the Java object, and each
 * property getter calls the matching Java getter and wraps the returned reference as a managed
 * object. The static handler methods go the other way: they let Java call into the C# getters, so
 * overrides in managed subclasses take effect. The class handle and method IDs are static and
 * looked up lazily on first use, then reused by every instance.
 */
using System;

using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {
	/// <summary>
	/// <para>This box is a proposed box since 14496-12:2005.</para><para>The Track Box is a container box for a single track of a presentation. A presentation consists of one or more tracks.Each track is independent of the other tracks in the presentation and carries its own temporal and spatial information. Each Track Box contains an associated Media Box.    </para>
	/// </summary>
	/// <java-name>
	/// com/coremedia/iso/boxes/TrackBox
	/// </java-name>
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/TrackBox", DoNotGenerateAcw=true)]
	public class TrackBox : global::Com.Googlecode.Mp4parser.AbstractContainerBox {
		/// <summary>
		/// Holds the JNI class reference once FindClass has resolved it; new hides the field of the
		/// same name in the base binding.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/TrackBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the level of the hierarchy this binding covers;
		/// the getters compare against them to choose a virtual or a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (TrackBox); }
		}

		/// <summary>
		/// Used when wrapping an existing Java object; transfer states whether this wrapper takes
		/// over the given JNI reference.
		/// </summary>
		protected TrackBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/package[@name='com.coremedia.iso.boxes']/class[@name='TrackBox']/constructor[@name='TrackBox' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public TrackBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java side created this object first, so a
			// second Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass the Java object is created from the subclass's own
				// registered Java type, so that Java calls on it can reach the subclass's
				// overrides.
				if (GetType () != typeof (TrackBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is resolved once and cached; later constructions reuse it.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef gives the new local reference to this wrapper, which becomes
				// its owner.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_getMediaBox;
		static IntPtr id_getMediaBox;
		public virtual unsafe MediaBox MediaBox {
			// Metadata.xml XPath method reference: path="/package[@name='com.coremedia.iso.boxes']/class[@name='TrackBox']/method[@name='getMediaBox' and count(parameter)=0]"
			[Register ("getMediaBox", "()Lcom/coremedia/iso/boxes/MediaBox;", "GetGetMediaBoxHandler")]
			get {
				// The method ID is looked up on the first read and then reused for every later
				// call.
				if (id_getMediaBox == IntPtr.Zero)
					id_getMediaBox = JNIEnv.GetMethodID (class_ref, "getMediaBox", "()Lcom/coremedia/iso/boxes/MediaBox;");
				try {

					// For a plain TrackBox a virtual call is enough. For a subclass, a nonvirtual
					// call runs this class's Java getter, so a managed override that calls base
					// does not loop back into itself. That second path looks up its method ID on
					// each call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MediaBox> (JNIEnv.CallObjectMethod  (Handle, id_getMediaBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MediaBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMediaBox", "()Lcom/coremedia/iso/boxes/MediaBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSampleTableBox;
		static IntPtr id_getSampleTableBox;
		public virtual unsafe SampleTableBox SampleTableBox {
			// Metadata.xml XPath method reference: path="/package[@name='com.coremedia.iso.boxes']/class[@name='TrackBox']/method[@name='getSampleTableBox' and count(parameter)=0]"
			[Register ("getSampleTableBox", "()Lcom/coremedia/iso/boxes/SampleTableBox;", "GetGetSampleTableBoxHandler")]
			get {
				if (id_getSampleTableBox == IntPtr.Zero)
					id_getSampleTableBox = JNIEnv.GetMethodID (class_ref, "getSampleTableBox", "()Lcom/coremedia/iso/boxes/SampleTableBox;");
				try {

					// Uses the same virtual or nonvirtual choice as MediaBox, for the sample table
					// child box.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (JNIEnv.CallObjectMethod  (Handle, id_getSampleTableBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleTableBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleTableBox", "()Lcom/coremedia/iso/boxes/SampleTableBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getTrackHeaderBox;
		static IntPtr id_getTrackHeaderBox;
		public virtual unsafe TrackHeaderBox TrackHeaderBox {
			// Metadata.xml XPath method reference: path="/package[@name='com.coremedia.iso.boxes']/class[@name='TrackBox']/method[@name='getTrackHeaderBox' and count(parameter)=0]"
			[Register ("getTrackHeaderBox", "()Lcom/coremedia/iso/boxes/TrackHeaderBox;", "GetGetTrackHeaderBoxHandler")]
			get {
				if (id_getTrackHeaderBox == IntPtr.Zero)
					id_getTrackHeaderBox = JNIEnv.GetMethodID (class_ref, "getTrackHeaderBox", "()Lcom/coremedia/iso/boxes/TrackHeaderBox;");
				try {

					// Uses the same virtual or nonvirtual choice as MediaBox, for the track header
					// child box.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.TrackHeaderBox> (JNIEnv.CallObjectMethod  (Handle, id_getTrackHeaderBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.TrackHeaderBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackHeaderBox", "()Lcom/coremedia/iso/boxes/TrackHeaderBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Named in the Register attribute on MediaBox; the runtime asks for it to bind the Java
		/// getter to n_GetMediaBox. The delegate is built on the first request and cached after
		/// that.
		/// </summary>
		static Delegate GetGetMediaBoxHandler ()
		{
			if (cb_getMediaBox == null)
				cb_getMediaBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMediaBox);
			return cb_getMediaBox;
		}

		/// <summary>
		/// Called from Java. DoNotTransfer leaves the reference to native__this with the Java
		/// caller. The virtual property is read so an override applies, and the result goes back as
		/// a new local JNI handle.
		/// </summary>
		static IntPtr n_GetMediaBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.TrackBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.TrackBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MediaBox);
		}

		/// <summary>
		/// Supplies the delegate for SampleTableBox and caches it after the first request, as the
		/// MediaBox handler does.
		/// </summary>
		static Delegate GetGetSampleTableBoxHandler ()
		{
			if (cb_getSampleTableBox == null)
				cb_getSampleTableBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleTableBox);
			return cb_getSampleTableBox;
		}

		static IntPtr n_GetSampleTableBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.TrackBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.TrackBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property so a subclass override answers Java's call.
			return JNIEnv.ToLocalJniHandle (__this.SampleTableBox);
		}

		/// <summary>
		/// Supplies the delegate for TrackHeaderBox and caches it in the same way.
		/// </summary>
		static Delegate GetGetTrackHeaderBoxHandler ()
		{
			if (cb_getTrackHeaderBox == null)
				cb_getTrackHeaderBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackHeaderBox);
			return cb_getTrackHeaderBox;
		}

		static IntPtr n_GetTrackHeaderBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.TrackBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.TrackBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands the Java caller a new local JNI handle for the managed property's result.
			return JNIEnv.ToLocalJniHandle (__this.TrackHeaderBox);
		}

	}
}
