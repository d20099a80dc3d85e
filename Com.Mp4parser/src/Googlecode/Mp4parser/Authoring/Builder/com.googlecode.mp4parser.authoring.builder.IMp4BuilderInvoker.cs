/*
 * Wraps a Java Mp4Builder object so managed code can call it through IMp4Builder. It also carries
 * the static handler that lets Java call a managed implementation. Construction first validates
 * the handle's class. It then stores a global reference to the object's runtime class, which later
 * method lookups use and Dispose frees. Build passes a managed Movie to the Java build method and
 * wraps the returned object as a BasicContainer. The reverse path, n_Build, unwraps the Java
 * arguments and hands the managed result back as a local JNI handle.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Builder {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/interface[@name='Mp4Builder']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/Mp4Builder", DoNotGenerateAcw=true)]
	internal class IMp4BuilderInvoker : global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.Builder.IMp4Builder {
		/// <summary>
		/// Looked up once per type and used only by Validate to reject handles of other classes.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/builder/Mp4Builder");

		IntPtr class_ref;

		public IMp4BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// A global reference is needed because class_ref outlives this constructor; the
			// temporary local reference is deleted straight away.
			IntPtr value = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (value);
			JNIEnv.DeleteLocalRef (value);
		}

		public static new IMp4Builder GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.Authoring.Builder.IMp4Builder> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Throwing here stops the base constructor from ever adopting a handle of another
			// class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.googlecode.mp4parser.authoring.builder.Mp4Builder"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The check together with the reset to zero makes Dispose idempotent for the class
			// reference.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IMp4BuilderInvoker); }
		}

		static Delegate cb_build_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		static Delegate GetBuild_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			// Created lazily and stored statically, so one delegate serves every Java call into
			// this handler.
			if (cb_build_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_build_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Build_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_build_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		static IntPtr n_Build_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.IMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.IMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Movie handle stays owned by Java (DoNotTransfer); the managed wrapper only
			// borrows it during the call.
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.BasicContainer __ret = __this.Build (p0);
			// Converts the managed BasicContainer to a local JNI reference so Java receives an
			// object handle rather than a managed pointer.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Resolved on the first Build call against this instance's class_ref and reused
		/// afterwards.
		/// </summary>
		IntPtr id_build_Lcom_googlecode_mp4parser_authoring_Movie_;
		public global::Com.Googlecode.Mp4parser.BasicContainer Build (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			try {
				if (id_build_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
					id_build_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "build", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/googlecode/mp4parser/BasicContainer;");
				// TransferLocalRef gives the returned Java reference to the new wrapper, so no
				// separate delete is needed.
				return global::Java.Lang.Object.GetObject<Com.Googlecode.Mp4parser.BasicContainer> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_build_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}

}
