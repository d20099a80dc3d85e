/*
 * Android extension helpers shared by the app's screens, grouped by concern: dialogs, fonts,
 * launching external apps, clipboard, serializing objects into intents and bundles, view lookup,
 * system bar insets, theming and cursor reads. Most members are stateless and only wrap platform
 * calls. A few pieces of process-wide state are shared between members: the two cached typefaces,
 * the JSON serializer settings and the menu-command-to-screen map. The progress dialog methods
 * cooperate through one fragment tag, so Show, Update and Hide always act on the same single
 * dialog. Several helpers check IsActive before touching an activity, so they do nothing once it
 * is finishing.
 */
using Android.Content;
using Android.Content.Res;
using Android.Content.PM;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.View;
using AndroidX.AppCompat.Widget;
using AndroidX.Browser.CustomTabs;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using AndroidX.WebKit;
using NorvoNo.BL;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.ViewModels;
using static NorvoNo.AlrivanServices;
using Java.Lang;
using Java.Util;
using Newtonsoft.Json;
using Xamarin.Forms.Platform.Android;
using EmailRecipient = NorvoNo.BL.EmailRecipient;
using Activity = Android.App.Activity;
using System.Collections.Generic;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using AndroidX.Core.Graphics;
using Google.Android.Material.FloatingActionButton;

namespace NorvoNo.Shared.Droid
{
	public static class DroidExtensions
	{
		#region Resources
		/// <summary>
		/// Loads a string resource and strips every character the platform rejects in file names,
		/// so the text can be used as part of a file name. For example, "Photo/1" becomes "Photo1".
		/// </summary>
		public static string GetTextWithFileNameValidation(this Resources resources, int id)
		{
			string text = resources.GetText(id);
			foreach (var item in System.IO.Path.GetInvalidFileNameChars())
			{
				text = text.Replace(item.ToString(), string.Empty);
			}

			return text;
		}
		#endregion

		#region Progress dialog
		/// <summary>
		/// Shared tag that makes the progress dialog a single instance per fragment manager; Show,
		/// Update and Hide all find it by this tag.
		/// </summary>
		const string retryProgressDialogTag = "retry_progress_dialog";

		/// <summary>
		/// Changes the title of the progress dialog if one is showing; with no dialog, or with a
		/// destroyed activity or manager, it does nothing.
		/// </summary>
		public static void UpdateProgressDialog(this FragmentActivity activity, string message)
		{
			if (activity.IsDestroyed || activity.SupportFragmentManager.IsDestroyed)
			{
				return;
			}

			ProgressDialogFragment dialog = activity.SupportFragmentManager.FindFragmentByTag(retryProgressDialogTag) as ProgressDialogFragment;
			if (dialog != null)
			{
				dialog.SetTitleText(message);
			}
		}

		public static void ShowProgressDialog(this FragmentActivity activity, string message, bool transparent = false)
		{
			if (activity.IsDestroyed || activity.SupportFragmentManager.IsDestroyed)
			{
				return;
			}

			// Pending transactions are flushed before the lookup, so a dialog whose Show was
			// committed but not yet applied is found and a second one is not added.
			var fragmentManager = activity.SupportFragmentManager;
			// https://android.googlesource.com/platform/frameworks/support/+/HEAD/fragment/utils/java/androidx/fragment/app/FragmentController.java#17
			fragmentManager.ExecutePendingTransactions();

			DialogFragment existingDialog = fragmentManager.FindFragmentByTag(retryProgressDialogTag) as ProgressDialogFragment;
			if (existingDialog == null)
			{
				var frag = new ProgressDialogFragment(message, transparent);
				frag.Show(fragmentManager, retryProgressDialogTag);
			}

			// Flushes again so the new fragment is attached right away and a following
			// UpdateProgressDialog or HideProgressDialog call can find it by tag.
			fragmentManager.ExecutePendingTransactions();
		}

		/// <summary>
		/// Only the fragment manager's destroyed state is checked here, not the activity's, and any
		/// exception from Dismiss is swallowed, so hiding never throws for a dialog in a bad state.
		/// </summary>
		public static void HideProgressDialog(this FragmentActivity activity)
		{
			var fragmentManager = activity.SupportFragmentManager;
			if (fragmentManager.IsDestroyed)
			{
				return;
			}

			ProgressDialogFragment dialog = fragmentManager.FindFragmentByTag(retryProgressDialogTag) as ProgressDialogFragment;
			if (dialog != null)
			{
				try
				{
					dialog.Dismiss();
				}
				catch (System.Exception)
				{
				}
			}
		}
		#endregion

		#region Fonts

		/// <summary>
		/// Lazily created typefaces cached for the life of the process; the first caller's context
		/// supplies the assets and later calls reuse the same instance.
		/// </summary>
		static Typeface alrivanTypefaceRegular = null;
		static Typeface alrivanTypefaceBold = null;

		public static Typeface AlrivanTypefaceRegular(this Context context)
		{
			if (alrivanTypefaceRegular == null)
			{
				alrivanTypefaceRegular = Typeface.CreateFromAsset(context.Assets, DroidConstants.AlrivanFontRegularPath);
			}

			return alrivanTypefaceRegular;
		}

		public static Typeface AlrivanTypefaceBold(this Context context)
		{
			if (alrivanTypefaceBold == null)
			{
				alrivanTypefaceBold = Typeface.CreateFromAsset(context.Assets, DroidConstants.AlrivanFontBoldPath);
			}

			return alrivanTypefaceBold;
		}

		public static void SetAlrivanFontRegular(this TextView view)
		{
			view.SetTypeface(view.Context.AlrivanTypefaceRegular(), Android.Graphics.TypefaceStyle.Normal);
		}

		public static void SetAlrivanFontBold(this TextView view)
		{
			view.SetTypeface(view.Context.AlrivanTypefaceBold(), Android.Graphics.TypefaceStyle.Normal);
		}

		#endregion

		#region Catch External Actions

		/// <summary>
		/// Two-way map between main menu commands and screen types, used by ToScreenTypeEntry
		/// (command to screen) and ToMainMenuEntry (screen to command); each screen type appears
		/// only once, so the reverse lookup is unambiguous.
		/// </summary>
		private static readonly Dictionary<MainMenuCommand, ScreenType> mainMenuScreenTypeMap = new Dictionary<MainMenuCommand, ScreenType>
		{
			{MainMenuCommand.User,              ScreenType.ContactDetailsScreen},
			{MainMenuCommand.Calendar,          ScreenType.CalendarScreen},
			{MainMenuCommand.GlobalSearch,      ScreenType.GlobalSearch},
			{MainMenuCommand.Settings,          ScreenType.SettingsScreen},
			{MainMenuCommand.HackPanel,         ScreenType.HackPanelScreen},
			{MainMenuCommand.Feedback,          ScreenType.FeedbackScreen},
			{MainMenuCommand.Notifications,     ScreenType.Notifications},
			{MainMenuCommand.Dashboards,        ScreenType.Dashboards},
		};

