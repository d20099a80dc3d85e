/*
 * Shared resizing logic over a bitmap type supplied by subclasses, which implement decoding,
 * re-encoding at a given size and quality, and 90-degree rotation. One overload fits an image
 * within 600 pixels on its longer side at quality 70. The other shrinks the image step by step
 * until its byte length fits a limit, and throws ImageResizeException if 24 steps are not enough.
 */
using System;

namespace NorvoNo
{
    public abstract class ImageManipulator<TBitmap> : IImageManipulator
	{
		const Int32 Quality = 70;
		const Int32 MaxDimension = 600;

		protected abstract TBitmap DecodeToBitmap(Byte[] fileBytes, out Int32 width, out Int32 height);

		protected abstract Byte[] GetResizedBytes(TBitmap bitmap, Int32 newWidth, Int32 newHeight, Int32 quality);
        protected abstract Byte[] Rotate90(TBitmap bitmap);

		public Byte[] AdjustFileBytesForMaxSize(Byte[] fileBytes)
		{
			var bitmap = this.DecodeToBitmap(fileBytes, out var width, out var height);

			var resultingWidth = width;
			var resultingHeight = height;

			// Example: 1200x800 is wider, so the width becomes 600 and the height becomes 800 ×
			// 0.5 = 400. Images already within 600 keep their size but are still re-encoded at
			// quality 70.
			if (width > ImageManipulator<TBitmap>.MaxDimension || height > ImageManipulator<TBitmap>.MaxDimension)
			{
				// A square image takes the else branch; 900x900 becomes 600x600.
				if (width > height)
				{
					resultingWidth = ImageManipulator<TBitmap>.MaxDimension;
					resultingHeight = ScaleByDimension(width, height, resultingWidth);
				}
				else
				{
					resultingHeight = ImageManipulator<TBitmap>.MaxDimension;
					resultingWidth = ScaleByDimension(height, width, resultingHeight);
				}
			}

			return GetResizedBytes(bitmap, resultingWidth, resultingHeight, ImageManipulator<TBitmap>.Quality);
		}

        // try to check for max file size and/or try automatic scaling to max file size
        public Byte[] AdjustFileBytesForMaxSize(Byte[] fileBytes, Int64 maxBytesLength)
        {
            // algorithm allows for this many tries loop before failing
            var retryCountMax = 24;
            // start at this reduction ratio and keep reducing 10% each loop iteration
            Single reductionRatio = 0.9f;
            // initial JPEG quality setting 0-100 higher value is higher quality
            var quality = 100;
            var bitmap = this.DecodeToBitmap(fileBytes, out var width, out var height);
            // When the input already fits the limit, the loop never runs and the original bytes
            // are returned without re-encoding.
            Byte[] resultingBytes = fileBytes;
            var resultingWidth = width;
            var resultingHeight = height;
            // Each pass scales from the original size, not the previous result. The ratio goes
            // 0.9, 0.81, 0.729 and so on, and quality goes 100, 96, 92 and so on; the 24th pass
            // uses a ratio of about 0.08 at quality 8.
            while (resultingBytes.Length > maxBytesLength && retryCountMax > 0)
            {
                resultingWidth = (Int32)(width * reductionRatio);
                resultingHeight = (Int32)(height * reductionRatio);
                resultingBytes = this.GetResizedBytes(bitmap, resultingWidth, resultingHeight, quality);
                // prepare for next loop with lower quality version
                reductionRatio *= 0.9f;
                quality -= 4;
                retryCountMax--;
            }
            if (resultingBytes.Length > maxBytesLength)
            {
                // The quality and ratio in this message are the values prepared for a next pass (4
                // and about 0.072), not the values of the last attempt.
                throw new ImageResizeException($"After {24} attempts, unable to get image byte length below the maximum. {nameof(quality)}={quality}, {nameof(reductionRatio)}={reductionRatio}, {nameof(resultingWidth)}={resultingWidth}, {nameof(resultingHeight)}={resultingHeight}");
            }
            return resultingBytes;
        }

		private static Int32 ScaleByDimension(Int32 longestDimension, Int32 shortestDimension, Int32 targetDimension)
		{
			// Example: for 1000x333 with a target of 600 the ratio is 0.6, and 333 × 0.6 = 199.8
			// truncates to 199.
			var scalingRatio = (Double)targetDimension / (Double)longestDimension;
			return (Int32)(shortestDimension * scalingRatio);
		}

        /// <summary>
        /// Decodes the bytes and delegates the rotation to the subclass; the decoded width and
        /// height are not used.
        /// </summary>
        public Byte[] Rotate(Byte[] fileBytes)
        {
			var bitmap = this.DecodeToBitmap(fileBytes, out var width, out var height);
            return Rotate90(bitmap);
        }
    }
}
