/*
 * Presents a dialog built around a message formatted with an email, a button that opens Google
 * sign-in, and a cancel link. GoogleAppsAccountExistsView lays out the controls and raises
 * LoginWithGoogle or Cancel. The dialog page subscribes to those events only while it is visible.
 * On either event it dismisses itself, and for login it then hands the view's current email to the
 * caller's callback.
 */
using System;
using System.Collections.Generic;
using CSharpForMarkup;
using NorvoNo.Reference;
using Xamarin.Forms;

namespace NorvoNo
{
    public class GoogleAppsAccountExistsDialogPage : AuthDialogPageBase
    {
        private GoogleAppsAccountExistsView googleAppsAccountExistsView;
        private Action<string> loginWithGoogle;

        /// <summary>
        /// The width comes from AuthDialogPageBase.DialogWidth. loginWithGoogle may be null, in
        /// which case login only dismisses the dialog.
        /// </summary>
        public GoogleAppsAccountExistsDialogPage(string email, Action<string> loginWithGoogle)
        {
            this.loginWithGoogle = loginWithGoogle;
            Content = googleAppsAccountExistsView = new GoogleAppsAccountExistsView(email);
            base.WidthRequest = DialogWidth;
        }

        /// <summary>
        /// Dismisses before forwarding the email. The email is the one the view held when tapped,
        /// so it reflects any UpdateEmail call.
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
        /// Handlers are attached here and removed in OnDisappearing. Repeated appear and disappear
        /// cycles therefore do not stack subscriptions, and taps reach the page only while it is
        /// shown.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            googleAppsAccountExistsView.LoginWithGoogle += OnLoginWithGoogle;
            googleAppsAccountExistsView.Cancel += OnCancel;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            googleAppsAccountExistsView.LoginWithGoogle -= OnLoginWithGoogle;
            googleAppsAccountExistsView.Cancel -= OnCancel;
        }
    }

    /// <summary>
    /// Builds the dialog's content as a five-row grid and exposes the user's choice only through
    /// its two events.
    /// </summary>
    public class GoogleAppsAccountExistsView : Grid
    {
        private enum Row
        {
            Title,
            Message_Line1,
            Message_Line2,
            GSuite,
            Cancel,
        }
        
        private Label messageLabelLine1;
        private string email;
        
        public event Action<string> LoginWithGoogle;
        public event Action Cancel;
        
        
        /// <summary>
        /// email is stored before the children are built because MessageLabelTextLine1 reads it
        /// when the first message label is created.
        /// </summary>
        public GoogleAppsAccountExistsView(string email)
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
                [Row.Message_Line1] = GridLength.Auto,
                [Row.Message_Line2] = GridLength.Auto,
                [Row.GSuite] = GridLength.Auto,
                [Row.Cancel] = GridLength.Auto,
            }.ToRowDefinitions();
            
            
            Children.Add(
                AuthPageControlFactory.CreateTitleView(ResourceName.ExternalAuth_ExistingGSuite_Title.ToLocalized())
                    .Row((int)Row.Title)
                    .Col(0, 3));
            
            // Assign keeps a reference to this label so that UpdateEmail can replace its text
            // later.
            Children.Add(
                AuthPageControlFactory.CreateMessageViewSmall(MessageLabelTextLine1)
                    .Assign(out messageLabelLine1)
                    .Row((int)Row.Message_Line1)
                    .Col(0, 3));
            
            Children.Add(
                AuthPageControlFactory.CreateMessageViewSmall(ResourceName.ExternalAuth_ExistingGSuite_Message_Line2.ToLocalized())
                    .Row((int)Row.Message_Line2)
                    .Col(0, 3));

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
        /// Changes the email used both in the first message line and in the LoginWithGoogle event.
        /// The title and second line are unaffected.
        /// </summary>
        public void UpdateEmail(string email)
        {
            this.email = email;
            messageLabelLine1.Text = MessageLabelTextLine1;
        }

        /// <summary>
        /// Substitutes email into the {0} placeholder of the localized template through
        /// string.Format. A null email is formatted as an empty string.
        /// </summary>
        private string MessageLabelTextLine1 => string.Format(ResourceName.ExternalAuth_ExistingGSuite_Message_Line1.ToLocalized(), email);

        private void OnCancel()
        {
            Cancel?.Invoke();
        }

        /// <summary>
        /// Passes the stored email, so listeners receive the value set by the constructor or the
        /// latest UpdateEmail call.
        /// </summary>
        private void OnLoginWithGoogle()
        {
            LoginWithGoogle?.Invoke(email);
        }
    }
}
