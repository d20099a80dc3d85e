/*
 * Receives a single vCard shared from another app and hands it to ShareDialogFragment. On each
 * resume it checks sign-in, validates the intent's action, MIME type and one clip item, reads the
 * shared stream into a string, and shows or re-attaches the dialog. Every error path shows an
 * alert whose OK closes the activity. Dialog event handlers are attached in ShowShareDialog and
 * detached in OnPause, so each pause and resume cycle leaves one subscription. ViewRecord opens
 * the main activity at the record's deep link and closes this screen.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using NorvoNo.Reference;
using NorvoNo.Shared.Droid;

namespace NorvoNo.App.Crm.Droid
{
    [Activity(Exported = true)]
    [IntentFilter(new[] { Intent.ActionSend }, Categories = new[] { Intent.CategoryDefault }, DataMimeType = "text/x-vcard")]
    public partial class ShareActivity : AppCompatActivity
    {
        // Used to find an existing dialog, for example after the activity is recreated.
        private string dialogTag = nameof(ShareDialogFragment);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.share_view);
            // Large screens lock to their current orientation while still allowing the sensor to
            // flip it; for example, a tablet opened in landscape stays SensorLandscape. Other
            // devices are held in portrait.
            if (PlatformHelper.IsLargeFormat)
            {
                var orientation = this.Resources.Configuration.Orientation;
                if (orientation == Orientation.Landscape)
                {
                    RequestedOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape;
                }
                else
                {
                    RequestedOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait;
                }
            }
            else
            {
                RequestedOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Checked on every resume, not only at creation; ShowShareDialog reuses an existing
            // dialog, so repeated processing does not stack dialogs.
            if (IsSignedIn)
            {
                ProcessIntent();
            }
            else
            {
                ShowNotSignedInMessage();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();

            // Undoes the += in ShowShareDialog. Without it, each resume would add another
            // subscription and a single event would run its handler more than once.
            if(SupportFragmentManager.FindFragmentByTag(dialogTag) is ShareDialogFragment dialog)
            {
                dialog.SharingFailed -= ShowErrorMessage;
                dialog.ViewRecord -= NavigateToRecord;
            }
        }

        private bool IsSignedIn
        {
            get
            {
                return AlrivanServices.UserSettings.LoggedIn;
            }
        }

        private void ProcessIntent()
        {
            // Both must match exactly; for example, a share typed "text/vcard" is rejected.
            if (Intent.Action != Intent.ActionSend || Intent.Type != "text/x-vcard")
            {
                ShowActionNotSupportedMessage();
                return;
            }

            if (Intent.ClipData == null || Intent.ClipData.ItemCount == 0)
            {
                ShowNoContactsMessage();
                return;
            }

            // Two or more items get the one-contact-only message.
            if (Intent.ClipData.ItemCount != 1)
            {
                ShowOnlyOneContactAllowedMessage();
                return;
            }

            string? vCardData = null;

            try
            {
                // The content is read from the stream extra, not from ClipData; any failure during
                // the cast, open or read ends in the reading-problem alert.
                var uri = (global::Android.Net.Uri)Intent.GetParcelableExtra(Intent.ExtraStream);

                using (var sr = new StreamReader(ContentResolver.OpenInputStream(uri)))
                {
                    vCardData = sr.ReadToEnd();
                }
            }
            catch (Exception)
            {
                ShowProblemReadingSharedDataMessage();
                return;
            }

            ShowShareDialog(vCardData);
        }

        private void ShowShareDialog(string vCardData)
        {
            // An existing fragment is reused and keeps its own data, so vCardData is passed only
            // when a new dialog is created; handlers are attached again either way.
            var dialog = SupportFragmentManager.FindFragmentByTag(dialogTag) as ShareDialogFragment;
            if(dialog == null) dialog = new ShareDialogFragment(vCardData);
            dialog.SharingFailed += ShowErrorMessage;
            dialog.ViewRecord += NavigateToRecord;

            // Avoids showing the same dialog twice.
            if(!dialog.IsShowing) dialog.Show(SupportFragmentManager, dialogTag);
        }

        private void ShowNotSignedInMessage()
        {
            ShowAlertMessage(ResourceName.please_log_in, ResourceName.not_signed_in_error);
        }

        private void ShowNoContactsMessage()
        {
            ShowAlertMessage(ResourceName.alrivan_crm, ResourceName.error_no_contacts_shared);
        }

        private void ShowOnlyOneContactAllowedMessage()
        {
            ShowAlertMessage(ResourceName.alrivan_crm, ResourceName.error_multiple_contacts_not_supported);
        }

        private void ShowActionNotSupportedMessage()
        {
            ShowAlertMessage(ResourceName.alrivan_crm, ResourceName.invalid_data_for_sharing);
        }

        private void ShowProblemReadingSharedDataMessage()
        {
            ShowAlertMessage(ResourceName.alrivan_crm, ResourceName.error_reading_shared_data);
        }

        private void ShowErrorMessage(string title, string message)
        {
            ShowAlertMessage(title, message);
        }

        // Localizes both resource names, then shows the text through the string overload.
        private void ShowAlertMessage(ResourceName title, ResourceName message)
        {
            ShowAlertMessage(title.ToLocalized(), message.ToLocalized());
        }

        // The share screen has nothing else to show, so closing the message closes it.
        private void ShowAlertMessage(string title, string message)
        {
            // Finish is passed as the OK callback.
            Alerts.ShowOkMessage(this, title, message, Finish, false);
        }

        // Sets the record's deep link as the data of the main activity intent with ActionView,
        // then finishes so Back does not return to the share screen.
        private void NavigateToRecord(ObjectType recordType, long recordId)
        {
            var deepLink = DeepLinkResolver.DeepLinkForObject(recordType, recordId);
            var intent = ServiceContainer.Resolve<IIntentService>().GetMainActivityIntent();
            intent.SetData(global::Android.Net.Uri.Parse(deepLink));
            intent.SetAction(Intent.ActionView);
            StartActivity(intent);
            Finish();
        }
    }
}
