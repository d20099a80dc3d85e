/*
 * Shows one value as a pill: a rounded, shadowless frame holding a single centered label. The
 * public properties pass text, colors and line breaking straight through to that frame and label,
 * and a bindable maximum width caps the measured width.
 */
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class TagView : ContentView
    {
        /// <summary>
        /// Both fields are set only by the constructor through Assign, so every property below
        /// relies on the constructor having run first.
        /// </summary>
        Frame frame;
        Label valueLabel;

        public TagView()
        {
            Content = new Frame
            {
                HasShadow = false,
                CornerRadius = 13,
                Padding = new Thickness(9, 4),
                Margin = 1,
                Content = new Label().Center().Font(size: 14).Assign(out valueLabel)
            }.Assign(out frame);
        }

        public string Value
        {
            get => valueLabel.Text;
            set => valueLabel.Text = value;
        }

        public Color TagColor
        {
            get => frame.BackgroundColor;
            set => frame.BackgroundColor = value;
        }

        public Color TextColor
        {
            get => valueLabel.TextColor;
            set => valueLabel.TextColor = value;
        }

        /// <summary>
        /// Gives callers the label itself, for settings the pass-through properties do not cover.
        /// </summary>
        public Label ValueLabel => valueLabel;

        public LineBreakMode LineBreakMode
        {
            get => valueLabel.LineBreakMode;
            set => valueLabel.LineBreakMode = value;
        }

        public static readonly BindableProperty MaximumWidthProperty = BindableProperty.Create(
            nameof(MaximumWidth), typeof(double), typeof(TagView));
        /// <summary>
        /// The default of 0, or any negative value, turns the cap off; the setter also asks for a
        /// new layout.
        /// </summary>
        public double MaximumWidth
        {
            get => (double) GetValue(MaximumWidthProperty);
            set
            {
                SetValue(MaximumWidthProperty, value);
                InvalidateMeasure();
            }
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var request = base.OnMeasure(widthConstraint, heightConstraint);
            if (MaximumWidth > 0)
            {
                var size = request.Request;
                // For example, a measured width of 180 with MaximumWidth 120 returns 120 wide at
                // the measured height.
                if (size.Width > MaximumWidth)
                {
                    size.Width = MaximumWidth;
                    size.Height = request.Request.Height;
                    return new SizeRequest(size);
                }
            }

            return request;
        }
    }
}
