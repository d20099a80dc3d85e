/*
 * Binds Java AbstractFullBox so managed code can read and write a box's version and flags as int
 * properties. Each accessor resolves its Java getter or setter once into a static method ID. It
 * then picks a virtual or nonvirtual JNI call by comparing the runtime type with ThresholdType.
 */
using System;
using Android.Runtime;
using Com.Coremedia.Iso.Boxes;

namespace Com.Googlecode.Mp4parser
{
	/// <summary>
	/// Base of the boxes that carry a version and flags after their header.
	/// </summary>
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/AbstractFullBox", DoNotGenerateAcw=true)]
	public abstract partial class AbstractFullBox : global::Com.Googlecode.Mp4parser.AbstractBox, global::Com.Coremedia.Iso.Boxes.IFullBox
	{
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/googlecode/mp4parser/AbstractFullBox", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AbstractFullBox); }
		}

		protected AbstractFullBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Shared by every instance and every subclass wrapper; zero means the ID has not been
		/// looked up yet.
		/// </summary>
		static IntPtr id_getFlags;
		static IntPtr id_setFlags_I;
		public virtual unsafe int Flags {
			[Register ("getFlags", "()I", "GetGetFlagsHandler")]
			get {
				if (id_getFlags == IntPtr.Zero)
					id_getFlags = JNIEnv.GetMethodID (class_ref, "getFlags", "()I");
				// True for a wrapper whose type is exactly the binding class, such as a HandlerBox
				// wrapper, because HandlerBox overrides ThresholdType.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getFlags);
				// Only a managed subclass gets here. The ID is fetched from ThresholdClass each
				// time and called nonvirtually, so Java runs that class's getFlags instead of
				// re-entering the managed override.
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFlags", "()I"));
			}
			[Register ("setFlags", "(I)V", "GetSetFlags_IHandler")]
			set {
				// "(I)V" takes one int and returns nothing; the value is sent as a JValue.
				if (id_setFlags_I == IntPtr.Zero)
					id_setFlags_I = JNIEnv.GetMethodID (class_ref, "setFlags", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setFlags_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFlags", "(I)V"), new JValue (value));
			}
		}

		static IntPtr id_getVersion;
		static IntPtr id_setVersion_I;
		public virtual unsafe int Version {
			[Register ("getVersion", "()I", "GetGetVersionHandler")]
			get {
				if (id_getVersion == IntPtr.Zero)
					id_getVersion = JNIEnv.GetMethodID (class_ref, "getVersion", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getVersion);
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVersion", "()I"));
			}
			[Register ("setVersion", "(I)V", "GetSetVersion_IHandler")]
			set {
				if (id_setVersion_I == IntPtr.Zero)
					id_setVersion_I = JNIEnv.GetMethodID (class_ref, "setVersion", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setVersion_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVersion", "(I)V"), new JValue (value));
			}
		}
	}
}
