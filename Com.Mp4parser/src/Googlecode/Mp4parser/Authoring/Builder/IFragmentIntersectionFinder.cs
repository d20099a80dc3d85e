/*
 * Declares the one call a builder makes per track: SampleNumbers passes an ITrack to Java and gets
 * back a long[].
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Builder
{
	/// <summary>
	/// Binds to the Java interface com/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder,
	/// which picks the sample numbers where fragments start.
	/// </summary>
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder", "", "Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinderInvoker")]
	public partial interface IFragmentIntersectionFinder : global::Android.Runtime.IJavaObject, IDisposable
	{
		/// <summary>
		/// The handler named here lives in IFragmentIntersectionFinderInvoker in the mp4parser
		/// assembly; "[J" is a Java long array.
		/// </summary>
		[Register ("sampleNumbers", "(Lcom/googlecode/mp4parser/authoring/Track;)[J", "GetSampleNumbers_Lcom_googlecode_mp4parser_authoring_Track_Handler:Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinderInvoker, mp4parser")]
		long[] SampleNumbers (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0);
	}
}
