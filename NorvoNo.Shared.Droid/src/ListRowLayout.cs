/*
 * A ViewGroup that lays out a list row from child ids given as XML attributes: an image or
 * colorized-letter view centered in a left band, up to three text lines stacked and centered
 * vertically, each with a left view and an optional right view, a separator along the bottom and
 * an optional dim overlay. LoadAttributes reads ids and paddings, OnAttachedToWindow turns ids
 * into child views, OnMeasure measures each line and sums their heights, and OnLayout places the
 * lines using those heights. In each line the right view is measured and placed first and the left
 * view gets the width left over.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Renderscripts;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace NorvoNo.Shared.Droid
{
    public class ListRowLayout : ViewGroup
    {
        bool isDimmed;

        /// <summary>
        /// Width of the left band that holds the image; every line starts at this x.
        /// </summary>
        int linePaddingLeft;
        int linePaddingRight;
        /// <summary>
        /// Space between a line's left view and its right view.
        /// </summary>
        int lineHorzGap;
        int imageViewId;
        int colorizedLetterViewId;
        int separatorViewId;
        /// <summary>
        /// Initialize sets 0.5 and black; when attributes are present dimColor comes from
        /// dim_color, or 0 if it is missing, while dimAlpha keeps 0.5 unless dim_alpha is given.
        /// </summary>
        float dimAlpha;
        Color dimColor;

        /// <summary>
        /// Sum of the lines' measured heights, used by OnLayout to center the block vertically.
        /// </summary>
        int linesHeight;

        /// <summary>
        /// Index i in this array and in lineRightViewIdAttrs describes the same line, so both must
        /// have the same length.
        /// </summary>
        static int[] lineViewIdAttrs = new int[]
            {
                Resource.Styleable.ListRowLayout_layout_line1View,
                Resource.Styleable.ListRowLayout_layout_line2View,
                Resource.Styleable.ListRowLayout_layout_line3View
            };

        static int[] lineRightViewIdAttrs = new int[]
            {
                Resource.Styleable.ListRowLayout_layout_line1RightView,
                Resource.Styleable.ListRowLayout_layout_line2RightView,
                Resource.Styleable.ListRowLayout_layout_line3RightView
            };

        LayoutLine[] lines;

        View imageView;
        /// <summary>
        /// These flags measure the image and the separator only once per instance; later passes
        /// reuse the first size.
        /// </summary>
        bool isImageViewMeasured;
        View colorizedLetterView;
        View separatorView;
        bool isSeparatorViewMeasured;
        View dimView;

        /// <summary>
        /// One text line: ids from attributes, views resolved on attach, height from the last
        /// measure pass.
        /// </summary>
        class LayoutLine
        {
            public int LeftViewId;
            public int RightViewId;
            public View LeftView;
            public View RightView;
            public int MeasuredHeight;

            public LayoutLine(int leftViewId, int rightViewId)
            {
                LeftViewId = leftViewId;
                RightViewId = rightViewId;
                LeftView = null;
                RightView = null;
                MeasuredHeight = 0;
            }
        }

        public ListRowLayout(Context context)
            : base(context)
        {
            Initialize(context, null);
        }

        public ListRowLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize(context, attrs);
        }

        public ListRowLayout(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize(context, attrs);
        }

        /// <summary>
        /// The overlay is created when dimming turns on and removed when it turns off; OnLayout
        /// sizes it to cover the row above the separator.
        /// </summary>
        public bool IsDimmed
        {
            get { return isDimmed; }
            set
            {
                if (isDimmed != value)
                {
                    isDimmed = value;

                    if (isDimmed && dimView == null)
                    {
                        dimView = new View(Context);
                        dimView.SetBackgroundColor(dimColor);
                        dimView.Alpha = dimAlpha;
                        AddView(dimView);
                    }
                    else if (!isDimmed && dimView != null)
                    {
                        RemoveView(dimView);
                        dimView = null;
                    }
                }
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // The size set by the base call is replaced by SetMeasuredDimension at the end.
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            if (imageView != null && !isImageViewMeasured)
            {
                isImageViewMeasured = true;
                MeasureChildWithMargins(imageView, widthMeasureSpec, 0, heightMeasureSpec, 0);
            }
            if (colorizedLetterView != null)
            {
                MeasureChildWithMargins(colorizedLetterView, widthMeasureSpec, 0, heightMeasureSpec, 0);
            }
            if (separatorView != null && !isSeparatorViewMeasured)
            {
                isSeparatorViewMeasured = true;
                MeasureChildWithMargins(separatorView, widthMeasureSpec, 0, heightMeasureSpec, 0);
            }

            linesHeight = 0;

            var width = MeasureSpec.GetSize(widthMeasureSpec);

            // MeasureChildWithMargins adds the parent's own padding, so PaddingLeft is taken out
            // here; e.g. linePaddingLeft 72, PaddingLeft 16 and linePaddingRight 8 give 64.
            var lineWidth = linePaddingLeft - PaddingLeft + linePaddingRight;
            var horzGap = 0;

            for (var i = 0; i < lines.Length; i++)
            {
                var height = 0;
                var line = lines[i];

                horzGap = lineWidth;

                if (line.RightView != null)
                {
                    MeasureChildWithMargins(line.RightView, widthMeasureSpec, lineWidth, heightMeasureSpec, 0);
                    // A line is as tall as its taller view, as reported by
                    // ViewHelper.GetVisibleHeight.
                    height = System.Math.Max(height, ViewHelper.GetVisibleHeight(line.RightView));
                    // With 64 already used, a 40-wide right view and a gap of 8, the left view is
                    // measured with 112 used.
                    horzGap += line.RightView.MeasuredWidth + lineHorzGap;
                }

                if (line.LeftView != null)
                {
                    MeasureChildWithMargins(line.LeftView, widthMeasureSpec, horzGap, heightMeasureSpec, 0);
                    height = System.Math.Max(height, ViewHelper.GetVisibleHeight(line.LeftView));
                }

                linesHeight += height;

                line.MeasuredHeight = height;
            }

            var specHeight = MeasureSpec.GetSize(heightMeasureSpec);

            // The row always takes the full size of both specs; linesHeight does not change it.
            SetMeasuredDimension(width, specHeight);
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            int x, y;

            if (imageView != null)
            {
                // Centered in the left band and in the row height; e.g. band 72 and image 40 give
                // x 16.
                x = (linePaddingLeft - imageView.MeasuredWidth) / 2;
                y = (bottom - top - imageView.MeasuredHeight) / 2;
                imageView.Layout(x, y, x + imageView.MeasuredWidth, y + imageView.MeasuredHeight);
            }

            if (colorizedLetterView != null)
            {
                x = (linePaddingLeft - colorizedLetterView.MeasuredWidth) / 2;
                y = (bottom - top - colorizedLetterView.MeasuredHeight) / 2;
                colorizedLetterView.Layout(x, y, x + colorizedLetterView.MeasuredWidth, y + colorizedLetterView.MeasuredHeight);
            }

            // Centers the block of lines; e.g. row 100 and lines totalling 60 put the first line
            // at y 20.
            var vOffset = (bottom - top - linesHeight) / 2;
            x = linePaddingLeft;
            // Right edge of the line area in this view's own coordinates.
            var horzRight = right - left - linePaddingRight;
            var horzGap = 0;

            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];

                horzGap = horzRight;

                if (line.RightView != null)
                {
                    y = CenterIn(vOffset, line.MeasuredHeight, line.RightView.MeasuredHeight);
                    line.RightView.Layout(horzRight - line.RightView.MeasuredWidth, y, horzRight, y + line.RightView.MeasuredHeight);
                    horzGap -= line.RightView.MeasuredWidth + lineHorzGap;
                }

                if (line.LeftView != null)
                {
                    y = CenterIn(vOffset, line.MeasuredHeight, line.LeftView.MeasuredHeight);
                    // The left view runs from the band's edge to the gap before the right view, or
                    // to horzRight when there is none.
                    line.LeftView.Layout(x, y, horzGap, y + line.LeftView.MeasuredHeight);
                }

                vOffset += line.MeasuredHeight;
            }

            if (separatorView != null)
            {
                // The separator starts at the line column and runs to the row's right edge,
                // resting on the bottom.
                separatorView.Layout(x, bottom - top - separatorView.MeasuredHeight, right - left, bottom - top);
            }

            if (dimView != null)
            {
                // The overlay stops at the separator's top, leaving the separator undimmed.
                var dimBottom = separatorView != null ? separatorView.Top : Bottom - Top;
                dimView.Layout(0, 0, Right - Left, dimBottom);
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // An id of 0 means the attribute was absent; ids are looked up again on each attach.
            if (imageViewId > 0)
            {
                imageView = FindViewById(imageViewId);
            }

            if (colorizedLetterViewId > 0)
            {
                colorizedLetterView = FindViewById(colorizedLetterViewId);
            }

            if (separatorViewId > 0)
            {
                separatorView = FindViewById(separatorViewId);
            }

            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];

                line.LeftView = FindViewById(line.LeftViewId);
                line.RightView = line.RightViewId > 0 ? FindViewById(line.RightViewId) : null;
            }
        }

        /// <summary>
        /// False shows presses on children at once instead of delaying them as a scrolling
        /// container would.
        /// </summary>
        public override bool ShouldDelayChildPressedState()
        {
            return false;
        }

        /// <summary>
        /// Children get MarginLayoutParams, which MeasureChildWithMargins relies on.
        /// </summary>
        public override LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new MarginLayoutParams(Context, attrs);
        }

        protected override LayoutParams GenerateDefaultLayoutParams()
        {
            return new MarginLayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
        }

        protected override bool CheckLayoutParams(LayoutParams p)
        {
            return p is MarginLayoutParams;
        }

        void Initialize(Context context, IAttributeSet attrs)
        {
            dimAlpha = 0.5f;
            dimColor = Color.Black;

            if (attrs != null)
            {
                LoadAttributes(context, attrs);
            }
        }

        void LoadAttributes(Context context, IAttributeSet attrs)
        {
            var ta = context.ObtainStyledAttributes(attrs, Resource.Styleable.ListRowLayout, 0, 0);
            try
            {
                linePaddingLeft = (int)ta.GetDimension(Resource.Styleable.ListRowLayout_layout_linePaddingLeft, 0);
                linePaddingRight = (int)ta.GetDimension(Resource.Styleable.ListRowLayout_layout_linePaddingRight, 0);
                lineHorzGap = (int)ta.GetDimension(Resource.Styleable.ListRowLayout_layout_lineHorzGap, 0);
                imageViewId = ta.GetResourceId(Resource.Styleable.ListRowLayout_layout_imageView, 0);
                colorizedLetterViewId = ta.GetResourceId(Resource.Styleable.ListRowLayout_layout_colorizedLetterView, 0);
                separatorViewId = ta.GetResourceId(Resource.Styleable.ListRowLayout_layout_separatorView, 0);
                dimColor = ta.GetColor(Resource.Styleable.ListRowLayout_dim_color, 0);
                dimAlpha = ta.GetFloat(Resource.Styleable.ListRowLayout_dim_alpha, dimAlpha);

                var index = 0;
                // Sized for all possible lines, then trimmed below.
                lines = new LayoutLine[lineViewIdAttrs.Length];

                for (var i = 0; i < lineViewIdAttrs.Length; i++)
                {
                    var leftViewId = ta.GetResourceId(lineViewIdAttrs[i], 0);
                    var rightViewId = ta.GetResourceId(lineRightViewIdAttrs[i], 0);

                    // A line is kept when it has either a left or a right view id.
                    if (leftViewId != 0 || rightViewId != 0)
                    {
                        lines[index] = new LayoutLine(leftViewId, rightViewId);

                        index++;
                    }
                }

                if (index > 0)
                {
                    System.Array.Resize(ref lines, index);
                }
                else
                {
                    // force an NRE if there was no at least one line
                    lines = null;
                }
            }
            finally
            {
                // Runs in finally so the TypedArray is returned even if reading fails.
                ta.Recycle();
            }
        }

        int CenterIn(int y, int height, int viewHeight)
        {
            // For y 20, line height 30 and view height 20 the view goes to 25; equal or taller
            // views start at y.
            return viewHeight < height ? y + (height - viewHeight) / 2 : y;
        }
    }
}
