/*
 * Builds a phone row that opens an action picker, titled with the displayed value, offering Call,
 * Text and Copy. On iOS, when the facetime: scheme can be opened, a FaceTime entry is also
 * offered. Call and FaceTime both record the initiated call through LoggingManager when logging is
 * allowed for the row's object type. The row disables itself whenever Value is blank.
 */
using Xamarin.Forms;
using NorvoNo.SAL.Managers;
using NorvoNo.BL;
using System.Collections.Generic;
using CSharpForMarkup;
using Xamarin.Essentials;
using System;
using System.Threading.Tasks;

namespace NorvoNo
{
    public class TitlePhoneView : TitleValueImageView
    {
        /// <summary>
        /// This number goes to the dialer, SMS and FaceTime, whereas Value is the displayed text
        /// and is what Copy puts on the clipboard.
        /// </summary>
        public string PhoneNumberForDialing { get; set; }

        public string RecordTitle { get; set; }

        public TitlePhoneView()
        {
            this.Tap(OnTapped);
        }

        void OnTapped()
        {
            // The method itself is passed rather than its result, so the option list is built by
            // the presenter when it calls CreateOptions.
            AlrivanServices.DialogPresenter.ShowActionPicker(Value, CreateOptions);
        }

        async Task<ToolbarItem[]> CreateOptions()
        {
            var options = new List<ToolbarItem>();
            options.Add(new ToolbarItem
            {
                Text = "ActionPicker.Call".ToLocalized(),
                Command = new Command(() =>
                {
                    try
                    {
                        // Analytics is posted before dialing; if posting or dialing throws, the
                        // call is not logged and the error goes to the handler under the call key.
                        AlrivanServices.UserAnalytics.PostAction(UserActionProvider.Call);
                        PhoneDialer.Open(PhoneNumberForDialing);
                        UpdateCallLogging();
                    }
                    catch (System.Exception ex)
                    {
                        ActionExceptionHandler.Handle(ex, "ActionException.Call");
                    }
                })
            });
            options.Add(new ToolbarItem
            {
                Text = "ActionPicker.Text".ToLocalized(),
                Command = new Command(async () =>
                {
                    try
                    {
                        // The message has a single recipient and no body text.
                        var message = new SmsMessage
                        {
                            Recipients = new List<string> { PhoneNumberForDialing }
                        };

                        await Sms.ComposeAsync(message);
                    }
                    catch (System.Exception ex)
                    {
                        ActionExceptionHandler.Handle(ex, "ActionException.Text");
                    }
                })
            });
            options.Add(new ToolbarItem
            {
                Text = "ActionPicker.Copy".ToLocalized(),
                Command = new Command(async () =>
                {
                    // Copies the displayed Value rather than PhoneNumberForDialing, then confirms
                    // with a toast.
                    await Clipboard.SetTextAsync(Value);
                    AlrivanServices.ToastProvider.ShowToast("ToastMessage.CopiedToClipboard".ToLocalized());
                })
            });
            if (Device.RuntimePlatform == Device.iOS && await Launcher.CanOpenAsync("facetime:"))
            {
                // Inserting at index 1 places FaceTime right after Call and ahead of Text and
                // Copy.
                options.Insert(1, new ToolbarItem
                {
                    Text = "ActionPicker.FaceTime".ToLocalized(),
                    Command = new Command(async () =>
                    {
                        await Launcher.OpenAsync("facetime:" + PhoneNumberForDialing);
                        UpdateCallLogging();
                    })
                });
            }

            return options.ToArray();
        }

        void UpdateCallLogging()
        {
            if (LoggingManager.CanLogForEntity(this.FullObjectType.ObjectName))
            {
                // Replaces any earlier stored call and stamps the UTC time at which the call was
                // started.
                LoggingManager.LastInitiatedCallData = new CallLogData
                {
                    EntityType = (Reference.ObjectType)FullObjectType.ObjectType,
                    EntityTypeName = FullObjectType.ObjectName,
                    EntityId = ObjectId,
                    EntityName = RecordTitle,
                    PhoneNumber = PhoneNumberForDialing,
                    PhoneDescription = Title,
                    DateCallInitializedUtc = System.DateTime.UtcNow
                };
            }
        }

        protected override void OnValueChanged()
        {
            // A null, empty or whitespace-only value disables the row.
            IsEnabled = !string.IsNullOrWhiteSpace(Value);
        }
    }
}
