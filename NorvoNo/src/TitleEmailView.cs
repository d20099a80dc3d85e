/*
 * A tappable title-value row for an email address. Tapping opens an email action picker for
 * EmailRecipient, and the row is disabled while its value is blank or whitespace.
 */
using System;
using NorvoNo.BL;
using Xamarin.Forms;
using CSharpForMarkup;

namespace NorvoNo
{
    public class TitleEmailView : TitleValueImageView
    {

        public TitleEmailView() : base()
        {
            this.Tap(new Command(() =>
            {
                Navigation.ShowEmailActionPicker(EmailRecipient, UserActionProvider);
            }));
        }
        public string Bcc { get; set; }
        public EmailRecipient EmailRecipient { get; set; }

        protected override void OnValueChanged()
        {
            IsEnabled = !String.IsNullOrWhiteSpace(this.Value);
        }

    }
}
