/*
 * Wraps a Java container-box class. In this code, it adds only construction and the threshold
 * members that other JNI calls use to choose between virtual and nonvirtual dispatch.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {
	[global::Android.Runtime.RegisterAttribute ("com/coremedia/iso/boxes/ProtectionSchemeInformationBox", DoNotGenerateAcw=true)]
	public partial class ProtectionSchemeInformationBox : global::Com.Googlecode.Mp4parser.AbstractContainerBox {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/ProtectionSchemeInformationBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// Wraps an existing Java object; transfer decides reference ownership.
		/// </summary>
		protected ProtectionSchemeInformationBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public ProtectionSchemeInformationBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A subclass is created as its own Java peer class; the exact type uses the
				// constructor ID, which is cached once resolved.
				if (GetType () != typeof (ProtectionSchemeInformationBox)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ProtectionSchemeInformationBox); }
		}

	}
}
