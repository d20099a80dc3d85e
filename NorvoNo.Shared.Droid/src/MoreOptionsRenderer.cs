/*
 * Shows a native popup menu when a MoreOptionsView is tapped and reports the chosen option back to
 * the view. OnElementChanged attaches a tap command. OnTapped builds the menu from the view's
 * MoreOptions list, and OnPopupMenuItemClicked executes MoreOptionSelectedCommand with the picked
 * option's id.
 */
using System.Linq;
using Android.Content;
using Android.Views;
using NorvoNo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AndroidX.AppCompat.Widget;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.MoreOptionsView), typeof(NorvoNo.Shared.Droid.MoreOptionsRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class MoreOptionsRenderer : ViewRenderer
    {
        public MoreOptionsRenderer(Context context) : base (context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clears every gesture recognizer on the element, including any added outside this
                // renderer.
                Element?.GestureRecognizers.Clear();
            }
            base.Dispose(disposing);
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // Removes the old element's recognizers, including the tap command, so it stops
                // opening menus for this renderer.
                e.OldElement.GestureRecognizers.Clear();
            }
            
            if (e.NewElement != null)
            {
                if (e.NewElement is MoreOptionsView moreOptionsView)
                {
                    // Tap adds a tap gesture recognizer bound to this command.
                    moreOptionsView.Tap(new Command(OnTapped));
                }
            }
        }

        private void OnTapped()
        {
            if (Element is MoreOptionsView moreOptionsView)
            {
                // A null or empty option list shows no menu.
                if (moreOptionsView.MoreOptions?.Any() == true)
                {
                    var visualElement = moreOptionsView.GetRenderer().View;
                    // A new popup is built on each tap, anchored to the view's native Android
                    // view.
                    var popup = new PopupMenu(Context, visualElement);
                    popup.MenuItemClick += OnPopupMenuItemClicked;

                    for (int i = 0; i < moreOptionsView.MoreOptions.Count; i++)
                    {
                        var option = moreOptionsView.MoreOptions[i];
                        // The item id is the option's OptionId, so the command receives that id
                        // rather than the list index. Order i keeps list order; for example,
                        // options [A, B] appear as A then B.
                        popup.Menu.Add(0, option.OptionId, i, option.Text);
                    }

                    popup.Show();
                }
            }
        }

        private void OnPopupMenuItemClicked(object sender, PopupMenu.MenuItemClickEventArgs e)
        {
            if (Element is MoreOptionsView moreOptionsView)
            { 
                moreOptionsView.MoreOptionSelectedCommand.Execute(e.Item.ItemId);
            }
        }
    }
}
