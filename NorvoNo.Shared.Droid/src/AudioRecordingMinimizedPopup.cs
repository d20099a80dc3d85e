/*
 * A floating button laid over an activity's content while an audio recording's UI is minimized.
 * ShowIfRecording binds to AudioRecordingService. After the connection is made and a 500 ms delay
 * passes, the static Show either builds the popup, opens the recorder screen through a deep link,
 * or unbinds again. A popup that gets created takes ownership of the service connection,
 * subscribes to the service's MaximizeUI event, and registers itself on the owning activity.
 * Dismiss undoes all of these steps. While the service records, the button pulses by scaling
 * between 1.0 and 1.2, with each animation starting the next one in its end action.
 */
using System;
using AndroidX.Core.View;
using Google.Android.Material.FloatingActionButton;
using Java.Lang;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using NorvoNo.Shared.Droid;
using Xamarin.Forms;

namespace NorvoNo.Shared.Droid
{
    public class AudioRecordingMinimizedPopup : FrameLayout
    {
        FloatingActionButton floatingActionButton;
        bool shouldAnimate;
        private IActivityWithRecording owner;
        private AudioRecordingService service;
        private Android.App.Activity activity;
        private const long AnimationDuration = 700;
        /// <summary>
        /// This is the binding opened in ShowIfRecording. The popup unbinds it in Dismiss and then
        /// clears it so it is unbound only once.
        /// </summary>
        private IServiceConnection connection;

        public AudioRecordingMinimizedPopup(IActivityWithRecording owner, AudioRecordingService service, IServiceConnection connection, Android.App.Activity activity) : base(activity)
        {
            this.connection = connection;
            this.service = service;

            Inflate(Context, Resource.Layout.recording_popup_minimized, this);

            floatingActionButton = FindViewById<FloatingActionButton>(Resource.Id.maximize);
            floatingActionButton.UpdateColorWithTheme();
            floatingActionButton.SetAutomationId(Reference.AutomationIds.AudioRecording_Maximize);
            floatingActionButton.Click += OnMaximize;

            // The owner can be null because the activity is passed in with an "as" cast to
            // IActivityWithRecording.
            if (owner != null)
            {
                owner.RecordingPopup = this;
            }

            this.owner = owner;
            Focusable = false;
            this.activity = activity;
            // The service can request maximizing through this event, and it goes through the same
            // path as a button tap. Dismiss removes the subscription.
            this.service.MaximizeUI += OnMaximize;
        }

        public void StartAnimation(bool animateIn)
        {
            // Pulsing starts only while recording. Otherwise the button just appears, with a
            // fade-in when animateIn is true.
            if (service.IsRecording)
            {
                shouldAnimate = true;
                AnimateImageScale(true);
            }

            if (animateIn)
            {
                AnimateButton(true);
            }
        }

        public void StopAnimation()
        {
            shouldAnimate = false;
        }

        private void AnimateButton(bool show)
        {
            var minimizeDuration = Context.Resources.GetInteger(Resource.Integer.minimize_duration);

            // The alpha is set to the starting value first, so a show always fades from 0 to 1
            // over the minimize_duration integer resource.
            floatingActionButton.Alpha = show ? 0 : 1;
            floatingActionButton.Animate().Alpha(show ? 1 : 0).SetDuration(minimizeDuration);
        }

        private void AnimateImageScale(bool increase)
        {
            // Clearing this flag ends the loop at the next end action. The scale animation already
            // running still finishes.
            if (!shouldAnimate)
            {
                return;
            }

            var scale = increase ? 1.2f : 1.0f;

            ViewCompat.Animate(floatingActionButton).ScaleX(scale).ScaleY(scale).WithEndAction(new Runnable(() =>
            {
                // The end action flips direction: a step up to 1.2 is followed by a step down to
                // 1.0, and so on, with each step taking 700 ms.
                AnimateImageScale(!increase);
            })).SetDuration(AnimationDuration);
        }

