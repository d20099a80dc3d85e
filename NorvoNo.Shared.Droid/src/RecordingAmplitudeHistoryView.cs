/*
 * Draws a scrolling history of integer amplitudes as vertical strokes. The newest stroke sits at
 * the horizontal center, and older ones step left by lineGap pixels until the left edge.
 * AddAmplitude appends values and raises the scale maximum, capped at AbsoluteMaximum. OnDraw
 * scales each stroke against that maximum and afterwards resets it to the largest value it drew,
 * never below DefaultMaxAmplitude. Both sides lock on the values list, so values can be added from
 * a thread other than the one drawing. The add methods don't invalidate the view, so a redraw must
 * be requested separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace NorvoNo.Shared.Droid
{
    using Math = System.Math;

    public class RecordingAmplitudeHistoryView : View
    {
        /// <summary>
        /// Single-value adds drop the oldest entry once the list grows past this many values.
        /// </summary>
        private const int HistoryCap = 2000;
        private const float DefaultMaxAmplitude = 3000f;
        private const float AbsoluteMaximum = 20000f;

        private List<int> values = new List<int>();
        private int lineWidth;
        private int lineGap;
        private int linePadding;
        private Color lineColor;
        /// <summary>
        /// Scale for stroke height; a value equal to it fills the height minus the padding on both
        /// sides.
        /// </summary>
        private float maximum = DefaultMaxAmplitude;

        public RecordingAmplitudeHistoryView(Context context)
            : base(context)
        {
            Initialize(context, null);
        }

        public RecordingAmplitudeHistoryView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize(context, attrs);
        }

        public RecordingAmplitudeHistoryView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize(context, attrs);
        }

        public void AddAmplitude(int value)
        {
            lock (values)
            {
                // Example: with maximum 3000, value 5000 gives 5000, while value 25000 gives
                // 20000, so such values draw taller than the available height.
                maximum = Math.Min(Math.Max(value, maximum), AbsoluteMaximum);
                values.Add(value);

                if (values.Count > HistoryCap)
                {
                    values.RemoveAt(0);
                }
            }
        }

        public void AddAmplitude(IList<int> values)
        {
            lock (this.values)
            {
                // An empty list leaves the scale unchanged; otherwise the scale becomes the list's
                // maximum, even when that is smaller than the current one.
                if (values.Count > 0)
                {
                    maximum = Math.Min(values.Max(), AbsoluteMaximum);
                }

                // Appends without trimming; HistoryCap is enforced only by the single-value
                // overload.
                this.values.AddRange(values);
            }
        }

        private void Initialize(Context context, IAttributeSet attrs)
        {
            // These defaults apply to views created in code and to any attribute missing from XML;
            // linePadding stays 0.
            lineColor = Color.Black;
            lineWidth = 1;
            lineGap = 1;
            if (attrs != null)
            {
                LoadAttributes(context, attrs);
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            lock (values)
            {
                var paint = new Paint();
                paint.AntiAlias = false;
                paint.StrokeWidth = lineWidth;
                paint.Color = lineColor;
                paint.SetStyle(Paint.Style.Stroke);

                // Integer division; e.g. Height 100 and lineWidth 1 give 49.
                var centerVertically = (Height - lineWidth) / 2;

                // Draw base line
                if (values.Count > 0)
                {
                    canvas.DrawLine(0, centerVertically, Right, centerVertically, paint);
                }

                // Draw amplitude indicators
                float x = (Width - lineWidth) / 2;
                float y = 0f;
                float value;
                float drawnMaximum = DefaultMaxAmplitude;
                for (int i = values.Count - 1; i >= 0; i--)
                {
                    value = values[i];
                    // Example: value 1500, maximum 3000, Height 100 and linePadding 10 give 0.5 ×
                    // 80 = 40, so with center 49 the stroke runs from 29 to 69.
                    y = (value / maximum * (Height - 2 * linePadding));

                    canvas.DrawLine(x, centerVertically - y / 2, x, centerVertically + y / 2, paint);

                    x -= lineGap;
                    if (value > drawnMaximum)
                    {
                        drawnMaximum = value;
                    }
                    // Older values that would fall left of the view are skipped, so drawnMaximum
                    // reflects only strokes actually drawn.
                    if (x < 0)
                    {
                        break;
                    }
                }
                // Takes effect on the next draw. Unlike AddAmplitude, this isn't capped at
                // AbsoluteMaximum, and once a loud burst scrolls off, the scale can shrink back
                // toward 3000.
                maximum = drawnMaximum;
            }
        }

        private void LoadAttributes(Context context, IAttributeSet attrs)
        {
            TypedArray typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.RecordingAmplitudeHistoryView, 0, 0);
            try
            {
                // Dimensions come back in pixels and are truncated to int; the current field
                // values serve as defaults.
                lineWidth = (int)typedArray.GetDimension(Resource.Styleable.RecordingAmplitudeHistoryView_line_width, lineWidth);
                lineColor = typedArray.GetColor(Resource.Styleable.RecordingAmplitudeHistoryView_line_color, lineColor.ToArgb());
                lineGap = (int)typedArray.GetDimension(Resource.Styleable.RecordingAmplitudeHistoryView_line_gap, lineGap);
                linePadding = (int)typedArray.GetDimension(Resource.Styleable.RecordingAmplitudeHistoryView_line_padding, linePadding);
            }
            finally
            {
                // Recycled in finally so the TypedArray is returned even if a read throws.
                typedArray.Recycle();
            }
        }
    }
}
