/*
 * Decodes, resizes and rotates images with SkiaSharp and returns JPEG bytes; decoding also reports
 * the source size to the base class.
 */
using SkiaSharp;

namespace NorvoNo.Shared.Droid
{
	public class AndroidImageManipulator : ImageManipulator<SKBitmap>
	{
		public AndroidImageManipulator()
		{
		}

		protected override SKBitmap DecodeToBitmap(byte[] fileBytes, out int width, out int height)
		{
			var bitmap = SKBitmap.Decode(fileBytes);
			width = bitmap.Width;
			height = bitmap.Height;
			return bitmap;
		}

		protected override byte[] GetResizedBytes(SKBitmap bitmap, int newWidth, int newHeight, int quality)
		{
			// The resize uses high filter quality and the caller's JPEG quality setting.
			using (var resizedBitmap = bitmap.Resize(new SKImageInfo(newWidth, newHeight), SKFilterQuality.High))
			using (var image = SKImage.FromBitmap(resizedBitmap))
			using (var data = image.Encode(SKEncodedImageFormat.Jpeg, quality))
			{
				return data.ToArray();
			}
		}

		protected override byte[] Rotate90(SKBitmap bitmap)
		{
			using (var rotatedBitmap = new SKBitmap(bitmap.Height, bitmap.Width, false))
			{
				using (var canvas = new SKCanvas(rotatedBitmap))
				{
					// The target swaps width and height, and shifting by the new width before
					// rotating 90 degrees clockwise keeps the picture inside it. For example, a
					// 400×300 source becomes 300×400, and its corner (0,300) lands at (0,0).
					canvas.Translate(rotatedBitmap.Width, 0);
					canvas.RotateDegrees(90);
					canvas.DrawBitmap(bitmap, 0, 0);
				}
				using (var image = SKImage.FromBitmap(rotatedBitmap))
				using (var data = image.Encode(SKEncodedImageFormat.Jpeg, 100))
				{
					return data.ToArray();
				}
			}
		}
	}
}
