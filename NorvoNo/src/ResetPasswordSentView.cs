/*
 * Builds the grid shown after a reset email is sent: a localized title, a message that names the
 * email address, and an Ok button that raises the Ok event. UpdateEmail stores the address and
 * rebuilds the message text, so the view can be built before the email is known.
 */
using CSharpForMarkup;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NorvoNo
{
    public class ResetPasswordSentView : Grid
    {
        private enum Row
        {
            Title,
            Message,
            Ok
        }

        public event Action Ok;

        /// <summary>
        /// Captured through Assign so that UpdateEmail can replace its text after the view is
        /// built.
        /// </summary>
        private Label messageLabel;
        private string email;

        public ResetPasswordSentView()
        {
            Padding = 20;
            ColumnDefinitions = new Dictionary<int, GridLength>()
            {
                {0, GridLength.Star},
                {1, GridLength.Auto},
                {2, GridLength.Star},
            }.ToColumnDefinitions();
            RowDefinitions = new Dictionary<Row, GridLength>()
            {
                {Row.Title, GridLength.Auto},
                {Row.Message, GridLength.Auto},
                {Row.Ok, GridLength.Auto},
            }.ToRowDefinitions();

            Children.Add
            (
                AuthPageControlFactory.CreateTitleView(ResourceName.UI_Login_Success_Message.ToLocalized())
                    .Row((int)Row.Title)
                    .Col(0, 3)
            );

            Children.Add
            (
                AuthPageControlFactory.CreateMessageViewSmall(MessageLabelText)
                    .Assign(out messageLabel)
                    .Row((int)Row.Message)
                    .Col(0, 3)
            );

            Children.Add
            (
                AuthPageControlFactory.CreateLoginOptionView(ResourceName.UI_Login_Ok_Button.ToLocalized(), null)
                    .Row((int)Row.Ok)
                    .Col(0, 3)
                    .Tap(new Command(OnOk))
            );
        }

        public void UpdateEmail(string email)
        {
            this.email = email;
            messageLabel.Text = MessageLabelText;
        }

        private string MessageLabelText
        {
            get
            {
                // Each read formats the localized template again with the current email.
                return string.Format(ResourceName.UI_AccountMgr_ResetPassword_SuccessMsg_Text.ToLocalized(), email);
            }
        }

        private void OnOk()
        {
            // With no subscriber, the tap does nothing.
            Ok?.Invoke();
        }
    }
}
