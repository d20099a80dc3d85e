/*
 * Wraps the Java class com/googlecode/mp4parser/util/Matrix for managed code. The wrapper is
 * created only around an existing JNI reference and adds no members of its own.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Util
{
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/util/Matrix", DoNotGenerateAcw=true)]
	public partial class Matrix : global::Java.Lang.Object
	{
		/// <summary>
		/// Cache for the Java class handle. JNIEnv.FindClass fills it on first use and reuses it
		/// after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/googlecode/mp4parser/util/Matrix", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Matrix); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the runtime who owns the handle.
		/// </summary>
		protected Matrix (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
