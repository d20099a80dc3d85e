/*
 * Shows a modal alert from an AlertDialogOptions object and wraps the caller's OK and Cancel
 * callbacks so each one also dismisses the fragment. The constructors build the options.
 * OnCreateDialog turns them into an AppCompat AlertDialog and fills in localized default button
 * text. OnShow, registered as the show listener, applies the optional button and message colors
 * once the dialog's views exist. OnDestroy drops the callbacks and runs the OnDestroy hook once. A
 * fragment rebuilt from saved state dismisses itself at once, because a recreated instance has no
 * options to build from.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using NorvoNo.Presentation;
using System;

namespace NorvoNo.Shared.Droid
{
	public class AlertDialogFragment : AndroidX.AppCompat.App.AppCompatDialogFragment, IDialogInterfaceOnShowListener
	{
		/// <summary>
		/// Holds the wrapped callbacks. It stays null after the parameterless constructor and is
		/// set to null again by OnDestroy.
		/// </summary>
		private AlertDialogOptions dialogOptions;

		public AlertDialogFragment()
		{
		}

		/// <summary>
		/// Null onOk or onCancel still produce a handler that dismisses, so pressing a button
		/// always closes the dialog. This overload always makes the fragment cancelable.
		/// </summary>
		public AlertDialogFragment(string title, string message, Action onOk = null, string okText = null, Action onCancel = null, string cancelText = null, AlertDialogButtonOptions buttonOptions = AlertDialogButtonOptions.OkCancel)
		{
			this.dialogOptions = new AlertDialogOptions()
			{
				Title = title,
				Message = message,
                //Setting defaults for OK & Cancel if there are no options passed to the constructor
                //We could end up with a zero button dialog later if these two lambdas don't self dismiss the dialog.
				OnOk = () => 
				{
					onOk?.Invoke();
					Dismiss();
				},
				OnCancel = () =>
				{
					onCancel?.Invoke();
					Dismiss();
				},
				OkText = okText,
				CancelText = cancelText,
				ButtonOptions = buttonOptions,
			};
			Cancelable = true;
		}

		/// <summary>
		/// Copies the caller's options instead of keeping them, so the clearing done in OnDestroy
		/// never touches the caller's instance.
		/// </summary>
		public AlertDialogFragment(AlertDialogOptions dialogOptions)
		{
          //Setting defaults for OK & Cancel if there are no options passed to the constructor
          //We could end up with a zero button dialog later if these two lambdas don't self dismiss the dialog.
			var options = new AlertDialogOptions()
			{
				Title = dialogOptions.Title,
				Message = dialogOptions.Message,
				OnOk = dialogOptions.OnOk == null ?
				() =>
				{
					Dismiss();
				}
				:
				() =>
				{
					dialogOptions.OnOk();
					Dismiss();
				},

				OkText = dialogOptions.OkText,
				OnCancel = dialogOptions.OnCancel == null ? 
				() =>
				{
					Dismiss();
				}
				:
				() =>
				{
					dialogOptions.OnCancel();
					Dismiss();
				},

				CancelText = dialogOptions.CancelText,
				ButtonOptions = dialogOptions.ButtonOptions,
				Cancelable = dialogOptions.Cancelable,
				OnDestroy = dialogOptions.OnDestroy
			};

			// Back presses and outside touches close the fragment only when the options allow it.
			Cancelable = options.Cancelable;
			
			this.dialogOptions = options;
		}

		public AlertDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Optional color resource ids. OnShow reads them, so they must be set before the dialog is
		/// shown.
		/// </summary>
		public int? PositiveButtonColorResourceId { get; set; }
		public int? NegativeButtonColorResourceId { get; set; }
		public int? MessageTextColorResourceId { get; set; }

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			// A restored fragment has no options. ShowsDialog is turned off so the null dialog is
			// never displayed, and DismissAllowingStateLoss removes the fragment even after state
			// has been saved.
			if (savedInstanceState != null)
			{
				ShowsDialog = false;
				DismissAllowingStateLoss();
				return null;
			}

			var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.AlertDialogStyle);

			// Falls back to the localized "Continue" text when no OK label was given.
			var okText = dialogOptions.OkText ?? ResourceName.Continue.ToLocalized();

			var cancelText = dialogOptions.CancelText;
			// Only OkCancel gets a negative label. For other button options the label is null, and
			// AlertDialog hides a button whose text is empty.
			if (dialogOptions.ButtonOptions == AlertDialogButtonOptions.OkCancel)
			{
				if (string.IsNullOrEmpty(cancelText))
				{
					cancelText = ResourceName.Cancel.ToLocalized();
				}
			}
			else
			{
				cancelText = null;
			}

			// The wrapped actions run the caller's callback first and then Dismiss.
			builder.SetPositiveButton(okText, (sender, e) => { dialogOptions.OnOk(); });
			builder.SetNegativeButton(cancelText, (sender, e) => { dialogOptions.OnCancel(); });

			builder.SetTitle(dialogOptions.Title);
			builder.SetMessage(dialogOptions.Message);

			var dialog = builder.Create();
			// Button colors must wait for OnShow, because GetButton returns the buttons only after
			// the dialog has been shown.
			dialog.SetOnShowListener(this);
			return dialog;
		}

		public void OnShow(IDialogInterface dialogInterface)
		{
			var dialog = dialogInterface.JavaCast<AndroidX.AppCompat.App.AlertDialog>();
			if (NegativeButtonColorResourceId.HasValue)
			{
				var negativeButton = dialog.GetButton((int)DialogButtonType.Negative);
				negativeButton.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(this.Context, NegativeButtonColorResourceId.Value)));
			}

			if (PositiveButtonColorResourceId.HasValue)
			{
				var positiveButton = dialog.GetButton((int)DialogButtonType.Positive);
				positiveButton.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(this.Context, PositiveButtonColorResourceId.Value)));
			}

			if (MessageTextColorResourceId.HasValue)
			{
				// Finds the platform's standard message TextView inside the alert layout.
				var messageTextView = dialog.FindViewById<Android.Widget.TextView>(Android.Resource.Id.Message);
				messageTextView.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(this.Context, MessageTextColorResourceId.Value)));
			}
		}

		/// <summary>
		/// Clears the callbacks so that captured objects are released. The OnDestroy hook runs at
		/// most once, since it is set to null after it is invoked.
		/// </summary>
		public override void OnDestroy()
		{
			base.OnDestroy();

			if (dialogOptions != null)
			{
				dialogOptions.OnOk = null;
				dialogOptions.OnCancel = null;

				if(dialogOptions.OnDestroy != null)
				{
					dialogOptions.OnDestroy();
					dialogOptions.OnDestroy = null;
				}

				dialogOptions = null;
			}
		}
	}

	public class AlertDialogOptions
	{
		public string Title { get; set; }
		public string Message { get; set; }
		public Action OnOk { get; set; }
		public Action OnCancel { get; set; }
		public Action OnDestroy { get; set; }
		public string OkText { get; set; }
		public string CancelText { get; set; }
		public AlertDialogButtonOptions ButtonOptions { get; set; }
		public bool Cancelable { get; set; }
	}
}
