/*
 * Declares the C# view of the Java interface com/coremedia/iso/boxes/sampleentry/SampleEntry, a
 * Box with one extra read-write int.
 */
using System;
using Android.Runtime;
using Com.Coremedia.Iso.Boxes;
using Java.Lang;

namespace Com.Coremedia.Iso.Boxes.Sampleentry
{
	[global::Android.Runtime.Register ("com/coremedia/iso/boxes/sampleentry/SampleEntry", "", "Com.Coremedia.Iso.Boxes.Sampleentry.ISampleEntryInvoker")]
	public interface ISampleEntry : global::Com.Coremedia.Iso.Boxes.Box, global::Android.Runtime.IJavaObject, IDisposable
	{

		/// <summary>
		/// Java's getDataReferenceIndex and setDataReferenceIndex join into this one property, and
		/// both handlers are on ISampleEntryInvoker in the mp4parser assembly.
		/// </summary>
		int DataReferenceIndex {
			[Register("getDataReferenceIndex", "()I", "GetGetDataReferenceIndexHandler:Com.Coremedia.Iso.Boxes.Sampleentry.ISampleEntryInvoker, mp4parser")]
			get;
			[Register("setDataReferenceIndex", "(I)V", "GetSetDataReferenceIndex_IHandler:Com.Coremedia.Iso.Boxes.Sampleentry.ISampleEntryInvoker, mp4parser")]
			set;
		}
	}
}
