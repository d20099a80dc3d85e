/*
 * Binds the Java TwoSecondIntersectionFinder class to managed code so that its sampleNumbers
 * method can be called from C# and overridden by managed subclasses. Calls from C# go through
 * SampleNumbers, which resolves a JNI method ID and invokes the Java method. Calls from Java into
 * a managed override arrive through the handler delegate and n_SampleNumbers, which wrap the
 * arguments, run the managed method and return a Java array. The class handle, method ID and
 * delegate are static, so all instances share them, and each is filled on first use.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Builder {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='TwoSecondIntersectionFinder']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/TwoSecondIntersectionFinder", DoNotGenerateAcw=true)]
	public partial class TwoSecondIntersectionFinder : global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder {
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// The class handle is cached in java_class_handle after the first lookup.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/builder/TwoSecondIntersectionFinder", ref java_class_handle);
			}
		}

		/// <summary>
		/// Wraps an existing Java object. Ownership of the handle depends on the transfer argument.
		/// </summary>
		protected TwoSecondIntersectionFinder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Names the Java class whose own sampleNumbers implementation SampleNumbers calls when a
		/// managed subclass is involved.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TwoSecondIntersectionFinder); }
		}

		static IntPtr id_ctor_Lcom_googlecode_mp4parser_authoring_Movie_I;

		static Delegate cb_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is kept in a static field so Java callbacks never reach a collected
		/// delegate.
		/// </summary>
		static Delegate GetSampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// The incoming track handle is borrowed, and the result is copied into a new Java long
		/// array.
		/// </summary>
		static IntPtr n_SampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The handle is borrowed from the Java caller's frame, so the managed peer must not
			// take ownership of it.
			global::Com.Googlecode.Mp4parser.Authoring.Builder.TwoSecondIntersectionFinder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.TwoSecondIntersectionFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			long[] __ret = __this.SampleNumbers (p0);
			var __rsval = JNIEnv.NewArray (__ret);
			return __rsval;
		}
#pragma warning restore 0169

		static IntPtr id_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_;
		/// <summary>
		/// The third argument names the handler method that supplies the callback delegate. The
		/// signature takes a Track and returns a long array.
		/// </summary>
		[Register ("sampleNumbers", "(Lcom/googlecode/mp4parser/authoring/Track;)[J", "GetSampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		public virtual unsafe long[] SampleNumbers (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0)
		{
			// A zero ID means not yet resolved. It is cached in a static field and shared by all
			// instances.
			if (id_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "sampleNumbers", "(Lcom/googlecode/mp4parser/authoring/Track;)[J");
			// A virtual call is used only when the runtime type is exactly this class. For a
			// managed subclass, a virtual call would dispatch back into its override, so
			// base.SampleNumbers would not reach the Java code. In both branches, the returned
			// local array reference is copied into a managed long[] and then released.
			if (GetType () == ThresholdType)
				return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_, new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof (long));
			// This path looks up the method ID against ThresholdClass on every call instead of
			// using the cached ID.
			return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sampleNumbers", "(Lcom/googlecode/mp4parser/authoring/Track;)[J"), new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof (long));
		}
	}
}
