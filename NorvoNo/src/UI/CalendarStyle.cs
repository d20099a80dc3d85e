/*
 * Holds the appearance and spacing values shared by the calendar's contents and label rows. The
 * constructor starts every gap, size and padding at zero and leaves the colours and selection
 * appearances at their defaults.
 */
namespace NorvoNo.UI
{
    public class CalendarStyle
    {
        public CalendarStyle()
        {
            EventDrawableSize = 0;
            HorizontalGap = 0;
            VerticalGap = 0;
            EventGap = 0;
            ShadowSize = 0;

            ContentPaddingLeft = 0;
            ContentPaddingTop = 0;
            ContentPaddingRight = 0;
            ContentPaddingBottom = 0;
        }


        /// <summary>
        /// Passed to ICalendarPlatformConfig.SetSelectionIndicatorAppearance when the selected date
        /// is today; DefaultSelectionIndicatorAppearance is used otherwise.
        /// </summary>
        public int TodaySelectionIndicatorAppearance { get; set; }

        public int DefaultSelectionIndicatorAppearance { get; set; }

        /// <summary>
        /// Text colours of the calendar labels, handed to ICalendarPlatformConfig.SetTextAppearance.
        /// </summary>
        public Xamarin.Forms.Color WeekDayTextAppearance { get; set; }

        public Xamarin.Forms.Color DateTextAppearance { get; set; }

        public Xamarin.Forms.Color WeekendDateTextAppearance { get; set; }

        public Xamarin.Forms.Color SelectedDateTextAppearance { get; set; }

        public Xamarin.Forms.Color TodayDateTextAppearance { get; set; }
        
        /// <summary>
        /// Measure adds six of these, one between each pair of the seven columns, to the measured
        /// width.
        /// </summary>
        public float HorizontalGap { get; set; }

        /// <summary>
        /// Space between rows. It also shifts hit testing by half its value and enlarges the
        /// selection indicator by three quarters of it.
        /// </summary>
        public float VerticalGap { get; set; }

        public float EventGap { get; set; }

        public float ShadowSize { get; set; }

        public float EventDrawableSize { get; set; }
        
        /// <summary>
        /// The container subtracts the four paddings from its layout rectangle and adds them to its
        /// measured size.
        /// </summary>
        public float ContentPaddingLeft { get; set; }

        public float ContentPaddingTop { get; set; }

        public float ContentPaddingRight { get; set; }

        public float ContentPaddingBottom { get; set; }

    }
}
