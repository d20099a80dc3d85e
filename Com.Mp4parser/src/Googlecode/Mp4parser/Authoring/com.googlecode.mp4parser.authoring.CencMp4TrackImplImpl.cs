/*
 * Managed peer for the Java class CencMp4TrackImplImpl, which extends Mp4TrackImpl. It exposes two
 * read-only properties. DefaultKeyId returns a Java UUID, and HasSubSampleEncryption returns a
 * bool. Each getter caches its Java method ID on first use. It makes a virtual call when the
 * object is exactly this type and a non-virtual call through ThresholdClass for managed
 * subclasses. Matching static handler pairs let Java invoke managed overrides of either getter.
 * The nested FindSaioSaizPair is a bare peer that can only wrap an existing Java object.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='CencMp4TrackImplImpl']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/CencMp4TrackImplImpl", DoNotGenerateAcw=true)]
	public class CencMp4TrackImplImpl : global::Com.Googlecode.Mp4parser.Authoring.Mp4TrackImpl {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// Resolved lazily and cached in java_class_handle; this shadows the base class's
				// class_ref, so lookups here target this subclass.
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/CencMp4TrackImplImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// Wraps an existing Java track object; passes the handle up through Mp4TrackImpl.
		/// </summary>
		protected CencMp4TrackImplImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CencMp4TrackImplImpl); }
		}

		static IntPtr id_ctor_Ljava_lang_String_Lcom_coremedia_iso_boxes_TrackBox_arrayLcom_coremedia_iso_IsoFile_;

		static Delegate cb_getDefaultKeyId;
#pragma warning disable 0169
		static Delegate GetGetDefaultKeyIdHandler ()
		{
			// The delegate takes the environment and this and returns an object handle. It is
			// built once and then reused.
			if (cb_getDefaultKeyId == null)
				cb_getDefaultKeyId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultKeyId);
			return cb_getDefaultKeyId;
		}

		static IntPtr n_GetDefaultKeyId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.CencMp4TrackImplImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.CencMp4TrackImplImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the managed property and returns the UUID as a local JNI reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.DefaultKeyId);
		}
#pragma warning restore 0169

		static IntPtr id_getDefaultKeyId;
		public virtual unsafe global::Java.Util.UUID DefaultKeyId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='CencMp4TrackImplImpl']/method[@name='getDefaultKeyId' and count(parameter)=0]"
			[Register ("getDefaultKeyId", "()Ljava/util/UUID;", "GetGetDefaultKeyIdHandler")]
			get {
				// Cached statically, so the lookup happens once for all instances.
				if (id_getDefaultKeyId == IntPtr.Zero)
					id_getDefaultKeyId = JNIEnv.GetMethodID (class_ref, "getDefaultKeyId", "()Ljava/util/UUID;");
				try {

					// Exact type takes the virtual path; a managed subclass takes the non-virtual
					// one, so a base call from an override reaches the Java implementation. Either
					// way TransferLocalRef lets the UUID wrapper own the returned reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Java.Util.UUID> (JNIEnv.CallObjectMethod  (Handle, id_getDefaultKeyId), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Java.Util.UUID> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDefaultKeyId", "()Ljava/util/UUID;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_hasSubSampleEncryption;
#pragma warning disable 0169
		static Delegate GetHasSubSampleEncryptionHandler ()
		{
			if (cb_hasSubSampleEncryption == null)
				cb_hasSubSampleEncryption = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasSubSampleEncryption);
			return cb_hasSubSampleEncryption;
		}

		static bool n_HasSubSampleEncryption (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.CencMp4TrackImplImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.CencMp4TrackImplImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The bool is returned directly, since primitive results need no handle conversion.
			return __this.HasSubSampleEncryption;
		}
#pragma warning restore 0169

		static IntPtr id_hasSubSampleEncryption;
		public virtual unsafe bool HasSubSampleEncryption {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='CencMp4TrackImplImpl']/method[@name='hasSubSampleEncryption' and count(parameter)=0]"
			[Register ("hasSubSampleEncryption", "()Z", "GetHasSubSampleEncryptionHandler")]
			get {
				// Lazily resolved with the JNI signature for a no-argument method returning
				// boolean, then cached.
				if (id_hasSubSampleEncryption == IntPtr.Zero)
					id_hasSubSampleEncryption = JNIEnv.GetMethodID (class_ref, "hasSubSampleEncryption", "()Z");
				try {

					// Same dispatch rule as DefaultKeyId; the boolean call variants return the
					// value without any reference handling.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_hasSubSampleEncryption);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasSubSampleEncryption", "()Z"));
				} finally {
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='CencMp4TrackImplImpl.FindSaioSaizPair']"
		[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/CencMp4TrackImplImpl$FindSaioSaizPair", DoNotGenerateAcw=true)]
		public class FindSaioSaizPair : global::Java.Lang.Object {
			/// <summary>
			/// Class reference for the nested Java class, resolved and cached on first access.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/CencMp4TrackImplImpl$FindSaioSaizPair", ref java_class_handle);
				}
			}

			/// <summary>
			/// The only constructor shown here; it wraps an existing Java FindSaioSaizPair handle.
			/// </summary>
			protected FindSaioSaizPair (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (FindSaioSaizPair); }
			}

			static IntPtr id_ctor_Lcom_googlecode_mp4parser_authoring_CencMp4TrackImplImpl_Lcom_coremedia_iso_boxes_Container_;

		}

	}
}
