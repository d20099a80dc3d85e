/*
 * Single-task launcher activity that hosts the Xamarin.Forms application and receives the app's
 * deep links. The intent filters claim HTTPS links for record paths and login paths, plus a custom
 * scheme for sign-in callbacks; while the activity is running, these arrive through OnNewIntent.
 * OnCreate registers the dialog presenter, initializes Essentials and Forms, registers custom
 * image handlers, loads the app, then applies theme colours and the splash helper. Theme changes
 * arrive through MessagingCenter and update night mode and the status-bar colour.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using NorvoNo.Shared.Droid;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace NorvoNo.App.Crm.Droid
{
    // SingleTask sends new intents, including deep links, to the existing instance through
    // OnNewIntent. The listed configuration changes, such as rotation, night-mode switches and
    // locale changes, do not recreate the activity.
    [Activity(Label = "Alrivan", MainLauncher = true, Theme = "@style/AppThemeDayNight", Icon = "@drawable/ic_launcher", RoundIcon = "@drawable/ic_launcher_round", AlwaysRetainTaskState = false, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Sensor, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.UiMode | global::Android.Content.PM.ConfigChanges.ScreenLayout | global::Android.Content.PM.ConfigChanges.SmallestScreenSize | global::Android.Content.PM.ConfigChanges.Locale, LaunchMode = global::Android.Content.PM.LaunchMode.SingleTask, Name = "com.alrivan.droid.crm.MainActivity")]
    [IntentFilter(new[] { "ACTION_XE_APP_ACTION" },
        Categories = new[] {
            Android.Content.Intent.CategoryDefault
        }
    )]
    [IntentFilter(new [] { Android.Content.Intent.ActionView },
        Categories = new [] { 
            Android.Content.Intent.CategoryDefault,
            Android.Content.Intent.CategoryBrowsable 
        }, 
        AutoVerify = true,
        DataScheme = "https",
        DataHosts = new [] { "*.crmhost.example", "*.crmservice.example" },
        DataPathPrefixes = new [] { "/tasks", "/Tasks", "/contacts", "/Contacts", "/organisations", "/Organisations", "/leads", "/Leads", "/opportunities", "/Opportunities", "/projects", "/Projects", "/events", "/Events", "/messages", "/Messages", "/audiorecorder", "/AudioRecorder", "/search", "/Search", "/notes", "/Notes", "/notifications", "/Notifications", "/user/passwordreset", "/User/PasswordReset", "/list", "/List", "/details", "/Details" }) ]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
        Categories = new[] {
            Android.Content.Intent.CategoryDefault,
            Android.Content.Intent.CategoryBrowsable
        },
        AutoVerify = true,
        DataScheme = "https",
        DataHosts = new[] { "googleapps.crmhost.example", "login.crmhost.example", "crm.crmservice.example", "login.crmservice.example" },
        DataPathPrefixes = new[] { "/user/login", "/User/Login" })]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
        Categories = new[] {
            Android.Content.Intent.CategoryDefault,
            Android.Content.Intent.CategoryBrowsable
        },
        DataScheme = "alrivancrm",
        DataHosts = new[] { "authcomplete", "logingoogleappsfailed", "loginoffice365failed" },
        DataPathPrefixes = new[] { "/" })]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {            
            base.OnCreate(savedInstanceState);
            // The dialog presenter is registered before the Forms app loads, so code that runs
            // during LoadApplication can already resolve it.
            ServiceContainer.Register<IDialogPresenter>(new DialogPresenter(this));
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // Custom image source handlers are registered after Forms.Init and before
            // LoadApplication, so the first pages can use them.
            global::Xamarin.Forms.Internals.Registrar.Registered.Register(typeof(SvgImageSource), typeof(SvgImageSourceHandler));
            global::Xamarin.Forms.Internals.Registrar.Registered.Register(typeof(CalendarTodayImageSource), typeof(CalendarTodayImageSourceHandler));
            global::Xamarin.Forms.Internals.Registrar.Registered.Register(typeof(TintedImageSource), typeof(TintedImageSourceHandler));

            LoadApplication(new AlrivanApplication());

            ConfigureToolBarAndStatusBarColors();
            
            MessagingCenter.Subscribe<object>(this, "Messaging_ThemeChanged", OnThemeChanged);
            DarkModeHandler.Initialize();

            var mainView = this.FindViewById(Android.Resource.Id.Content);
            // Attaches SplashScreenHelper as a pre-draw listener on the root content view.
            mainView.ViewTreeObserver.AddOnPreDrawListener(new SplashScreenHelper(mainView));
        }

        protected override void OnResume()
        {
            base.OnResume();
            Xamarin.Essentials.Platform.OnResume(this);
        }

        protected override void OnNewIntent(Intent intent)
        {
            // Sign-in deep links are queued for the Forms app and skip base.OnNewIntent, but
            // Essentials still receives the intent.
            if (IntentExtensions.TryParseAuthDeeplinkUri(intent, out var deepLinkUri))
            {
                AlrivanApplication.EnqueueNavigateDeepLink(deepLinkUri);
                Xamarin.Essentials.Platform.OnNewIntent(intent);
                return;
            }

            base.OnNewIntent(intent);
            Xamarin.Essentials.Platform.OnNewIntent(intent);
        }

        protected override void OnDestroy()
        {           
            base.OnDestroy();
            // Unsubscribing drops MessagingCenter's subscription for this activity once it is
            // destroyed.
            MessagingCenter.Unsubscribe<object>(this, "Messaging_ThemeChanged");
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Essentials handles the permission result before the base class does.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        private void OnThemeChanged(object obj)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // Enabled dark mode forces night mode; otherwise the app follows the system
                // setting rather than forcing light mode.
                AppCompatDelegate.DefaultNightMode = DarkModeHandler.DarkModeEnabled ? AppCompatDelegate.ModeNightYes : AppCompatDelegate.ModeNightFollowSystem;
            });

            // This posts its own main-thread work, which is queued after the night-mode change
            // above.
            ConfigureToolBarAndStatusBarColors();
        }

        private void ConfigureToolBarAndStatusBarColors()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Window.SetAlrivanStatusBarColor(PresentationTheme.CustomAppTheme.StatusBarColor.ToAndroid());
            });
        }
    }
}
