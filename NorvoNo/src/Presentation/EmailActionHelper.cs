/*
 * Builds the list of actions offered for a set of email addresses and runs the one the user picks.
 * SelectEmailAction localizes the actions from GetEmailActions and uses ProcessForActionPrompt to
 * derive the address string, the clipboard text and a shortened title. It then shows a selector
 * dialog whose callback closes the dialog before it navigates, composes an email or copies.
 * ProcessForActionPrompt is public so that other prompts can shorten addresses to fit their own
 * width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo.Presentation
{
    public static class EmailActionHelper
    {
        /// <summary>
        /// The in-app send action comes first and is added only when allowed; Email and Copy are
        /// always appended after it.
        /// </summary>
        public static List<KeyValuePair<EmailActionType, ResourceName>> GetEmailActions(bool canSendEmailViaAlrivan)
        {
            var result = new List<KeyValuePair<EmailActionType, ResourceName>>();
            if (canSendEmailViaAlrivan)
            {
                result.Add(new KeyValuePair<EmailActionType, ResourceName>(EmailActionType.SendEmailViaAlrivan, ResourceName.SendEmailViaAlrivan));
            }
            result.AddRange(new[]
            {
                new KeyValuePair<EmailActionType, ResourceName>(EmailActionType.Email, ResourceName.Email),
                new KeyValuePair<EmailActionType, ResourceName>(EmailActionType.Copy, ResourceName.Copy)
            });
            return result;
        }

        /// <summary>
        /// Being async void, this cannot be awaited, and exceptions raised in the dialog or the
        /// actions do not reach the caller. The in-app send option appears only when emailRecipient
        /// is given.
        /// </summary>
        public static async void SelectEmailAction(INavigation navigation, IDialogPresenter dialogPresenter,
            UserActionProvider userActionProvider, List<string> emailAddresses, string subject = null, string bccEmail = null, EmailRecipient emailRecipient = null)
        {
            var actions = GetEmailActions(emailRecipient != null).Select(
                        x => new KeyValuePair<EmailActionType?, string>(x.Key, x.Value.ToLocalized())).ToList();
            ProcessForActionPrompt(emailAddresses, bccEmail, EmailActionContext.ElementDialog,
                out string emailAddressesCSV, out string coalescedEmailAddresses, out string title);
            await dialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<KeyValuePair<EmailActionType?, string>>(title,
                async x => {
                    // The dialog is dismissed before acting, so navigation or the toast happens
                    // after the selector has closed.
                    await dialogPresenter.DismissFormsPageDialogAsync();
                    switch (x.Key)
                    {
                        case EmailActionType.SendEmailViaAlrivan:
                            await navigation.NavigateToSendEmail(emailRecipient);
                            return;
                        case EmailActionType.Email:
                            await navigation.ComposeEmail(userActionProvider, emailAddressesCSV, subject, bccEmail);
                            break;
                        default:
                            // Copies the comma-joined addresses, or the bcc address when there are
                            // none.
                            await Clipboard.SetTextAsync(coalescedEmailAddresses);
                            // Only iOS shows a toast here to confirm the copy.
                            if (AlrivanServices.PlatformResolver.Platform == AppPlatform.Ios)
                            {
                                AlrivanServices.ToastProvider.ShowToast(ResourceName.Copied.ToLocalized(), CustomToastDuration.Short);
                            }
                            break;
                    }
                }) { ItemsSource = actions, ItemTemplate = new DataTemplate(typeof(SelectorViewCell)) });
        }

        /// <summary>
        /// Produces three strings: the addresses joined with commas for sending, the same text
        /// falling back to bccEmail for copying, and a title built from addresses shortened to a
        /// width that depends on the context. An unknown context throws NotImplementedException.
        /// </summary>
        public static void ProcessForActionPrompt(List<string> emailAddresses, string bccEmail, EmailActionContext context, out string emailAddressesCSV, out string coalescedEmailAddresses, out string title)
        {
            int maxLengthEachAddress;
            switch (context)
            {
                case EmailActionContext.ElementDialog:
                    maxLengthEachAddress = 13;
                    break;
                case EmailActionContext.IosActionSheet:
                    maxLengthEachAddress = 20;
                    break;
                case EmailActionContext.AndroidDialogPicker:
                    maxLengthEachAddress = 18;
                    break;
                default:
                    throw new NotImplementedException();
            }
            string displayAddress;
            // Zero or one address is used unchanged; SingleOrDefault gives null for an empty or
            // null list.
            if (emailAddresses == null || emailAddresses.Count <= 1)
            {
                emailAddressesCSV = emailAddresses?.SingleOrDefault();
                displayAddress = emailAddresses?.SingleOrDefault();
            }
            else
            {
                string joinWith = ",";
                emailAddressesCSV = string.Join(joinWith, emailAddresses ?? Enumerable.Empty<string>());
                joinWith = ", ";
                // Each address goes through FirstXCharacters with the context width before the
                // addresses are joined with ", ", so that several of them fit in the title.
                displayAddress = string.Join(joinWith, (emailAddresses ?? Enumerable.Empty<string>()).Select(x => x.FirstXCharacters(maxLengthEachAddress, true)));
            }
            coalescedEmailAddresses = string.IsNullOrEmpty(emailAddressesCSV) ? bccEmail : emailAddressesCSV;
            var coalescedOptionsAddresses = string.IsNullOrEmpty(displayAddress) ? bccEmail : displayAddress;
            // For the dialog width of 13 this gives 13 * 2 + 9 = 35 characters.
            var titleMax = maxLengthEachAddress * 2 + 9; // Max length + text + 2 spaces + comma
            title = (coalescedOptionsAddresses ?? string.Empty).FirstXCharacters(titleMax, true);
        }
    }
}
