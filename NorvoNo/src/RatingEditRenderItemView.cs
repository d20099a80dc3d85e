/*
 * Builds a form row for picking a whole-number rating: a title label above a slider, with a number
 * label that moves sideways to follow the thumb, plus help, required and error indicators. Slider
 * moves go through OnValueChanged, which rounds to an int, raises ValueChanged, writes Value back
 * and clears any error. Writing Value refreshes the number label's text and position. The label
 * can only be placed once the slider has a size, so the measured flag blocks placement until the
 * first SizeChanged. Cleanup detaches the slider handlers and all ValueChanged subscribers.
 */
using System;
using System.Collections.Generic;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class RatingEditRenderItemView : EditRenderItemView, IErrorMessageView, IRequiredFieldView
    {
        readonly Label titleView;
        readonly Slider valueSlider;
        readonly Label valueLabel;
        readonly EditFieldHelpView editFieldHelpView;
        readonly EditFieldErrorView editFieldErrorView;
        readonly EditFieldRequiredIndicatorView editFieldRequiredView;
        /// <summary>
        /// Set to true on the first slider SizeChanged and never reset. Until then the slider's
        /// Width cannot be used, so UpdateValueLabelPosition does nothing.
        /// </summary>
        bool measured;

        /// <summary>
        /// Raised with the rounded integer on each slider change, before Value is written back.
        /// Cleared in Cleanup.
        /// </summary>
        public event Action<int> ValueChanged;

        public RatingEditRenderItemView()
        {
            Content = new Grid
            {
                RowDefinitions = new Dictionary<Row, GridLength>
                {
                    {Row.Title, GridLength.Auto},
                    {Row.Value, GridLength.Auto}
                }.ToRowDefinitions(),

                RowSpacing = 0,
                ColumnSpacing = 0,

                Children =
                {
                    new Label
                    {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary

                    }.Margin(0)
                     .Font(FormThemes.EditTitleTextSize)
                     .FillExpandH()
                     .Assign(out titleView)
                     .Row(Row.Title),

                    EntityRenderItemView.CreateValueRow(new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        Padding = 0,
                        Margin = 0,
                        Spacing = 0,
                        Children =
                        {
                            new Label
                            {
                                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                VerticalOptions = LayoutOptions.Center,
                                HorizontalOptions = LayoutOptions.Start,
                                HorizontalTextAlignment = TextAlignment.Center,
                                Margin = new Thickness(15,0)
                            }.Font(16)
                             .Assign(out valueLabel),
                            new Slider
                            {
                                MinimumTrackColor = PresentationTheme.CustomAppTheme.AccentColor,
                                MaximumTrackColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                                HeightRequest = Device.RuntimePlatform == Device.Android ? 35 : -1,
                                Margin = 0
                            }.Font(16)
                             .FillExpandH()
                             .Assign(out valueSlider)
                        }
                    }, out editFieldHelpView, out _, out editFieldRequiredView)
                     .Row(Row.Value),

                    new EditFieldErrorView
                    {
                        IsVisible = false

                    }.CenterV()
                     .Right()
                     .Assign(out editFieldErrorView)

                }
            }.FillExpandH()
             .Padding(FormThemes.EditItemViewThickness);

            // On iOS the error view goes in the title row, spanning both rows. On other platforms
            // it shares the value row. In both cases it is centred vertically and aligned right.
            if (Device.RuntimePlatform == Device.iOS)
            {
                editFieldErrorView.Row(Row.Title, 2);
            }
            else
            {
                editFieldErrorView.Row(Row.Value);
            }

            valueSlider.ValueChanged += OnValueChanged;
            valueSlider.SizeChanged += ValueSlider_SizeChanged;
        }

        enum Row { Title, Value }

        public override void Cleanup()
        {
            base.Cleanup();
            // Dropping every subscriber means outside handlers are not called after cleanup.
            ValueChanged = null;
            valueSlider.ValueChanged -= OnValueChanged;
            valueSlider.SizeChanged -= ValueSlider_SizeChanged;
        }

        void ValueSlider_SizeChanged(object sender, EventArgs e)
        {
            // The first sizing enables label placement. Later resizes move the label again,
            // because its offset depends on the slider width.
            measured = true;
            UpdateValueLabelPosition();
        }

        protected virtual void OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Math.Round uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4. Writing the
            // rounded value back snaps the thumb. That can raise the slider event once more with
            // the whole number, which rounds to itself.
            var value = (int)Math.Round(e.NewValue);
            ValueChanged?.Invoke(value);
            Value = value;
            // Any change by the user hides an error that is currently shown.
            ErrorMessage = null;
        }

        public int Minimum
        {
            // The getters truncate the slider's double bounds to int.
            get => (int)valueSlider.Minimum;
            set => valueSlider.Minimum = value;
        }

        public int Maximum
        {
            get => (int)valueSlider.Maximum;
            set => valueSlider.Maximum = value;
        }

        public string Title
        {
            get => titleView.Text;
            set
            {
                titleView.Text = value;
                // The help view receives the same title text as the visible label.
                editFieldHelpView.Title = value;
            }
        }

        public int Value
        {
            // Truncates. After OnValueChanged the slider already holds a whole number.
            get => (int)valueSlider.Value;
            set
            {
                valueSlider.Value = value;
                // The text is set before the label is repositioned, so the label moves together
                // with its new number.
                valueLabel.Text = value.ToString();
                UpdateValueLabelPosition();
            }
        }

        void UpdateValueLabelPosition()
        {
            if (measured)
            {
                // The offset scales the value by the usable track width, which is the width minus
                // 40, divided by Maximum. For example, width 340, Maximum 10 and Value 5 give 5 ×
                // (300 / 10) = 150.
                var newX = (valueSlider.Value * ((valueSlider.Width - 40) / Maximum));
                // Animates over 100 ms, relative to the label's laid-out start position.
                valueLabel.TranslateTo(newX, 0, 100);
            }
        }

        public string HelpText
        {
            get => editFieldHelpView.HelpText;
            set
            {
                editFieldHelpView.HelpText = value;
                // The help view is hidden when the text is null or empty.
                editFieldHelpView.IsVisible = !string.IsNullOrEmpty(value);
            }
        }

        public string ErrorMessage
        {
            get => editFieldErrorView.ErrorMessage;
            set
            {
                // Setting null or empty, as OnValueChanged does, hides the error view.
                editFieldErrorView.IsVisible = !string.IsNullOrEmpty(value);
                editFieldErrorView.ErrorMessage = value;
            }
        }

        public View ValueView => valueSlider;

        public bool IsRequired
        {
            // Required state is simply whether the indicator is visible.
            get => editFieldRequiredView.IsVisible;
            set => editFieldRequiredView.IsVisible = value;
        }
    }
}
