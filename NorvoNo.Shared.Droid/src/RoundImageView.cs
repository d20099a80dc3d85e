/*
 * Draws an ImageView's content clipped to a circle centered in the view, with a stroked border
 * circle on top, or draws it normally when IsRound is off. Border width, border color and
 * roundness come from XML attributes through LoadAttributes; views created in code get a gray
 * 1-pixel border. Exceptions during round drawing are reported as warnings through CrashReporter
 * and not rethrown. GetCroppedBitmap builds a separate circular copy of a bitmap with the same
 * border styling by masking it with a Porter-Duff SrcIn pass.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using static NorvoNo.AlrivanServices;
using Exception = System.Exception;
using Math = System.Math;

namespace NorvoNo.Shared.Droid
{
    public class RoundImageView : ImageView
    {
        private int borderWidth;
        private Color borderColor;
        private bool isRound = true;

        public RoundImageView(Context context)
            : base(context)
        {
            Initialize(context, null);
        }

        public RoundImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize(context, attrs);
        }

        public RoundImageView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize(context, attrs);
        }

        public bool IsRound
        {
            get
            {
                return isRound;
            }
            set
            {
                // Redraws only on an actual change.
                if (isRound != value)
                {
                    isRound = value;
                    Invalidate();
                }
            }
        }

        private void Initialize(Context context, IAttributeSet attrs)
        {
            borderColor = Color.Gray;
            borderWidth = 1;
            if (attrs != null)
            {
                LoadAttributes(context, attrs);
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (isRound)
            {
                try
                {
                    // Example: a 100×80 view with borderWidth 3 gives 40 − (1 + 1 + 1) = 37. The
                    // inset is half the border rounded up plus one pixel, so the stroke, centered
                    // on the circle, stays inside the view.
                    var imageRadius = Math.Min(Width, Height) / 2;
                    imageRadius -= borderWidth / 2 + borderWidth % 2 + 1;

                    var path = new Path();
                    path.AddCircle(Width / 2, Height / 2, imageRadius, Path.Direction.Ccw);

                    // Save and Restore confine the clip to the image drawing, so the border below
                    // is drawn unclipped.
                    canvas.Save();
                    canvas.ClipPath(path);
                    base.OnDraw(canvas);
                    canvas.Restore();

                    //// Draw border
                    path = new Path();
                    // The border path repeats the clip circle, so the stroke is centered on the
                    // image's edge.
                    path.AddCircle(Width / 2, Height / 2, imageRadius, Path.Direction.Ccw);
                    var paint = new Paint();
                    paint.AntiAlias = true;
                    paint.StrokeWidth = borderWidth;
                    paint.SetStyle(Paint.Style.Stroke);
                    paint.Color = borderColor;
                    canvas.DrawPath(path, paint);

                    paint.Dispose();
                    path.Dispose();
                }
                catch (Exception ex)
                {
                    // The exception is swallowed after reporting, so the view may be left partly
                    // drawn instead of failing the draw pass.
                    CrashReporter.ReportWarning(ex);
                }
            }
            else
            {
                base.OnDraw(canvas);
            }
        }

        private Bitmap GetCroppedBitmap(Bitmap bitmap, int radius)
        {
            Bitmap bmp;
            bool cleanup = true;
            // radius is used as the side length: the source is scaled to a radius×radius square
            // unless it already is one.
            if (bitmap.Width != radius || bitmap.Height != radius)
            {
                bmp = Bitmap.CreateScaledBitmap(bitmap, radius, radius, false);
            }
            else
            {
                // The caller's bitmap is used as is, so it must not be recycled below.
                cleanup = false;
                bmp = bitmap;
            }

            var croppedBitmap = Bitmap.CreateBitmap(bmp.Width, bmp.Height, Bitmap.Config.Argb8888);

            using (var canvas = new Canvas(croppedBitmap))
            {
                var paint = new Paint();
                var rect = new Rect(0, 0, bmp.Width, bmp.Height);

                paint.AntiAlias = true;
                paint.FilterBitmap = true;
                paint.Dither = true;
                paint.Color = borderColor;
                // Clears to fully transparent so only the circle drawn next receives pixels.
                canvas.DrawARGB(0, 0, 0, 0);
                canvas.DrawCircle(bmp.Width / 2, bmp.Height / 2, bmp.Width / 2, paint);
                // With SrcIn, the bitmap is kept only where the circle was painted, which cuts it
                // to a disc.
                paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcIn));
                canvas.DrawBitmap(bmp, rect, rect, paint);

                paint = new Paint();
                paint.AntiAlias = true;
                paint.StrokeWidth = borderWidth;
                paint.Color = borderColor;
                paint.SetStyle(Paint.Style.Stroke);
                // Example: a 100-pixel square with borderWidth 3 gives radius (100 − 3) / 2 = 48,
                // keeping the stroke inside the bitmap.
                canvas.DrawCircle(bmp.Width / 2, bmp.Height / 2, (bmp.Width - borderWidth) / 2, paint);
            }

            if (cleanup)
            {
                // Frees only the scaled copy; the returned bitmap is a separate object owned by
                // the caller.
                bmp.Recycle();
                bmp.Dispose();
            }
            return croppedBitmap;
        }

        private void LoadAttributes(Context context, IAttributeSet attrs)
        {
            TypedArray typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.RoundImageView, 0, 0);
            try
            {
                // When attributes are present, a missing border width or color falls back to 0
                // here, not to the gray, 1-pixel values set in Initialize; color 0 is fully
                // transparent.
                borderWidth = (int)typedArray.GetDimension(Resource.Styleable.RoundImageView_border_width, 0f);
                borderColor = typedArray.GetColor(Resource.Styleable.RoundImageView_border_color, 0);
                isRound = typedArray.GetBoolean(Resource.Styleable.RoundImageView_round, isRound);
            }
            finally
            {
                typedArray.Recycle();
            }
        }
    }
}
