/*
 * Wraps a Java BasicContainer, the base that holds a list of child boxes and that
 * AbstractContainerBox builds on. Managed code can read or replace the whole child list, query
 * children by Java class (optionally with a boolean), fetch a ByteBuffer for two long arguments,
 * write the container to a channel and close it. Every call caches its method ID on first use
 * against class_ref, then chooses a virtual or nonvirtual JNI call from the runtime type. Managed
 * wrappers take over returned Java references, and the local reference made for setBoxes is freed
 * after the call.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Coremedia.Iso.Boxes;
using IList = System.Collections.IList;

namespace Com.Googlecode.Mp4parser
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser']/class[@name='BasicContainer']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/BasicContainer", DoNotGenerateAcw=true)]
	public partial class BasicContainer : global::Java.Lang.Object, global::Com.Coremedia.Iso.Boxes.Container, global::Java.IO.ICloseable
	{
		/// <summary>
		/// Starts at zero; class_ref fills it on first use, and every later call reuses the cached
		/// class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/googlecode/mp4parser/BasicContainer", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Subclasses such as AbstractContainerBox override this and ThresholdClass, so the GetType
		/// checks below compare against the most derived binding.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BasicContainer); }
		}

		protected BasicContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The getter and setter have separate IDs; both stay zero until their first use.
		/// </summary>
		static IntPtr id_getBoxes;
		static IntPtr id_setBoxes_Ljava_util_List_;
		public virtual unsafe IList<global::Com.Coremedia.Iso.Boxes.Box> Boxes {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser']/class[@name='BasicContainer']/method[@name='getBoxes' and count(parameter)=0]"
			[Register ("getBoxes", "()Ljava/util/List;", "GetGetBoxesHandler")]
			get {
				if (id_getBoxes == IntPtr.Zero)
					id_getBoxes = JNIEnv.GetMethodID (class_ref, "getBoxes", "()Ljava/util/List;");
				// The Java List is wrapped as a JavaList of Box, which takes over the returned
				// local reference.
				if (GetType () == ThresholdType)
					return JavaList<global::Com.Coremedia.Iso.Boxes.Box>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getBoxes), JniHandleOwnership.TransferLocalRef);
				// Only a managed subclass reaches here; the nonvirtual call makes Java run
				// ThresholdClass's getBoxes instead of dispatching back into that subclass.
				return JavaList<global::Com.Coremedia.Iso.Boxes.Box>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoxes", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser']/class[@name='BasicContainer']/method[@name='setBoxes' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.coremedia.iso.boxes.Box&gt;']]"
			[Register ("setBoxes", "(Ljava/util/List;)V", "GetSetBoxes_Ljava_util_List_Handler")]
			set {
				if (id_setBoxes_Ljava_util_List_ == IntPtr.Zero)
					id_setBoxes_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setBoxes", "(Ljava/util/List;)V");
				// The managed list must become a Java List before the call, since JNI can only
				// pass Java references.
				IntPtr native_value = JavaList<global::Com.Coremedia.Iso.Boxes.Box>.ToLocalJniHandle (value);
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setBoxes_Ljava_util_List_, new JValue (native_value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBoxes", "(Ljava/util/List;)V"), new JValue (native_value));
				} finally {
					// Frees the local reference in finally, so it is released even when the Java
					// call throws; JNI keeps only a limited number of local references per frame.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// This field is separate from id_getBoxes because the overloads differ in signature, and a
		/// method ID belongs to one exact signature.
		/// </summary>
		static IntPtr id_getBoxes_Ljava_lang_Class_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser']/class[@name='BasicContainer']/method[@name='getBoxes' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("getBoxes", "(Ljava/lang/Class;)Ljava/util/List;", "GetGetBoxes_Ljava_lang_Class_Handler")]
		public virtual unsafe IList GetBoxes (global::Java.Lang.Class p0)
		{
			if (id_getBoxes_Ljava_lang_Class_ == IntPtr.Zero)
				id_getBoxes_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "getBoxes", "(Ljava/lang/Class;)Ljava/util/List;");
			// Results are untyped: IList here is the System.Collections.IList alias, so callers
			// cast each element themselves.
			if (GetType () == ThresholdType)
				return JavaList.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getBoxes_Ljava_lang_Class_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return JavaList.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoxes", "(Ljava/lang/Class;)Ljava/util/List;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Z in the signature stands for the boolean p1, which JValue passes across as a Java
		/// boolean.
		/// </summary>
		static IntPtr id_getBoxes_Ljava_lang_Class_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser']/class[@name='BasicContainer']/method[@name='getBoxes' and count(parameter)=2 and parameter[1][@type='java.lang.Class&lt;T&gt;'] and parameter[2][@type='boolean']]"
		[Register ("getBoxes", "(Ljava/lang/Class;Z)Ljava/util/List;", "GetGetBoxes_Ljava_lang_Class_ZHandler")]
		public virtual unsafe IList GetBoxes (global::Java.Lang.Class p0, bool p1)
		{
			if (id_getBoxes_Ljava_lang_Class_Z == IntPtr.Zero)
				id_getBoxes_Ljava_lang_Class_Z = JNIEnv.GetMethodID (class_ref, "getBoxes", "(Ljava/lang/Class;Z)Ljava/util/List;");
			if (GetType () == ThresholdType)
				return JavaList.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getBoxes_Ljava_lang_Class_Z, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			return JavaList.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoxes", "(Ljava/lang/Class;Z)Ljava/util/List;"), new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// "(JJ)" marks two Java long arguments, passed in order p0 then p1.
		/// </summary>
		static IntPtr id_getByteBuffer_JJ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser']/class[@name='BasicContainer']/method[@name='getByteBuffer' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("getByteBuffer", "(JJ)Ljava/nio/ByteBuffer;", "GetGetByteBuffer_JJHandler")]
		public virtual unsafe global::Java.Nio.ByteBuffer GetByteBuffer (long p0, long p1)
		{
			if (id_getByteBuffer_JJ == IntPtr.Zero)
				id_getByteBuffer_JJ = JNIEnv.GetMethodID (class_ref, "getByteBuffer", "(JJ)Ljava/nio/ByteBuffer;");
			// The ByteBuffer comes back as a local reference that GetObject wraps and takes over.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallObjectMethod (Handle, id_getByteBuffer_JJ, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getByteBuffer", "(JJ)Ljava/nio/ByteBuffer;"), new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Sends the channel to Java writeContainer; the call returns nothing ("V"), so there is no
		/// result to convert.
		/// </summary>
		static IntPtr id_writeContainer_Ljava_nio_channels_WritableByteChannel_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser']/class[@name='BasicContainer']/method[@name='writeContainer' and count(parameter)=1 and parameter[1][@type='java.nio.channels.WritableByteChannel']]"
		[Register ("writeContainer", "(Ljava/nio/channels/WritableByteChannel;)V", "GetWriteContainer_Ljava_nio_channels_WritableByteChannel_Handler")]
		public virtual unsafe void WriteContainer (global::Java.Nio.Channels.IWritableByteChannel p0)
		{
			if (id_writeContainer_Ljava_nio_channels_WritableByteChannel_ == IntPtr.Zero)
				id_writeContainer_Ljava_nio_channels_WritableByteChannel_ = JNIEnv.GetMethodID (class_ref, "writeContainer", "(Ljava/nio/channels/WritableByteChannel;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_writeContainer_Ljava_nio_channels_WritableByteChannel_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeContainer", "(Ljava/nio/channels/WritableByteChannel;)V"), new JValue (p0));
		}

		/// <summary>
		/// Close binds java.io.Closeable's close, which is why BasicContainer also implements
		/// ICloseable.
		/// </summary>
		static IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser']/class[@name='BasicContainer']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			// Closing follows the same dispatch rule: virtual for a plain wrapper, nonvirtual on
			// ThresholdClass for a managed subclass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_close);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
		}
	}
}
