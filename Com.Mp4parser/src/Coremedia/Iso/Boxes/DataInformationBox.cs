/*
 * Binds a Java container box that adds no members of its own here: it only creates or wraps the
 * Java object and names its class for dispatch. All other behaviour comes from
 * AbstractContainerBox.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Java.Nio;

namespace Com.Coremedia.Iso.Boxes
{
	[Register("com/coremedia/iso/boxes/DataInformationBox", DoNotGenerateAcw = true)]
	public class DataInformationBox : Com.Googlecode.Mp4parser.AbstractContainerBox
	{
		/// <summary>
		/// Class reference and constructor ID, each looked up once and cached for later
		/// constructions.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;

		protected DataInformationBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register(".ctor", "()V", "")]
		public DataInformationBox() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created from its own type; an exact DataInformationBox
				// uses the cached no-argument constructor ID instead.
				if (GetType() != typeof(DataInformationBox)) {
					SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
				SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
			} finally {
			}
		}

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass("com/coremedia/iso/boxes/DataInformationBox", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof(DataInformationBox); }
		}
	}
}
