/*
 * Adapts a native Android View to the shared IGenericView interface. The shared calendar code
 * sizes, positions, hides and removes views through it. Sizes set here change the layout params
 * and request a layout. SetFrame places the view directly with Layout.
 */
using Android.Views;
using NorvoNo.UI;

namespace NorvoNo.Shared.Droid
{
    public class CoreGenericView : IGenericView
    {
        private View view;
        private string automationId;

        public CoreGenericView(View view)
        {
            this.view = view;
        }

        public View View
        {
            get
            {
                return view;
            }
        }

        public string AutomationId
        {
            get
            {
                return automationId;
            }
            // The native automation id is updated only when the value changes, so repeated
            // assignments of the same id do nothing.
            set
            {
                if (value != automationId)
                {
                    view.SetAutomationId(value);
                    automationId = value;
                }
            }
        }

        public float TranslationX
        {
            get
            {
                return view.TranslationX;
            }
            set
            {
                // The value is truncated to whole pixels, so 2.7 becomes 2 and -2.7 becomes -2.
                view.TranslationX = (int)value;
            }
        }

        public float TranslationY
        {
            get
            {
                return view.TranslationY;
            }
            set
            {
                view.TranslationY = (int)value;
            }
        }

        public float MeasuredWidth
        {
            get
            {
                return view.MeasuredWidth;
            }
        }

        public float MeasuredHeight
        {
            get
            {
                return view.MeasuredHeight;
            }
        }

        public float Width
        {
            get
            {
                return view.Width;
            }

            // This writes the width into the existing layout params and assigns them back so the
            // view notices the change. The view must already have layout params.
            set
            {
                var layoutParams = view.LayoutParameters;
                layoutParams.Width = (int)value;
                view.LayoutParameters = layoutParams;
                view.RequestLayout();
            }
        }

        public float Height
        {
            get
            {
                return view.Height;
            }

            set
            {
                var layoutParams = view.LayoutParameters;
                layoutParams.Height = (int)value;
                view.LayoutParameters = layoutParams;

                view.RequestLayout();
            }
        }

        /// <summary>
        /// Setting true uses Gone, so the view also takes no layout space. Reading treats both
        /// Invisible and Gone as hidden.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return view.Visibility != ViewStates.Visible;
            }

            set
            {
                view.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public void BringToFront()
        {
            view.BringToFront();
        }

        /// <summary>
        /// The origin and size become left, top, right and bottom, each truncated. For example, x
        /// 10.6, y 0, width 20 and height 15 give Layout(10, 0, 30, 15).
        /// </summary>
        public void SetFrame(float x, float y, float width, float height)
        {
            view.Layout((int)x, (int)y, (int)(x + width), (int)(y + height));
        }

        public void RequestLayout()
        {
            view.RequestLayout();
        }

        /// <summary>
        /// Virtual so that CoreFadingView can fade the view before the actual removal.
        /// </summary>
        public virtual void RemoveFrom(ViewGroup container)
        {
            container.RemoveView(view);
        }
    }
}
