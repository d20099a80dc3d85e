/*
 * Flash settings: automatic, on, off, or continuous torch light.
 */
namespace NorvoNo
{
	public enum FlashMode
	{
        Auto,
        On,
        Off,
        Torch
	}
}
