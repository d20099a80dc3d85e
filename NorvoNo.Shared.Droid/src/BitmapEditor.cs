/*
 * Rotates or scales a JPEG file and overwrites it in place. Each public method first tries Android
 * Bitmap decoding. Only when that throws an OutOfMemoryError does it redo the work with SkiaSharp.
 * Both paths re-encode at Constants.JpegCompressionQuality.
 */
using System.IO;
using System.Linq;
using Android.Graphics;
using SkiaSharp;
using static Android.Graphics.Bitmap;

namespace NorvoNo.Shared.Droid
{
    public static class BitmapEditor
	{
		public static void Rotate(string fileName, float degrees)
		{
			if(!HighMemoryQuickRotate(fileName, degrees))
				LowMemorySlowRotate(fileName, degrees);
		}

		static bool HighMemoryQuickRotate(string fileName, float degrees)
		{
			try
			{ 					
				using (var original = BitmapFactory.DecodeFile(fileName, new BitmapFactory.Options { InPurgeable = true }))
				{
					var matrix = new Matrix();
					matrix.PostRotate(degrees);

					// CreateBitmap with the rotation matrix sizes the result to the rotated
					// bounds, so width and height swap for quarter turns.
					using (var rotated = Bitmap.CreateBitmap(original, 0, 0, original.Width, original.Height, matrix, false))
					{
						using (var ms = new MemoryStream())
						{
							rotated.Compress(CompressFormat.Jpeg, Constants.JpegCompressionQuality, ms);
							File.WriteAllBytes(fileName, ms.ToArray());
						}

						rotated.Recycle();
					}

					original.Recycle();
				}

				return true;
			}
			catch(Java.Lang.OutOfMemoryError)
			{
				return false;
			}
		}

		static void LowMemorySlowRotate(string fileName, float degrees)
		{
			using (var original = SKBitmap.Decode(fileName))
			{
                var info = original.Info;
				// Truncates to an integer and normalizes to 0..359: -90 gives ((-90 % 360) + 360)
				// % 360 = 270, and 450.7 gives 90. Angles that are not multiples of 90 keep the
				// original size.
				var quarter = (((int)degrees % 360) + 360) % 360;
				// Width and height swap for a quarter or three-quarter turn.
				if (quarter == 90 || quarter == 270)
				{
					info.Width = original.Height;
					info.Height = original.Width;
				}

				using (var surface = SKSurface.Create(info))
				{
					surface.Canvas.Clear();
					var matrix = surface.Canvas.TotalMatrix;
					matrix = matrix.PostConcat(SKMatrix.CreateRotationDegrees(degrees));
					// After rotating, translate to bring the image back
					// into the surface, e.g. a 90° turn of a 400x300 image lands at x from -300 to
					// 0, shifted to 0..300.
					float tx = quarter == 90 ? original.Height : quarter == 180 ? original.Width : quarter == 270 ? original.Height - original.Width : 0f;
					float ty = (quarter == 180 || quarter == 270) ? original.Height : 0f;
					matrix = matrix.PostConcat(SKMatrix.CreateTranslation(tx, ty));

					// scale from orientation matrix
					var sx = (float)original.Height / info.Height;
					var sy = (float)original.Width / info.Width;
					matrix = matrix.PostConcat(SKMatrix.CreateScale(sx, sy, info.Width, 0f));

					surface.Canvas.SetMatrix(matrix);

					var rect = SKRect.Create(info.Size);
					surface.Canvas.DrawBitmap(original, rect, new SKPaint());

					// FileMode.Create truncates the original file before the encoded snapshot is
					// written into it.
					using (var stream = new FileStream(fileName, FileMode.Create))
					{
						var image = surface.Snapshot();
						var encoded = image.Encode(SKEncodedImageFormat.Jpeg, Constants.JpegCompressionQuality);
						encoded.SaveTo(stream);
					}
				}
			}
		}
		
		public static void Scale(string fileName, float sx, float sy)
		{
			if(!HighMemoryQuickScale(fileName, sx, sy))
				LowMemorySlowScale(fileName, sx, sy);
		}

		static bool HighMemoryQuickScale(string fileName, float sx, float sy)
		{
			try
			{
				using (var original = BitmapFactory.DecodeFile(fileName, new BitmapFactory.Options { InPurgeable = true }))
				{
					// The target size truncates the products; for example, 1000x800 with sx and sy
					// of 0.5 gives 500x400.
					using (var scaled = Bitmap.CreateScaledBitmap(original, (int)(original.Width * sx), (int)(original.Height * sy), false))
					{
						using (var ms = new MemoryStream())
						{
							scaled.Compress(CompressFormat.Jpeg, Constants.JpegCompressionQuality, ms);
							File.WriteAllBytes(fileName, ms.ToArray());
							scaled.Recycle();
						}

						original.Recycle();
					}
				}

				return true;
			}
			catch(Java.Lang.OutOfMemoryError)
			{
				return false;
			}
		}

		static void LowMemorySlowScale(string fileName, float sx, float sy)
		{
			using (var original = SKBitmap.Decode(fileName))
			{
                var info = original.Info;
				// Uses the same truncated size as the quick path, so both paths produce matching
				// dimensions.
				info.Width = (int)(original.Width * sx);
				info.Height = (int)(original.Height * sy);

				using (var scaled = original.Resize(info, SKFilterQuality.High))
				{
					using (var stream = new FileStream(fileName, FileMode.Create))
					{
						var image = SKImage.FromBitmap(scaled);
						var encoded = image.Encode(SKEncodedImageFormat.Jpeg, Constants.JpegCompressionQuality);
						encoded.SaveTo(stream);
					}
				}
			}
		}
	}
}
