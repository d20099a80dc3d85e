/*
 * Shows a dialog that saves vCard text as a contact or, when lead creation is permitted and the
 * leads feature is on, as a lead. Clicking either choice runs Import, which checks network access,
 * hides the choices, shows progress, parses and validates the card, and then runs Save on a worker
 * thread. On success the dialog switches to a single action row that raises ViewRecord with the
 * saved record's type and ID; parse, validation and save failures raise SharingFailed. Dismissing
 * the dialog finishes the host activity unless finishOnDismiss was cleared first. The vCard text
 * survives fragment recreation through the instance state bundle.
 */
using System;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using NorvoNo.Reference;
using Xamarin.Essentials;
using NorvoNo.Utility.VCard;
using NorvoNo.DeviceContact;
using NorvoNo.BL.Contracts;
using System.Threading.Tasks;
using NorvoNo.SAL.Managers;

namespace NorvoNo.Shared.Droid
{
	public class ShareDialogFragment : BaseDialogFragment
	{
		/// <summary>
		/// Raw vCard text; if it stays null because the parameterless constructor was used and
		/// nothing was restored, Import reports failure.
		/// </summary>
		string vCardData;

		Dialog dialog;
		ShareSelectionView contactSelectionView;
		ShareSelectionView leadSelectionView;
		ShareSelectionView recordActionView;
		ProgressBar progressView;
		LinearLayout titleBar;
		/// <summary>
		/// OnSharingFailed and RecordActionView_Click clear this before calling Dismiss so the
		/// activity keeps running; any other dismissal finishes it.
		/// </summary>
		bool finishOnDismiss = true;

		/// <summary>
		/// Set only after a successful save, together with recordType, and read when the view
		/// action is clicked.
		/// </summary>
		long recordId;
		ObjectType recordType;

		/// <summary>
		/// Arguments are the title, then the message.
		/// </summary>
		public event Action<string, string> SharingFailed;
		public event Action<ObjectType, long> ViewRecord;

		#region - Lifecyle methods -

		public ShareDialogFragment()
		{
		}

		public ShareDialogFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public ShareDialogFragment(string vCardData)
		{
			this.vCardData = vCardData;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			// Restores the text written by OnSaveInstanceState when the system recreates the
			// fragment.
			if (savedInstanceState != null)
			{
				vCardData = savedInstanceState.GetString("vCardData");
			}

			View view = Activity.LayoutInflater.Inflate(Resource.Layout.share_dialog_view, null);
			titleBar = view.FindViewById<LinearLayout>(Resource.Id.titleBar);
			contactSelectionView = view.FindViewById<ShareSelectionView>(Resource.Id.contactSelection);
			leadSelectionView = view.FindViewById<ShareSelectionView>(Resource.Id.leadSelection);
			recordActionView = view.FindViewById<ShareSelectionView>(Resource.Id.recordAction);

			contactSelectionView.SetIcon(Resource.Drawable.ic_contacts_grey);
			contactSelectionView.SetTitle(ShareContactLocalizationHelper.GetAddAsLabel(ObjectType.Contact));
			contactSelectionView.Click += ContactSelectionView_Click;

			if (PermissionsManager.CanCreateLeads && AlrivanServices.UserSettings.IsLeadsFeatureEnabled)
			{
				leadSelectionView.SetIcon(Resource.Drawable.ic_share_lead);
				leadSelectionView.SetTitle(ShareContactLocalizationHelper.GetAddAsLabel(ObjectType.Lead));
				leadSelectionView.Click += LeadSelectionView_Click;

				// The extra vertical padding is applied only when both selection rows are shown.
				var contentView = view.FindViewById<LinearLayout>(Resource.Id.content);
				var contentPadding = Activity.Resources.GetDimensionPixelSize(Resource.Dimension.element_padding_16dp);
				contentView.SetPadding(0, contentPadding, 0, contentPadding);
			}
			else
			{
				leadSelectionView.Visibility = ViewStates.Gone;
			}

			// Prepared for the contact case; ShowRecordView switches the icon and title when the
			// saved record is a lead.
			recordActionView.SetIcon(Resource.Drawable.ic_contacts_grey);
			recordActionView.SetTitle(ShareContactLocalizationHelper.GetAddedAsLabel(ObjectType.Contact));
			recordActionView.SetActionText(ResourceName.View.ToLocalized());
			recordActionView.Click += RecordActionView_Click;

			progressView = view.FindViewById<ProgressBar>(Resource.Id.progress);

			dialog = new AlertDialog.Builder(Context, Resource.Style.AlertDialogStyle)
				.SetView(view)
				.Create();

			return dialog;
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutString("vCardData", vCardData);
		}

		public override void OnDismiss(IDialogInterface dialog)
		{
			base.OnDismiss(dialog);

			if (finishOnDismiss && Activity.IsActive())
				Activity.Finish();
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			// Drops subscribers so the destroyed fragment no longer calls back into its host.
			SharingFailed = null;
			ViewRecord = null;

			if (dialog != null)
			{
				dialog = null;
			}
		}

