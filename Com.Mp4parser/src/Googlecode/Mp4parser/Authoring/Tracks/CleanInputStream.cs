/*
 * Binds a Java input-stream filter class to .NET, with the stream members coming from
 * FilterInputStream; the Java class is found once by name and cached, and ThresholdClass and
 * ThresholdType name that class and this type to the base binding code.
 */
using Android.Runtime;
using System;
using Java.Lang;

namespace Com.Googlecode.Mp4parser.Authoring.Tracks
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='CleanInputStream']"
    [global::Android.Runtime.Register("com/googlecode/mp4parser/authoring/tracks/CleanInputStream", DoNotGenerateAcw=true)]
    public class CleanInputStream : global::Java.IO.FilterInputStream
    {
        internal static IntPtr java_class_handle;

        static IntPtr id_ctor_Ljava_io_InputStream_;
        /// <summary>
        /// Wraps an existing Java object; transfer says whether the wrapper takes over the JNI
        /// reference.
        /// </summary>
        protected CleanInputStream (IntPtr javaReference, JniHandleOwnership transfer) 
            : base (javaReference, transfer)
        {
        }

        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/CleanInputStream", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (CleanInputStream); }
        }

    }
}
