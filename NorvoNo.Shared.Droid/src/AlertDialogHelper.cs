/*
 * A small builder for alert dialogs. Callers set the title, message, button texts, callbacks,
 * colors and cancelability through setters, and these are held in fields. Show copies every
 * setting into a new AlertDialogFragment and displays it through the activity's support fragment
 * manager. Hide dismisses the fragment from the latest Show. The helper itself only stores the
 * callbacks, so it decides nothing about which button runs which action.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Runtime;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;

namespace NorvoNo.Shared.Droid
{
    public class AlertDialogHelper
    {
        private AppCompatActivity activity;
        private String title, message;
        private Action onOk;
        private Action onCancel;
        private String okText;
        private String cancelText;
        /// <summary>
        /// A null color means no override. Each of the three colors is copied to the fragment's
        /// matching property on Show.
        /// </summary>
        private int? cancelTextColorResourceId;
        private int? okTextColorResourceId;
        private int? messageTextColorResourceId;
        /// <summary>
        /// Holds only the fragment created by the latest Show. If Show is called twice, Hide
        /// dismisses only the second dialog.
        /// </summary>
        private AlertDialogFragment alertFragment;
        /// <summary>
        /// Defaults to true, so a dialog can be cancelled unless SetCancelable(false) is called
        /// before Show.
        /// </summary>
        private bool cancelable = true;

        public AlertDialogHelper(AppCompatActivity activity, String title = null, String message = null, AlertDialogButtonOptions buttonOptions = AlertDialogButtonOptions.OkCancel)
        {
            this.activity = activity;
            this.title = title;
            this.message = message;
            this.ButtonOptions = buttonOptions;
        }

        public void SetTitle(String title)
        {
            this.title = title;
        }

        public void SetMessage(String message)
        {
            this.message = message;
        }

        public void SetOkAction(Action ok)
        {
            this.onOk = ok;
        }

        public void SetOkText(String text)
        {
            this.okText = text;
        }

        public void SetCancelable(bool cancelable)
        {
            this.cancelable = cancelable;
        }

        public void SetCancelAction(Action cancel)
        {
            this.onCancel = cancel;
        }

        public void SetCancelText(String text)
        {
            this.cancelText = text;
        }

        public void SetCancelTextColor(int resourceId)
        {
            this.cancelTextColorResourceId = resourceId;
        }

        public void SetOkTextColor(int resourceId)
        {
            this.okTextColorResourceId = resourceId;
        }

        public void SetMessageTextColor(int resourceId)
        {
            this.messageTextColorResourceId = resourceId;
        }

        public AlertDialogButtonOptions ButtonOptions { get; set; }

        public void Show()
        {
            // When the activity fails its IsActive check, Show returns before any fragment exists.
            // None of the stored callbacks can then run, and alertFragment keeps its previous
            // value.
            if (!activity.IsActive())
            {
                return;
            }

            AndroidX.Fragment.App.FragmentManager fragmentManager = activity.SupportFragmentManager;

            // All settings are read at this point, so setter calls made after Show leave the
            // visible dialog unchanged.
            alertFragment = new AlertDialogFragment(this.title, this.message, this.onOk, this.okText, this.onCancel, this.cancelText, this.ButtonOptions);
            alertFragment.PositiveButtonColorResourceId = this.okTextColorResourceId;
            alertFragment.NegativeButtonColorResourceId = this.cancelTextColorResourceId;
            alertFragment.MessageTextColorResourceId = this.messageTextColorResourceId;
            alertFragment.Cancelable = this.cancelable;
            alertFragment.Show(fragmentManager, "alert_dialog");
        }

        public void Hide()
        {
            // Calling Hide before any Show, or a second time, does nothing because the reference
            // is cleared after Dismiss.
            if (alertFragment != null)
            {
                alertFragment.Dismiss();
                alertFragment = null;
            }
        }
    }
}
