/*
 * Base for one wizard step. Subclasses supply the title, scroll view, content layout and the load
 * and commit steps, while this class owns a shared retry button. ShowRetryMessage swaps the
 * content for an error view plus that button, and a click broadcasts RELOAD_MESSAGE through
 * MessagingCenter with this view as sender.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using System;

namespace NorvoNo
{
    public abstract class WizardPageView : ContentView, ICleanable
    {
        public const string RELOAD_MESSAGE = "RELOAD_MESSAGE";

        public WizardPageView()
        {
            RetryButton = FormThemes.CreateRetryButton(null);
            RetryButton.Clicked += RetryButton_Clicked;
        }

        public abstract string PageTitle { get; }

        public abstract LockableScrollView ScrollView { get; }

        public abstract Task<bool> Load(bool requireReload = false);
        public abstract Task<bool> CommitForNext();
        public abstract Task<bool> CommitForPrevious();

        protected abstract StackLayout ContentView { get; }

        public abstract BoxView RichTextScrollSpacer { get; }

        protected Button RetryButton;

        void RetryButton_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(this, RELOAD_MESSAGE);
        }

        /// <summary>
        /// Unhooks the click handler added in the constructor; overrides should call this base.
        /// </summary>
        public virtual void Cleanup()
        {
            if (RetryButton != null)
            {
                RetryButton.Clicked -= RetryButton_Clicked;
            }
        }

        protected void ShowRetryMessage()
        {
            // Clearing first stops the same button from being added a second time when this runs
            // again.
            ContentView.Children.Clear();
            ContentView.Children.Add(FormThemes.CreateOopsMessageView());
            ContentView.Children.Add(RetryButton);
        }
    }
}
