/*
 * Gives managed code a wrapper for Java HandlerBox objects; only class lookup and wrapping live
 * here, and the Flags and Version calls come from AbstractFullBox.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes
{
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/HandlerBox", DoNotGenerateAcw=true)]
	public partial class HandlerBox : global::Com.Googlecode.Mp4parser.AbstractFullBox
	{
		/// <summary>
		/// Starts at zero; FindClass fills it on first use, so later calls reuse the class
		/// reference.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/coremedia/iso/boxes/HandlerBox", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (HandlerBox); }
		}

		protected HandlerBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
