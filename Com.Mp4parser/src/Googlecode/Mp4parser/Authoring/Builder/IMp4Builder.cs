using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Builder
{
	/// <summary>
	/// Binds to the Java interface com/googlecode/mp4parser/authoring/builder/Mp4Builder, which
	/// turns a Movie into a box container ready to be written.
	/// </summary>
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/Mp4Builder", "", "Com.Googlecode.Mp4parser.Authoring.Builder.IMp4BuilderInvoker")]
	public partial interface IMp4Builder : global::Android.Runtime.IJavaObject, IDisposable
	{
		[Register ("build", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/googlecode/mp4parser/BasicContainer;", "GetBuild_Lcom_googlecode_mp4parser_authoring_Movie_Handler:Com.Googlecode.Mp4parser.Authoring.Builder.IMp4BuilderInvoker, mp4parser")]
		global::Com.Googlecode.Mp4parser.BasicContainer Build (global::Com.Googlecode.Mp4parser.Authoring.Movie p0);
	}
}
