/*
 * Builds the look of the Android calendar: colors from the app theme, drawables and pixel sizes
 * from app resources. The constructor fills every value from those defaults. FromAttributes then
 * lets XML layout attributes override some of them. CalendarView creates one instance and hands it
 * to both CalendarPlatformConfig and the shared calendar container.
 */
using Android.App;
using Android.Content.Res;
using NorvoNo.UI;
using Xamarin.Forms.Platform.Android;

namespace NorvoNo.Shared.Droid
{
    public class CalendarAndroidStyle : CalendarStyle
    {
        /// <summary>
        /// The text appearances stay as Xamarin.Forms colors, while ContentBackground is converted
        /// to an Android color. Pixel sizes are read through the application context, so no view or
        /// activity is needed to build a default style.
        /// </summary>
        public CalendarAndroidStyle()
        {
            WeekDayTextAppearance = PresentationTheme.CustomAppTheme.TextColorSecondary;
            DateTextAppearance = PresentationTheme.CustomAppTheme.TextColorPrimary;
            WeekendDateTextAppearance = PresentationTheme.CustomAppTheme.TextColorSecondary;
            SelectedDateTextAppearance = Xamarin.Forms.Color.White;
            TodayDateTextAppearance = PresentationTheme.CustomAppTheme.AccentColor;

            ContentBackground = PresentationTheme.CustomAppTheme.DialogBackgroundColor.ToAndroid();
            TodaySelectionIndicatorAppearance = Resource.Drawable.calendar_selection_today;
            DefaultSelectionIndicatorAppearance = Resource.Drawable.calendar_selection_default;

            ShadowDrawable = Resource.Drawable.tab_view_underline;
            EventDrawable = Resource.Drawable.calendar_event_indicator;
            // GetDimensionPixelSize rounds the dimension to whole pixels, and any non-zero size
            // becomes at least one pixel.
            EventDrawableSize = Application.Context.Resources.GetDimensionPixelSize(Resource.Dimension.calendar_indicator_size);

            ContentPaddingTop = Application.Context.Resources.GetDimensionPixelSize(Resource.Dimension.calendar_contentPaddingTop);
            ContentPaddingBottom = Application.Context.Resources.GetDimensionPixelSize(Resource.Dimension.calendar_contentPaddingBottom);
            ContentPaddingLeft = Application.Context.Resources.GetDimensionPixelSize(Resource.Dimension.calendar_contentPaddingLeft);
            ContentPaddingRight = Application.Context.Resources.GetDimensionPixelSize(Resource.Dimension.calendar_contentPaddingRight);

            HorizontalGap = Application.Context.Resources.GetDimensionPixelSize(Resource.Dimension.calendar_horizontalGap);
            VerticalGap = Application.Context.Resources.GetDimensionPixelSize(Resource.Dimension.calendar_verticalGap);

            ShadowSize = Application.Context.Resources.GetDimensionPixelSize(Resource.Dimension.tab_host_shadow_size);
        }

        /// <summary>
        /// This stays at the enum's zero value unless FromAttributes sets it.
        /// </summary>
        public CalendarMode DefaultMode { get; set; }
        public int EventDrawable { get; set; }
        public int ShadowDrawable { get; set; }
        public global::Android.Graphics.Color ContentBackground { get; set; }

        /// <summary>
        /// Every read passes the constructor's value as its fallback, so an attribute missing from
        /// the XML keeps the theme or resource default. The caller owns the TypedArray and must
        /// recycle it after this returns.
        /// </summary>
        public static CalendarAndroidStyle FromAttributes(TypedArray values)
        {
            var style = new CalendarAndroidStyle();

            style.DefaultSelectionIndicatorAppearance = values.GetResourceId(Resource.Styleable.CalendarView_defaultSelectionDrawable, style.DefaultSelectionIndicatorAppearance);
            style.TodaySelectionIndicatorAppearance = values.GetResourceId(Resource.Styleable.CalendarView_todaySelectionDrawable, style.TodaySelectionIndicatorAppearance);
            style.EventDrawable = values.GetResourceId(Resource.Styleable.CalendarView_eventDrawable, style.EventDrawable);
            style.ShadowDrawable = values.GetResourceId(Resource.Styleable.CalendarView_shadowDrawable, style.ShadowDrawable);

            // The current values are cast to int because the pixel-size fallback argument is an
            // int.
            style.HorizontalGap = values.GetDimensionPixelSize(Resource.Styleable.CalendarView_layout_horizontalGap, (int)style.HorizontalGap);
            style.VerticalGap = values.GetDimensionPixelSize(Resource.Styleable.CalendarView_layout_verticalGap, (int)style.VerticalGap);
            style.ShadowSize = values.GetDimensionPixelSize(Resource.Styleable.CalendarView_layout_verticalGap, (int)style.ShadowSize);
            style.EventDrawableSize = values.GetDimensionPixelSize(Resource.Styleable.CalendarView_eventDrawable_size, (int)style.EventDrawableSize);

            style.ContentPaddingLeft = values.GetDimensionPixelSize(Resource.Styleable.CalendarView_layout_contentPaddingLeft, (int)style.ContentPaddingLeft);
            style.ContentPaddingTop = values.GetDimensionPixelSize(Resource.Styleable.CalendarView_layout_contentPaddingTop, (int)style.ContentPaddingTop);
            style.ContentPaddingRight = values.GetDimensionPixelSize(Resource.Styleable.CalendarView_layout_contentPaddingRight, (int)style.ContentPaddingRight);
            style.ContentPaddingBottom = values.GetDimensionPixelSize(Resource.Styleable.CalendarView_layout_contentPaddingBottom, (int)style.ContentPaddingBottom);

            // When the mode attribute is absent this yields enum value 0, the same value
            // DefaultMode has without attributes.
            style.DefaultMode = (CalendarMode)values.GetInt(Resource.Styleable.CalendarView_mode, 0);

            return style;
        }
    }
}
