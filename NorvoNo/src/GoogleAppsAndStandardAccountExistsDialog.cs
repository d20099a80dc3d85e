/*
 * Presents a dialog with a title, a message formatted with an email, a text button, a Google
 * sign-in button and a cancel link. GoogleAppsAndStandardAccountExistsView builds this layout. An
 * optional reset-password mode changes the title, the text button's label and the event it raises.
 * The dialog page constructs the view in normal mode and subscribes to LoginWithGoogle and Cancel
 * only while visible. Either event dismisses the page, and login then passes the current email to
 * the caller's callback.
 */
using System;
using System.Collections.Generic;
using CSharpForMarkup;
using NorvoNo.Reference;
using Xamarin.Forms;

namespace NorvoNo
{
    public class GoogleAppsAndStandardAccountExistsDialogPage : AuthDialogPageBase
    {
        private GoogleAppsAndStandardAccountExistsView googleAppsAndStandardAccountExistsView;
        private Action<string> loginWithGoogle;

        /// <summary>
        /// The width comes from AuthDialogPageBase.DialogWidth. A null loginWithGoogle leaves login
        /// doing nothing beyond dismissal.
        /// </summary>
        public GoogleAppsAndStandardAccountExistsDialogPage(string email, Action <string> loginWithGoogle)
        {
            this.loginWithGoogle = loginWithGoogle;
            Content = googleAppsAndStandardAccountExistsView = new GoogleAppsAndStandardAccountExistsView(email);
            base.WidthRequest = DialogWidth;
        }

        /// <summary>
        /// Dismisses before forwarding the email, so the callback runs as the dialog starts
        /// closing.
        /// </summary>
        private void OnLoginWithGoogle(string email)
        {
            Dismiss();
            loginWithGoogle?.Invoke(email);
        }

        private void OnCancel()
        {
            Dismiss();
        }

        /// <summary>
        /// Subscribing here and unsubscribing in OnDisappearing keeps exactly one handler pair
        /// attached while the page is visible.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            googleAppsAndStandardAccountExistsView.LoginWithGoogle += OnLoginWithGoogle;
            googleAppsAndStandardAccountExistsView.Cancel += OnCancel;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            googleAppsAndStandardAccountExistsView.LoginWithGoogle -= OnLoginWithGoogle;
            googleAppsAndStandardAccountExistsView.Cancel -= OnCancel;
        }
    }

    /// <summary>
    /// Five-row grid whose controls report through three events. The reset-password flag is fixed
    /// when the grid is constructed.
    /// </summary>
    public class GoogleAppsAndStandardAccountExistsView : Grid
    {
        private enum Row
        {
            Title,
            Message,
            Login,
            GSuite,
            Cancel,
        }
        
        private Label messageLabel;
        private string email;
        
        public event Action<string> LoginWithGoogle;
        /// <summary>
        /// Raised only in reset-password mode, from the first text button.
        /// </summary>
        public event Action ResetPasswordConfirm;
        public event Action Cancel;
        
        
        /// <summary>
        /// email is stored first because MessageLabelText reads it while the message label is built
        /// below.
        /// </summary>
        public GoogleAppsAndStandardAccountExistsView(string email, bool isResetPasswordMode = false)
        {
            this.email = email;
            
            Padding = 20;
            ColumnDefinitions = new Dictionary<int, GridLength>()
            {
                [0] = GridLength.Star,
                [1] = GridLength.Auto,
                [2] = GridLength.Star,
            }.ToColumnDefinitions<int>();

            RowDefinitions = new Dictionary<Row, GridLength>()
            {
                [Row.Title] = GridLength.Auto,
                [Row.Message] = GridLength.Auto,
                [Row.Login] = GridLength.Auto,
                [Row.GSuite] = GridLength.Auto,
                [Row.Cancel] = GridLength.Auto,
            }.ToRowDefinitions();
            
            
            // Reset-password mode uses the Google-only title resource, and normal mode uses the
            // combined title.
            Children.Add(
                AuthPageControlFactory.CreateTitleView(
                        isResetPasswordMode ? ResourceName.ExternalAuth_ExistingGSuite_Title.ToLocalized() : ResourceName.ExternalAuth_ExistingGSuiteAndStandard_Title.ToLocalized())
                    .Row((int)Row.Title)
                    .Col(0, 3));
            
            // Assign keeps the label so that UpdateEmail can rewrite its text.
            Children.Add(
                AuthPageControlFactory.CreateMessageViewSmall(MessageLabelText)
                    .Assign(out messageLabel)
                    .Row((int)Row.Message)
                    .Col(0, 3));
            
            // In normal mode this button's command is OnTryAgain, which raises Cancel just like
            // the cancel link. In reset-password mode it raises ResetPasswordConfirm instead.
            Children.Add(
                AuthPageControlFactory.CreateLoginOptionView(
                        isResetPasswordMode ? ResourceName.ResetPassword_ExistingGSuite_Confirm.ToLocalized() : ResourceName.ExternalAuth_ExistingGSuiteAndStandard_Login.ToLocalized())
                    .Row((int) Row.Login)
                    .Col(0, 3)
                    .Tap(isResetPasswordMode ? new Command(OnResetPasswordConfirm) : new Command(OnTryAgain)));

            Children.Add(
                AuthPageControlFactory.CreateLoginOptionView(
                        Xamarin.Forms.ImageSource.FromFile("google_icon.png"),
                        ResourceName.ExternalAuth_OpenGSuiteLogin.ToLocalized(), true)
                    .Row((int) Row.GSuite)
                    .Col(0, 3)
                    .Tap(new Command(OnLoginWithGoogle)));
                
            Children.Add(
                AuthPageControlFactory.CreateCancelOptionView()
                    .Row((int) Row.Cancel)
                    .Col(0, 3)
                    .Tap(new Command(OnCancel)));
        }

        /// <summary>
        /// Updates the email used by the message and by later LoginWithGoogle events. The button
        /// texts do not depend on it.
        /// </summary>
        public void UpdateEmail(string email)
        {
            this.email = email;
            messageLabel.Text = MessageLabelText;
        }

        /// <summary>
        /// Fills the {0} placeholder of the localized template with email. A null email formats as
        /// an empty string.
        /// </summary>
        private string MessageLabelText => string.Format(ResourceName.ExternalAuth_ExistingGSuiteAndStandard_Message.ToLocalized(), email);

        private void OnCancel()
        {
            Cancel?.Invoke();
        }

        private void OnLoginWithGoogle()
        {
            LoginWithGoogle?.Invoke(email);
        }
        
        /// <summary>
        /// Raises Cancel, so a listener receives the same event as for the cancel link and closes
        /// the dialog the same way.
        /// </summary>
        private void OnTryAgain()
        {
            Cancel?.Invoke();
        }
        
        private void OnResetPasswordConfirm()
        {
            ResetPasswordConfirm?.Invoke();
        }
    }
}
