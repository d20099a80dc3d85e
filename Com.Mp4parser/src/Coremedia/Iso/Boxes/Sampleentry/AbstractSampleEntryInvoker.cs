/*
 * Gives a concrete managed type for Java objects whose declared type is the abstract
 * AbstractSampleEntry, so GetBox and Parse can be called on them. Each call fetches its method ID
 * once and caches it, turns object arguments into local JNI references, makes a plain virtual
 * call, and deletes those references in a finally block.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes.Sampleentry
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso.boxes.sampleentry']/class[@name='AbstractSampleEntry']"
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/sampleentry/AbstractSampleEntry", DoNotGenerateAcw=true)]
	internal class AbstractSampleEntryInvoker : AbstractSampleEntry {
		/// <summary>
		/// Wraps an existing Java handle without creating a Java object.
		/// </summary>
		public AbstractSampleEntryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Reports this invoker as the threshold type; the methods below do not compare types and
		/// always call virtually, so Java picks the override.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AbstractSampleEntryInvoker); }
		}

		static IntPtr id_getBox_Ljava_nio_channels_WritableByteChannel_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes.sampleentry']/class[@name='AbstractSampleEntry']/method[@name='getBox' and count(parameter)=1 and parameter[1][@type='java.nio.channels.WritableByteChannel']]"
		[Register ("getBox", "(Ljava/nio/channels/WritableByteChannel;)V", "GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler")]
		public override unsafe void GetBox (global::Java.Nio.Channels.IWritableByteChannel p0)
		{
			if (id_getBox_Ljava_nio_channels_WritableByteChannel_ == IntPtr.Zero)
				id_getBox_Ljava_nio_channels_WritableByteChannel_ = JNIEnv.GetMethodID (class_ref, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V");
			// Local reference to the channel, deleted below whether the Java call returns or
			// throws, so repeated calls do not fill the local reference table.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_getBox_Ljava_nio_channels_WritableByteChannel_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso.boxes.sampleentry']/class[@name='AbstractSampleEntry']/method[@name='parse' and count(parameter)=4 and parameter[1][@type='com.googlecode.mp4parser.DataSource'] and parameter[2][@type='java.nio.ByteBuffer'] and parameter[3][@type='long'] and parameter[4][@type='com.coremedia.iso.BoxParser']]"
		[Register ("parse", "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V", "GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler")]
		public override unsafe void Parse (global::Com.Googlecode.Mp4parser.DataSource p0, global::Java.Nio.ByteBuffer p1, long p2, global::Com.Coremedia.Iso.BoxParser p3)
		{
			if (id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ == IntPtr.Zero)
				id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ = JNIEnv.GetMethodID (class_ref, "parse", "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V");
			// The DataSource, ByteBuffer and BoxParser each need a local JNI reference; the long
			// p2 is passed by value in its JValue and needs none.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
			IntPtr native_p3 = JNIEnv.ToLocalJniHandle (p3);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_, new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (native_p3));
			} finally {
				// All three references are deleted even when parse throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

	}
}
