/*
 * Declares the C# view of the Java interface com/coremedia/iso/boxes/Box, so that Java box objects
 * can be used from C#. Each Register attribute pairs a member with its Java name, its JNI
 * signature and a handler on BoxInvoker in the mp4parser assembly. These strings must match the
 * Java side exactly. Parent links a box to a Container, whose Boxes list holds boxes in turn.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Java.Util;

namespace Com.Coremedia.Iso.Boxes
{
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/Box", "", "Com.Coremedia.Iso.Boxes.BoxInvoker")]
	public interface Box : global::Android.Runtime.IJavaObject, IDisposable
	{
		/// <summary>
		/// The JNI signature "()J" is a getter returning a Java long, which maps to C# long.
		/// </summary>
		long Offset {
			[global::Android.Runtime.Register ("getOffset", "()J", "GetGetOffsetHandler:Com.Coremedia.Iso.Boxes.BoxInvoker, mp4parser")]
			get;
		}

		/// <summary>
		/// The getter and the setter each carry their own Register, so Java's getParent and
		/// setParent become one C# property.
		/// </summary>
		Container Parent {
			[global::Android.Runtime.Register ("getParent", "()Lcom/coremedia/iso/boxes/Container;", "GetGetParentHandler:Com.Coremedia.Iso.Boxes.BoxInvoker, mp4parser")]
			get;
			[global::Android.Runtime.Register ("setParent", "(Lcom/coremedia/iso/boxes/Container;)V", "GetSetParent_Lcom_coremedia_iso_boxes_Container_Handler:Com.Coremedia.Iso.Boxes.BoxInvoker, mp4parser")]
			set;
		}

		long Size {
			[global::Android.Runtime.Register ("getSize", "()J", "GetGetSizeHandler:Com.Coremedia.Iso.Boxes.BoxInvoker, mp4parser")]
			get;
		}

		string Type {
			[global::Android.Runtime.Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler:Com.Coremedia.Iso.Boxes.BoxInvoker, mp4parser")]
			get;
		}

		[global::Android.Runtime.Register ("getBox", "(Ljava/nio/channels/WritableByteChannel;)V", "GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler:Com.Coremedia.Iso.Boxes.BoxInvoker, mp4parser")]
		void GetBox (global::Java.Nio.Channels.IWritableByteChannel p0);

		/// <summary>
		/// The signature lists the arguments in order (DataSource, ByteBuffer, long as J,
		/// BoxParser), so changing the C# parameters also needs this string changed.
		/// </summary>
		[global::Android.Runtime.Register ("parse", "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V", "GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler:Com.Coremedia.Iso.Boxes.BoxInvoker, mp4parser")]
		void Parse (global::Com.Googlecode.Mp4parser.DataSource p0, global::Java.Nio.ByteBuffer p1, long p2, global::Com.Coremedia.Iso.BoxParser p3);
	}
}
