/*
 * Shows a full-screen translucent overlay with one floating action button per option and returns a
 * task that resolves to the chosen option's index, or to null when the menu is dismissed.
 * ShowFloatingActionMenu checks its inputs and calls Show, which stores the options, drawables and
 * anchor button, then commits the fragment. OnCreateView builds the buttons and their title labels
 * from that stored state. OnResume animates them in and OnPause animates them out. Clicks complete
 * the shared TaskCompletionSource and pop the back stack. After recreation, the options and the
 * anchor button's id are read back from the saved bundle.
 */
using AndroidX.Fragment.App;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Google.Android.Material.FloatingActionButton;
using NorvoNo.ViewModels;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using NorvoNo.Reference;
using Xamarin.Forms.Platform.Android;

namespace NorvoNo.Shared.Droid
{
    public class FloatingActionButtonHelper
    {
        /// <summary>
        /// Entry point for callers. Option i is drawn with optionDrawables[i], so the two
        /// collections must pair up one to one. For example, three options with two drawables throw
        /// before any fragment is created.
        /// </summary>
        public static Task<int?> ShowFloatingActionMenu(FragmentManager fragmentManager, FloatingActionButton floatingActionButton, List<ActionOption> options, Drawable[] optionDrawables)
        {
            if (optionDrawables.Length != options.Count)
            {
                throw new ArgumentException("options and optionDrawables must have the same number of items");
            }
            return new FloatingActionBarMenuFragment().Show(fragmentManager, floatingActionButton, options, optionDrawables);
        }

        /// <summary>
        /// Overlay fragment. Its task is completed by the first of these: a button or label tap, a
        /// background tap, or a pause. TrySetResult makes any later completion a no-op.
        /// </summary>
        public class FloatingActionBarMenuFragment : Fragment
        {
            /// <summary>
            /// Lives for as long as the fragment instance does. Show hands its Task to the caller,
            /// and every dismissal path resolves it exactly once.
            /// </summary>
            private readonly TaskCompletionSource<int?> taskCompletionSource = new TaskCompletionSource<int?>();
            /// <summary>
            /// Index i in menuItems and in titleTextViews belongs to option i. The show and hide
            /// animations walk both lists by that shared index.
            /// </summary>
            private List<FloatingActionButton> menuItems = new List<FloatingActionButton>();
            private List<TextView> titleTextViews = new List<TextView>();
            bool isDisposed = false;

            const string OptionsKey = "Options";
            const string OptionIconResourcesKey = "OptionIconResources";
            const string FloatingActionButtonIdKey = "FloatingActionButtonIdKey";

            /// <summary>
            /// Length of every show and hide animation, in milliseconds.
            /// </summary>
            const long animationDuration = 200;
            /// <summary>
            /// Size factor for every option button except the first, so the first stands out at
            /// full size.
            /// </summary>
            const float smallFloatingActionButtonScale = 0.8f;

            /// <summary>
            /// These three fields are set by Show before the transaction commits. OnCreateView
            /// reads them later, when the fragment manager creates the view.
            /// </summary>
            List<ActionOption> options;
            Drawable[] optionDrawables;
            FloatingActionButton floatingActionButton;

            public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
            {
                var view = new Android.Widget.RelativeLayout(Activity);
                view.LayoutParameters = new Android.Views.ViewGroup.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent);

                // A recreated fragment did not go through Show. Its options and anchor button come
                // from the bundle written in OnSaveInstanceState. The anchor is looked up by id in
                // the activity and may be null, which every later use guards with ?. or a null
                // check.
                if (savedInstanceState != null)
                {
                    var previousOptions = savedInstanceState.GetObject(OptionsKey, (List<ActionOption>)null, false);
                    if (previousOptions != null)
                    {
                        options = previousOptions;
                    }
                    var fabId = savedInstanceState.GetInt(FloatingActionButtonIdKey);
                    floatingActionButton = Activity.FindViewById<FloatingActionButton>(fabId);
                    floatingActionButton?.UpdateColorWithTheme();
                }

