/*
 * Lets managed code treat a Java AbstractContainerBox as a Box. On top of BasicContainer's
 * child-box calls, it adds header reads, the parent link, writing to a channel and parsing. Each
 * member caches a static method ID found on class_ref at first use. It then calls Java virtually
 * or nonvirtually, depending on whether the object's runtime type equals ThresholdType, which
 * derived bindings such as MovieBox override.
 */
using System;
using Android.Runtime;
using Com.Coremedia.Iso.Boxes;

namespace Com.Googlecode.Mp4parser
{
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/AbstractContainerBox", DoNotGenerateAcw=true)]
	public abstract partial class AbstractContainerBox : global::Com.Googlecode.Mp4parser.BasicContainer, global::Com.Coremedia.Iso.Boxes.Box
	{
		/// <summary>
		/// Hides BasicContainer's handle, so this class keeps its own cached reference to the Java
		/// AbstractContainerBox class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/googlecode/mp4parser/AbstractContainerBox", ref java_class_handle); }
		}

		/// <summary>
		/// Derived bindings override this, so for a MovieBox wrapper it yields the MovieBox class,
		/// not this one.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AbstractContainerBox); }
		}

		protected AbstractContainerBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Zero until Offset is first read; after that, every instance reuses the cached ID.
		/// </summary>
		static IntPtr id_getOffset;
		public virtual unsafe long Offset {
			[Register ("getOffset", "()J", "GetGetOffsetHandler")]
			get {
				if (id_getOffset == IntPtr.Zero)
					id_getOffset = JNIEnv.GetMethodID (class_ref, "getOffset", "()J");
				// Example: for a MovieBox wrapper, GetType() and ThresholdType are both MovieBox,
				// so the cached ID is used and Java picks the most derived getOffset.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod (Handle, id_getOffset);
				// Only a managed subclass reaches here. The ID is looked up on ThresholdClass on
				// each call and the call is nonvirtual, so Java runs that class's getOffset rather
				// than calling back into a managed override.
				return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOffset", "()J"));
			}
		}

		static IntPtr id_getSize;
		/// <summary>
		/// "()J" means no arguments and a Java long, which maps directly to the C# long returned.
		/// </summary>
		public virtual unsafe long Size {
			[Register ("getSize", "()J", "GetGetSizeHandler")]
			get {
				if (id_getSize == IntPtr.Zero)
					id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()J");
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod (Handle, id_getSize);
				return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSize", "()J"));
			}
		}

		static IntPtr id_getType;
		public virtual unsafe string Type {
			[Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler")]
			get {
				if (id_getType == IntPtr.Zero)
					id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Ljava/lang/String;");
				// GetString turns the returned Java String into a managed string and, with
				// TransferLocalRef, releases the local reference afterwards.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getParent;
		static IntPtr id_setParent_Lcom_coremedia_iso_boxes_Container_;
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.Container Parent {
			[Register ("getParent", "()Lcom/coremedia/iso/boxes/Container;", "GetGetParentHandler")]
			get {
				if (id_getParent == IntPtr.Zero)
					id_getParent = JNIEnv.GetMethodID (class_ref, "getParent", "()Lcom/coremedia/iso/boxes/Container;");
				// The returned object is wrapped as a Container; TransferLocalRef hands the local
				// reference over to that wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Container> (JNIEnv.CallObjectMethod (Handle, id_getParent), JniHandleOwnership.TransferLocalRef);
				return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.Container> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getParent", "()Lcom/coremedia/iso/boxes/Container;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setParent", "(Lcom/coremedia/iso/boxes/Container;)V", "GetSetParent_Lcom_coremedia_iso_boxes_Container_Handler")]
			set {
				if (id_setParent_Lcom_coremedia_iso_boxes_Container_ == IntPtr.Zero)
					id_setParent_Lcom_coremedia_iso_boxes_Container_ = JNIEnv.GetMethodID (class_ref, "setParent", "(Lcom/coremedia/iso/boxes/Container;)V");
				// The Container passes to Java through JValue as its object reference; the setter
				// has no result to convert.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setParent_Lcom_coremedia_iso_boxes_Container_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setParent", "(Lcom/coremedia/iso/boxes/Container;)V"), new JValue (value));
			}
		}

		static IntPtr id_getBox_Ljava_nio_channels_WritableByteChannel_;
		/// <summary>
		/// Despite its name, getBox takes a writable channel and returns nothing ("V"), so this
		/// call has no result to convert.
		/// </summary>
		[Register ("getBox", "(Ljava/nio/channels/WritableByteChannel;)V", "GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler")]
		public virtual unsafe void GetBox (global::Java.Nio.Channels.IWritableByteChannel p0)
		{
			if (id_getBox_Ljava_nio_channels_WritableByteChannel_ == IntPtr.Zero)
				id_getBox_Ljava_nio_channels_WritableByteChannel_ = JNIEnv.GetMethodID (class_ref, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_getBox_Ljava_nio_channels_WritableByteChannel_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V"), new JValue (p0));
		}

		static IntPtr id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
		[Register ("parse", "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V", "GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler")]
		public virtual unsafe void Parse (global::Com.Googlecode.Mp4parser.DataSource p0, global::Java.Nio.ByteBuffer p1, long p2, global::Com.Coremedia.Iso.BoxParser p3)
		{
			// Kept as one constant so the cached lookup and the nonvirtual lookup use the
			// identical signature.
			const string sig = "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V";
			if (id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ == IntPtr.Zero)
				id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ = JNIEnv.GetMethodID (class_ref, "parse", sig);
			// The four JValues must stay in the signature's order: DataSource, ByteBuffer, long,
			// then BoxParser.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", sig), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
		}
	}
}
