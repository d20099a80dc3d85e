/*
 * Gives the shared calendar logic its Android views. Each element it creates is wrapped in
 * CoreGenericView, CoreTextLabel or CoreFadingView. Each method that receives such a wrapper
 * unwraps it back to the native view. New views use the host ViewGroup's Context, and drawables
 * come from the CalendarAndroidStyle passed at construction. Colors come from the current app
 * theme each time a method runs.
 */
using AndroidX.Core.Graphics;
using Android.Graphics.Drawables;
using Android.Views.Animations;
using NorvoNo.UI;
using Xamarin.Forms.Platform.Android;

namespace NorvoNo.Shared.Droid
{
    public class CalendarPlatformConfig : ICalendarPlatformConfig
    {
        private CalendarAndroidStyle style;
        private global::Android.Views.ViewGroup view;

        public CalendarPlatformConfig(global::Android.Views.ViewGroup view, CalendarAndroidStyle style)
        {
            this.view = view;
            this.style = style;
        }

        /// <summary>
        /// The label must come from CreateLabel, because the cast expects a CoreTextLabel.
        /// </summary>
        public void SetTextAppearance(ITextLabel label, Xamarin.Forms.Color textColor)
        {
            ((CoreTextLabel)label).Label.SetTextColor(textColor.ToAndroid());
        }

        /// <summary>
        /// The view is set to 120% at once and animates back to normal size, which gives a short
        /// pop when a date is selected.
        /// </summary>
        public void AnimateSelectionView(IGenericView selection)
        {
            var view = (selection as CoreGenericView).View;

            if (view != null)
            {
                view.ScaleX = 1.2f;
                view.ScaleY = 1.2f;
                view.Animate().ScaleX(1f).ScaleY(1f).Start();
            }
        }

        /// <summary>
        /// The indicator starts fully transparent and fades in to full opacity.
        /// </summary>
        public void AnimateIndicatorView(IGenericView indicator)
        {
            var view = (indicator as CoreGenericView).View;

            if (view != null)
            {
                view.Alpha = 0f;
                view.Animate().Alpha(1f).Start();
            }
        }

        /// <summary>
        /// The shadow is given 30% alpha before it is wrapped. CoreFadingView then fades it in from
        /// 0 up to that 0.3 and fades it out again on removal.
        /// </summary>
        public IGenericView CreateTopShadow()
        {
            var view = new global::Android.Views.View(this.view.Context);
            view.Alpha = 0.3f;
            view.SetBackgroundResource(style.ShadowDrawable);

            return new CoreFadingView(view);
        }

        public IGenericView CreateEventIndicator()
        {
            var view = new global::Android.Views.View(this.view.Context);
            var drawable = this.view.Context.GetDrawable(style.EventDrawable);
            // SrcAtop keeps the drawable's shape and alpha but replaces its color with the theme's
            // primary text color.
            drawable.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(PresentationTheme.CustomAppTheme.TextColorPrimary.ToAndroid(), BlendModeCompat.SrcAtop));
            view.SetBackground(drawable);

            return new CoreGenericView(view);
        }

        public IGenericView CreateRowBackground(bool isTopRow)
        {
            var view = new global::Android.Views.View(this.view.Context);
            view.SetBackgroundColor(style.ContentBackground);

            return new CoreGenericView(view);
        }

        /// <summary>
        /// The indicator has no background here. SetSelectionIndicatorAppearance assigns its
        /// drawable later.
        /// </summary>
        public IGenericView CreateSelectionIndicator()
        {
            return new CoreGenericView(new global::Android.Views.View(view.Context));
        }

        /// <summary>
        /// selectionIndicatorAppearance is a drawable resource id, such as the style's today or
        /// default selection drawable. The drawable is tinted with the theme accent color in the
        /// same way as the event indicator.
        /// </summary>
        public void SetSelectionIndicatorAppearance(IGenericView selectionIndicator, int selectionIndicatorAppearance)
        {
            var view = (selectionIndicator as CoreGenericView).View;
            var drawable = view.Context.GetDrawable(selectionIndicatorAppearance);
            drawable.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(PresentationTheme.CustomAppTheme.AccentColor.ToAndroid(), BlendModeCompat.SrcAtop));
            view.SetBackground(drawable);
        }

        public ITextLabel CreateLabel()
        {
            // Labels need MarginLayoutParams because CalendarView measures children with
            // MeasureChildWithMargins.
            return new CoreTextLabel(new global::Android.Widget.TextView(view.Context) { LayoutParameters = new global::Android.Views.ViewGroup.MarginLayoutParams(global::Android.Views.ViewGroup.LayoutParams.WrapContent, global::Android.Views.ViewGroup.LayoutParams.WrapContent) });
        }

        /// <summary>
        /// Each call returns a new, separate animator.
        /// </summary>
        public IValueAnimator<T> CreateAnimator<T>()
        {
            return new ValueAnimatorHelper<T>();
        }
    }
}