                if (options.Count > 0)
                {
                    // Option buttons take the ids 1 to Count, so Count + 1 cannot clash with them.
                    // With three options, the buttons get ids 1, 2 and 3, and the first label's
                    // wrapper gets 4.
                    var extraLayoutId = options.Count + 1;

                    for (int i = 0; i < options.Count; i++)
                    {
                        var fab = new FloatingActionButton(Activity);
                        fab.UpdateColorWithTheme();

                        // Ids start at 1 because RelativeLayout treats a rule anchor of 0 as no
                        // anchor. The click handler subtracts 1 to get back the option index. For
                        // example, the third option gets id 3 and resolves the task with 2.
                        var fabId = i + 1;
                        fab.Id = fabId;
                        fab.Click += OnFloatingActionButtonClick;
                        // A fragment restored from its saved state has no drawables, as they are not
                        // saved, so its buttons show no icon.
                        fab.SetImageDrawable(optionDrawables?[i]);
                        fab.SetAutomationId($"{options[i].AutomationId ?? AutomationIds.Popup_MenuOption_Icon}_{i}");

                        Android.Widget.RelativeLayout.LayoutParams fabLayoutParams;

                        var layout = new Android.Widget.RelativeLayout(Activity);
                        layout.SetGravity(Android.Views.GravityFlags.Center);

                        var layoutParams = new Android.Widget.RelativeLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.WrapContent);

                        var titleTextView = new TextView(Activity);
                        titleTextView.SetTextColor(Android.Graphics.Color.Black);
                        titleTextView.SetBackgroundResource(Resource.Drawable.floating_action_button_title_background);
                        titleTextView.Text = options[i].Text;
                        titleTextView.Clickable = true;
                        // The label reuses its button's id, so tapping the label resolves the task
                        // with the same index as tapping the button.
                        titleTextView.Id = fabId;
                        titleTextView.Click += OnFloatingActionButtonClick;
                        titleTextView.SetAutomationId(AutomationIds.Popup_MenuOption_Title);

                        // The first option is the anchor of the stack. It sits in the bottom-right
                        // corner with 16dp margins, its label is placed to its left, and the
                        // label's wrapper gets extraLayoutId so that later labels can right-align
                        // to it.
                        if (i == 0)
                        {
                            fabLayoutParams = new Android.Widget.RelativeLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.WrapContent);

                            DisplayMetrics displayMetrics = (Activity).Resources.DisplayMetrics;
                            // Converts 16dp to pixels using the screen density. At a density of
                            // 2.0 this gives 32 pixels.
                            int marginDp = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 16, displayMetrics);

                            fabLayoutParams.AddRule(LayoutRules.AlignParentRight);
                            fabLayoutParams.AddRule(LayoutRules.AlignParentBottom);
                            fabLayoutParams.SetMargins(marginDp, 0, marginDp, marginDp);

                            layout.Id = extraLayoutId;

                            layoutParams.AddRule(LayoutRules.LeftOf, fab.Id);
                        }
                        else
                        {
                            // Scaling changes only how the button is drawn. Its layout slot keeps
                            // the full size, so the spacing of the stack is unchanged.
                            fab.ScaleX = smallFloatingActionButtonScale;
                            fab.ScaleY = smallFloatingActionButtonScale;
                                
                            fabLayoutParams = new Android.Widget.RelativeLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.WrapContent);

                            // Id i belongs to the previous button (index i - 1). Each button
                            // therefore stacks directly above the one before it and shares its
                            // left and right edges. For example, the button with id 3 sits above
                            // the button with id 2.
                            fabLayoutParams.AddRule(LayoutRules.Above, i);
                            fabLayoutParams.AddRule(LayoutRules.AlignRight, i);
                            fabLayoutParams.AddRule(LayoutRules.AlignLeft, i);

                            // Every later label lines up its right edge with the first label's
                            // wrapper, so all labels form a right-aligned column.
                            layoutParams.AddRule(LayoutRules.AlignRight, extraLayoutId);
                        }

                        // The label's wrapper spans its button's full height. The wrapper's Center
                        // gravity then centres the text beside the button.
                        layoutParams.AddRule(LayoutRules.AlignTop, fab.Id);
                        layoutParams.AddRule(LayoutRules.AlignBottom, fab.Id);

