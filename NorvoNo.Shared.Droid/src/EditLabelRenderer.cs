/*
 * Renders EditLabel as a native text field that looks like an entry but acts as a button: it can't
 * take focus, and a tap runs the element's Command. The click handler is attached and detached as
 * the element is set, as properties change and on Dispose. Two EditLabel flags restyle the field:
 * a hidden break line clears the background, and ForceZeroPadding removes the padding.
 */
using System;
using System.ComponentModel;

using Android.Content;
using AndroidX.AppCompat.View;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.EditLabel), typeof(NorvoNo.Shared.Droid.EditLabelRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class EditLabelRenderer : EntryRenderer
    {
        public EditLabelRenderer(Context context) : base(context) { }

        protected override void Dispose(bool disposing)
        {
            // Detaching here leaves no handler on the native view that points back at this
            // renderer. A null Control means nothing was ever subscribed, because UpdateCommand
            // subscribes only when Control exists.
            if (disposing && Control != null)
            {
                Control.Click -= Control_Click;
            }
            base.Dispose(disposing);
        }

        protected override FormsEditText CreateNativeControl()
        {
            // Clickable with Focusable off makes a tap raise Click instead of placing a cursor or
            // opening the keyboard. Text suggestions are also turned off.
            return new FormsEditText(new ContextThemeWrapper(Context, Resource.Style.EditTextMaterial))
            {
                Clickable = true,
                Focusable = false,
                InputType = Android.Text.InputTypes.TextFlagNoSuggestions
            };
        }
        
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);

            // An element swap unsubscribes, then subscribes again for the new element.
            if (e.OldElement != null && Control != null)
            {
                Control.Click -= Control_Click;
            }
            if (e.NewElement != null)
            {
                UpdateCommand();
                UpdateBreaklineIsVisibleProperty();
                UpdateForceZeroPadding();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // The click handler is refreshed on each placeholder color change; it stays
            // subscribed once, so a tap runs the Command once.
            if (e.PropertyName == Xamarin.Forms.Entry.PlaceholderColorProperty.PropertyName)
            {
                UpdateCommand();
            }
            if (e.PropertyName == EditLabel.BreaklineIsVisibleProperty.PropertyName)
            {
                UpdateBreaklineIsVisibleProperty();
            }
            if (e.PropertyName == EditLabel.ForceZeroPaddingProperty.PropertyName)
            {
                UpdateForceZeroPadding();
            }
        }

        private void UpdateCommand()
        {
            if (Control != null)
            {
                // Removing before adding keeps at most one subscription, because removing a
                // handler that isn't attached does nothing. Repeated calls therefore never make a
                // tap run the Command twice.
                Control.Click -= Control_Click;
                Control.Click += Control_Click;
            }
        }

        private void UpdateBreaklineIsVisibleProperty()
        {
            if(Element is EditLabel editLabel)
            {
                // Only the false case acts. Setting BreaklineIsVisible back to true later leaves
                // the background transparent.
                if(!editLabel.BreaklineIsVisible)
                {
                    Control.SetBackgroundColor(Xamarin.Forms.Color.Transparent.ToAndroid());
                }
            }
        }

        private void UpdateForceZeroPadding()
        {
            if(Element is EditLabel editLabel)
            {
                // Likewise, only true acts, and padding removed once is not restored here.
                if(editLabel.ForceZeroPadding)
                {
                    Control.SetPadding(0, 0, 0, 0);
                }
            }
        }

        void Control_Click(object sender, System.EventArgs e)
        {
            // If the element isn't an EditLabel or its Command is null, the tap does nothing.
            // Otherwise the Command runs with a null parameter.
            var element = Element as EditLabel;
            element?.Command?.Execute(null);
        }
    }
}