		/// <summary>
		/// Builds a "tel:" URI from the raw number and hands it to StartUriActivity, which shows
		/// the localized message when nothing can open it.
		/// </summary>
		public static bool StartCallActivity(this Context context, string phone)
		{
			return context.StartUriActivity(
				"tel:" + phone,
				Intent.ActionDial,
				ResourceName.ThereIsNoApplicationToPerformPhoneCall);
		}

		public static bool StartTextActivity(this Context context, string phone)
		{
			return context.StartUriActivity(
				"sms:" + phone,
				Intent.ActionSend,
				ResourceName.ThereIsNoApplicationToSendTexts);
		}

		/// <summary>
		/// Returns false and shows errorMessage as a short toast when TryStartUriActivity fails; on
		/// success it returns true with no feedback.
		/// </summary>
		public static bool StartUriActivity(this Context context, string uri, string action = Intent.ActionView, ResourceName errorMessage = ResourceName.ThereIsNoApplicationToOpenThisLink)
		{
			if (!context.TryStartUriActivity(uri, action))
			{
				Toast.MakeText(
					context,
					errorMessage.ToLocalized(),
					ToastLength.Short).Show();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Opens the URI in a custom tab whose toolbar uses the action bar color. A missing handler
		/// returns false quietly, while any other exception is reported as a warning before
		/// returning false, so callers only ever see a bool.
		/// </summary>
		public static bool TryStartUriActivity(this Context context, string uri, string action = Intent.ActionView)
		{
			try
			{
				CustomTabsIntent.Builder builder = new CustomTabsIntent.Builder();
				builder.SetShowTitle(true);

				int actionBarColor = ContextCompat.GetColor(context, Resource.Color.actionbar_background);

				CustomTabColorSchemeParams schemeColors = new CustomTabColorSchemeParams.Builder()
					.SetToolbarColor(actionBarColor)
					.Build();

				builder.SetDefaultColorSchemeParams(schemeColors);

				using (var customTabsIntent = builder.Build())
				{
					customTabsIntent.LaunchUrl(context, Android.Net.Uri.Parse(uri));
				}

				return true;
			}
			catch (ActivityNotFoundException)
			{
				return false;
			}
			catch (System.Exception exception)
			{
                CrashReporter.ReportWarning(exception);
				return false;
			}
		}
        #endregion

        #region Clipboard

        public static void ClipboardCopy(this Context context, string title, string text)
		{
			// Gets the system clipboard service and casts it to the Java ClipboardManager type,
			// because GetSystemService returns an untyped Java object.
			var clipboardManager = context.GetSystemService(Context.ClipboardService).JavaCast<Android.Content.ClipboardManager>();
			ClipData clip = ClipData.NewPlainText(title, text);
			clipboardManager.PrimaryClip = clip;
		}

		/// <summary>
		/// Returns an empty string, never null, when the clipboard has no clip or the clip has no
		/// items; CoerceToText turns non-text items such as URIs into text.
		/// </summary>
		public static string GetClipboardContentAsText(this Context context)
		{
			var clipboardManager = context.GetSystemService(Context.ClipboardService).JavaCast<Android.Content.ClipboardManager>();
			if (!clipboardManager.HasPrimaryClip || clipboardManager.PrimaryClip == null || clipboardManager.PrimaryClip.ItemCount == 0)
			{
				return "";
			}

			// check last item in case of multiple items
			return clipboardManager.PrimaryClip.GetItemAt(clipboardManager.PrimaryClip.ItemCount - 1).CoerceToText(context);
		}

		#endregion

		#region Camera

		/// <summary>
		/// These properties query the camera hardware on every access and are not cached.
		/// </summary>
		public static bool HasBackCamera => HasCameraFacing(CameraFacing.Back);

		public static bool HasAnyCamera => HasCameraFacing(CameraFacing.Back) || HasCameraFacing(CameraFacing.Front);

		/// <summary>
		/// Walks every camera id through the legacy Camera API and stops at the first one facing
		/// the requested way; with zero cameras the loop does not run and the result is false.
		/// </summary>
		private static bool HasCameraFacing(CameraFacing facing)
		{
			for (int i = 0; i < Android.Hardware.Camera.NumberOfCameras; i++)
			{
				var info = new Android.Hardware.Camera.CameraInfo();
				Android.Hardware.Camera.GetCameraInfo(i, info);
				if (info.Facing == facing)
				{
					return true;
				}
			}

			return false;
		}

		#endregion

		#region Files

		/// <summary>
		/// Deletes only the files directly inside folder, leaving subfolders and their contents
		/// alone. A missing folder is a no-op, and each delete is wrapped on its own so one file
		/// that cannot be deleted does not stop the rest.
		/// </summary>
		public static void CleanupFolder(string folder)
		{
			try
			{
				if (!Directory.Exists(folder))
				{
					return;
				}

				foreach (var file in Directory.GetFiles(folder))
				{
					try
					{
						File.Delete(file);
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
		}
		#endregion

		#region HTTP Tools
		/// <summary>
		/// Formats a locale for an Accept-Language header: language "en" with country "GB" gives
		/// "en-GB", and an empty or blank country gives just "en".
		/// </summary>
		public static string ToAcceptLanguage(this Locale locale)
		{
			if (locale == null)
			{
				throw new ArgumentNullException("locale");
			}

			if (string.IsNullOrWhiteSpace(locale.Country))
			{
				return locale.Language;
			}

			return string.Format("{0}-{1}", locale.Language, locale.Country);
		}
		#endregion

		#region Picker Dialog
		/// <summary>
		/// The fragment tag is the closed generic type's name, so pickers with different key or
		/// value types get different tags; no check is made for an already shown picker.
		/// </summary>
		public static void ShowPickerDialog<TKey, TValue>(AppCompatActivity context, PickerDialogConfig<TKey, TValue> config)
		{
			if (!context.IsActive())
			{
				return;
			}

			var fragmentManager = context.SupportFragmentManager;

			PickerDialogFragment<TKey, TValue> frag = new PickerDialogFragment<TKey, TValue>(config);
			frag.Show(fragmentManager, typeof(PickerDialogFragment<TKey, TValue>).ToString());
		}
		#endregion

		#region Toolbar

		/// <summary>
		/// Does nothing for activities that are not AppCompatActivity, and assumes SupportActionBar
		/// has been set up; the content description is changed only when an id is given.
		/// </summary>
		public static void EnableHomeButton(this Activity activity, bool enabled, string homeActionAutomationId = null)
		{
			//get the toolbar
			if (activity is AppCompatActivity appCompatActivity)
			{
				appCompatActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(enabled);
				appCompatActivity.SupportActionBar.SetHomeButtonEnabled(enabled);
				if (homeActionAutomationId != null)
				{
					appCompatActivity.SupportActionBar.SetHomeActionContentDescription(homeActionAutomationId);
				}
			}
		}
		#endregion

		#region Dialogs
		public static void ShowPickerDialog<TKey, TValue>(this Context context, PickerDialogConfig<TKey, TValue> pickerDialogConfig)
		{
			throw new System.Exception("update Forms code");
		}

		#endregion
		#region Actions

		/// <summary>
		/// Sends intent to maps with supplied address
		/// </summary>
		static void OpenInMaps(Context context, string address, UserActionProvider userActionProvider)
		{
			try
			{
				var geoUri = Android.Net.Uri.Parse("geo:0,0?q=" + System.Uri.EscapeDataString(address));

				AlrivanServices.UserAnalytics.PostAction(userActionProvider.MapAddress);

				context.StartActivity(new Intent(Intent.ActionView, geoUri));
			}
			catch (Android.Content.ActivityNotFoundException)
			{
				Toast.MakeText(context, ResourceName.ThereIsNoApplicationToShowMaps.ToLocalized(), ToastLength.Short).Show();
			}
		}

		#region AlertMapOptions
		/// <summary>
		/// Wraps a single address in a list and forwards to the list overload with the same
		/// options.
		/// </summary>
		public static void SelectEmailAction(AppCompatActivity context, string emailAddress, UserActionProvider userActionProvider, string subject = null, string bcc = null, EmailRecipient emailRecipient = null)
		{
			SelectEmailAction(context, new List<string> { emailAddress }, userActionProvider, subject, bcc, emailRecipient);
		}

		/// <summary>
		/// Builds the email action picker. The options are ComposeEmail and Copy, with
		/// Send_Via_Alrivan placed first when a recipient is given. The selected option's key is
		/// used as an index into resourceNames, so the option dictionary must keep the same order
		/// as that list.
		/// </summary>
		public static void SelectEmailAction(FragmentActivity context, List<string> emailAddresses, UserActionProvider userActionProvider, string subject = null, string bcc = null, EmailRecipient emailRecipient = null)
		{
			var resourceNames = new List<ResourceName>
			{
				ResourceName.ComposeEmail,
				ResourceName.Copy,
			};

			if (emailRecipient != null)
			{
				resourceNames.Insert(0, ResourceName.Send_Via_Alrivan);
			}

			var items = resourceNames.Select(x => x.ToLocalized());

			// Supplies the dialog title and the combined address text that the Copy option puts on
			// the clipboard; the first out value is discarded.
			EmailActionHelper.ProcessForActionPrompt(emailAddresses, bcc, default(EmailActionContext), out _, out var coalescedEmailAddresses, out var title);

			var pickerDialogConfig = new PickerDialogConfig<int, string>()
			{
				Title = title,
				Options = items.ToDictionaryByIndex(),
				OnOptionSelected = (KeyValuePair<int, string> selectedOption) =>
				{
					var selectedOptionResourceName = resourceNames[selectedOption.Key];

					switch (selectedOptionResourceName)
					{
						case ResourceName.ComposeEmail:
							ComposeEmail(context, emailAddresses, userActionProvider, subject, bcc);
							break;
						case ResourceName.Copy:
							context.ClipboardCopy(ResourceName.EmailAddress.ToLocalized(), coalescedEmailAddresses);
							Toast.MakeText(context, Resource.String.CopyToClipboardComplete, ToastLength.Short)?.Show();
							break;
						case ResourceName.Send_Via_Alrivan:
							SendEmailViaAlrivan(context, emailRecipient);
							break;
					}
				}
			};

			context.ShowPickerDialog(pickerDialogConfig);
		}

		/// <summary>
		/// Sends a message/rfc822 intent with the recipients, subject and BCC only when they are
		/// present. The analytics action is posted after the attempt whether or not an email app
		/// was found.
		/// </summary>
		public static void ComposeEmail(Context context, List<string> emailAddresses, UserActionProvider userActionProvider, string subject = null, string bcc = null)
		{
			Intent emailIntent = new Intent(Intent.ActionSend);

			if (emailAddresses != null && emailAddresses.Count > 0)
			{
				emailIntent.PutExtra(Intent.ExtraEmail, emailAddresses.ToArray());
			}

			emailIntent.SetType("message/rfc822");
			if (!string.IsNullOrWhiteSpace(subject))
			{
				emailIntent.PutExtra(Intent.ExtraSubject, subject);
			}

			if (!string.IsNullOrWhiteSpace(bcc))
			{
				emailIntent.PutExtra(Intent.ExtraBcc, new string[] { bcc });
			}

			try
			{
				context.StartActivity(emailIntent);
			}
			catch (Android.Content.ActivityNotFoundException)
			{
				Toast.MakeText(context, Resource.String.NoEmailApp, ToastLength.Short).Show();
			}

			AlrivanServices.UserAnalytics.PostAction(userActionProvider.Email);
		}

		#endregion

		/// <summary>
		/// Works only when the context implements IViewNavigator; for any other context the call
		/// does nothing.
		/// </summary>
		public static void SendEmailViaAlrivan(Context context, EmailRecipient emailRecipient)
		{
			if (context is IViewNavigator viewNavigator)
			{
				viewNavigator.NavigateToSendEmail(emailRecipient);
			}
		}

		#endregion

		#region RemoveOnGlobalLayoutListener

		public static void RemoveOnGlobalLayoutListenerSafe(this ViewTreeObserver viewTreeObserver, ViewTreeObserver.IOnGlobalLayoutListener listener)
		{
			viewTreeObserver.RemoveOnGlobalLayoutListener(listener);
		}

		#endregion

		#region IMenuItem
		/// <summary>
		/// In UI tests the menu item's title is replaced with the automation id so tests can find
		/// the item by its text; outside tests this does nothing.
		/// </summary>
		public static void SetAutomationId(this IMenuItem menuItem, string automationId)
		{
			// this will show automationid in case of UI tests
			if (PlatformResolver.IsUITest)
			{
#pragma warning disable CS0618 // Type or member is obsolete
				menuItem.SetTitle(automationId);
#pragma warning restore CS0618 // Type or member is obsolete
			}
		}

		/// <summary>
		/// Pairs with SetAutomationId: in UI tests the localized title is skipped so it does not
		/// overwrite the automation id shown as the title.
		/// </summary>
		public static void SetTitlePreservingAutomationId(this IMenuItem menuItem, ResourceName title)
		{
			if (!PlatformResolver.IsUITest)
			{
#pragma warning disable CS0618 // Type or member is obsolete
				menuItem.SetTitle(title.ToLocalized());
#pragma warning restore CS0618 // Type or member is obsolete
			}
		}

		/// <summary>
		/// Views carry the automation id in their content description.
		/// </summary>
		public static void SetAutomationId(this View view, string automationId)
		{
			view.ContentDescription = automationId;
		}

		/// <summary>
		/// Only in UI tests. The toolbar search runs 1000 ms later on the decor view's message
		/// queue; if the toolbar or overflow button is absent by then, nothing is tagged and no
		/// retry is made.
		/// </summary>
		public static void SetOverflowButtonAutomationId(this Activity activity)
		{
			// this will show automationid for overflow menu button in case of UI tests
			if (PlatformResolver.IsUITest)
			{
				var decor = (ViewGroup)activity.Window.DecorView;
				decor.PostDelayed(() =>
				{
					var toolbar = (ViewGroup)decor.FindViewById(Resource.Id.toolbar);
					if (toolbar != null)
					{
						// Matches by class-name suffix, because the overflow button's full Java
						// class name has a prefix in front of this name.
						var overflowMenuButton = toolbar.FindViewByClass("OverflowMenuButton");
						if (overflowMenuButton == null)
						{
							return;
						}
						overflowMenuButton.SetAutomationId(AutomationIds.OverflowButton);
					}
				}, 1000);
			}
		}
		#endregion

		#region View background

		public static void SetBackgroundSafe(this View view, Drawable background)
		{
			// In older Androids (up to 4.2.2) using SetBackground outside UI thread throws an exception
			// But view.SetBackgroundDrawable internally calls view.SetBackground
			// In newer Androids (4.3+) using SetBackgroundDrawable throws editor warning

			view.Background = background;
		}

		#endregion

		#region View selection

		/// <summary>
		/// Gives the view the theme's standard ripple or press-highlight background.
		/// </summary>
		public static void SetSelectableBackground(this View view)
		{
			view.SetBackgroundResource(view.Context.GetSelectionDrawableResourceId());
		}

		/// <summary>
		/// Resolves the selectableItemBackground theme attribute to a drawable id, returning 0 if
		/// the theme does not define it. The TypedArray must be read before Recycle, which hands it
		/// back for reuse.
		/// </summary>
		public static int GetSelectionDrawableResourceId(this Context context)
		{
			TypedArray styledAttributes = context.ObtainStyledAttributes(new int[] { Android.Resource.Attribute.SelectableItemBackground });
			int backgroundResource = styledAttributes.GetResourceId(0, 0);
			styledAttributes.Recycle();
			return backgroundResource;
		}

		#endregion

		#region Json in intent and bundle

		/// <summary>
		/// The limit is a count of JSON characters, not bytes. Longer payloads go to a file instead
		/// of being stored in the parcel.
		/// </summary>
		const int MaxStringLengthToPutInParcel = 100 * 1000; // ~100KB

		/// <summary>
		/// Auto type names let a derived object stored under a base type come back as the derived
		/// type, and Replace makes deserialization replace collections created by constructors
		/// instead of adding to them.
		/// </summary>
		static readonly JsonSerializerSettings objectSerializationSettings = new JsonSerializerSettings
		{
			TypeNameHandling = TypeNameHandling.Auto,
			ObjectCreationHandling = ObjectCreationHandling.Replace,
		};

		/// <summary>
		/// Uses the type's short name as the key, so two objects of the same type in one bundle
		/// need the named overload.
		/// </summary>
		public static void PutObject<T>(this Bundle bundle, T item)
		{
			bundle.PutObject(item, typeof(T).Name);
		}

		/// <summary>
		/// Serializes item to JSON. A null item stores a null string. JSON over the limit, e.g.
		/// 150,000 characters, is written through FileCache and the string it returns is stored in
		/// its place, while 50,000 characters are stored inline. GetObject reverses both cases.
		/// </summary>
		public static void PutObject<T>(this Bundle bundle, T item, string name)
		{
			string json = item == null ? null : JsonConvert.SerializeObject(item, objectSerializationSettings);
			string value;
			if (json?.Length > MaxStringLengthToPutInParcel)
			{
				value = FileCache.Cache(json, name);
			}
			else
			{
				value = json;
			}

			bundle.PutString(name, value);
		}


		public static T GetObject<T>(this Bundle bundle) where T : class
		{
			return bundle.GetObject(typeof(T).Name, default(T), false);
		}

		/// <summary>
		/// Returns defaultValue for a missing or empty entry, and also when reading fails, since
		/// the exception is only reported as a warning. FileCache.IsCached tells a file reference
		/// from inline JSON. With removeAfterRetrieval the entry is cleared and any cache file
		/// removed, so a second read returns the default.
		/// </summary>
		public static T GetObject<T>(this Bundle bundle, string name, T defaultValue = default(T), bool removeAfterRetrieval = false) where T : class
		{
			T result = defaultValue;
			string json = bundle.GetString(name);
			if (!string.IsNullOrEmpty(json))
			{
				bool isCached = false;
				try
				{
					isCached = FileCache.IsCached(json);
					if (isCached)
					{
						result = FileCache.ReadAll<T>(json);
					}
					else
					{
						result = JsonConvert.DeserializeObject<T>(json, objectSerializationSettings);
					}
				}
				catch (System.Exception ex)
				{
					CrashReporter.ReportWarning(ex);
				}
				if (removeAfterRetrieval)
				{
					bundle.PutString(name, null);

					if (isCached)
					{
						try
						{
							FileCache.Remove(json);
						}
						catch (System.Exception ex)
						{
							CrashReporter.ReportWarning(ex);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Intent counterpart of the Bundle PutObject, using the same key rule and size limit.
		/// </summary>
		public static void PutObject<T>(this Intent intent, T item)
		{
			intent.PutObject(item, typeof(T).Name);
		}

		/// <summary>
		/// Same cache-or-inline rule as the Bundle overload, stored as a string extra.
		/// </summary>
		public static void PutObject<T>(this Intent intent, T item, string name)
		{
			string json = item == null ? null : JsonConvert.SerializeObject(item, objectSerializationSettings);
			string value;
			if (json?.Length > MaxStringLengthToPutInParcel)
			{
				value = FileCache.Cache(json, name);
			}
			else
			{
				value = json;
			}

			intent.PutExtra(name, value);
		}

		public static T GetObject<T>(this Intent intent) where T : class
		{
			return intent.GetObject(typeof(T).Name, default(T), false);
		}

		/// <summary>
		/// Intent counterpart of the Bundle GetObject, with the same defaults, error reporting and
		/// removal behaviour.
		/// </summary>
		public static T GetObject<T>(this Intent intent, string name, T defaultValue = default(T), bool removeAfterRetrieval = false) where T : class
		{
			T result = defaultValue;
			string json = intent.GetStringExtra(name);
			if (!string.IsNullOrEmpty(json))
			{
				bool isCached = false;
				try
				{
					isCached = FileCache.IsCached(json);
					if (isCached)
					{
						result = FileCache.ReadAll<T>(json);
					}
					else
					{
						result = JsonConvert.DeserializeObject<T>(json, objectSerializationSettings);
					}
				}
				catch (System.Exception ex)
				{
					CrashReporter.ReportWarning(ex);
				}
				if (removeAfterRetrieval)
				{
					intent.PutExtra(name, (string)null);

					if (isCached)
					{
						try
						{
							FileCache.Remove(json);
						}
						catch (System.Exception ex)
						{
							CrashReporter.ReportWarning(ex);
						}
					}
				}
			}
			return result;
		}

		#endregion

		#region Avatar

		/// <summary>
		/// Picks the placeholder avatar by contact kind; any kind other than Lead or Organisation
		/// falls back to the contact drawable.
		/// </summary>
		public static int GetDefaultDrawable(this EmailContact emailContact)
		{
			switch (emailContact.Kind)
			{
				case EmailContactKind.Lead:
					return Resource.Drawable.lead_details;
				case EmailContactKind.Organisation:
					return Resource.Drawable.organisation;
				default:
					return Resource.Drawable.contact;
			}
		}
		#endregion

		#region Find views

		/// <summary>
		/// Collects views whose runtime type is exactly T, so subclasses of T are not included; the
		/// search is depth-first in child order.
		/// </summary>
		public static IEnumerable<T> FindViewsByType<T>(this ViewGroup v) where T : View
		{
			var items = new List<T>();
			FindViewsByType(v, items);
			return items;
		}

		/// <summary>
		/// A child that matches is added without searching inside it, so a match nested within
		/// another match is never collected.
		/// </summary>
		private static void FindViewsByType<T>(ViewGroup v, List<T> items) where T : View
		{
			for (int i = 0; i < v.ChildCount; i++)
			{
				View child = v.GetChildAt(i);
				if (child.GetType() == typeof(T))
				{
					items.Add((T)child);
				}
				else if (child is ViewGroup childGroup)
				{
					FindViewsByType(childGroup, items);
				}
			}
		}

		/// <summary>
		/// Depth-first search that returns the first view of exactly type T, checking each child
		/// before its descendants, or null if none matches.
		/// </summary>
		public static T FindViewByType<T>(this ViewGroup v) where T : View
		{
			for (int i = 0; i < v.ChildCount; i++)
			{
				View child = v.GetChildAt(i);
				if (child.GetType() == typeof(T))
				{
					return (T)child;
				}

				if (child is ViewGroup childGroup)
				{
					T found = childGroup.FindViewByType<T>();
					if (found != null)
					{
						return found;
					}
				}
			}

			return default(T);
		}

		/// <summary>
		/// Depth-first search matching the Java class name suffix without regard to case; returns
		/// the first match or null.
		/// </summary>
		public static View FindViewByClass(this ViewGroup v, string className)
		{
			for (int i = 0; i < v.ChildCount; i++)
			{
				View child = v.GetChildAt(i);
				if (child.Class.Name.EndsWith(className, StringComparison.OrdinalIgnoreCase))
				{
					return child;
				}

				if (child is ViewGroup childGroup)
				{
					View found = childGroup.FindViewByClass(className);
					if (found != null)
					{
						return found;
					}
				}
			}

			return null;
		}

		#endregion

		#region ToScreenTypeEntry
		/// <summary>
		/// ObjectName takes priority over the command. A name gives EntitiesScreen, or
		/// EntityEditScreen when AddNew is set, plus labels derived from the object type. Otherwise
		/// the command is looked up, so Calendar gives CalendarScreen. With neither, the result is
		/// NotAvailable.
		/// </summary>
		public static ScreenTypeEntry ToScreenTypeEntry(this MainMenuEntry mainMenuEntry)
		{
			// The cast to a nullable pair lets FirstOrDefault return null when nothing matches,
			// instead of a default pair whose key could be mistaken for a real entry.
			var pair = mainMenuScreenTypeMap.Where(x => x.Key == mainMenuEntry.Command).Select(x => (KeyValuePair<MainMenuCommand, ScreenType>?)x).FirstOrDefault();

			if (pair == null && string.IsNullOrEmpty(mainMenuEntry.ObjectName))
			{
				return new ScreenTypeEntry { Type = ScreenType.NotAvailable };
			}

			ScreenType screenType;

			if (!string.IsNullOrEmpty(mainMenuEntry.ObjectName))
			{
				screenType = mainMenuEntry.AddNew ? ScreenType.EntityEditScreen : ScreenType.EntitiesScreen;

				var objectType = mainMenuEntry.ObjectName.ToFullObjectType();

				return new ScreenTypeEntry
				{
					Type = screenType,
					ObjectName = mainMenuEntry.ObjectName,
					PluralLabel = objectType.ToPluralLabel(),
					SingularLabel = objectType.ToSingularLabel(),
				};
			}

			// The first Value unwraps the nullable and the second is the mapped screen type; pair
			// is non-null here because the null-pair case with an empty name returned earlier.
			screenType = pair.Value.Value;
			return new ScreenTypeEntry
			{
				Type = screenType,
			};
		}
		#endregion

		#region toReferenceList

		/// <summary>
		/// Reverses ToScreenTypeEntry. An ObjectName yields an entry carrying only that name, so
		/// AddNew is not restored. A mapped screen type yields its command, and anything else
		/// yields Undefined.
		/// </summary>
		public static MainMenuEntry ToMainMenuEntry(this ScreenTypeEntry screenTypeEntry)
		{
			var pair = mainMenuScreenTypeMap.Where(x => x.Value == screenTypeEntry.Type).Select(x => (KeyValuePair<MainMenuCommand, ScreenType>?)x).FirstOrDefault();

			if (pair == null && string.IsNullOrEmpty(screenTypeEntry.ObjectName))
			{
				return new MainMenuEntry(MainMenuCommand.Undefined);
			}

			if (!string.IsNullOrEmpty(screenTypeEntry.ObjectName))
			{
				return new MainMenuEntry { ObjectName = screenTypeEntry.ObjectName };
			}

			var mainMenuCommand = pair.Value.Key;
			return new MainMenuEntry
			{
				Command = mainMenuCommand,
				ObjectName = screenTypeEntry.ObjectName,
			};
		}

		#endregion

		#region InvokeOnMainThread

		/// <summary>
		/// Checks IsActive both before posting and again when the action runs, because the activity
		/// can start finishing while the action waits in the UI queue.
		/// </summary>
		public static void SafeRunOnUIThread(this Activity activity, Action actionToRun)
		{
			if (!activity.IsActive())
			{
				return;
			}

			activity.RunOnUiThread(() =>
			{
				if (activity.IsActive())
				{
					actionToRun();
				}
			});
		}

		#endregion

		#region IsActive

		/// <summary>
		/// An activity counts as active while it is non-null and not finishing.
		/// </summary>
		public static bool IsActive(this Activity activity)
		{
			return activity != null && !activity.IsFinishing;
		}

		/// <summary>
		/// Any non-activity context counts as active when non-null; a null context is not an
		/// Activity and so returns false here.
		/// </summary>
		public static bool IsActive(this Context context)
		{
			if (context is Activity activity)
			{
				return activity.IsActive();
			}

			// This is application context, so always consider active
			return context != null;
		}

		#endregion

		#region Cutout

		/// <summary>
		/// Looks up a framework dimension by name; an unknown name returns 0 instead of throwing.
		/// </summary>
		public static int GetAndroidDimensionPixelSize(this Resources resources, string name)
		{
			var resId = resources.GetIdentifier(name, "dimen", "android");
			if (resId <= 0)
			{
				return 0;
			}
			return resources.GetDimensionPixelSize(resId);
		}

		public static int GetNavigationBarHeight(this Resources resources)
		{
			return resources.GetAndroidDimensionPixelSize("navigation_bar_height");
		}

		public static int GetStatusBarHeight(this Resources resources)
		{
			return resources.GetAndroidDimensionPixelSize("status_bar_height");
		}

		#endregion

		#region Edge to edge handling

		/// <summary>
		/// Lets the window draw behind the system bars, which is why AddSystemBarPaddings exists to
		/// push content back out of them.
		/// </summary>
		public static void ExtendLayoutToSystemBars(this Window window)
		{
			window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
			window.AddFlags(WindowManagerFlags.TranslucentNavigation);
		}
		/// <summary>
		/// Adds the status bar height to the top padding and the navigation bar height to the
		/// bottom padding. Left and right padding are set to 0, and calling it twice adds the
		/// heights twice.
		/// </summary>
		public static void AddSystemBarPaddings(this View view)
		{
			var navigationBarHeight = view.Resources.GetNavigationBarHeight();
			var statusBarHeight = view.Resources.GetStatusBarHeight();

			view.SetPadding(0, view.PaddingTop + statusBarHeight, 0,
				view.PaddingBottom + navigationBarHeight);
		}

		public static void SetAlrivanStatusBarColor(this Window window)
		{
			window.SetAlrivanStatusBarColor(PresentationTheme.CustomAppTheme.StatusBarColor.ToAndroid());
		}
		public static void SetAlrivanStatusBarColor(this Window window, Android.Graphics.Color color)
		{
			window.SetStatusBarColor(color);
		}

		/// <summary>
		/// Below API 30 nothing changes. Passing 0 clears the light-status-bar flag, which gives
		/// light icons, while passing the flag gives dark icons. The mask limits the change to that
		/// one bit.
		/// </summary>
		public static void SetAlrivanStatusBarTextColor(this Window window, bool statusBarTextIsLight)
		{
			// SetSystemBarsAppearance works only for SDK >=30
			if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.R)
			{
				int light = statusBarTextIsLight ? 0 : (int)WindowInsetsControllerAppearance.LightStatusBars;
				window.InsetsController?.SetSystemBarsAppearance(
				light, //either WindowInsetsControllerAppearance.LightStatusBars
							//or no appearance flags
				(int)WindowInsetsControllerAppearance.LightStatusBars);
			}
		}
		#endregion

		#region Image tint colors

		/// <summary>
		/// SrcAtop paints the color only where the drawable already has pixels, keeping its shape
		/// and transparency.
		/// </summary>
		public static void ColorizeDrawable(this Drawable drawable, Context context, int colorResourceId)
		{
			drawable.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(
					ContextCompat.GetColor(context, colorResourceId),
					BlendModeCompat.SrcAtop));
		}

		#endregion

		#region Threading

		/// <summary>
		/// A thread with no looper has a null MyLooper, so it is not treated as the UI thread.
		/// </summary>
		public static bool IsUIThread()
		{
			return Looper.MyLooper() == Looper.MainLooper;
		}

		#endregion

		#region Text ellipsize

		/// <summary>
		/// Only the last line's ellipsis count is checked. A view that has not been laid out yet
		/// has no Layout and reports false.
		/// </summary>
		public static bool IsEllipsized(this TextView text)
		{
			var layout = text.Layout;
			return layout != null && layout.LineCount > 0 && layout.GetEllipsisCount(layout.LineCount - 1) > 0;
		}

		#endregion

		/// <summary>
		/// On the main thread the action runs inline. Otherwise it is posted to the front of the
		/// handler's queue and the caller blocks until the delegate has run and signalled the
		/// event.
		/// </summary>
		public static void InvokeOnMainThread(this Handler handler, Action action)
		{
			if (IsUIThread())
			{
				action();
				return;
			}

			using (var syncEvent = new System.Threading.AutoResetEvent(false))
			{
				handler.PostAtFrontOfQueue(delegate
				{
					action();
					syncEvent.Set();
				});

				syncEvent.WaitOne();
			}
		}

		#region Fonts

		/// <summary>
		/// Unlike the cached regular and bold typefaces, this creates a new Typeface from the asset
		/// on every call.
		/// </summary>
		public static Typeface CreateAlrivanFont(this Context context)
		{
			return Typeface.CreateFromAsset(context.Assets, DroidConstants.AlrivanFontPath);
		}

		#endregion

		#region Help Icons

		public static void SetupHelpIcon(this TextView helpIconTextView)
		{
			helpIconTextView.SetTypeface(helpIconTextView.Context.CreateAlrivanFont(), TypefaceStyle.Normal);
			// The icon glyph is shown in the icon font from CreateAlrivanFont.
			helpIconTextView.Text = " \uF059 "; // add padding
			helpIconTextView.SetAutomationId(AutomationIds.HelpIcon);
		}

		#endregion

		#region Device detection

		// from here: https://developer.android.com/training/testing/other-components/emulator.html#detect-sdk

		public static bool IsEmulator
		{
			// A null fingerprint is treated as a real device; the prefix checks ignore case.
			get
			{
				var fingerprint = Build.Fingerprint;
				if (fingerprint == null)
				{
					return false;
				}

				return fingerprint.StartsWith("generic", StringComparison.OrdinalIgnoreCase)
					|| fingerprint.StartsWith("google/sdk_gphone_x86/generic", StringComparison.OrdinalIgnoreCase);
			}
		}
		#endregion

		#region Follow icon

		/// <summary>
		/// followIcon is expected to be a glyph from the icon font set just before it.
		/// </summary>
		public static void SetFollowing(this TextView followTextView, string followIcon)
		{
			followTextView.SetTypeface(followTextView.Context.CreateAlrivanFont(), TypefaceStyle.Normal);
			followTextView.Text = followIcon;
		}
		#endregion

		#region Tap patterns
		/// <summary>
		/// Enlarges the hit area to the minimum tap size, centred on the view. For example, a
		/// 20-pixel-wide view with a 48-pixel minimum gets 14 extra pixels on each side, so X
		/// values from left-14 to left+34 count as inside. The coordinates are compared with the
		/// view's position in its window.
		/// </summary>
		public static bool IsTouchPointInside(this View view, float rawX, float rawY)
		{
			float width = System.Math.Max(view.Width, view.Context.Resources.GetDimension(Resource.Dimension.tap_minimum_width));
			float height = System.Math.Max(view.Height, view.Context.Resources.GetDimension(Resource.Dimension.tap_minimum_height));

			int[] location = new int[2];
			view.GetLocationInWindow(location);

			float widthDifference = (width - view.Width) / 2;
			float heightDifference = (height - view.Height) / 2;

			return rawX >= location[0] - widthDifference && rawX <= location[0] + view.Width + widthDifference
			  && rawY >= location[1] - heightDifference && rawY <= location[1] + view.Height + heightDifference;
		}
		#endregion

		#region ListView

		/// <summary>
		/// Converts the adapter position into a child index by subtracting the first visible
		/// position, e.g. position 12 with first visible 10 gives child 2, then lets the adapter
		/// rebind that existing row view in place.
		/// </summary>
		public static void ReloadListItemAtPosition(this ListView listView, int position)
		{
			int visiblePosition = position - listView.FirstVisiblePosition;
			View uiPartToRefresh = listView.GetChildAt(visiblePosition);
			listView.Adapter.GetView(position, uiPartToRefresh, listView);
		}

		#endregion

		/// <summary>
		/// Tries the store app's market scheme first and falls back to the store's web page when no
		/// app handles it. NewTask is required when the context is not an activity.
		/// </summary>
		public static void ShowAppStore(this Context context)
		{
			try
			{
				Intent intent = new Intent(
				  Intent.ActionView,
				  Android.Net.Uri.Parse("market://details?id=" + context.PackageName)).AddFlags(ActivityFlags.NewTask);
				context.StartActivity(intent);
			}
			catch (ActivityNotFoundException)
			{
				Intent intent = new Intent(
				  Intent.ActionView,
				  Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + context.PackageName)).AddFlags(ActivityFlags.NewTask);
				context.StartActivity(intent);
			}
		}

		/// <summary>
		/// Measures at the view's current width and an unspecified height, giving the height the
		/// content needs at that width; a view not yet laid out is measured at width 0.
		/// </summary>
		public static int MeasurePreferredHeight(this View view)
		{
			view.Measure(
				View.MeasureSpec.MakeMeasureSpec(view.Width, MeasureSpecMode.Exactly),
				View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));

			return view.MeasuredHeight;
		}

		/// <summary>
		/// Combines the localized photo label, cleaned for file names, with the current local time
		/// in the file-name-friendly format, plus a .jpg extension.
		/// </summary>
		public static string GeneratePhotoAttachmentName(this Context context)
		{
			return string.Format("{0}_{1}.jpg",
				context.Resources.GetTextWithFileNameValidation(Resource.String.Photo),
				System.DateTime.Now.ToString(Constants.FilenameFriendlyDateFormat));
		}

		/// <summary>
		/// Returns absolute screen coordinates, unlike IsTouchPointInside, which works in window
		/// coordinates.
		/// </summary>
		public static System.Drawing.Point LocationOnScreen(this View view)
		{
			var loc = new int[2];
			view.GetLocationOnScreen(loc);
			return new System.Drawing.Point(loc[0], loc[1]);
		}

		#region Cursor

		/// <summary>
		/// These cursor helpers return null or 0 when the column is missing, so a missing column
		/// cannot be told apart from a stored 0 or null.
		/// </summary>
		public static string GetColumnValueString(this ICursor cursor, string columnName)
		{
			int index = cursor.GetColumnIndex(columnName);
			if (index == -1)
			{
				return null;
			}
			return cursor.GetString(index);
		}

		public static long GetColumnValueLong(this ICursor cursor, string columnName)
		{
			int index = cursor.GetColumnIndex(columnName);
			if (index == -1)
			{
				return 0;
			}
			return cursor.GetLong(index);
		}

		public static int GetColumnValueInt(this ICursor cursor, string columnName)
		{
			int index = cursor.GetColumnIndex(columnName);
			if (index == -1)
			{
				return 0;
			}
			return cursor.GetInt(index);
		}

		public static byte[] GetColumnValueBlob(this ICursor cursor, string columnName)
		{
			int index = cursor.GetColumnIndex(columnName);
			if (index == -1)
			{
				return null;
			}
			return cursor.GetBlob(index);
		}

		#endregion

		/// <summary>
		/// From API 24, ModeLegacy keeps the same HTML parsing as the older one-argument overload
		/// used below that level.
		/// </summary>
		public static void SetTextFormattedSafe(this TextView textView, string formattedText)
		{
			if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.N)
			{
				textView.TextFormatted = Android.Text.Html.FromHtml(formattedText, FromHtmlOptions.ModeLegacy);
			}
			else
			{
#pragma warning disable CS0618 // Suppress obsolete warning; backward compat not in place yet
				textView.TextFormatted = Android.Text.Html.FromHtml(formattedText);
#pragma warning restore CS0618 // Enable obsolete warning; backward compat not in place yet
			}
		}

		/// <summary>
		/// Shifts the view by x pixels from its current position rather than setting an absolute
		/// position.
		/// </summary>
		public static void MoveHorizontally(this View view, float x)
		{
			view.SetX(view.GetX() + x);
		}

		#region Hyperlink actions

		/// <summary>
		/// The URL gets a scheme if it lacks one. The options are [OpenLink, Copy] by default. When
		/// the app-link prompt is OpenInTwitter and its app is installed and enabled, they become
		/// [that prompt, OpenLinkInBrowser, Copy]. Any choice other than Copy opens the URL through
		/// StartUriActivity.
		/// </summary>
		public static void SelectUrlAction(AppCompatActivity activity, string url, AppLinkInfo appLinkInfo = null)
		{
			url = url?.AddUriSchemeIfNotExists();

			List<ResourceName> resourceNames = new List<ResourceName>
			{
				ResourceName.Copy
			};

			if (appLinkInfo == null)
			{
				resourceNames.Insert(0, ResourceName.OpenLink);
			}
			else
			{
				var twitterReplacementApplicable = false;

				if (appLinkInfo.OpenInAppPrompt == ResourceName.OpenInTwitter)
				{
					if (IsPackageInstalled("com.twitter.android"))
					{
						resourceNames.Insert(0, appLinkInfo.OpenInAppPrompt);
						twitterReplacementApplicable = true;
					}
				}

				if (twitterReplacementApplicable)
				{
					resourceNames.Insert(1, ResourceName.OpenLinkInBrowser);
				}
				else
				{
					resourceNames.Insert(0, ResourceName.OpenLink);
				}
			}

			var items = resourceNames.Select(x => x.ToLocalized());

			var pickerDialogConfig = new PickerDialogConfig<int, string>()
			{
				Title = url.FirstXCharacters(80, true),
				Options = items.ToDictionaryByIndex(),
				OnOptionSelected = (KeyValuePair<int, string> selectedOption) =>
				{
					if (resourceNames[selectedOption.Key] == ResourceName.Copy)
					{
						activity.ClipboardCopy(ResourceName.Hyperlink.ToLocalized(), url);
						Toast.MakeText(activity, Resource.String.CopyToClipboardComplete, ToastLength.Short)?.Show();
					}
					else
					{
						activity.StartUriActivity(url, errorMessage: ResourceName.UnableToStartActivity_Message);
					}
				}
			};

			activity.ShowPickerDialog(pickerDialogConfig);

			// Counts a package as installed only if it exists and is enabled; a missing package
			// throws NameNotFoundException and returns false.
			bool IsPackageInstalled(string packageName)
			{
				try
				{
#pragma warning disable CS0618 // Type or member is obsolete
					return activity.PackageManager.GetApplicationInfo(packageName, default(PackageInfoFlags))?.Enabled ?? false;
#pragma warning restore CS0618 // Type or member is obsolete
				}
				catch (PackageManager.NameNotFoundException)
				{
					return false;
				}
			}
		}

		#endregion

		#region Device locale

		/// <summary>
		/// Collects the ISO3 language of each configured locale, or of the single locale before API
		/// 24, and passes them to UserSettings as one JSON array such as ["eng","deu"]. The order
		/// of the locales is part of that string. BaseApplication is notified only when
		/// UserSettings reports a change.
		/// </summary>
		public static void CheckDeviceLocaleChanged(this Context context)
		{
			List<string> languages = new List<string>();
			if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.N)
			{
				var localeList = context.Resources.Configuration.Locales;
				for (int i = 0; i < localeList.Size(); i++)
				{
					languages.Add(localeList.Get(i).ISO3Language);
				}
			}
			else
			{
				var locale = context.Resources.Configuration.Locale;
				languages.Add(locale.ISO3Language);
			}

			if (UserSettings.CheckDeviceLocaleChanged(JsonConvert.SerializeObject(languages)))
			{
				BaseApplication.LocaleChanged();
			}
		}

		#endregion

		#region FormsSwitch

		/// <summary>
		/// Tints the button's background and icon from the current theme. From API 23 the
		/// foreground tint is also set, and any exception from it is ignored.
		/// </summary>
		public static void UpdateColorWithTheme(this FloatingActionButton floatingActionButton)
		{
			floatingActionButton.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(PresentationTheme.CustomAppTheme.ToolbarBackgroundColor.ToAndroid());
			floatingActionButton.ImageTintList = Android.Content.Res.ColorStateList.ValueOf(PresentationTheme.CustomAppTheme.ToolbarItemColor.ToAndroid());
			if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M)
			{
				try
				{
                    floatingActionButton.ForegroundTintList = Android.Content.Res.ColorStateList.ValueOf(PresentationTheme.CustomAppTheme.ToolbarItemColor.ToAndroid());
				}
				catch
				{

				}
			}
		}

		public static void UpdateColorWithTheme(this SwitchCompat switchCompat)
		{
			// The track uses a lighter accent color with transparency 128, and the thumb uses the
			// full accent color.
			switchCompat.TrackTintList = Android.Content.Res.ColorStateList.ValueOf(PresentationTheme.CustomAppTheme.AccentColor.LighterColor().WithTransparency(128).ToAndroid());
			switchCompat.ThumbTintList = Android.Content.Res.ColorStateList.ValueOf(PresentationTheme.CustomAppTheme.AccentColor.ToAndroid());
		}

		#endregion

		#region FormsTextView

		/// <summary>
		/// The single color applies to every state of the text view.
		/// </summary>
		public static void UpdateTextColor(this TextView textView, Xamarin.Forms.Color color)
		{
			textView.SetTextColor(Android.Content.Res.ColorStateList.ValueOf(color.ToAndroid()));
		}

		#endregion

		#region WebView

		/// <summary>
		/// Acts only when dark mode is enabled and never resets the settings when it is off. Each
		/// feature is applied only if the WebView supports it, and the background is made
		/// transparent only when the darkening strategy can be set.
		/// </summary>
		public static void UpdateColorWithTheme(this Android.Webkit.WebView webView, bool useWebThemeOnly = false)
		{
			if (DarkModeHandler.DarkModeEnabled)
			{
				// https://developer.android.com/develop/ui/views/layout/webapps/darkening-android-webview
				if (AndroidX.WebKit.WebViewFeature.IsFeatureSupported(WebViewFeature.ForceDark))
				{
					AndroidX.WebKit.WebSettingsCompat.SetForceDark(webView.Settings, WebSettingsCompat.ForceDarkOn);
				}

				if (AndroidX.WebKit.WebViewFeature.IsFeatureSupported(WebViewFeature.ForceDarkStrategy))
				{
					if (useWebThemeOnly == true)
					{
						AndroidX.WebKit.WebSettingsCompat.SetForceDarkStrategy(webView.Settings, WebSettingsCompat.DarkStrategyWebThemeDarkeningOnly);
					}
					else
					{
						AndroidX.WebKit.WebSettingsCompat.SetForceDarkStrategy(webView.Settings, WebSettingsCompat.DarkStrategyUserAgentDarkeningOnly);
					}

					webView.SetBackgroundColor(Android.Graphics.Color.Transparent);
				}
			}
		}

		#endregion

		/// <summary>
		/// A FormsAppCompatActivity must be returned before the wrapper checks: every Activity is
		/// an Android ContextThemeWrapper and would otherwise be unwrapped to its base. Other
		/// wrappers are unwrapped one level only, and any other context is returned unchanged.
		/// </summary>
		public static Context GetBaseContext(this Context context)
		{
			Context returnContext = context;

			// forms activity
			if (context is FormsAppCompatActivity)
			{
				return context;
			}

			if (context is Android.Views.ContextThemeWrapper themeWrapper)
			{
				returnContext = themeWrapper.BaseContext;
			}
			else if (context is AndroidX.AppCompat.View.ContextThemeWrapper appCompatThemeWrapper)
			{
				returnContext = appCompatThemeWrapper.BaseContext;
			}

			return returnContext;
		}

		#region Pickers

		/// <summary>
		/// Does nothing for a finishing activity. A new fragment is shown under a fixed tag on each
		/// call, with no check for one already showing.
		/// </summary>
		public static void ShowDatePicker(this AppCompatActivity activity, DateTime date,
				Action<DateTime?> OnDateChanged, bool allowRemove = false, DateTime? minDate = null, DateTime? maxDate = null)
		{
			if (!activity.IsActive())
			{
				return;
			}

			FragmentManager fm = activity.SupportFragmentManager;
			var frag = new DatePickerDialogFragment(date, OnDateChanged, allowRemove, minDate, maxDate);
			frag.Show(fm, "date_picker_dialog");
		}

		/// <summary>
		/// Same guard and fixed-tag behaviour as ShowDatePicker, for a time-only picker.
		/// </summary>
		public static void ShowTimePicker(this AppCompatActivity activity, DateTime date, Action<DateTime> onTimeChanged)
		{
			if (!activity.IsActive())
			{
				return;
			}

			FragmentManager fm = activity.SupportFragmentManager;
			var frag = new TimePickerDialogFragment(date, onTimeChanged);
			frag.Show(fm, "time_picker_dialog");
		}

		#endregion
	}
}
