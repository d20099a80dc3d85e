/*
 * Exposes the Java SampleToChunkBox class and its nested Entry class to managed code through JNI.
 * Each member looks up a JNI method ID on first use and keeps it in a static field. It then either
 * calls the Java method virtually or, when the runtime type is a managed subclass, calls this
 * class's Java implementation nonvirtually. The static n_* methods carry calls the other way: Java
 * reaches them through the delegates returned by the Get*Handler methods, and they find the
 * managed object for the Java reference and forward to its virtual member. Entries is converted
 * between a managed IList and a Java list on every access, and each Entry keeps its three long
 * values on the Java side.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleToChunkBox']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/SampleToChunkBox", DoNotGenerateAcw=true)]
	public partial class SampleToChunkBox : global::Com.Googlecode.Mp4parser.AbstractFullBox {

		/// <summary>
		/// Hides the inherited field of the same name so this class caches its own Java class
		/// reference; class_ref fills it through FindClass on first use and reuses it afterwards.
		/// </summary>
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer tells the wrapper
		/// whether it takes over the given reference.
		/// </summary>
		protected SampleToChunkBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// JNI ID of the Java no-argument constructor, looked up only when this exact type is
		/// constructed directly.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleToChunkBox']/constructor[@name='SampleToChunkBox' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SampleToChunkBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means this wrapper is already bound to a Java object, so no second
			// Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass the Java object is created from the subclass's own
				// registered Java type, so Java calls can reach its overrides; the cached id_ctor
				// belongs to this class alone and is not used on this path.
				if (GetType () != typeof (SampleToChunkBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Zero means the constructor ID has not been fetched yet; after the first lookup
				// every direct construction reuses it.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// The handle is stored between the allocation and the Java constructor call, so
				// callbacks made while the Java constructor runs can map back to this wrapper.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Read on every JNI call in this class; the lookup cost is paid once because
		/// java_class_handle keeps the result.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/SampleToChunkBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together choose the call style: members compare
		/// GetType() with ThresholdType, and for a subclass they call the method defined on
		/// ThresholdClass nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SampleToChunkBox); }
		}

		/// <summary>
		/// Kept in a static field so the delegate stays referenced for as long as Java may call it,
		/// and is built only once.
		/// </summary>
		static Delegate cb_getContentSize;
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Entry point from Java: native__this is wrapped with DoNotTransfer because the reference
		/// belongs to the JNI call, and the result comes from the managed ContentSize, which may be
		/// an override.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SampleToChunkBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}

#pragma warning disable 0169
		static IntPtr id_getContentSize;
		protected override long ContentSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleToChunkBox']/method[@name='getContentSize' and count(parameter)=0]"
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {
					// Same type: a plain virtual call, so Java dispatches to any Java override.
					// Subclass: a nonvirtual call to this class's Java method, so a managed
					// override that calls base does not loop back into itself through Java; the
					// nonvirtual ID is looked up again on each call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to getEntries, created on first request and then reused.
		/// </summary>
		static Delegate cb_getEntries;
		static Delegate GetGetEntriesHandler ()
		{
			if (cb_getEntries == null)
				cb_getEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEntries);
			return cb_getEntries;
		}

		/// <summary>
		/// Turns the managed Entries into a new local reference to a Java list, which Java receives
		/// as the result of getEntries.
		/// </summary>
		static IntPtr n_GetEntries (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.SampleToChunkBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry>.ToLocalJniHandle (__this.Entries);
		}

		static Delegate cb_setEntries_Ljava_util_List_;
		static Delegate GetSetEntries_Ljava_util_List_Handler ()
		{
			if (cb_setEntries_Ljava_util_List_ == null)
				cb_setEntries_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEntries_Ljava_util_List_);
			return cb_setEntries_Ljava_util_List_;
		}

		static void n_SetEntries_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.SampleToChunkBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java list is wrapped without taking ownership because the argument
			// reference still belongs to the JNI call.
			global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry> p0 = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Entries = p0;
		}

#pragma warning disable 0169
		static IntPtr id_getEntries;
		static IntPtr id_setEntries_Ljava_util_List_;
		/// <summary>
		/// Each get returns a new managed wrapper around the list Java hands back; TransferLocalRef
		/// gives that wrapper the returned local reference.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry> Entries {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleToChunkBox']/method[@name='getEntries' and count(parameter)=0]"
			[Register ("getEntries", "()Ljava/util/List;", "GetGetEntriesHandler")]
			get {
				if (id_getEntries == IntPtr.Zero)
					id_getEntries = JNIEnv.GetMethodID (class_ref, "getEntries", "()Ljava/util/List;");
				try {
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getEntries), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setEntries", "(Ljava/util/List;)V", "GetSetEntriesHandler")]
			set {
				if (id_setEntries_Ljava_util_List_ == IntPtr.Zero)
					id_setEntries_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setEntries", "(Ljava/util/List;)V");
				// The managed list has to become a Java list handle first, since the Java setter
				// accepts only a java.util.List.
				IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry>.ToLocalJniHandle (value);
				// Same dispatch rule as the getter: virtual for this exact type, nonvirtual
				// through ThresholdClass for a subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setEntries_Ljava_util_List_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEntries", "(Ljava/util/List;)V"), new JValue (native_value));
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate through which Java reaches the managed _parseDetails, created on first request.
		/// </summary>
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Both the box and the ByteBuffer are wrapped without ownership before forwarding, because
		/// both references belong to Java's call.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.SampleToChunkBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}

		static Delegate cb_blowup_I;
		static Delegate GetBlowup_IHandler ()
		{
			if (cb_blowup_I == null)
				cb_blowup_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Blowup_I);
			return cb_blowup_I;
		}

		/// <summary>
		/// Builds a new Java long array from the managed result, so Java receives the value
		/// returned by the managed Blowup.
		/// </summary>
		static IntPtr n_Blowup_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.SampleToChunkBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.Blowup (p0));
		}

		/// <summary>
		/// Calls Java blowup(int) and converts the returned Java long array into a managed long[];
		/// TransferLocalRef lets GetArray take over and release the local array reference.
		/// </summary>
		[Register ("blowup", "(I)[J", "GetBlowup_IHandler")]
		public virtual unsafe long[] Blowup (int p0)
		{
			if (id_blowup_I == IntPtr.Zero)
				id_blowup_I = JNIEnv.GetMethodID (class_ref, "blowup", "(I)[J");
			// Without a subclass the call is virtual; otherwise it goes nonvirtually to this
			// class's Java blowup.
			if (GetType () == ThresholdType)
				return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_blowup_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof (long));
			return (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "blowup", "(I)[J"), new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof (long));
		}

		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Entry point for Java calls to getContent: the ByteBuffer is wrapped without ownership
		/// and handed to the managed GetContent.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.SampleToChunkBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}
#pragma warning disable 0169
		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		/// <summary>
		/// Set on the first Blowup call and reused afterwards.
		/// </summary>
		static IntPtr id_blowup_I;
		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
#pragma warning restore 0169

		// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleToChunkBox.Entry']"
		[global::Android.Runtime.Register ("com/coremedia/iso/boxes/SampleToChunkBox$Entry", DoNotGenerateAcw=true)]
		public partial class Entry : global::Java.Lang.Object {

			/// <summary>
			/// Hides the inherited field of the same name so Entry keeps its own Java class
			/// reference, separate from the outer class's.
			/// </summary>
			internal static new IntPtr java_class_handle;

			/// <summary>
			/// Wraps an existing Java Entry; no Java object is created here.
			/// </summary>
			protected Entry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor_JJJ;

			/// <summary>
			/// Looks up the nested Java class by its binary name, in which $ separates Entry from
			/// SampleToChunkBox.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/coremedia/iso/boxes/SampleToChunkBox$Entry", ref java_class_handle);
				}
			}

			/// <summary>
			/// Gives Entry the same choice between virtual and nonvirtual calls as the outer class,
			/// keyed on Entry itself.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Entry); }
			}

			/// <summary>
			/// Delegate for Java calls to getFirstChunk, built once on first request.
			/// </summary>
			static Delegate cb_getFirstChunk;
			static Delegate GetGetFirstChunkHandler ()
			{
				if (cb_getFirstChunk == null)
					cb_getFirstChunk = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetFirstChunk);
				return cb_getFirstChunk;
			}

			/// <summary>
			/// Java-to-managed bridge for getFirstChunk; the value returned may come from a managed
			/// override of FirstChunk.
			/// </summary>
			static long n_GetFirstChunk (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.FirstChunk;
			}

			static Delegate cb_setFirstChunk_J;
			static Delegate GetSetFirstChunk_JHandler ()
			{
				if (cb_setFirstChunk_J == null)
					cb_setFirstChunk_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetFirstChunk_J);
				return cb_setFirstChunk_J;
			}

			/// <summary>
			/// Passes a value that Java sets into the managed FirstChunk, so a managed override of
			/// the setter sees it.
			/// </summary>
			static void n_SetFirstChunk_J (IntPtr jnienv, IntPtr native__this, long p0)
			{
				global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.FirstChunk = p0;
			}

#pragma warning disable 0169
			static IntPtr id_getFirstChunk;
			static IntPtr id_setFirstChunk_J;
			/// <summary>
			/// No managed field backs this value: every read and write crosses JNI to the Java
			/// object.
			/// </summary>
			public virtual unsafe long FirstChunk {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleToChunkBox.Entry']/method[@name='getFirstChunk' and count(parameter)=0]"
				[Register ("getFirstChunk", "()J", "GetGetFirstChunkHandler")]
				get {
					if (id_getFirstChunk == IntPtr.Zero)
						id_getFirstChunk = JNIEnv.GetMethodID (class_ref, "getFirstChunk", "()J");
					try {
						if (GetType () == ThresholdType)
							return JNIEnv.CallLongMethod (Handle, id_getFirstChunk);
						else
							return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFirstChunk", "()J"));
					} finally {
					}
				}
				[Register ("setFirstChunk", "(J)V", "GetSetFirstChunkHandler")]
				set {
					if (id_setFirstChunk_J == IntPtr.Zero)
						id_setFirstChunk_J = JNIEnv.GetMethodID (class_ref, "setFirstChunk", "(J)V");
					// The long is passed as a Java long through JValue; for a subclass the write
					// goes nonvirtually to this class's Java setter.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setFirstChunk_J, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFirstChunk", "(J)V"), new JValue (value));
				}
			}
#pragma warning restore 0169

			static Delegate cb_getSampleDescriptionIndex;
			static Delegate GetGetSampleDescriptionIndexHandler ()
			{
				if (cb_getSampleDescriptionIndex == null)
					cb_getSampleDescriptionIndex = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSampleDescriptionIndex);
				return cb_getSampleDescriptionIndex;
			}

			/// <summary>
			/// Java-to-managed bridge for getSampleDescriptionIndex, forwarding to the possibly
			/// overridden managed property.
			/// </summary>
			static long n_GetSampleDescriptionIndex (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SampleDescriptionIndex;
			}

			static Delegate cb_setSampleDescriptionIndex_J;
			static Delegate GetSetSampleDescriptionIndex_JHandler ()
			{
				if (cb_setSampleDescriptionIndex_J == null)
					cb_setSampleDescriptionIndex_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetSampleDescriptionIndex_J);
				return cb_setSampleDescriptionIndex_J;
			}

			/// <summary>
			/// Passes a value that Java sets into the managed SampleDescriptionIndex.
			/// </summary>
			static void n_SetSampleDescriptionIndex_J (IntPtr jnienv, IntPtr native__this, long p0)
			{
				global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SampleDescriptionIndex = p0;
			}

#pragma warning disable 0169
			static IntPtr id_getSampleDescriptionIndex;
			static IntPtr id_setSampleDescriptionIndex_J;
			/// <summary>
			/// Stored on the Java side like FirstChunk; each access calls getSampleDescriptionIndex
			/// or setSampleDescriptionIndex.
			/// </summary>
			public virtual unsafe long SampleDescriptionIndex {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleToChunkBox.Entry']/method[@name='getSampleDescriptionIndex' and count(parameter)=0]"
				[Register ("getSampleDescriptionIndex", "()J", "GetGetSampleDescriptionIndexHandler")]
				get {
					if (id_getSampleDescriptionIndex == IntPtr.Zero)
						id_getSampleDescriptionIndex = JNIEnv.GetMethodID (class_ref, "getSampleDescriptionIndex", "()J");
					try {
						if (GetType () == ThresholdType)
							return JNIEnv.CallLongMethod (Handle, id_getSampleDescriptionIndex);
						else
							return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleDescriptionIndex", "()J"));
					} finally {
					}
				}
				[Register ("setSampleDescriptionIndex", "(J)V", "GetSetSampleDescriptionIndexHandler")]
				set {
					if (id_setSampleDescriptionIndex_J == IntPtr.Zero)
						id_setSampleDescriptionIndex_J = JNIEnv.GetMethodID (class_ref, "setSampleDescriptionIndex", "(J)V");
					// Virtual call for this exact type, nonvirtual through ThresholdClass for a
					// subclass.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setSampleDescriptionIndex_J, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSampleDescriptionIndex", "(J)V"), new JValue (value));
				}
			}
#pragma warning restore 0169

			static Delegate cb_getSamplesPerChunk;
			static Delegate GetGetSamplesPerChunkHandler ()
			{
				if (cb_getSamplesPerChunk == null)
					cb_getSamplesPerChunk = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSamplesPerChunk);
				return cb_getSamplesPerChunk;
			}

			/// <summary>
			/// Java-to-managed bridge for getSamplesPerChunk.
			/// </summary>
			static long n_GetSamplesPerChunk (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SamplesPerChunk;
			}

			static Delegate cb_setSamplesPerChunk_J;
			static Delegate GetSetSamplesPerChunk_JHandler ()
			{
				if (cb_setSamplesPerChunk_J == null)
					cb_setSamplesPerChunk_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetSamplesPerChunk_J);
				return cb_setSamplesPerChunk_J;
			}

			/// <summary>
			/// Passes a value that Java sets into the managed SamplesPerChunk.
			/// </summary>
			static void n_SetSamplesPerChunk_J (IntPtr jnienv, IntPtr native__this, long p0)
			{
				global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.SampleToChunkBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SamplesPerChunk = p0;
			}

#pragma warning disable 0169
			static IntPtr id_getSamplesPerChunk;
			static IntPtr id_setSamplesPerChunk_J;
			/// <summary>
			/// A long kept in the Java Entry; reads and writes go through getSamplesPerChunk and
			/// setSamplesPerChunk.
			/// </summary>
			public virtual unsafe long SamplesPerChunk {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes']/class[@name='SampleToChunkBox.Entry']/method[@name='getSamplesPerChunk' and count(parameter)=0]"
				[Register ("getSamplesPerChunk", "()J", "GetGetSamplesPerChunkHandler")]
				get {
					if (id_getSamplesPerChunk == IntPtr.Zero)
						id_getSamplesPerChunk = JNIEnv.GetMethodID (class_ref, "getSamplesPerChunk", "()J");
					try {
						if (GetType () == ThresholdType)
							return JNIEnv.CallLongMethod (Handle, id_getSamplesPerChunk);
						else
							return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamplesPerChunk", "()J"));
					} finally {
					}
				}
				[Register ("setSamplesPerChunk", "(J)V", "GetSetSamplesPerChunkHandler")]
				set {
					if (id_setSamplesPerChunk_J == IntPtr.Zero)
						id_setSamplesPerChunk_J = JNIEnv.GetMethodID (class_ref, "setSamplesPerChunk", "(J)V");
					// Same dispatch rule as the other Entry setters.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setSamplesPerChunk_J, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSamplesPerChunk", "(J)V"), new JValue (value));
				}
			}
#pragma warning restore 0169
		}
	}
}
