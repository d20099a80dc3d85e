/*
 * Renders a Forms CheckBox as a native Android CheckBox and keeps the two checked states in step
 * in both directions. A native toggle flows through OnControlCheckChanged into the element's
 * IsChecked via SetValueFromRenderer, and an element change flows through OnElementCheckedChanged
 * back into Control.Checked. OnElementChanged creates the native control once, hooks both handlers
 * and copies the initial value. The OldElement branch and Dispose remove the same handlers, so a
 * detached element no longer drives the control.
 */
using AndroidX.AppCompat.View;
using Android.Content;
using Android.Widget;
using NorvoNo.Shared.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.CheckBox), typeof(NorvoNo.Shared.Droid.AlrivanCheckBoxRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class AlrivanCheckBoxRenderer : ViewRenderer<Xamarin.Forms.CheckBox, Android.Widget.CheckBox>, CompoundButton.IOnCheckedChangeListener
    {
        public AlrivanCheckBoxRenderer(Context context) : base(context)
        {
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Element != null)
                {
                    Element.CheckedChanged -= OnElementCheckedChanged;
                }

                if (Control != null)
                {
                    Control.CheckedChange -= OnControlCheckChanged;
                }
            }
            base.Dispose(disposing);
        }

        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            ((IElementController)Element)?.SetValueFromRenderer(Xamarin.Forms.CheckBox.IsCheckedProperty, isChecked);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.CheckBox> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                e.OldElement.CheckedChanged -= OnElementCheckedChanged;
                if (Control != null)
                {
                    Control.CheckedChange -= OnControlCheckChanged;
                }
            }

            if (e.NewElement != null)
            {
                if (Control == null)
                {
                    this.SetNativeControl(new Android.Widget.CheckBox(this.Context));
                }
                // Both handlers are attached before the initial copy, so setting Control.Checked
                // in UpdateIsChecked may raise CheckedChange, which only writes the same value
                // back to the element.
                Control.CheckedChange += OnControlCheckChanged;
                e.NewElement.CheckedChanged += OnElementCheckedChanged;
                UpdateIsChecked();
            }
        }

        void UpdateIsChecked()
        {
            Control.Checked = Element.IsChecked;
        }

        /// <summary>
        /// Pushes the native state into the element through
        /// IElementController.SetValueFromRenderer; the null-conditional skips the update when no
        /// element is attached.
        /// </summary>
        private void OnControlCheckChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            ((IElementController)Element)?.SetValueFromRenderer(Xamarin.Forms.CheckBox.IsCheckedProperty, e.IsChecked);
        }

        void OnElementCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // The null check keeps element changes from failing while no native control is set.
            if (Control != null)
            {
                Control.Checked = e.Value;
            }
        }


    }
}