        public void Dismiss()
        {            
			if (service != null)
			{
				service.MaximizeUI -= OnMaximize;
			}

            // The activity is cleared here, so Maximize has to start the activity before calling
            // Dismiss. After Dismiss, MaximizeInContext would receive null.
            activity = null;
            StopAnimation();

            floatingActionButton.Click -= OnMaximize;

            if (owner != null)
            {
                owner.RecordingPopup = null;
            }

            // The view is removed only when it is attached. This makes Dismiss on a popup that was
            // never shown skip that step.
            if (Parent is ViewGroup parent)
            {
                Visibility = ViewStates.Gone;
                parent.RemoveView(this);
            }

            if (connection != null)
            {
                Context.UnbindService(connection);
                connection = null;
            }
        }

        public static void ShowIfRecording(AudioRecordingServiceProxy audioRecordingServiceProxy, bool animateIn = true)
        {
            // The callback runs when the binding connects. The service and the connection object
            // are passed to it, so the same connection can later be unbound.
            var binder = new RecordingServiceBinder((service, connection) =>
            {
                var context = (Android.App.Activity) audioRecordingServiceProxy.Activity;
                var rootView = context.FindViewById<ViewGroup>(global::Android.Resource.Id.Content);

                if (rootView != null)
                {
                    var runnable = new Runnable(() =>
                    {
                        if (context.IsActive())
                        {
                            Show(service, connection, context, rootView, animateIn);
                        }
                    });
                    // The 500 ms delay is followed by a second IsActive check, so no popup is
                    // added to an activity that stopped being active in the meantime.
                    rootView.PostDelayed(runnable, 500);
                }
            });

            binder.Bind(audioRecordingServiceProxy.Activity);
        }

        public void Show(ViewGroup parent)
        {
            parent.AddView(this);
            Visibility = ViewStates.Visible;
        }

        private static void Show(AudioRecordingService service, IServiceConnection connection, Android.App.Activity context, ViewGroup rootView, bool animateIn = true)
        {
            // The popup appears only when the recording UI is minimized and no dialog is bound. In
            // every other case the binding made by ShowIfRecording is released.
            if (service.IsRecordingUIMinimized && !service.IsBoundToDialog)
            {
                try
                {
                    // If a maximized UI has already been requested, the recorder screen is opened
                    // in this context and no popup is built. The connection is then not unbound
                    // here.
                    if (!service.IsMaximizedUIRequested)
                    {
                        var popup = new AudioRecordingMinimizedPopup(context as IActivityWithRecording, service, connection, context);
                        popup.Show(rootView);
                        popup.StartAnimation(animateIn);
                    }
                    else
                    {
                        // this can happen only at an edge case which is meant to be protected by IsBoundToDialog
                        MaximizeInContext(context);
                    }
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    context.UnbindService(connection);
                }
                catch
                {

                }
            }
        }

        private void OnMaximize(object sender, EventArgs e)
        {
            if (service != null)
            {
                // Without a related object there is nothing to open, so the tap only removes the
                // popup.
                if (service.RelatedObject != null)
                {
                    Maximize();
                }
                else
                {
                    Dismiss();
                }
            }
        }

        public void Maximize()
        {
            MaximizeInContext(activity);

            Dismiss();
        }

        private static void MaximizeInContext(Context context)
        {
            Intent resultIntent;
            // Starts from the app's main activity intent. The deep link for the AudioRecorder
            // path, together with ACTION_VIEW, makes that activity route to the recorder.
            resultIntent = ServiceContainer.Resolve<IIntentService>(true).GetMainActivityIntent();
            resultIntent.SetData(global::Android.Net.Uri.Parse(DeepLinkResolver.DeepLinkForKnownPath(KnownDeepLinkPath.AudioRecorder)));
            resultIntent.SetAction(Intent.ActionView);
            context.StartActivity(resultIntent);
        }

        private void OnSideMenuOpened(object s, ActionBarDrawerEventArgs e)
        {
            // Pulsing stops while the side menu is open. When the menu closes, pulsing resumes if
            // recording continues, and no fade-in runs again.
            StopAnimation();
        }

        private void OnSideMenuClosed(object s, ActionBarDrawerEventArgs e)
        {
            StartAnimation(false);
        }

        private void OnSideMenuSlide(object s, ActionBarDrawerEventArgs e)
        {
            // The button fades as the drawer slides. For example, an offset of 0.25 gives alpha
            // 0.75, and a fully open drawer (1.0) hides the button.
            var alpha = (1.0f - e.SlideOffset);
            floatingActionButton.Alpha = alpha;
        }
    }
}
