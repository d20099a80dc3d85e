using System;
using Android.Runtime;
using Java.Lang;
using Java.Nio;

namespace Com.Coremedia.Iso.Boxes
{
	[Register("com/coremedia/iso/boxes/DataEntryUrlBox", DoNotGenerateAcw = true)]
	public partial class DataEntryUrlBox : Com.Googlecode.Mp4parser.AbstractFullBox
	{
		/// <summary>
		/// Each bound class keeps its own class reference, filled on the first read of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		static Delegate cb_getContentSize;
		static IntPtr id_getContentSize;
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;

		protected DataEntryUrlBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register(".ctor", "()V", "")]
		public DataEntryUrlBox() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means a Java peer exists, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass gets a Java object of its own type, so Java can route
				// overridden calls back to it.
				if (GetType() != typeof(DataEntryUrlBox)) {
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
			get { return JNIEnv.FindClass("com/coremedia/iso/boxes/DataEntryUrlBox", ref java_class_handle); }
		}

		/// <summary>
		/// Compared with GetType() in ContentSize to pick virtual dispatch for an exact
		/// DataEntryUrlBox and nonvirtual dispatch for subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof(DataEntryUrlBox); }
		}

		static Delegate GetGetContentSizeHandler()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Called by Java on a managed subclass; the peer is looked up without taking ownership of
		/// native__this, and the long result returns unchanged.
		/// </summary>
		static long n_GetContentSize(IntPtr jnienv, IntPtr native__this)
		{
			DataEntryUrlBox __this = Java.Lang.Object.GetObject<DataEntryUrlBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

		protected override long ContentSize {
			[Register("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID(class_ref, "getContentSize", "()J");
				try {
					// The nonvirtual branch keeps a subclass's override from being re-entered
					// through Java.
					if (GetType() == ThresholdType)
						return JNIEnv.CallLongMethod(Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getContentSize", "()J"));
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
		/// The ByteBuffer wrapper is built with DoNotTransfer, so the Java caller keeps its
		/// reference after _parseDetails returns.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DataEntryUrlBox __this = Java.Lang.Object.GetObject<DataEntryUrlBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
		/// Forwards Java's getContent to the managed peer with the same buffer ownership rule as
		/// n__parseDetails.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DataEntryUrlBox __this = Java.Lang.Object.GetObject<DataEntryUrlBox>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ByteBuffer p0 = Java.Lang.Object.GetObject<ByteBuffer>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent(p0);
		}
	}
}
