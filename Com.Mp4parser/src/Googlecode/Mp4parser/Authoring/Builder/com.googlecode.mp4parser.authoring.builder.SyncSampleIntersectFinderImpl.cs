/*
 * Managed peer for the Java class SyncSampleIntersectFinderImpl, an IFragmentIntersectionFinder.
 * It exposes two methods. SampleNumbers maps a track to an array of longs. GetCommonIndices takes
 * three long arrays plus a long and returns a long array. Each method resolves and caches its Java
 * method ID on first call. It dispatches virtually for the exact type and non-virtually for
 * managed subclasses. The static handlers route Java calls to managed overrides. The
 * GetCommonIndices callback writes its argument arrays back to Java after the call, so changes
 * made by the managed code are visible to the Java caller. The nested CacheTuple is a bare peer
 * with only a handle-wrapping constructor.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Builder {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='SyncSampleIntersectFinderImpl']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/SyncSampleIntersectFinderImpl", DoNotGenerateAcw=true)]
	public partial class SyncSampleIntersectFinderImpl : global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder {
		/// <summary>
		/// Filled by FindClass on first access of class_ref and reused afterwards.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/builder/SyncSampleIntersectFinderImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// Adopts an existing Java object handle; ownership follows the transfer flag.
		/// </summary>
		protected SyncSampleIntersectFinderImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SyncSampleIntersectFinderImpl); }
		}

		static IntPtr id_ctor_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_I;

		static Delegate cb_getCommonIndices_arrayJarrayJJarrayJ;
#pragma warning disable 0169
		static Delegate GetGetCommonIndices_arrayJarrayJJarrayJHandler ()
		{
			// The delegate signature mirrors the Java method: environment, this, three array
			// handles, the long passed by value, and a returned array handle.
			if (cb_getCommonIndices_arrayJarrayJJarrayJ == null)
				cb_getCommonIndices_arrayJarrayJJarrayJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, long, IntPtr, IntPtr>) n_GetCommonIndices_arrayJarrayJJarrayJ);
			return cb_getCommonIndices_arrayJarrayJJarrayJ;
		}

		static IntPtr n_GetCommonIndices_arrayJarrayJJarrayJ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2, IntPtr native_p3)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.SyncSampleIntersectFinderImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.SyncSampleIntersectFinderImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each Java array is copied into a fresh managed array before the managed method sees
			// it.
			long[] p0 = (long[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (long));
			long[] p1 = (long[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (long));
			long[] p3 = (long[]) JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (long));
			long[] __ret = __this.GetCommonIndices (p0, p1, p2, p3);
			var __rsval = JNIEnv.NewArray (__ret);
			// Managed code may have changed the array copies, so they are written back into the
			// original Java arrays. The check skips arguments that Java passed as null.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			if (p3 != null)
				JNIEnv.CopyArray (p3, native_p3);
			return __rsval;
		}

		[Register ("getCommonIndices", "([J[JJ[J)[J", "GetGetCommonIndices_arrayJarrayJJarrayJHandler")]
		public virtual unsafe long[] GetCommonIndices (long[] p0, long[] p1, long p2, long[] p3)
		{
			// Cached statically on first use; the field is declared below, which is legal for
			// static members.
			if (id_getCommonIndices_arrayJarrayJJarrayJ == IntPtr.Zero)
				id_getCommonIndices_arrayJarrayJJarrayJ = JNIEnv.GetMethodID (class_ref, "getCommonIndices", "([J[JJ[J)[J");
			// Each managed array is copied into a new Java array, because JNI needs array handles
			// rather than managed arrays. The long argument p2 goes across by value.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			// Exact type: virtual call, so any Java subclass implementation is honoured.
			if (GetType () == ThresholdType)
				return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getCommonIndices_arrayJarrayJJarrayJ, new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (native_p3)), JniHandleOwnership.TransferLocalRef, typeof (long));
			// Managed subclass: non-virtual call to this Java class's implementation, so an
			// override that calls base does not loop back into itself.
			return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCommonIndices", "([J[JJ[J)[J"), new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (native_p3)), JniHandleOwnership.TransferLocalRef, typeof (long));
		}
#pragma warning restore 0169

		static IntPtr id_getCommonIndices_arrayJarrayJJarrayJ;

		static IntPtr id_getSyncSamplesTimestamps_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;

		static Delegate cb_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_;
#pragma warning disable 0169
		static Delegate GetSampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// Unwraps the Java track handle without taking ownership, then returns the result as a new
		/// Java long array.
		/// </summary>
		static IntPtr n_SampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.SyncSampleIntersectFinderImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.SyncSampleIntersectFinderImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			long[] __ret = __this.SampleNumbers (p0);
			var __rsval = JNIEnv.NewArray (__ret);
			return __rsval;
		}
#pragma warning restore 0169

		static IntPtr id_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_;
		[Register ("sampleNumbers", "(Lcom/googlecode/mp4parser/authoring/Track;)[J", "GetSampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		public virtual unsafe long[] SampleNumbers (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0)
		{
			// Lazy, statically cached lookup shared by all instances.
			if (id_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "sampleNumbers", "(Lcom/googlecode/mp4parser/authoring/Track;)[J");
			// Same dispatch rule as GetCommonIndices: virtual for the exact type, non-virtual
			// through ThresholdClass for managed subclasses.
			if (GetType () == ThresholdType)
				return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_sampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_, new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof (long));
			return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sampleNumbers", "(Lcom/googlecode/mp4parser/authoring/Track;)[J"), new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof (long));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='SyncSampleIntersectFinderImpl.CacheTuple']"
		[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/SyncSampleIntersectFinderImpl$CacheTuple", DoNotGenerateAcw=true)]
		public class CacheTuple : global::Java.Lang.Object {
			/// <summary>
			/// Nested class handle, resolved using the Java nested-class name that contains the
			/// dollar sign.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/builder/SyncSampleIntersectFinderImpl$CacheTuple", ref java_class_handle);
				}
			}

			/// <summary>
			/// The only constructor here, used to wrap an already existing Java CacheTuple.
			/// </summary>
			protected CacheTuple (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CacheTuple); }
			}

			static IntPtr id_ctor_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;

		}

	}
}
