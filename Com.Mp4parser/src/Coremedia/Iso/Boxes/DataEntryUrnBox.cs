/*
 * Binds a Java box exposing a content size and read-only name and location strings, plus two
 * ByteBuffer callbacks. Each getter caches its Java method ID, then calls through JNI, virtually
 * for an exact DataEntryUrnBox and nonvirtually into the bound Java class for a managed subclass.
 * Returned Java strings are copied into managed strings and their local references freed. The n_
 * methods let Java reach a managed subclass's overrides of these members.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Lang;
using Java.Nio;

namespace Com.Coremedia.Iso.Boxes
{
	[Register("com/coremedia/iso/boxes/DataEntryUrnBox", DoNotGenerateAcw = true)]
	public partial class DataEntryUrnBox : Com.Googlecode.Mp4parser.AbstractFullBox
	{
		/// <summary>
		/// Class reference for this box, filled by FindClass when class_ref is first read and
		/// reused afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		static Delegate cb_getContentSize;
		static IntPtr id_getContentSize;
		/// <summary>
		/// Name and Location have no setters, so only getter delegates and method IDs are cached
		/// for them.
		/// </summary>
		static Delegate cb_getLocation;
		static IntPtr id_getLocation;
		static Delegate cb_getName;
		static IntPtr id_getName;
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;

		protected DataEntryUrnBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register(".ctor", "()V", "")]
		public DataEntryUrnBox() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached, the constructor creates nothing more.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created from its own type so Java-side calls on the object
				// reach its overrides.
				if (GetType() != typeof(DataEntryUrnBox)) {
					SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
					return;
				}

				// The constructor ID is looked up once; setting the handle before
				// FinishCreateInstance ties the peer to this instance before the Java constructor
				// body runs.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
				SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
			} finally {
			}
		}

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass("com/coremedia/iso/boxes/DataEntryUrnBox", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType identify the bound Java class and its wrapper type for
		/// the dispatch checks below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof(DataEntryUrnBox); }
		}

		static Delegate GetGetContentSizeHandler()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Java enters here on a managed subclass; the peer lookup uses DoNotTransfer because
		/// native__this belongs to the caller.
		/// </summary>
		static long n_GetContentSize(IntPtr jnienv, IntPtr native__this)
		{
			DataEntryUrnBox __this = Java.Lang.Object.GetObject<DataEntryUrnBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		protected override long ContentSize {
			[Register("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID(class_ref, "getContentSize", "()J");
				try {
					if (GetType() == ThresholdType)
						return JNIEnv.CallLongMethod(Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate GetGetLocationHandler()
		{
			if (cb_getLocation == null)
				cb_getLocation = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetLocation);
			return cb_getLocation;
		}

		/// <summary>
		/// Copies the managed Location value into a new Java string handed back to the Java caller.
		/// </summary>
		static IntPtr n_GetLocation(IntPtr jnienv, IntPtr native__this)
		{
			DataEntryUrnBox __this = Java.Lang.Object.GetObject<DataEntryUrnBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString(__this.Location);
		}

		public virtual string Location {
			[Register("getLocation", "()Ljava/lang/String;", "GetGetLocationHandler")]
			get {
				if (id_getLocation == IntPtr.Zero)
					id_getLocation = JNIEnv.GetMethodID(class_ref, "getLocation", "()Ljava/lang/String;");
				try {
					// TransferLocalRef makes GetString free the returned reference after copying
					// it; a subclass instead gets a nonvirtual call so its own override is not
					// re-entered.
					if (GetType() == ThresholdType)
						return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getLocation), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getLocation", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetNameHandler()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Same as n_GetLocation for Name: the managed string is copied into a fresh Java string
		/// for the caller.
		/// </summary>
		static IntPtr n_GetName(IntPtr jnienv, IntPtr native__this)
		{
			DataEntryUrnBox __this = Java.Lang.Object.GetObject<DataEntryUrnBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString(__this.Name);
		}

		public virtual string Name {
			[Register("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID(class_ref, "getName", "()Ljava/lang/String;");
				try {
					// Mirrors the Location getter: the method ID is cached for the exact type and
					// looked up on each call on the nonvirtual path.
					if (GetType() == ThresholdType)
						return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getName), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// The buffer from Java is wrapped without taking over its reference and passed to the
		/// managed _parseDetails.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DataEntryUrnBox __this = Java.Lang.Object.GetObject<DataEntryUrnBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ByteBuffer p0 = Java.Lang.Object.GetObject<ByteBuffer>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails(p0);
		}

		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Forwards Java's getContent to the managed peer, wrapping the buffer with the same
		/// ownership rule.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DataEntryUrnBox __this = Java.Lang.Object.GetObject<DataEntryUrnBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ByteBuffer p0 = Java.Lang.Object.GetObject<ByteBuffer>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent(p0);
		}
	}
}
