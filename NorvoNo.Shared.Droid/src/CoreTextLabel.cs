/*
 * Wraps a TextView as an ITextLabel, exposing its text and giving CalendarPlatformConfig access to
 * the native label for coloring.
 */
using Android.Widget;
using NorvoNo.UI;

namespace NorvoNo.Shared.Droid
{
    public class CoreTextLabel : CoreGenericView, ITextLabel
    {
        private TextView label;

        public CoreTextLabel(TextView label) : base(label)
        {
            this.label = label;
        }

        public TextView Label
        {
            get
            {
                return label;
            }
        }

        public string Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }
    }
}
