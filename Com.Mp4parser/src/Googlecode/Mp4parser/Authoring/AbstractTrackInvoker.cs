/*
 * Gives concrete bodies to AbstractTrack's abstract members so that a Java track object with no
 * managed subclass can still be wrapped and used from .NET. Each override caches its own method ID
 * on first use and makes a plain virtual JNI call, leaving Java to pick the real implementation.
 * The inherited concrete getters also take their virtual branch, because ThresholdType here
 * reports the invoker type.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring
{
	[Register ("com/googlecode/mp4parser/authoring/AbstractTrack", DoNotGenerateAcw = true)]
	internal class AbstractTrackInvoker : AbstractTrack
	{
		public AbstractTrackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Invoker instances have GetType() equal to this value, so the base getters' threshold
		/// test passes and they use virtual calls.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AbstractTrackInvoker); }
		}

		/// <summary>
		/// These id_ fields are separate from the base class's. class_ref is inherited, so lookups
		/// still run against the AbstractTrack Java class.
		/// </summary>
		static IntPtr id_getHandler;
		public override unsafe string Handler {
			[Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
			get {
				if (id_getHandler == IntPtr.Zero)
					id_getHandler = JNIEnv.GetMethodID (class_ref, "getHandler", "()Ljava/lang/String;");
				try {
					// No threshold test: the invoker only forwards to Java, so a virtual call
					// always reaches the concrete Java getHandler.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getSampleDescriptionBox;
		public override unsafe global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
			get {
				if (id_getSampleDescriptionBox == IntPtr.Zero)
					id_getSampleDescriptionBox = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox> (JNIEnv.CallObjectMethod (Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getSamples;
		public override unsafe global::System.Collections.Generic.IList<ISample> Samples {
			[Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
			get {
				if (id_getSamples == IntPtr.Zero)
					id_getSamples = JNIEnv.GetMethodID (class_ref, "getSamples", "()Ljava/util/List;");
				try {
					return global::Android.Runtime.JavaList<ISample>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getTrackMetaData;
		public override unsafe TrackMetaData TrackMetaData {
			[Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
			get {
				if (id_getTrackMetaData == IntPtr.Zero)
					id_getTrackMetaData = JNIEnv.GetMethodID (class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
				try {
					return global::Java.Lang.Object.GetObject<TrackMetaData> (JNIEnv.CallObjectMethod (Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getSampleDurations;
		[Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
		public override unsafe long[] GetSampleDurations ()
		{
			if (id_getSampleDurations == IntPtr.Zero)
				id_getSampleDurations = JNIEnv.GetMethodID (class_ref, "getSampleDurations", "()[J");
			try {
				// GetArray turns the Java long[] result into a managed long[] and releases the
				// local reference.
				return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

		static IntPtr id_close;
		[Register ("close", "()V", "GetCloseHandler")]
		public override unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {
				// Forwards to the Java close(). Whatever that does to the underlying track happens
				// on the Java side.
				JNIEnv.CallVoidMethod (Handle, id_close);
			} finally {
			}
		}
	}
}
