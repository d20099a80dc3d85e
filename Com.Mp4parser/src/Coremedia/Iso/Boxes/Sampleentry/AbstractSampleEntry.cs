/*
 * Exposes the Java AbstractSampleEntry to managed code. Each property and method looks up its Java
 * method ID once, then calls Java on the wrapped handle: a virtual call when the runtime type
 * equals ThresholdType, and a non-virtual call on ThresholdClass otherwise. The n_ methods carry
 * calls the other way, from Java into managed code: they wrap the raw JNI references and then call
 * the managed member. Each Get...Handler builds and caches the delegate for one of those n_
 * methods. Every lookup shares class_ref, which resolves the Java class on first use and then
 * caches it.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes.Sampleentry
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes.sampleentry']/class[@name='AbstractSampleEntry']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/sampleentry/AbstractSampleEntry", DoNotGenerateAcw=true)]
	public abstract partial class AbstractSampleEntry : global::Com.Googlecode.Mp4parser.AbstractContainerBox, ISampleEntry {

		/// <summary>
		/// Class cache for the abstract Java base; used by the invoker for method lookups.
		/// </summary>
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// The class is abstract, so instances come only through derived types that chain to this
		/// constructor around an existing handle.
		/// </summary>
		protected AbstractSampleEntry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Declared for a String-taking constructor; no constructor using it appears in this class.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_;
		/// <summary>
		/// Every method-ID lookup in this class goes through this property. FindClass fills
		/// java_class_handle on the first call, and later calls reuse it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/boxes/sampleentry/AbstractSampleEntry", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Because the class is abstract, GetType() is always a derived type. The virtual branches
		/// in the accessors are therefore taken only if that derived type overrides ThresholdType
		/// to return itself.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AbstractSampleEntry); }
		}

		static Delegate cb_getDataReferenceIndex;
		/// <summary>
		/// The delegate is built on the first request and kept, so later requests for this handler
		/// name get the same marshalling delegate.
		/// </summary>
		static Delegate GetGetDataReferenceIndexHandler ()
		{
			if (cb_getDataReferenceIndex == null)
				cb_getDataReferenceIndex = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDataReferenceIndex);
			return cb_getDataReferenceIndex;
		}

		/// <summary>
		/// Runs when Java calls getDataReferenceIndex on an object whose managed type overrides
		/// DataReferenceIndex; the int result goes back to Java unchanged.
		/// </summary>
		static int n_GetDataReferenceIndex (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.Boxes.Sampleentry.AbstractSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Sampleentry.AbstractSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DataReferenceIndex;
		}

		static Delegate cb_setDataReferenceIndex_I;
		static Delegate GetSetDataReferenceIndex_IHandler ()
		{
			if (cb_setDataReferenceIndex_I == null)
				cb_setDataReferenceIndex_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDataReferenceIndex_I);
			return cb_setDataReferenceIndex_I;
		}

		/// <summary>
		/// Java passes the int by value, so only the this-reference needs wrapping before the
		/// managed setter runs.
		/// </summary>
		static void n_SetDataReferenceIndex_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Coremedia.Iso.Boxes.Sampleentry.AbstractSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Sampleentry.AbstractSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DataReferenceIndex = p0;
		}

#pragma warning disable 0169
		/// <summary>
		/// Zero means not yet looked up. The getter and setter each fill their own ID on first use,
		/// and two threads racing only store the same ID twice.
		/// </summary>
		static IntPtr id_getDataReferenceIndex;
		static IntPtr id_setDataReferenceIndex_I;
		/// <summary>
		/// Data reference index of this sample entry, read through a Java int getter (JNI signature
		/// I).
		/// </summary>
		public virtual unsafe int DataReferenceIndex {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes.sampleentry']/class[@name='AbstractSampleEntry']/method[@name='getDataReferenceIndex' and count(parameter)=0]"
			[Register ("getDataReferenceIndex", "()I", "GetGetDataReferenceIndexHandler")]
			get {
				// This ID is cached from class_ref. The non-virtual branch below does not use it
				// and resolves its own ID from ThresholdClass on every call.
				if (id_getDataReferenceIndex == IntPtr.Zero)
					id_getDataReferenceIndex = JNIEnv.GetMethodID (class_ref, "getDataReferenceIndex", "()I");
				try {
					// A subclass would otherwise re-enter its own override, so for those types the
					// getter is called non-virtually on the threshold class.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getDataReferenceIndex);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDataReferenceIndex", "()I"));
				} finally {
				}
			}
			[Register ("setDataReferenceIndex", "(I)V", "GetSetDataReferenceIndex_IHandler")]
			set {
				// The value reaches Java as an int through JValue, and dispatch follows the same
				// rule as the getter.
				if (id_setDataReferenceIndex_I == IntPtr.Zero)
					id_setDataReferenceIndex_I = JNIEnv.GetMethodID (class_ref, "setDataReferenceIndex", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDataReferenceIndex_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDataReferenceIndex", "(I)V"), new JValue (value));
			}
		}
#pragma warning restore 0169

		static Delegate cb_getBox_Ljava_nio_channels_WritableByteChannel_;
#pragma warning disable 0169
		/// <summary>
		/// Used when a managed subclass implements GetBox so Java can call the override; it is
		/// registered by name in the Register attribute.
		/// </summary>
		static Delegate GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler ()
		{
			if (cb_getBox_Ljava_nio_channels_WritableByteChannel_ == null)
				cb_getBox_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetBox_Ljava_nio_channels_WritableByteChannel_);
			return cb_getBox_Ljava_nio_channels_WritableByteChannel_;
		}
#pragma warning restore 0169

		static void n_GetBox_Ljava_nio_channels_WritableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.Boxes.Sampleentry.AbstractSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Sampleentry.AbstractSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.Channels.IWritableByteChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IWritableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The channel argument is wrapped as an interface without taking ownership of the
			// caller's reference.
			__this.GetBox (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes.sampleentry']/class[@name='AbstractSampleEntry']/method[@name='getBox' and count(parameter)=1 and parameter[1][@type='java.nio.channels.WritableByteChannel']]"
		[Register ("getBox", "(Ljava/nio/channels/WritableByteChannel;)V", "GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler")]
		public override unsafe void GetBox (global::Java.Nio.Channels.IWritableByteChannel p0)
		{
			if (id_getBox_Ljava_nio_channels_WritableByteChannel_ == IntPtr.Zero)
				id_getBox_Ljava_nio_channels_WritableByteChannel_ = JNIEnv.GetMethodID (class_ref, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V");
			// The non-virtual path calls AbstractSampleEntry's Java getBox even when a managed
			// subclass overrides GetBox, so the call does not re-enter that override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_getBox_Ljava_nio_channels_WritableByteChannel_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V"), new JValue (p0));
		}
		/// <summary>
		/// Declared after its use; C# static fields are in scope throughout the class, so where the
		/// field sits does not matter.
		/// </summary>
		static IntPtr id_getBox_Ljava_nio_channels_WritableByteChannel_;

		static Delegate cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
#pragma warning disable 0169
		static Delegate GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler ()
		{
			// The delegate's parameters are the JNI env, the this-reference, three object
			// references and the long. They follow the Java parameter order, with the long (J)
			// between the ByteBuffer and the BoxParser.
			if (cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ == null)
				cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, long, IntPtr>) n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_);
			return cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Bridges Java's parse call to the managed override; the long p2 arrives by value and
		/// needs no wrapping.
		/// </summary>
		static void n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2, IntPtr native_p3)
		{
			// Every object argument is wrapped with DoNotTransfer, so the references stay owned by
			// the JNI call frame and these wrappers do not release them.
			global::Com.Coremedia.Iso.Boxes.Sampleentry.AbstractSampleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Sampleentry.AbstractSampleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.DataSource p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.DataSource> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.BoxParser p3 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.BoxParser> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.Parse (p0, p1, p2, p3);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes.sampleentry']/class[@name='AbstractSampleEntry']/method[@name='parse' and count(parameter)=4 and parameter[1][@type='com.googlecode.mp4parser.DataSource'] and parameter[2][@type='java.nio.ByteBuffer'] and parameter[3][@type='long'] and parameter[4][@type='com.coremedia.iso.BoxParser']]"
		[Register ("parse", "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V", "GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler")]
		public override unsafe void Parse (global::Com.Googlecode.Mp4parser.DataSource p0, global::Java.Nio.ByteBuffer p1, long p2, global::Com.Coremedia.Iso.BoxParser p3)
		{
			// One constant serves both the cached lookup and the per-call lookup on
			// ThresholdClass, so the two paths always use the same signature.
			const string sig = "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V";
			if (id_parse == IntPtr.Zero)
				id_parse = JNIEnv.GetMethodID (class_ref, "parse", sig);
			// The four JValue arguments follow the signature's order: data source, buffer, long,
			// then parser. Reordering them would hand Java arguments of the wrong types.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_parse, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", sig), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
		}
		/// <summary>
		/// Shared by every instance and zero until the first Parse call, which fills it before the
		/// dispatch check.
		/// </summary>
		static IntPtr id_parse;

	}
}
