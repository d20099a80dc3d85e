// Stand-in of the Android host: the attribute with which the Android platform of Xamarin.Forms joins a renderer to the
// Forms element it draws. The platform stand-in registers these with Forms and creates the renderer of each element on
// show; nothing draws.
using System;

namespace Xamarin.Forms
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
		{
		}
	}
}
