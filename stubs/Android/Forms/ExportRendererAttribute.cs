// Stand-in of the Android host: the attribute with which the Android platform of Xamarin.Forms joins a renderer to the
// Forms element it draws. Nothing draws here, so the registration is only recorded as Forms records any handler.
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
