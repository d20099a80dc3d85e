/*
 * Builds a password-reset form as a grid of three columns and six auto-height rows: title,
 * message, email entry, error label, reset option and cancel option, each placed across the
 * columns. The email entry and error label bind to the view model set as binding context. Tapping
 * the reset or cancel option only raises ResetPassword or Dismiss, so subscribers carry out the
 * reset and close the view.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using CSharpForMarkup;
using NorvoNo.ViewModels;

using static CSharpForMarkup.XamarinFormsMarkupExtensions;


namespace NorvoNo
{
    public class ResetPasswordView : Grid
    {
        ResetPasswordViewModel resetPasswordViewModel;

        public event Action Dismiss;
        public event Action ResetPassword;
        /// <summary>
        /// The enum values act as row indexes, both for the row definitions and for placing each
        /// child with Row(...).
        /// </summary>
        enum Row { Title, Message, Email, Error, Reset, Cancel }

        public ResetPasswordView (ResetPasswordViewModel resetPasswordViewModel, bool linkExpired)
        {
            // The view model becomes the binding context, so the Bind calls below resolve Email
            // and ErrorMessage against it.
            BindingContext = this.resetPasswordViewModel = resetPasswordViewModel;

            Padding = 20;

            // Two star columns split the leftover width equally on either side of the Auto column.
            ColumnDefinitions = new Dictionary<int, GridLength>
            {
                { 0, GridLength.Star },
                { 1, GridLength.Auto },
                { 2, GridLength.Star }
            }.ToColumnDefinitions();

            RowDefinitions = new Dictionary<Row, GridLength>
            {
                { Row.Title, GridLength.Auto },
                { Row.Message, GridLength.Auto },
                { Row.Email, GridLength.Auto },
                { Row.Error, GridLength.Auto },
                { Row.Reset, GridLength.Auto },
                { Row.Cancel, GridLength.Auto },
            }.ToRowDefinitions();

            // linkExpired switches the title, the message and the reset option text together; true
            // shows the get-link text on the reset option instead of OK.
            Children.Add(AuthPageControlFactory.CreateTitleView(linkExpired ? "signin_reset_linkexpired_title".ToLocalized() : "signin_reset_title".ToLocalized()).Row(Row.Title).Col(0, 3));
            Children.Add(AuthPageControlFactory.CreateMessageViewSmall(linkExpired ? "signin_reset_linkexpired_message".ToLocalized () : "signin_reset_message".ToLocalized()).Row(Row.Message).Col(0, 3));

            Children.Add(new Entry
            {
                Keyboard = Keyboard.Plain,
                Placeholder = "signin_placeholder_email".ToLocalized(),
                Margin = new Thickness(0, 5, 0, 0)
            }.Bind(Entry.TextProperty, nameof(ResetPasswordViewModel.Email)).Row(Row.Email).Col(0, 3));

            Children.Add(AuthPageControlFactory.CreateErrorLabel().Bind(Label.TextProperty, nameof(ResetPasswordViewModel.ErrorMessage)).Row(Row.Error).Col(0, 3));
            Children.Add(AuthPageControlFactory.CreateLoginOptionView(linkExpired ? "signin_reset_getlink".ToLocalized () : "ui_action_ok".ToLocalized()).Row(Row.Reset).Col(0, 3).Tap(new Command (OnReset)));
            Children.Add(AuthPageControlFactory.CreateCancelOptionView().Row(Row.Cancel).Col(0, 3).Tap(new Command (OnCancel)));
        }

        void OnCancel()
        {
            // With no subscriber attached, the tap does nothing.
            Dismiss?.Invoke();
        }

        void OnReset()
        {
            ResetPassword?.Invoke();
        }
    }
}
