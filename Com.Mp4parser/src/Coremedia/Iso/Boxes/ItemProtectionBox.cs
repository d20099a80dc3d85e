/*
 * Lets managed code read and write a Java box's flags and version and fetch its item protection
 * scheme box. Each call goes through JNI to the Java peer held in Handle. The class reference and
 * method IDs are looked up once and kept in static fields that every instance shares. Each member
 * makes a virtual call when the object is exactly this type and a nonvirtual call into this
 * class's Java method when it is a managed subclass. The static n_ methods run the other way: Java
 * calls them through the delegates built by the Get...Handler methods, and they forward to the
 * managed properties, which may be overridden.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes
{
	[Register ("com/coremedia/iso/boxes/ItemProtectionBox", DoNotGenerateAcw = true)]
	public class ItemProtectionBox : Com.Googlecode.Mp4parser.AbstractContainerBox, IFullBox, Box, IJavaObject, IDisposable
	{
		/// <summary>
		/// Filled by JNIEnv.FindClass on the first read of class_ref and reused on every later
		/// read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Method IDs start at IntPtr.Zero and are resolved on first use, then reused by all
		/// instances.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Callback delegates are built at most once, by their Get...Handler method, when the
		/// runtime binds a Java override to managed code.
		/// </summary>
		static Delegate cb_getFlags;
		static Delegate cb_setFlags_I;
		static IntPtr id_getFlags;
		static IntPtr id_setFlags_I;
		static Delegate cb_getItemProtectionScheme;
		static IntPtr id_getItemProtectionScheme;
		static Delegate cb_getVersion;
		static Delegate cb_setVersion_I;
		static IntPtr id_getVersion;
		static IntPtr id_setVersion_I;

		/// <summary>
		/// Wraps an existing Java object; transfer decides whether this wrapper takes over the
		/// passed reference.
		/// </summary>
		protected ItemProtectionBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public ItemProtectionBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a Java peer is already attached, a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own generated class so that
				// Java-side calls reach its overrides, so creation goes by the runtime type
				// instead of the bound constructor.
				if (GetType () != typeof (ItemProtectionBox)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
					return;
				}

				// For this exact type the no-argument Java constructor is used, and its ID is
				// cached after the first lookup.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
			} finally {
			}
		}

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/coremedia/iso/boxes/ItemProtectionBox", ref java_class_handle); }
		}

		/// <summary>
		/// The member wrappers compare GetType() with ThresholdType to detect a managed subclass,
		/// and they use ThresholdClass as the target of the nonvirtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (ItemProtectionBox); }
		}

		static Delegate GetGetFlagsHandler ()
		{
			// The runtime asks for this delegate when a Java class must call back into a managed
			// override of getFlags.
			if (cb_getFlags == null)
				cb_getFlags = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetFlags));
			return cb_getFlags;
		}

		static int n_GetFlags (IntPtr jnienv, IntPtr native__this)
		{
			// The Java caller owns native__this, so DoNotTransfer finds the managed wrapper
			// without taking over that reference.
			ItemProtectionBox __this = Java.Lang.Object.GetObject<ItemProtectionBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Flags;
		}

		static Delegate GetSetFlags_IHandler ()
		{
			if (cb_setFlags_I == null)
				cb_setFlags_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetFlags_I));
			return cb_setFlags_I;
		}

		static void n_SetFlags_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			ItemProtectionBox __this = Java.Lang.Object.GetObject<ItemProtectionBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Flags = p0;
		}

		public virtual int Flags {
			[Register ("getFlags", "()I", "GetGetFlagsHandler")]
			get {
				if (id_getFlags == IntPtr.Zero)
					id_getFlags = JNIEnv.GetMethodID (class_ref, "getFlags", "()I");
				try {
					// A subclass gets a nonvirtual call to this class's Java getFlags. If the call
					// were virtual, an override calling base.Flags would be routed by Java back
					// through n_GetFlags into itself and recurse.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getFlags);
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFlags", "()I"));
				} finally {
				}
			}
			[Register ("setFlags", "(I)V", "GetSetFlags_IHandler")]
			set {
				if (id_setFlags_I == IntPtr.Zero)
					id_setFlags_I = JNIEnv.GetMethodID (class_ref, "setFlags", "(I)V");
				// Same split as the getter; the value goes to Java as a JNI int, unchanged.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setFlags_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFlags", "(I)V"), new JValue (value));
			}
		}

		static Delegate GetGetItemProtectionSchemeHandler ()
		{
			if (cb_getItemProtectionScheme == null)
				cb_getItemProtectionScheme = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetItemProtectionScheme));
			return cb_getItemProtectionScheme;
		}

		static IntPtr n_GetItemProtectionScheme (IntPtr jnienv, IntPtr native__this)
		{
			ItemProtectionBox __this = Java.Lang.Object.GetObject<ItemProtectionBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java expects an object reference back, so the scheme box's Java object is returned
			// as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.ItemProtectionScheme);
		}

		public virtual SchemeInformationBox ItemProtectionScheme {
			[Register ("getItemProtectionScheme", "()Lcom/coremedia/iso/boxes/SchemeInformationBox;", "GetGetItemProtectionSchemeHandler")]
			get {
				if (id_getItemProtectionScheme == IntPtr.Zero)
					id_getItemProtectionScheme = JNIEnv.GetMethodID (class_ref, "getItemProtectionScheme", "()Lcom/coremedia/iso/boxes/SchemeInformationBox;");
				try {
					// TransferLocalRef hands the returned local reference to the wrapper, and
					// GetObject finds or creates the managed SchemeInformationBox for it.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<SchemeInformationBox> (JNIEnv.CallObjectMethod (Handle, id_getItemProtectionScheme), JniHandleOwnership.TransferLocalRef);
					return Java.Lang.Object.GetObject<SchemeInformationBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getItemProtectionScheme", "()Lcom/coremedia/iso/boxes/SchemeInformationBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetVersionHandler ()
		{
			if (cb_getVersion == null)
				cb_getVersion = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetVersion));
			return cb_getVersion;
		}

		static int n_GetVersion (IntPtr jnienv, IntPtr native__this)
		{
			ItemProtectionBox __this = Java.Lang.Object.GetObject<ItemProtectionBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Version;
		}

		static Delegate GetSetVersion_IHandler ()
		{
			if (cb_setVersion_I == null)
				cb_setVersion_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetVersion_I));
			return cb_setVersion_I;
		}

		static void n_SetVersion_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Reached when Java calls setVersion on a subclass peer; the int goes straight to the
			// managed setter, which may be an override.
			ItemProtectionBox __this = Java.Lang.Object.GetObject<ItemProtectionBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Version = p0;
		}

		public virtual int Version {
			[Register ("getVersion", "()I", "GetGetVersionHandler")]
			get {
				if (id_getVersion == IntPtr.Zero)
					id_getVersion = JNIEnv.GetMethodID (class_ref, "getVersion", "()I");
				try {
					// Virtual call for this exact type, nonvirtual call for a subclass, so base
					// calls from an override do not loop back into it.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getVersion);
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVersion", "()I"));
				} finally {
				}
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
