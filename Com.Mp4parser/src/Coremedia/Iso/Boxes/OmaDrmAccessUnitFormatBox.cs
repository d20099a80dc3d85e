/*
 * Lets .NET code create a Java OmaDrmAccessUnitFormatBox and read its content size, init vector
 * length, key indicator length and selective encryption flag. The class is sealed and has no
 * callback entry points, so each getter calls the Java method virtually on Handle with no
 * ThresholdType check. Each getter looks up its method ID on first use and keeps it in a static
 * field, and class_ref finds and caches the Java class the same way. Every read crosses into Java,
 * so no values are held on the .NET side.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Com.Googlecode.Mp4parser.Util;
using Java.Nio;
using Com.Coremedia.Iso;
using Com.Coremedia.Iso.Boxes;
using Java.IO;

namespace Com.Coremedia.Iso.Boxes
{
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/OmaDrmAccessUnitFormatBox", DoNotGenerateAcw=true)]
	public sealed class OmaDrmAccessUnitFormatBox : Com.Googlecode.Mp4parser.AbstractFullBox {
		internal new static IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java object; being internal, only code in this assembly can build
		/// wrappers this way.
		/// </summary>
		internal OmaDrmAccessUnitFormatBox (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register(".ctor", "()V", "")]
		public OmaDrmAccessUnitFormatBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a base constructor already attached a Java peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				
				if (GetType () != typeof (OmaDrmAccessUnitFormatBox)) {
					SetHandle (
						Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
					Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The constructor method ID is found once and reused by every later construction.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}


		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/OmaDrmAccessUnitFormatBox", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (OmaDrmAccessUnitFormatBox); }
		}

		static IntPtr id_getContentSize;
		protected override long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {

					return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
				} finally {
				}
			}
		}

		static IntPtr id_getInitVectorLength;
		/// <summary>
		/// Calls Java's getInitVectorLength on every read, so the result always reflects the Java
		/// object's current state.
		/// </summary>
		public int InitVectorLength {
			[Register ("getInitVectorLength", "()I", "GetGetInitVectorLengthHandler")]
			get {
				if (id_getInitVectorLength == IntPtr.Zero)
					id_getInitVectorLength = JNIEnv.GetMethodID (class_ref, "getInitVectorLength", "()I");
				try {

					return JNIEnv.CallIntMethod  (Handle, id_getInitVectorLength);
				} finally {
				}
			}
		}

		static IntPtr id_setInitVectorLength_I;

		static IntPtr id_isSelectiveEncryption;
		/// <summary>
		/// Maps Java's isSelectiveEncryption()Z result to a .NET bool on every read.
		/// </summary>
		public bool IsSelectiveEncryption {
			[Register ("isSelectiveEncryption", "()Z", "GetIsSelectiveEncryptionHandler")]
			get {
				if (id_isSelectiveEncryption == IntPtr.Zero)
					id_isSelectiveEncryption = JNIEnv.GetMethodID (class_ref, "isSelectiveEncryption", "()Z");
				try {

					return JNIEnv.CallBooleanMethod  (Handle, id_isSelectiveEncryption);
				} finally {
				}
			}
		}

		static IntPtr id_getKeyIndicatorLength;
		public int KeyIndicatorLength {
			[Register ("getKeyIndicatorLength", "()I", "GetGetKeyIndicatorLengthHandler")]
			get {
				if (id_getKeyIndicatorLength == IntPtr.Zero)
					id_getKeyIndicatorLength = JNIEnv.GetMethodID (class_ref, "getKeyIndicatorLength", "()I");
				try {

					return JNIEnv.CallIntMethod  (Handle, id_getKeyIndicatorLength);
				} finally {
				}
			}
		}

		static IntPtr id_setKeyIndicatorLength_I;

		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;

		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;

		static IntPtr id_setAllBits_B;

	}
}
