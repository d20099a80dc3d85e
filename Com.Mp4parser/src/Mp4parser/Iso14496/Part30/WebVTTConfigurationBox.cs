/*
 * Wraps the Java WebVTTConfigurationBox, an AbstractBox subclass, for managed code. It is created
 * only around an existing JNI reference and adds nothing to the base's members.
 */
using System;
using Android.Runtime;

namespace Com.Mp4parser.Iso14496.Part30
{
	[global::Android.Runtime.Register ("com/mp4parser/iso14496/part30/WebVTTConfigurationBox", DoNotGenerateAcw=true)]
	public partial class WebVTTConfigurationBox : global::Com.Googlecode.Mp4parser.AbstractBox
	{
		/// <summary>
		/// Declared new so this class looks up and caches its own Java class instead of sharing the
		/// base class's handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/mp4parser/iso14496/part30/WebVTTConfigurationBox", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the binding runtime this wrapper's own Java class
		/// and managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WebVTTConfigurationBox); }
		}

		protected WebVTTConfigurationBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
