/*
 * Exposes four read-only values of a Java object (media rate, media time, segment duration and
 * time scale) to C# through JNI. Each property getter looks up its Java method ID on first use,
 * caches it, and then calls the Java method on the wrapped handle. For each property there is also
 * a static handler factory. It builds and caches a delegate that Java can call back into, which
 * finds the managed wrapper for the incoming handle and reads the matching C# property, so Java
 * sees a managed subclass's override. The class reference is resolved through FindClass and shared
 * by every getter.
 */
using System;
using Android.Runtime;
using Java.IO;
using Java.Nio;
using Java.Nio.Channels;

namespace Com.Googlecode.Mp4parser.Authoring {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring']/class[@name='Edit']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/Edit", DoNotGenerateAcw=true)]
	public class Edit : global::Java.Lang.Object {
		/// <summary>
		/// Cache for the Java class handle: FindClass fills it on the first read of class_ref and
		/// returns the cached value afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		
		/// <summary>
		/// Used when wrapping an existing Java reference; transfer decides whether this wrapper
		/// takes ownership of that reference.
		/// </summary>
		protected Edit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/Edit", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let each getter tell whether the runtime type is
		/// exactly Edit or a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Edit); }
		}

		static IntPtr id_ctor_JJDD;

		/// <summary>
		/// Each cb_ field caches the callback delegate handed to Java, and each id_ field caches a
		/// JNI method ID; all start empty and are filled on first use.
		/// </summary>
		static Delegate cb_getMediaRate;

		static IntPtr id_getMediaRate;

		static Delegate cb_getMediaTime;

		static IntPtr id_getMediaTime;

		static Delegate cb_getSegmentDuration;

		static IntPtr id_getSegmentDuration;

		static Delegate cb_getTimeScale;

		static IntPtr id_getTimeScale;

		static Delegate GetGetMediaRateHandler ()
		{
			// The delegate is created once and reused; its Func shape (environment pointer, object
			// pointer, double result) must match the Java descriptor ()D.
			if (cb_getMediaRate == null)
				cb_getMediaRate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetMediaRate);
			return cb_getMediaRate;
		}

		static double n_GetMediaRate (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the handle belongs to the Java caller, so the wrapper must not
			// take or release it.
			global::Com.Googlecode.Mp4parser.Authoring.Edit __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Edit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MediaRate;
		}

		public virtual unsafe double MediaRate {
			[Register ("getMediaRate", "()D", "GetGetMediaRateHandler")]
			get {
				if (id_getMediaRate == IntPtr.Zero)
					id_getMediaRate = JNIEnv.GetMethodID (class_ref, "getMediaRate", "()D");
				try {

					// An exact Edit can use a virtual call. For a managed subclass, a nonvirtual
					// call on the Edit class is used, because a virtual call would let Java
					// dispatch back into the override and recurse. The method ID in that branch is
					// looked up on every call rather than cached.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod  (Handle, id_getMediaRate);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMediaRate", "()D"));
				} finally {
				}
			}
		}

		static Delegate GetGetMediaTimeHandler ()
		{
			if (cb_getMediaTime == null)
				cb_getMediaTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetMediaTime);
			return cb_getMediaTime;
		}

		static long n_GetMediaTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Edit __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Edit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MediaTime;
		}

		/// <summary>
		/// Same pattern as MediaRate, but the Java descriptor ()J returns a long.
		/// </summary>
		public virtual unsafe long MediaTime {
			[Register ("getMediaTime", "()J", "GetGetMediaTimeHandler")]
			get {
				if (id_getMediaTime == IntPtr.Zero)
					id_getMediaTime = JNIEnv.GetMethodID (class_ref, "getMediaTime", "()J");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getMediaTime);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMediaTime", "()J"));
				} finally {
				}
			}
		}

		static Delegate GetGetSegmentDurationHandler ()
		{
			if (cb_getSegmentDuration == null)
				cb_getSegmentDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetSegmentDuration);
			return cb_getSegmentDuration;
		}

		static double n_GetSegmentDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Edit __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Edit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SegmentDuration;
		}

		/// <summary>
		/// Read exactly like MediaRate, returning a double through descriptor ()D.
		/// </summary>
		public virtual unsafe double SegmentDuration {
			[Register ("getSegmentDuration", "()D", "GetGetSegmentDurationHandler")]
			get {
				if (id_getSegmentDuration == IntPtr.Zero)
					id_getSegmentDuration = JNIEnv.GetMethodID (class_ref, "getSegmentDuration", "()D");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod  (Handle, id_getSegmentDuration);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSegmentDuration", "()D"));
				} finally {
				}
			}
		}

		static Delegate GetGetTimeScaleHandler ()
		{
			if (cb_getTimeScale == null)
				cb_getTimeScale = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTimeScale);
			return cb_getTimeScale;
		}

		static long n_GetTimeScale (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Edit __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Edit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TimeScale;
		}

		/// <summary>
		/// Read exactly like MediaTime, returning a long through descriptor ()J.
		/// </summary>
		public virtual unsafe long TimeScale {
			[Register ("getTimeScale", "()J", "GetGetTimeScaleHandler")]
			get {
				if (id_getTimeScale == IntPtr.Zero)
					id_getTimeScale = JNIEnv.GetMethodID (class_ref, "getTimeScale", "()J");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getTimeScale);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeScale", "()J"));
				} finally {
				}
			}
		}

	}
}
