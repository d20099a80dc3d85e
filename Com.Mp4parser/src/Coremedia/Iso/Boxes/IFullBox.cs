/*
 * Declares the C# view of the Java interface com/coremedia/iso/boxes/FullBox, a Box with an added
 * read-write int Version and int Flags. Because it extends Box, an implementer must also supply
 * every Box member.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Java.Util;

namespace Com.Coremedia.Iso.Boxes
{
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/FullBox", "", "Com.Coremedia.Iso.Boxes.IFullBoxInvoker")]
	public interface IFullBox : global::Com.Coremedia.Iso.Boxes.Box, global::Android.Runtime.IJavaObject, IDisposable
	{

		int Flags {
			[Register("getFlags", "()I", "GetGetFlagsHandler:Com.Coremedia.Iso.Boxes.IFullBoxInvoker, mp4parser")]
			get;
			// "(I)V" is a setter that takes a Java int and returns void.
			[Register("setFlags", "(I)V", "GetSetFlags_IHandler:Com.Coremedia.Iso.Boxes.IFullBoxInvoker, mp4parser")]
			set;
		}

		int Version {
			[Register("getVersion", "()I", "GetGetVersionHandler:Com.Coremedia.Iso.Boxes.IFullBoxInvoker, mp4parser")]
			get;
			[Register("setVersion", "(I)V", "GetSetVersion_IHandler:Com.Coremedia.Iso.Boxes.IFullBoxInvoker, mp4parser")]
			set;
		}
	}
}
