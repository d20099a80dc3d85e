using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser
{
	/// <summary>
	/// Binds to the Java interface com/googlecode/mp4parser/DataSource, the byte source that boxes
	/// and tracks are parsed from.
	/// </summary>
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/DataSource", "", "Com.Googlecode.Mp4parser.DataSourceInvoker")]
	public interface DataSource : global::Java.IO.ICloseable, global::Android.Runtime.IJavaObject, IDisposable
	{
	}
}
