/*
 * A SurfaceView that shows a live preview from the legacy Android Camera it is given. It registers
 * itself as callback on its surface holder; on each SurfaceChanged it stops the preview, picks a
 * preview size once, sets the display orientation from the screen rotation, raises
 * PreviewOrientationChanged, applies the parameters and restarts the preview on the holder.
 * OnMeasure sizes the view to the chosen size's aspect ratio. Cleanup detaches the callback and
 * drops the handlers and the camera reference; this class neither opens nor releases the camera.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Hardware;
using Android.Renderscripts;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace NorvoNo.Shared.Droid
{
    public class PhotoPreview 
        : SurfaceView, 
            ISurfaceHolderCallback
    {
        Camera camera;
        ISurfaceHolder holder;
        Camera.Size previewSize;
        IList<Camera.Size> supportedPreviewSizes;
        /// <summary>
        /// Degrees passed to SetDisplayOrientation; keeps its last value when the rotation matches
        /// no case.
        /// </summary>
        int previewOrientation;

        public PhotoPreview(Context context, Camera camera) : base(context)
        {
            this.camera = camera;
            this.holder = Holder;
            holder.AddCallback(this);
            // Read once here; GetOptimalPreviewSize picks from this list.
            supportedPreviewSizes = camera.GetParameters().SupportedPreviewSizes;
        }

        /// <summary>
        /// Receives the angle each time SurfaceChanged computes it, before the parameters are
        /// applied.
        /// </summary>
        public event Action<int> PreviewOrientationChanged;

        public void Cleanup()
        {
            PreviewOrientationChanged = null;

            if (holder != null)
            {
                holder.RemoveCallback(this);
                holder = null;
            }

            camera = null;
        }

        public void SurfaceCreated(ISurfaceHolder holder) { }

        public void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Android.Graphics.Format format, int width, int height)
        {
            if (this.holder.Surface == null)
            {
                return; // tap happened too early before surface was created
            }

            // stop preview before making changes
            try {
                // Errors from stopping are swallowed so the restart below still runs.
                camera.StopPreview();
            } catch { }

            try
            {
                //Set camera parameters
                var parameters = camera.GetParameters();
                // Chosen once, here or in OnMeasure, whichever runs first, and kept for later
                // surface changes.
                if (previewSize == null) {
                     previewSize = GetOptimalPreviewSize(supportedPreviewSizes, width, height);
                }
                
                var display = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>().DefaultDisplay;

                // Set the camera preview size
                parameters.SetPreviewSize(previewSize.Width, previewSize.Height);

                // Set the correct orientation
                switch (display.Rotation)
                {
                    // Rotation0 gives 90, Rotation90 gives 0, Rotation180 gives 270 and
                    // Rotation270 gives 180.
                    case SurfaceOrientation.Rotation0:
                        previewOrientation = 90;
                        break;
                    case SurfaceOrientation.Rotation90:
                        previewOrientation = 0;
                        break;
                    case SurfaceOrientation.Rotation180:
                        previewOrientation = 270;
                        break;
                    case SurfaceOrientation.Rotation270:
                        previewOrientation = 180;
                        break;
                    default:
                        break;
                }
                camera.SetDisplayOrientation(previewOrientation);
                // Raised before SetParameters, so listeners get the angle even if applying the
                // parameters then throws.
                PreviewOrientationChanged?.Invoke(previewOrientation);
                camera.SetParameters(parameters);
            }
            catch (Exception) { }
            
            // A separate try, so the preview restarts even when parameter setup failed.
            try
            {
                camera.SetPreviewDisplay(holder);
                camera.StartPreview();
            }
            catch (Exception) { }
        }

        public void SurfaceDestroyed(ISurfaceHolder holder) { }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // ResolveSize fits the suggested minimum to each spec.
            var width = ResolveSize(SuggestedMinimumWidth, widthMeasureSpec);
            var height = ResolveSize(SuggestedMinimumHeight, heightMeasureSpec);

            if (previewSize == null) {
                previewSize = GetOptimalPreviewSize(supportedPreviewSizes, width, height);
            }

            if (previewSize != null) {
                float ratio;
                // Long side over short side, so the ratio is at least 1; 1280x720 gives about
                // 1.78.
                if (previewSize.Width > previewSize.Height) {
                    ratio = (float) previewSize.Width / (float) previewSize.Height;
                }
                else {
                    ratio = (float) previewSize.Height / (float) previewSize.Width;
                }

                var display = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>().DefaultDisplay;

                // In Rotation0 and Rotation180 the width is kept and the height becomes width
                // times ratio, e.g. 720 gives 1280; otherwise the height is kept and the width is
                // scaled.
                if (display.Rotation == SurfaceOrientation.Rotation0 || display.Rotation == SurfaceOrientation.Rotation180) {
                    if (width * ratio < height)
                        SetMeasuredDimension(width, (int)(width * ratio));
                    else
                        SetMeasuredDimension(width, (int)(width * ratio));
                    
                }
                else {
                    SetMeasuredDimension((int)(height * ratio), height);
                }
            }
        }

        Camera.Size GetOptimalPreviewSize(IList<Camera.Size> sizes, int width, int height)
        {
            const double ASPECT_TOLERANCE = 0.1;
            // Compared with each size's width over height; e.g. a 720x1280 view gives 1.78,
            // matching a 1280x720 size.
            double targetRatio = (double)height / width;

            // Try to find an size match aspect ratio and size
            if (sizes == null)
            {
                return null;
            }

            Camera.Size optimalSize = null;
            double minDiff = double.MaxValue;
            int targetHeight = height;

            foreach (Camera.Size size in sizes)
            {
                double ratio = (double)size.Width / size.Height;
                double difference = Math.Abs(ratio - targetRatio);

                // Sizes whose ratio differs by more than 0.1 are skipped.
                if (difference > ASPECT_TOLERANCE)
                {
                    continue;
                }

                // Among matching sizes the one whose height is closest to the view's height wins;
                // the first one wins ties.
                if (Math.Abs(size.Height - targetHeight) < minDiff)
                {
                    optimalSize = size;
                    minDiff = Math.Abs(size.Height - targetHeight);
                }
            }

            // The fallback ignores aspect ratio; null is returned only when the list is null or
            // empty.
            if (optimalSize == null)
            {
                minDiff = double.MaxValue;
                foreach (Camera.Size size in sizes)
                {
                    if (Math.Abs(size.Height - targetHeight) < minDiff)
                    {
                        optimalSize = size;
                        minDiff = Math.Abs(size.Height - targetHeight);
                    }
                }
            }

            return optimalSize;
        }
    }
}
