/*
 * Renderer for DeviceEventDetailsPage that opens a device calendar event in an external app and
 * reacts when the user returns. The page raises NavigateToDeviceEventClicked with an event id. The
 * renderer then builds a view intent for that calendar instance and launches it through an
 * ActivityResultLauncher, which is registered when the activity's lifecycle reaches OnCreate. On
 * return, the page is popped and a screen-changed message is sent if the event is gone; otherwise
 * the page reloads. Dispose releases the observer, the handler and the launcher.
 */
using System;
using AndroidX.Activity;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using AndroidX.Core.App;
using AndroidX.Lifecycle;
using Android.Content;
using Android.Provider;
using Android.Widget;
using NorvoNo.Reference;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.DeviceEventDetailsPage), typeof(NorvoNo.Shared.Droid.DeviceEventDetailsPageRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class DeviceEventDetailsPageRenderer : TransparentToolbarContentPageRenderer, IActivityResultCallback, ILifecycleObserver
    {
        /// <summary>
        /// Registered in OnCreate and unregistered in Dispose; it is null until the activity's
        /// create event has reached this observer.
        /// </summary>
        private ActivityResultLauncher activityResultLauncher;

        /// <summary>
        /// Object type sent with the reload message after the page pops.
        /// </summary>
        private FullObjectType fullObjectType = new FullObjectType(ObjectType.Event);

        /// <summary>
        /// Adding this renderer as a lifecycle observer is what makes OnCreate run; with any
        /// context other than a FormsAppCompatActivity, no launcher is registered.
        /// </summary>
        public DeviceEventDetailsPageRenderer(Context context) : base(context)
        {
            FormsAppCompatActivity activity = Context as FormsAppCompatActivity;
            if (activity != null)
                activity.Lifecycle.AddObserver(this);
        }

        [Java.Interop.Export]
        [Lifecycle.Event.OnCreate]
        public void OnCreate()
        {
            FormsAppCompatActivity activity = Context as FormsAppCompatActivity;
            if (activity != null)
            {
                // The registry key is this type's name, and results come back to this object's
                // OnActivityResult.
                activityResultLauncher = activity.ActivityResultRegistry.Register(nameof(DeviceEventDetailsPageRenderer),
                    new ActivityResultContracts.StartActivityForResult(), this);
            }
        }

        /// <summary>
        /// The result object is not inspected; only the page's current state decides between
        /// closing and reloading.
        /// </summary>
        public async void OnActivityResult(Java.Lang.Object result)
        {
            DeviceEventDetailsPage element = Element as DeviceEventDetailsPage;
            if (element != null)
            {
                // The event may have been deleted in the calendar app, so the page checks whether
                // it still exists.
                if (!element.EventExists())
                {
                    await element.Navigation.PopAsync();
                    // Sent after the pop completes, so listeners of Messaging_ScreenChanged reload
                    // for the Event object type.
                    MessagingCenter.Send(ReloadOptions.Create(fullObjectType, 0, null), "Messaging_ScreenChanged");
                }
                else
                {
                    await element.Reload();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Element and Context are read before base.Dispose, while they are still
                // available.
                DeviceEventDetailsPage element = Element as DeviceEventDetailsPage;
                if (element != null)
                    element.NavigateToDeviceEventClicked -= NavigateToDeviceEventClicked;

                FormsAppCompatActivity activity = Context as FormsAppCompatActivity;
                if (activity != null)
                    activity.Lifecycle.RemoveObserver(this);
                if (activityResultLauncher != null)
                {
                    activityResultLauncher.Unregister();
                    activityResultLauncher = null;
                }
            }

            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);

            // Moves the click handler from the old page to the new one, so only the current page
            // drives launches.
            DeviceEventDetailsPage oldElement = e.OldElement as DeviceEventDetailsPage;
            if (oldElement != null)
                oldElement.NavigateToDeviceEventClicked -= NavigateToDeviceEventClicked;


            DeviceEventDetailsPage newElement = e.NewElement as DeviceEventDetailsPage;
            if (newElement != null)
                newElement.NavigateToDeviceEventClicked += NavigateToDeviceEventClicked;
        }

        private void NavigateToDeviceEventClicked(string deviceEventId)
        {
            // The instance supplies the content URI and the start and end times in milliseconds;
            // the extras tell the calendar app which occurrence to show.
            CalendarProvider.EventInstance instance = CalendarProvider.GetEventInstance(deviceEventId);
            Intent intent = new Intent(Intent.ActionView);
            intent.SetData(instance.ContentUri);
            intent.PutExtra(CalendarContract.ExtraEventBeginTime, instance.StartDateMs);
            intent.PutExtra(CalendarContract.ExtraEventEndTime, instance.EndDateMs);

            try
            {
                // Only a missing activity for the view intent is caught; the user then sees a
                // short localized toast.
                activityResultLauncher.Launch(intent);
            }
            catch (ActivityNotFoundException)
            {
                Toast.MakeText(Context, ResourceName.Error_NoCalendar.ToLocalized(), ToastLength.Short).Show();
            }
        }
    }
}
