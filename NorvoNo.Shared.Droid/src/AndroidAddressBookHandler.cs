/*
 * Opens the system screen for adding a new contact, prefilled with the given email address and the
 * localized app name as the name. If no activity can handle that intent, a short localized toast
 * is shown instead.
 */
using Android.Content;
using Android.Provider;
using NorvoNo.Shared.Droid;
using NorvoNo.ViewModels;
using Xamarin.Essentials;

namespace NorvoNo.Shared.Droid
{
	public class AndroidAddressBookHandler : IAddressBookHandler
	{
		public AndroidAddressBookHandler()
		{
		}

		public void AddEmail(string email)
		{
			try
			{
				using (var intent = new Intent(Intent.ActionInsert)
				                    .SetFlags(ActivityFlags.NewTask)
				                    .SetType(ContactsContract.RawContacts.ContentType)
				                    .PutExtra("email", email)
				                    .PutExtra("name", ResourceName.App_Name.ToLocalized()))
				{
					Platform.CurrentActivity.StartActivity(intent);
				}
			}
			catch (ActivityNotFoundException)
			{
				AlrivanServices.ToastProvider.ShowToast(ResourceName.IntentAddressBook_ErrorMessage.ToLocalized(), CustomToastDuration.Short);
			}
		}
	}
}
