/*
 * Android dialog presenter. It shows action pickers, plain alerts and OK/Cancel dialogs against
 * the context given at construction, and nothing appears unless that context is an active
 * activity. Feature dialogs are routed by DialogId through two registries: SetPresenter registers
 * how to show a dialog and Show(configuration) dispatches to it, while SetDialogHandler registers
 * a result handler and CompleteDialog delivers results to it. The alert dialogs repaint their
 * buttons in the theme accent color once they are shown.
 */
using Android.Content;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using NorvoNo.Presentation;
using NorvoNo.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace NorvoNo.Shared.Droid
{
	public class DialogPresenter : DialogPresenterBase
	{
		private readonly Context context;
		/// <summary>
		/// Holds one presenter per id. A later registration for the same id replaces the earlier
		/// one.
		/// </summary>
		private Dictionary<DialogId, Action<DialogConfiguration>> presenters = new Dictionary<DialogId, Action<DialogConfiguration>>();
		/// <summary>
		/// Holds one result handler per id. Registering again for an id overwrites the earlier
		/// handler.
		/// </summary>
		private Dictionary<DialogId, Action<DialogConfiguration>> resultHandlers = new Dictionary<DialogId, Action<DialogConfiguration>>();

		public DialogPresenter(Context context)
		{
			this.context = context;
		}

		public override void ShowActionPicker(string title, ToolbarItem[] options)
		{
			// An inactive context makes the call a silent no-op.
			if (!context.IsActive())
			{
				return;
			}
			// The picker needs the activity's SupportFragmentManager. Any other context type shows
			// nothing.
			FormsAppCompatActivity baseActivity = context as FormsAppCompatActivity;
			if (baseActivity != null)
			{
				var config = new PickerDialogConfig<ToolbarItem, string>()
				{
					Title = title,
				};
				// Each option is keyed by its ToolbarItem and labelled with that item's Text.
				config.Options = options.Select(x => new KeyValuePair<ToolbarItem, string>(x, x.Text)).ToList();
				config.PreserveOrder = true;
				config.OnOptionSelected = (x =>
				{
					// Finds the selected item by reference and runs its command with a null
					// parameter. A missing command is skipped.
					options.FirstOrDefault(y => y == x.Key)?.Command?.Execute(null);
				});
				config.ShowCancelOption = true;

				PickerDialogFragment<ToolbarItem, string> dialogFragment = new PickerDialogFragment<ToolbarItem, string>(config);
				FragmentManager fragmentManager = baseActivity.SupportFragmentManager;

				// The fragment tag is the generic picker type's name.
				dialogFragment.Show(fragmentManager, typeof(PickerDialogFragment<ToolbarItem, string>).ToString());
			}
		}

		/// <summary>
		/// A null factory does nothing. Otherwise the options are awaited and then passed to the
		/// array overload, which checks whether the context is active.
		/// </summary>
		public override async void ShowActionPicker(string title, Func<Task<ToolbarItem[]>> createOptions)
		{
			if (createOptions == null)
			{
				return;
			}
			var options = await createOptions();
			ShowActionPicker(title, options);
		}

		public override void Show(string title, string message, Action onDismiss = null)
		{
			if (!context.IsActive())
            {
				return;
            }
			
			// The OK button has no listener. AlertDialog's own click handling still dismisses the
			// dialog.
			AlertDialog dialog = new AndroidX.AppCompat.App.AlertDialog.Builder(context, Resource.Style.AlertDialogStyle)
				.SetTitle(title)
				.SetMessage(message)
				.SetPositiveButton(Android.Resource.String.Ok, (EventHandler<DialogClickEventArgs>)null)
				.Create();

			// Recoloring happens on show because the buttons are not available before then. The
			// handler removes itself after the first run.
			dialog.ShowEvent += OnShow;

			// The variable is declared before the lambda so the handler can unsubscribe itself.
			// This makes onDismiss run once per dialog.
			EventHandler onDismissHandler = null;
			onDismissHandler = new EventHandler((s, e) =>
			{
				dialog.DismissEvent -= onDismissHandler;
				onDismiss?.Invoke();
			});
			dialog.DismissEvent += onDismissHandler;

			dialog.Show();

			void OnShow(object sender, EventArgs e)
			{
				dialog.ShowEvent -= OnShow;
				UpdateDialogTheme(dialog);
			}
		}

		public override void ShowOkCancel(string title, string message, string okText, string cancelText, Action okAction, Action cancelAction)
		{
			if (!context.IsActive())
            {
				return;
            }

			// SetCancelable(false) forces the user to choose one of the two buttons.
			var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, Resource.Style.AlertDialogStyle);
			AlertDialog dialog = builder.SetTitle(title)
				.SetMessage(message)
				.SetNegativeButton(cancelText, (s, e) =>
				{
					cancelAction?.Invoke();
				})
				.SetPositiveButton(okText, (s, e) =>
				{
					okAction?.Invoke();
				})
				.SetCancelable(false)
				.Create();

			dialog.ShowEvent += OnShow;

			dialog.Show();

			void OnShow(object sender, EventArgs e)
			{
				dialog.ShowEvent -= OnShow;
				UpdateDialogTheme(dialog);
			}
		}

		/// <summary>
		/// The null-conditional calls skip any button that GetButton does not return.
		/// </summary>
		private static void UpdateDialogTheme(AndroidX.AppCompat.App.AlertDialog dialog)
		{
			dialog.GetButton((int)DialogButtonType.Positive)?.UpdateTextColor(PresentationTheme.CustomAppTheme.AccentColor);
			dialog.GetButton((int)DialogButtonType.Negative)?.UpdateTextColor(PresentationTheme.CustomAppTheme.AccentColor);
			dialog.GetButton((int)DialogButtonType.Neutral)?.UpdateTextColor(PresentationTheme.CustomAppTheme.AccentColor);
		}

		/// <summary>
		/// Without an AppCompatActivity the task resolves to false and the action never runs.
		/// Otherwise the action is wrapped to return true for the retry helper.
		/// </summary>
		public override Task<bool> ExecuteWithRetry(string title, Action actionToExecute)
		{
			if (context is AppCompatActivity baseActivity)
			{
				var helper = new RetryDialogHelper(baseActivity, ActionType.NotAvailable)
				{
					ShowToastOnSuccess = false,
					ProgressText = title
				};

				return helper.Perform(() => { actionToExecute(); return true; });
			}

			return Task.FromResult(false);
		}

		public void SetPresenter(DialogId dialogId, Action<DialogConfiguration> presenter)
		{
			presenters[dialogId] = presenter;
		}

		/// <summary>
		/// Throws NotImplementedException when no presenter has been registered for the
		/// configuration's id.
		/// </summary>
		public override void Show(DialogConfiguration configuration)
		{
			if (presenters.TryGetValue(configuration.Id, out Action<DialogConfiguration> presenter))
			{
				presenter(configuration);
				return;
			}

			throw new NotImplementedException($"There is no presenter registered for {configuration.Id} dialog");
		}

		public override void SetDialogHandler(DialogId dialogId, Action<DialogConfiguration> handler)
		{
			resultHandlers[dialogId] = handler;
		}

		/// <summary>
		/// Results for an id with no registered handler are dropped.
		/// </summary>
		public void CompleteDialog(DialogId dialogId, DialogConfiguration configuration)
		{
			if (resultHandlers.TryGetValue(dialogId, out Action<DialogConfiguration> handler))
			{
				handler(configuration);
			}
		}

		/// <summary>
		/// Does nothing unless the context is an AppCompatActivity. The progress text is updated on
		/// the UI thread.
		/// </summary>
		public override void UpdateDialogTitle(string message)
		{
			var activity = context as AppCompatActivity;
			if (activity != null)
				activity.SafeRunOnUIThread(() => activity.UpdateProgressDialog(message));
		}
	}
}
