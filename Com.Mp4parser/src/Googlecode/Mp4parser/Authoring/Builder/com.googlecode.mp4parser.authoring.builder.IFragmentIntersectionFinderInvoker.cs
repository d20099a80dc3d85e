/*
 * Wraps a Java object that implements FragmentIntersectionFinder, so managed code can call it
 * through IFragmentIntersectionFinder. It also holds the static handler that Java uses to call
 * back into a managed implementation. The constructor checks the handle against a class reference
 * resolved once per type. It then keeps its own global reference to the object's actual runtime
 * class. ThresholdClass returns that reference, SampleNumbers resolves its method ID against it,
 * and Dispose releases it. SampleNumbers copies the Java long array it gets back into a managed
 * array. The callback path does the reverse: it unwraps the handles, calls the managed method and
 * copies the result into a new Java array.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Builder {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/interface[@name='FragmentIntersectionFinder']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder", DoNotGenerateAcw=true)]
	internal class IFragmentIntersectionFinderInvoker : global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder {
		/// <summary>
		/// Resolved once, when the type is first used, and shared by every instance; Validate tests
		/// each incoming handle against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder");

		IntPtr class_ref;

		public IFragmentIntersectionFinderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The object's runtime class can be any class that implements the interface, not just
			// the interface itself. Promoting it to a global reference keeps it valid after this
			// JNI frame ends, so the local reference can be deleted at once.
			IntPtr value = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (value);
			JNIEnv.DeleteLocalRef (value);
		}

		public static new IFragmentIntersectionFinder GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs inside the base-constructor argument, so a handle of the wrong type throws
			// before any wrapper takes ownership of it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.googlecode.mp4parser.authoring.builder.FragmentIntersectionFinder"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing class_ref after deleting it makes a repeated Dispose skip DeleteGlobalRef
			// instead of freeing the same reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFragmentIntersectionFinderInvoker); }
		}

		static Delegate cb_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_;
#pragma warning disable 0169
		static Delegate GetSampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			// The delegate is built on first request and cached in a static field, so every
			// Java-to-managed call reuses one wrapper.
			if (cb_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		static IntPtr n_SampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because Java still owns both references for the length of the
			// callback.
			global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			long[] __ret = __this.SampleNumbers (p0);
			// The managed result is copied into a newly created Java long[], and that array's
			// handle is what Java receives.
			var __rsval = JNIEnv.NewArray (__ret);
			return __rsval;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached per instance rather than statically, because it is resolved against this
		/// instance's class_ref.
		/// </summary>
		IntPtr id_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_;
		public long[] SampleNumbers (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0)
		{
			try {
				if (id_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
					id_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "sampleNumbers", "(Lcom/googlecode/mp4parser/authoring/Track;)[J");
				// TransferLocalRef lets GetArray release the returned Java array reference once
				// its elements are copied into the managed long[].
				long[] __ret = (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_, new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof(long));
				return __ret;
			} finally {
			}
		}

	}

}
