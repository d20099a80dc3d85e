/*
 * Ready-made dialogs and toasts for common situations: delete and discard confirmations, plain
 * confirmations, network and trial errors, and simple OK messages. Each dialog method configures
 * an AlertDialogHelper, usually applies the shared confirm colors, and calls Show. The
 * ResourceName overloads localize their arguments and then forward to the string overloads. Two
 * methods return a Task<bool> backed by a TaskCompletionSource, so callers can await the user's
 * choice.
 */
using System;
using System.Threading.Tasks;
using Android.Widget;
using AndroidX.AppCompat.App;

namespace NorvoNo.Shared.Droid
{
    public static class Alerts
    {
        public static void ConfirmAndDeleteRecord(AppCompatActivity activity, ResourceName message, Func<bool> deleteAction)
        {
            ConfirmAndDeleteRecord(activity, message.ToLocalized(), deleteAction);
        }
		
        public static void ConfirmAndDeleteRecord(AppCompatActivity activity, String message, Func<bool> deleteAction)
        {
            // The given message becomes the dialog's title, and the localized AreYouSure text
            // becomes its body.
            var alert = new AlertDialogHelper(activity, message, ResourceName.AreYouSure.ToLocalized());
            alert.SetOkText(ResourceName.DeleteWithRecycleBin.ToLocalized());
            alert.SetOkAction(() => {
                // The delete action runs only after OK is tapped, and it is handed to a
                // RetryDialogHelper for the Delete action type instead of being called here
                // directly.
                var retryDialogHelper = new RetryDialogHelper(activity, ActionType.Delete);
                retryDialogHelper.PerformWithActivityClose(deleteAction);
            });

            SetConfirmAlertStyle(alert);

            alert.Show();
        }

        public static void ConfirmAndDiscard(AppCompatActivity activity, ResourceName message, Action discardAction)
        {
            ConfirmAndDiscard(activity, message.ToLocalized(), discardAction);
        }

        public static void ConfirmAndDiscard(AppCompatActivity activity, String message, Action discardAction)
        {
            // An empty title leaves the message as the only text in the discard confirmation.
            var alert = new AlertDialogHelper(activity, String.Empty, message);
            alert.SetOkText(ResourceName.Discard.ToLocalized());
            alert.SetOkAction(discardAction);

            SetConfirmAlertStyle(alert);

            alert.Show();
        }

        public static void Confirm(AppCompatActivity activity, String title, String message, Action confirmed)
        {
            var alert = new AlertDialogHelper(activity, title, message);
            alert.SetOkText(ResourceName.Ok.ToLocalized());
            alert.SetOkAction(confirmed);

            SetConfirmAlertStyle(alert);

            alert.Show();
        }

        public static Task<bool> ErrorFetchingData(AppCompatActivity activity)
        {
            // The task completes with true through Retry and with false through Cancel. If Show
            // returns early because the activity is inactive, the task never completes.
            var tcs = new TaskCompletionSource<bool>();

            var alert = new AlertDialogHelper(activity, ResourceName.ConnectionError.ToLocalized(),
                ResourceName.PerformRequestError.ToLocalized());
            alert.SetOkText(ResourceName.Retry.ToLocalized());
            alert.SetOkAction(() =>
            {
                tcs.SetResult(true);
            });

            alert.SetCancelText(ResourceName.Cancel.ToLocalized());
            alert.SetCancelAction(() =>
            {
                tcs.SetResult(false);
            });
            alert.Show();
            return tcs.Task;
        }

        public static Task<bool> TrialExpired(AppCompatActivity activity)
        {
            var tcs = new TaskCompletionSource<bool>();

            // With a null title and only an OK button, the dialog offers a single path, the
            // upgrade button.
            var alert = new AlertDialogHelper(activity, null, ResourceName.TrialExpirationMessage.ToLocalized(), Shared.Droid.AlertDialogButtonOptions.Ok);
            alert.SetOkText(ResourceName.UpgradeTitle.ToLocalized());
            alert.SetOkAction(() =>
            {
                tcs.SetResult(true);
            });

            // Because the dialog cannot be cancelled, the user cannot leave it without tapping OK,
            // and that OK action is the only code here that completes the returned task.
            alert.SetCancelable(false);
            alert.Show();
            return tcs.Task;
        }

        public static void ShowDefaultError(AppCompatActivity activity)
        {
            // Uses a single OK button with no action and the shared confirm colors.
            var alert = new AlertDialogHelper(activity, ResourceName.SomethingWentWrong.ToLocalized(), ResourceName.ForEntityDeletedMessage.ToLocalized(), Shared.Droid.AlertDialogButtonOptions.Ok);
            SetConfirmAlertStyle(alert);
            alert.Show();
        }

        public static void ShowOkMessage(AppCompatActivity activity, ResourceName title, ResourceName message, Action ok = null)
        {
            ShowOkMessage(activity, title.ToLocalized(), message.ToLocalized(), ok);
        }

        public static void ShowOkMessage(AppCompatActivity activity, String title, String message, Action ok = null, bool cancelable = true)
        {
            var alert = new AlertDialogHelper(activity, title, message, Shared.Droid.AlertDialogButtonOptions.Ok);

            // When ok is null, no OK action is set, so tapping OK only closes the dialog.
            if (ok != null)
            {
                alert.SetOkAction(ok);
            }

            alert.SetCancelable(cancelable);

            SetConfirmAlertStyle(alert);

            alert.Show();
        }

        public static void ShowNetworkRequiredToast(Android.App.Activity activity)
        {
            // The toasts read string resources directly from the activity instead of using
            // ResourceName localization, and they show for ToastLength.Short.
            Android.Widget.Toast.MakeText(activity, activity.Resources.GetText(Resource.String.NetworkRequiredGenericMessage), ToastLength.Short).Show();
        }

        public static void ShowNoNetworkAvailableToast(Android.App.Activity activity)
        {
            Android.Widget.Toast.MakeText(activity, activity.Resources.GetText(Resource.String.NoNetworkAvailable), ToastLength.Short).Show();
        }

        /// <summary>
        /// Applies the shared color resources to the OK text, the cancel text and the message.
        /// ErrorFetchingData and TrialExpired do not call this, so their dialogs keep the
        /// fragment's default colors.
        /// </summary>
        private static void SetConfirmAlertStyle(AlertDialogHelper alert)
        {
            alert.SetOkTextColor(Resource.Color.alert_delete_color);
            alert.SetCancelTextColor(Resource.Color.alert_cancel_color);
            alert.SetMessageTextColor(Resource.Color.alert_message_color);
        }
    }
}
