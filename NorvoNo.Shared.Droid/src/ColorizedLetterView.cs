/*
 * Draws a colored circle with a single uppercase letter centered on it, as a white TextView over
 * an ImageView that shows an oval GradientDrawable. The circle fills the whole view. Setting Color
 * retints the circle, and Letter replaces the text. OnLayout re-centers the letter after the frame
 * layout has placed both children.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Linq;

namespace NorvoNo.Shared.Droid
{
    public class ColorizedLetterView : FrameLayout
    {
        const int padding = 5;

        GradientDrawable circleDrawable;
        ImageView circleImageView;
        TextView letterTextView;
        Color color;

        public ColorizedLetterView(Context context) : base(context)
        {
            Initialize();
        }

        public ColorizedLetterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public ColorizedLetterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public ColorizedLetterView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }

        /// <summary>
        /// The circle is added first and the letter second, so the letter is drawn on top. All
        /// constructors share this setup.
        /// </summary>
        void Initialize()
        {
            circleDrawable = new GradientDrawable();
            circleDrawable.SetShape(ShapeType.Oval);
            circleImageView = new ImageView(Context);
            circleImageView.SetImageDrawable(circleDrawable);
            letterTextView = new TextView(Context);
            letterTextView.SetTextColor(Android.Graphics.Color.White);

            AddView(circleImageView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            AddView(letterTextView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
        }

        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
                // The color is stored for the getter and applied to the drawable as a single-state
                // ColorStateList, so the circle has that color in every state.
                circleDrawable.SetColor(Android.Content.Res.ColorStateList.ValueOf(value));
            }
        }
        
        /// <summary>
        /// Reading returns the first character of the displayed text, or null when the text is null
        /// or empty. Setting null clears the text, and any letter is stored uppercased with
        /// invariant culture, so setting 'a' reads back 'A'.
        /// </summary>
        public char? Letter
        {
            get
            {
                return letterTextView.Text?.FirstOrDefault();
            }
            set
            {
                letterTextView.Text = value?.ToString().ToUpperInvariant();
            }
        }

        /// <summary>
        /// FrameLayout would place the wrap-content letter at the top-left, so it is moved to the
        /// center afterwards. For example, a 40-pixel-wide view with a 10-pixel-wide letter puts
        /// the letter at left 15. Integer division drops odd half pixels.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);

            var l = (Width - letterTextView.MeasuredWidth) / 2;
            var t = (Height - letterTextView.MeasuredHeight) / 2;
            letterTextView.Layout(l, t, l + letterTextView.MeasuredWidth, t + letterTextView.MeasuredHeight);

            circleImageView.Layout(0, 0, Width, Height);
        }
    }
}
