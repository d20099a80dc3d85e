/*
 * Shows a progress dialog without a window title, using either a horizontal-bar or a spinner
 * layout, with an optional title row, a status line and an optional transparent background.
 * Constructor arguments land in fields. When the fragment is recreated, OnCreateDialog restores
 * title, message, style and transparency from the bundle, then picks layout and theme from the
 * style, caches the child views and fills the texts. OnSaveInstanceState writes the same four keys
 * back. The setters and UpdateProgress use the cached views, so they work only after
 * OnCreateDialog has run. Canceled is raised from OnCancel, and user cancellation is allowed only
 * when cancelable is true.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Google.Android.Material.Dialog;
using NorvoNo.Reference;
using static NorvoNo.AlrivanServices;

namespace NorvoNo.Shared.Droid
{
    public class ProgressDialogFragment : AppCompatDialogFragment
    {
        private string title;
        private string message;
        private ProgressDialogStyle progressDialogStyle;
        private bool transparent;
        /// <summary>
        /// Not written to the bundle, so a recreated fragment built by the parameterless
        /// constructor starts with false.
        /// </summary>
        private bool cancelable;

        /// <summary>
        /// These view references are set in OnCreateDialog and are null before it.
        /// </summary>
        private View titleSection;
        private TextView titleView;
        private ProgressBar progressBar;
        private TextView statusView;

        public ProgressDialogFragment()
        {
        }

        public event Action Canceled;

        public ProgressDialogFragment(string message, bool transparent = false)
        {
            this.message = message;
            progressDialogStyle = ProgressDialogStyle.Spinner;
            this.transparent = transparent;
        }

        public ProgressDialogFragment(string title, string message, ProgressDialogStyle progressDialogStyle, bool transparent = false, bool cancelable = false)
        {
            this.title = title;
            this.message = message;
            this.progressDialogStyle = progressDialogStyle;
            this.transparent = transparent;
            this.cancelable = cancelable;
        }

        public ProgressDialogFragment(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Set before base.OnCreate so the fragment's own cancelable flag matches the
            // constructor argument.
            Cancelable = cancelable;
            base.OnCreate(savedInstanceState);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Bundle keys must match those in OnSaveInstanceState; the style round-trips as its
            // int value.
            if (savedInstanceState != null)
            {
                title = savedInstanceState.GetString("title");
                message = savedInstanceState.GetString("message");
                progressDialogStyle = (ProgressDialogStyle)savedInstanceState.GetInt("progressDialogStyle");
                transparent = savedInstanceState.GetBoolean("transparent");
            }

            // Only Horizontal gets the bar layout and ProgressDialogBarStyle; every other style
            // uses the spinner layout and AlertDialogStyle.
            bool determinate = progressDialogStyle == ProgressDialogStyle.Horizontal;

            int contentViewId = determinate ? Resource.Layout.CustomProgressDialogBar : Resource.Layout.CustomProgressDialogSpinner;

            int styleId = determinate ? Resource.Style.ProgressDialogBarStyle : Resource.Style.AlertDialogStyle;

            var view = Activity.LayoutInflater.Inflate(contentViewId, null);

            titleSection = view.FindViewById(Resource.Id.TitleSection);
            // Hidden first; SetTitleText below shows it again only for a non-empty title.
            titleSection.Visibility = ViewStates.Gone;
            titleView = view.FindViewById<TextView>(Resource.Id.Title);
            progressBar = view.FindViewById<ProgressBar>(Resource.Id.ProgressBar);
            statusView = view.FindViewById<TextView>(Resource.Id.Status);

            var alertDialog = new MaterialAlertDialogBuilder(Context, styleId).SetView(view).Create();
            
            // Drops the window's own title, so the only title shown is the TitleSection from the
            // layout.
            alertDialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

            if (transparent)
            {
                alertDialog.Window.SetBackgroundDrawableResource(Resource.Color.transparent);
            }

            progressBar.SetAutomationId(AutomationIds.SynchronousActivityIndicator);

            SetTitleText(title);
            SetStatusText(message);

            // Matches the dialog's flag to the one set on the fragment in OnCreate.
            alertDialog.SetCancelable(cancelable);

            return alertDialog;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("title", title);
            outState.PutString("message", message);
            outState.PutInt("progressDialogStyle", (int)progressDialogStyle);
            outState.PutBoolean("transparent", transparent);
        }

        public bool IsShowing
        {
            get
            {
                // False before the dialog exists or after it is gone, since Dialog is then null.
                return Dialog != null && Dialog.IsShowing;
            }
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);
            // Raised after the base handling; a plain dismiss does not reach OnCancel.
            this.Canceled?.Invoke();
        }

        public void SetTitleText(string text)
        {
            // Null or empty text hides the whole title row instead of showing a blank line.
            if (!string.IsNullOrEmpty(text))
            {
                titleView.Text = text;
                titleSection.Visibility = ViewStates.Visible;
            }
            else
            {
                titleSection.Visibility = ViewStates.Gone;
            }
        }

        public void SetStatusText(string text)
        {
            // Changes only the shown text; the message field keeps the constructor value, so a
            // recreated dialog shows the original message.
            statusView.Text = text;
        }

        public void UpdateProgress(int PercentDone, string Message)
        {
            // PercentDone goes straight to Progress, so it is measured against the bar's maximum
            // from the layout. Message replaces the status text the same way SetStatusText does.
            progressBar.Progress = PercentDone;
            statusView.Text = Message;
        }
    }
}
