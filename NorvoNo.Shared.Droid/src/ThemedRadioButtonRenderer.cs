/*
 * Taps flow from the native button's Click into the element's IsChecked and Command, while element
 * property changes flow back to the control through UpdateIsChecked and UpdateColors.
 * OnElementChanged moves the Click handler from the old element's binding to the new one and then
 * pushes the element's colors and checked state onto the control. Dispose and element changes both
 * remove the handler, so at most one subscription is attached to the control.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Content.Res;
using Android.Widget;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using AndroidX.AppCompat.Widget;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.ThemedRadioButton), typeof(NorvoNo.Shared.Droid.ThemedRadioButtonRenderer))]

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Draws a ThemedRadioButton as an AppCompat radio button whose tint follows the checked and
    /// unchecked colors.
    /// </summary>
    public class ThemedRadioButtonRenderer : ViewRenderer<ThemedRadioButton, AppCompatRadioButton>
    {
        public ThemedRadioButtonRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Removes the Click handler on disposal so later taps on the native control no longer
        /// reach this renderer or its element.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Control != null)
            {
                Control.Click -= Control_Click;
            }

            base.Dispose(disposing);
        }

        protected override AppCompatRadioButton CreateNativeControl()
        {
            return new AppCompatRadioButton(Context);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<ThemedRadioButton> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                if (Control != null)
                    Control.Click -= Control_Click;
            }

            if (e.NewElement != null)
            {
                // The native control is created only for the first element; later element changes
                // reuse it.
                if (Control == null)
                {
                    SetNativeControl(CreateNativeControl());
                }
                // A reused control had its handler removed above, so it is attached again here.
                Control.Click += Control_Click;

                // Both values are pushed from the element because a reused control still shows the
                // previous element's colors and checked state.
                UpdateColors();
                UpdateIsChecked();
            }
        }

        /// <summary>
        /// Copies the native checked state into the element before running the command, so the
        /// command sees the new value.
        /// </summary>
        private void Control_Click(object sender, EventArgs e)
        {
            if (Element != null && Control != null)
            {
                // When this changes the value, the property change reaches UpdateIsChecked, which
                // writes the same value back to the control, so no further change follows.
                Element.IsChecked = Control.Checked;
                Element.Command?.Execute(null);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only the checked state and the two colors are mapped here; other properties are left
            // to the base renderer.
            if (e.PropertyName == ThemedRadioButton.IsCheckedProperty.PropertyName)
            {
                UpdateIsChecked();
            }
            else if (e.PropertyName == ThemedRadioButton.CheckedColorProperty.PropertyName
                || e.PropertyName == ThemedRadioButton.UncheckedColorProperty.PropertyName)
            {
                UpdateColors();
            }
        }

        private void UpdateIsChecked()
        {
            if (Element != null && Control != null)
            {
                Control.Checked = Element.IsChecked;
            }
        }

        private void UpdateColors()
        {
            if (Element != null)
            {
                // A state list picks the first matching entry: unchecked state gets
                // UncheckedColor, checked state gets CheckedColor.
                ColorStateList colors = new ColorStateList(
                    new[]
                    {
                        new[]{ -Android.Resource.Attribute.StateChecked },
                        new[]{ Android.Resource.Attribute.StateChecked }
                    },
                    new int[]
                    {
                        Element.UncheckedColor.ToAndroid(),
                        Element.CheckedColor.ToAndroid()
                    });
                // Assigning a new list replaces the tint, so a color change shows at once without
                // rebuilding the control.
                Control.SupportButtonTintList = colors;
            }
        }
    }
}