                        view.AddView(fab, fabLayoutParams);
                        layout.AddView(titleTextView, new Android.Views.ViewGroup.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.WrapContent));
                        view.AddView(layout, layoutParams);

                        menuItems.Add(fab);
                        titleTextViews.Add(titleTextView);
                    }
                }

                UpdateColors(view);


                // This subscription is paired with the Unsubscribe in OnDestroyView. As a result,
                // each created view holds at most one theme handler.
                Xamarin.Forms.MessagingCenter.Subscribe<object>(this, "Messaging_ThemeChanged", ThemeMonitor_ThemeChanged);

                return view;
            }

            public override void OnDestroyView()
            {
                base.OnDestroyView();
                Xamarin.Forms.MessagingCenter.Unsubscribe<object>(this, "Messaging_ThemeChanged");
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Set only on a managed dispose. ThemeMonitor_ThemeChanged reads it so that a
                    // disposed fragment ignores theme messages.
                    isDisposed = true;
                }
                base.Dispose(disposing);
            }

            void ThemeMonitor_ThemeChanged(object obj)
            {
                if (isDisposed)
                {
                    return;
                }
                // The flag is checked again inside the posted action, because the fragment can be
                // disposed between posting and running. View is null once the view is destroyed,
                // so the null check skips recolouring then.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    if (isDisposed)
                    {
                        return;
                    }
                    if (View != null)
                    {
                        UpdateColors(View);
                    }
                });
            }

            /// <summary>
            /// Recolours the anchor button, every option button and the overlay background from the
            /// current theme. It runs once at view creation and again on each theme change message.
            /// </summary>
            private void UpdateColors(Android.Views.View view)
            {
                floatingActionButton?.UpdateColorWithTheme();
                menuItems.ForEach(x => x.UpdateColorWithTheme());

                view.SetBackgroundColor(PresentationTheme.CustomAppTheme.ContentBackgroundColor.WithTransparency(100).ToAndroid());
            }

            public override void OnResume()
            {
                base.OnResume();
                // A tap on the overlay background dismisses the menu. This handler is removed
                // again in OnPause, so a paused fragment does not react to taps.
                View.Click += OnViewClick;

                ShowMenuButtons();
            }

            public override void OnPause()
            {
                base.OnPause();
                View.Click -= OnViewClick;
                HideMenuButtons();

                // Leaving the screen, including popping the fragment with Back, counts as a
                // dismissal and resolves null. If a tap already completed the task, that tap has
                // already popped the back stack, so it is not popped a second time.
                if (!taskCompletionSource.Task.IsCompleted)
                {
                    taskCompletionSource.TrySetResult(null);
                    Activity.SupportFragmentManager.PopBackStack();
                }
            }

            /// <summary>
            /// A background tap hides the buttons, resolves the task with null and removes the
            /// overlay.
            /// </summary>
            private void OnViewClick(object sender, EventArgs e)
            {
                HideMenuButtons();
                taskCompletionSource.TrySetResult(null);
                Activity.SupportFragmentManager.PopBackStack();
            }

            private void OnFloatingActionButtonClick(object sender, EventArgs e)
            {
                var view = sender as Android.Views.View;

                // Both buttons and labels carry the option's id plus one, so subtracting 1 gives
                // the option index. The back stack is popped whatever the sender is.
                if (view is FloatingActionButton || view is TextView)
                {
                    var id = view.Id;
                    taskCompletionSource.TrySetResult(id - 1);
                }
                Activity.SupportFragmentManager.PopBackStack();
            }

            /// <summary>
            /// Shrinks the anchor button away with a half turn while the option buttons grow in,
            /// one after another. The animations use pivots at each view's centre.
            /// </summary>
            private void ShowMenuButtons()
            {
                if (floatingActionButton != null)
                {
                    floatingActionButton.Hide();
                    var hideMenuAnimationSet = new Android.Views.Animations.AnimationSet(true);
                    hideMenuAnimationSet.Duration = animationDuration;
                    hideMenuAnimationSet.AddAnimation(new Android.Views.Animations.ScaleAnimation(1, 0, 1, 0, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f));
                    hideMenuAnimationSet.AddAnimation(new Android.Views.Animations.RotateAnimation(0, 180, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f));
                    floatingActionButton.StartAnimation(hideMenuAnimationSet);
                }

                if (menuItems.Count > 0)
                {
                    for (int i = 0; i < menuItems.Count; i++)
                    {
                        Android.Views.Animations.Animation menuItemAnimation = null;

                        if (i == 0)
                        {
                            var animationSet = new Android.Views.Animations.AnimationSet(true);
                            animationSet.AddAnimation(new Android.Views.Animations.RotateAnimation(-180, 0, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f));
                            animationSet.AddAnimation(new Android.Views.Animations.ScaleAnimation(0, 1, 0, 1, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f));
                            menuItemAnimation = animationSet;
                        }
                        else
                        {
                            menuItemAnimation = new Android.Views.Animations.ScaleAnimation(0, 1, 0, 1, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f);
                        }

                        menuItemAnimation.Duration = animationDuration;
                        // Staggers the items by 50 ms each. With three options, the third item
                        // starts after 100 ms and finishes at 300 ms.
                        menuItemAnimation.StartOffset = 50 * i;
                        menuItems[i].StartAnimation(menuItemAnimation);

                        var titleTextViewAnimation = new Android.Views.Animations.AlphaAnimation(0, 1);
                        titleTextViewAnimation.Duration = animationDuration;
                        titleTextViewAnimation.StartOffset = 50 * i;

                        titleTextViews[i].StartAnimation(titleTextViewAnimation);

                        // The handler is removed before it is added, so repeated resumes leave
                        // exactly one click subscription per view. OnCreateView has already
                        // attached one, and HideMenuButtons removes them all.
                        menuItems[i].Click -= OnFloatingActionButtonClick;
                        titleTextViews[i].Click -= OnFloatingActionButtonClick;
                        menuItems[i].Click += OnFloatingActionButtonClick;
                        titleTextViews[i].Click += OnFloatingActionButtonClick;
                    }
                }
            }

            /// <summary>
            /// Reverses ShowMenuButtons for the anchor button. It also detaches the option click
            /// handlers, so taps during the fade-out cannot select an option.
            /// </summary>
            private void HideMenuButtons()
            {
                if (floatingActionButton != null)
                {
                    floatingActionButton.Show();
                    var showMenuAnimationSet = new Android.Views.Animations.AnimationSet(true);
                    showMenuAnimationSet.Duration = animationDuration;
                    showMenuAnimationSet.AddAnimation(new Android.Views.Animations.ScaleAnimation(0, 1, 0, 1, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f));
                    showMenuAnimationSet.AddAnimation(new Android.Views.Animations.RotateAnimation(-180, 0, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f));
                    floatingActionButton.StartAnimation(showMenuAnimationSet);
                }

                foreach (var item in menuItems)
                {
                    item.Click -= OnFloatingActionButtonClick;
                }

                foreach (var item in titleTextViews)
                {
                    item.Click -= OnFloatingActionButtonClick;
                }
            }

            public Task<int?> Show(FragmentManager fragmentManager, FloatingActionButton floatingActionButton, List<ActionOption> options, Drawable[] optionDrawables)
            {
                this.options = options;
                this.floatingActionButton = floatingActionButton;
                this.optionDrawables = optionDrawables;

                // Adds the overlay on top of the activity's content view, with a fade in and out.
                // Adding it to the back stack lets Back pop it, which leads to OnPause resolving
                // the task with null.
                fragmentManager.BeginTransaction()
                    .SetCustomAnimations(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut)
                    .AddToBackStack(null)
                    .Add(Android.Resource.Id.Content, this)
                    .Commit();

                return taskCompletionSource.Task;
            }

            public override void OnSaveInstanceState (Android.OS.Bundle outState)
            {
                base.OnSaveInstanceState (outState);
                outState.PutObject (options, OptionsKey);
                // Stores NoId when there is no anchor button. The restore path in OnCreateView
                // then finds no view.
                outState.PutInt (FloatingActionButtonIdKey, floatingActionButton?.Id ?? Android.Views.View.NoId);
            }
        }
    }
}
