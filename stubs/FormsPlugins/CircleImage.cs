// Stand-in of the ImageCircle plugin's CircleImage (the package is not served): an Image that a renderer would
// draw round; nothing draws here.
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
	public class CircleImage : Image
	{
	}
}
