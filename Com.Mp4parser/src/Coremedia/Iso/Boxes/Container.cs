/*
 * Declares the C# view of the Java interface com/coremedia/iso/boxes/Container, the type that
 * Box.Parent refers to. Boxes gives the children as a typed IList of Box. The GetBoxes overloads
 * return the non-generic System.Collections.IList, which the using alias above selects. Each call
 * reaches Java through the ContainerInvoker handler named in its Register attribute.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Coremedia.Iso.Boxes;
using Java.Lang;
using Java.Util;
using IList = System.Collections.IList;

namespace Com.Coremedia.Iso.Boxes
{
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/Container", "", "Com.Coremedia.Iso.Boxes.ContainerInvoker")]
	public interface Container : global::Android.Runtime.IJavaObject, IDisposable
	{
		/// <summary>
		/// Java's getBoxes with no arguments backs this getter. It shares its Java name with the
		/// two GetBoxes methods below, and only the JNI signature tells them apart.
		/// </summary>
		IList<global::Com.Coremedia.Iso.Boxes.Box> Boxes {
			[global::Android.Runtime.Register ("getBoxes", "()Ljava/util/List;", "GetGetBoxesHandler:Com.Coremedia.Iso.Boxes.ContainerInvoker, mp4parser")]
			get;
			[global::Android.Runtime.Register ("setBoxes", "(Ljava/util/List;)V", "GetSetBoxes_Ljava_util_List_Handler:Com.Coremedia.Iso.Boxes.ContainerInvoker, mp4parser")]
			set;
		}

		/// <summary>
		/// One overload takes a Class and the other a Class plus a boolean (Z), and these
		/// signatures pick which Java overload runs.
		/// </summary>
		[global::Android.Runtime.Register ("getBoxes", "(Ljava/lang/Class;)Ljava/util/List;", "GetGetBoxes_Ljava_lang_Class_Handler:Com.Coremedia.Iso.Boxes.ContainerInvoker, mp4parser")]
		IList GetBoxes (global::Java.Lang.Class p0);

		[global::Android.Runtime.Register ("getBoxes", "(Ljava/lang/Class;Z)Ljava/util/List;", "GetGetBoxes_Ljava_lang_Class_ZHandler:Com.Coremedia.Iso.Boxes.ContainerInvoker, mp4parser")]
		IList GetBoxes (global::Java.Lang.Class p0, bool p1);

		/// <summary>
		/// "(JJ)" means two Java long arguments, and the method returns a java.nio ByteBuffer.
		/// </summary>
		[global::Android.Runtime.Register ("getByteBuffer", "(JJ)Ljava/nio/ByteBuffer;", "GetGetByteBuffer_JJHandler:Com.Coremedia.Iso.Boxes.ContainerInvoker, mp4parser")]
		global::Java.Nio.ByteBuffer GetByteBuffer (long p0, long p1);

		[global::Android.Runtime.Register ("writeContainer", "(Ljava/nio/channels/WritableByteChannel;)V", "GetWriteContainer_Ljava_nio_channels_WritableByteChannel_Handler:Com.Coremedia.Iso.Boxes.ContainerInvoker, mp4parser")]
		void WriteContainer (global::Java.Nio.Channels.IWritableByteChannel p0);
	}
}
