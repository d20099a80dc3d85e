/*
 * Pre-draw listener that holds back drawing of a content view while the app's auth router still
 * has SplashPage as its root.
 */
using System;
using Android.Content;
using Android.Views;
using Xamarin.Forms;

namespace NorvoNo.Shared.Droid
{
    public class SplashScreenHelper : Java.Lang.Object, ViewTreeObserver.IOnPreDrawListener
    {
        private Android.Views.View contentView;

        public SplashScreenHelper(Android.Views.View contentView)
        {
            this.contentView = contentView;
        }

        public bool OnPreDraw()
        {
            if (AlrivanApplication.Current?.MainPage is AuthPageRouter router
                && router.RootPage is SplashPage)
            {
                // Returning false cancels drawing this frame, so the content stays hidden behind
                // the splash.
                return false;
            }
            else
            {
                // Once the splash page is gone, the listener removes itself, so later frames draw
                // without this check.
                contentView.ViewTreeObserver.RemoveOnPreDrawListener(this);
                return true;
            }
        }
    }
}