		#endregion

		void OnSharingFailed(String title, String message)
		{
			SharingFailed?.Invoke(title, message);

			// Must be cleared before Dismiss, because OnDismiss reads it.
			finishOnDismiss = false;
			Dismiss();
		}

		async void ContactSelectionView_Click(object sender, EventArgs e)
		{
			await Import(ObjectType.Contact);
		}

		async void LeadSelectionView_Click(object sender, EventArgs e)
		{
			await Import(ObjectType.Lead);
		}

		void RecordActionView_Click(object sender, EventArgs e)
		{
			finishOnDismiss = false;
			ViewRecord?.Invoke(recordType, recordId);

			Dismiss();
		}

		#region - Progress and record methods -

		void ShowProgress()
		{
			// Blocks back and outside-touch cancellation while the save runs, so that path cannot
			// finish the activity mid-save.
			dialog.SetCancelable(false);
			progressView.Visibility = ViewStates.Visible;
		}

		void HideProgress()
		{
			progressView.Visibility = ViewStates.Gone;
			// Null-conditional because OnDestroy may already have cleared the dialog.
			dialog?.SetCancelable(true);
		}

		void ShowRecordView()
		{
			HideProgress();

			if (recordType == ObjectType.Lead)
			{
				recordActionView.SetIcon(Resource.Drawable.ic_share_lead);
				recordActionView.SetTitle(ShareContactLocalizationHelper.GetAddedAsLabel(ObjectType.Lead));
			}

			recordActionView.Visibility = ViewStates.Visible;
			titleBar.Visibility = ViewStates.Gone;
		}
		#endregion

		async Task Import(ObjectType objectType)
		{
			// Without network only a toast is shown; the choices stay visible and the dialog stays
			// open.
			if (!Connectivity.NetworkAccess.HasNetworkAccess())
			{
				Alerts.ShowNetworkRequiredToast(Activity);
				return;
			}

			contactSelectionView.Visibility = ViewStates.Gone;
			leadSelectionView.Visibility = ViewStates.Gone;
			ShowProgress();

			var defaultErrorMessageTitle = ShareContactLocalizationHelper.GetAddFailedTitle(objectType);
			var defaultErrorMessage = ShareContactLocalizationHelper.GetAddFailedMessage(objectType);

			// Missing text and parse errors raise SharingFailed directly without dismissing;
			// validation and save errors go through OnSharingFailed, which also dismisses.
			if (vCardData == null)
			{
				SharingFailed?.Invoke(defaultErrorMessageTitle, defaultErrorMessage);
				return;
			}

			DeviceContactDetail contactToImport;

			try
			{
				contactToImport = VCardReader.ParseText(vCardData).ToDeviceContactDetail();
				// Replaces any tags read from the card with this single marker tag.
				contactToImport.Tags = new System.Collections.Generic.List<string> { "_imported_from_mobile_" };
			}
			catch (Exception)
			{
				SharingFailed?.Invoke(defaultErrorMessageTitle, defaultErrorMessage);
				return;
			}

			// A non-empty result means the contact cannot be saved as objectType; that message
			// replaces the default one.
			var validationErrorMessage = DeviceContactValidator.Validate(contactToImport, objectType);
			if (!String.IsNullOrEmpty(validationErrorMessage))
			{
				OnSharingFailed(defaultErrorMessageTitle, validationErrorMessage);
				return;
			}

			// The share action is posted before analytics is switched off, so it is recorded,
			// while anything posted during Save is not; the finally block re-enables analytics
			// whether the save succeeds or throws.
			AlrivanServices.UserAnalytics.PostAction(objectType == ObjectType.Contact ? UserAction.ShareAddContact : UserAction.ShareAddLead);

			AlrivanServices.UserAnalytics.Enabled = false;
			try
			{
				// Save runs off the UI thread; the await resumes on the caller's context so the UI
				// updates that follow are allowed.
				var task = Task.Run(() => Save(contactToImport, objectType));
				recordId = (await task).ID;
				recordType = objectType;
			}
			catch (Exception)
			{
				// A null dialog means the fragment was destroyed during the save, so no failure UI
				// is shown.
				if (dialog != null)
					OnSharingFailed(defaultErrorMessageTitle, defaultErrorMessage);
				return;
			}
			finally
			{
				AlrivanServices.UserAnalytics.Enabled = true;
			}

			ShowRecordView();
		}

		/// <summary>
		/// Maps to the contact or lead import view model and saves it. Any other type throws, which
		/// Import treats as a save failure.
		/// </summary>
		private IBusinessEntity Save(DeviceContactDetail deviceContact, ObjectType objectType)
		{
			if (objectType == ObjectType.Contact)
			{
				return DeviceContactMapper.MapToImportContactViewModel(deviceContact).Save();
			}

			if (objectType == ObjectType.Lead)
			{
				return DeviceContactMapper.MapToImportLeadViewModel(deviceContact, false).Save();
			}

			throw new NotImplementedException($"{objectType} not supported here.");
		}
	}
}
