/*
 * Exposes the Java class MovieCreator to managed code. It has a no-argument constructor and two
 * static Build methods, one taking a DataSource and one taking a string, and both return a Movie.
 * The constructor creates the backing Java object unless a handle is already set. It picks how to
 * create that object by checking whether the instance is this exact type or a managed subclass.
 * Both Build overloads cache their static method IDs on first use and wrap the returned Java
 * object as a Movie. The string overload also converts the argument to a Java string and frees it
 * afterwards.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Container.Mp4 {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.container.mp4']/class[@name='MovieCreator']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/container/mp4/MovieCreator", DoNotGenerateAcw=true)]
	public class MovieCreator : global::Java.Lang.Object {
		/// <summary>
		/// Cache slot for the class reference; FindClass fills it on the first read of class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/container/mp4/MovieCreator", ref java_class_handle);
			}
		}

		protected MovieCreator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MovieCreator); }
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.container.mp4']/class[@name='MovieCreator']/constructor[@name='MovieCreator' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MovieCreator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this instance, so creating
			// another would leak or replace it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is created from the subclass's own Java
				// type, so that Java-side virtual calls can reach the managed overrides.
				if (GetType () != typeof (MovieCreator)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The exact-type path caches the constructor ID statically and builds a plain Java
				// MovieCreator.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_build_Lcom_googlecode_mp4parser_DataSource_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.container.mp4']/class[@name='MovieCreator']/method[@name='build' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.DataSource']]"
		[Register ("build", "(Lcom/googlecode/mp4parser/DataSource;)Lcom/googlecode/mp4parser/authoring/Movie;", "")]
		public static unsafe global::Com.Googlecode.Mp4parser.Authoring.Movie Build (global::Com.Googlecode.Mp4parser.DataSource p0)
		{
			// Static methods need GetStaticMethodID, and the result is cached for later calls.
			if (id_build_Lcom_googlecode_mp4parser_DataSource_ == IntPtr.Zero)
				id_build_Lcom_googlecode_mp4parser_DataSource_ = JNIEnv.GetStaticMethodID (class_ref, "build", "(Lcom/googlecode/mp4parser/DataSource;)Lcom/googlecode/mp4parser/authoring/Movie;");
			// The returned Java Movie reference is handed over to its wrapper via
			// TransferLocalRef.
			return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (JNIEnv.CallStaticObjectMethod (class_ref, id_build_Lcom_googlecode_mp4parser_DataSource_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_build_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.container.mp4']/class[@name='MovieCreator']/method[@name='build' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("build", "(Ljava/lang/String;)Lcom/googlecode/mp4parser/authoring/Movie;", "")]
		public static unsafe global::Com.Googlecode.Mp4parser.Authoring.Movie Build (string p0)
		{
			if (id_build_Ljava_lang_String_ == IntPtr.Zero)
				id_build_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "build", "(Ljava/lang/String;)Lcom/googlecode/mp4parser/authoring/Movie;");
			// A temporary Java string is created for the call. The finally block deletes its local
			// reference even if the Java method throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (JNIEnv.CallStaticObjectMethod (class_ref, id_build_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
