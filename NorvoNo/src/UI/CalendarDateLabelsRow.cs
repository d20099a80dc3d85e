/*
 * Manages one row of seven calendar columns, each a text label showing either an abbreviated
 * weekday name or a day number, with small event indicator views placed under the label. Create
 * must run first, because it makes the seven labels through the supplied factory and the matching
 * day cells that Build and Layout index into. Build then sets each label's text and colour and
 * each cell's date and selection, and reloads indicators from the events data source. MeasureAll
 * and Layout cache their work behind the isMeasured and isLayoutValid flags, which Build, Create
 * and indicator rebuilding reset. Translation values are pushed onto every label and indicator,
 * including indicators created later.
 */
using System;
using System.Collections.Generic;
using NorvoNo.Glider;
using Xamarin.Forms;
using NorvoNo.Reference;

namespace NorvoNo.UI
{
    class CalendarDateLabelsRow
    {
        const string DayOfWeekFormat = "ddd";

        public enum Kind
        {
            DayOfWeek,
            Date
        }

        /// <summary>
        /// Per-column state: the date shown, whether it is the selected date, and the indicator
        /// views currently attached for that date.
        /// </summary>
        class DayCell
        {
            public bool IsSelected = false;
            public DateTime Date = DateTime.Now;
            public List<IGenericView> Indicators = new List<IGenericView>();
        }

        ICalendarPlatformConfig config;

        public DateTime StartDate { get; set; }
        /// <summary>
        /// Always six days after StartDate, so the row covers seven consecutive days; a StartDate
        /// of Monday the 3rd gives an EndDate of Sunday the 9th.
        /// </summary>
        public DateTime EndDate { get { return StartDate.AddDays(6); } }
        public DateTime SelectedDate { get; set; }
        public CalendarStyle Style { get; set; }

        public float MeasuredHeight { get; private set; }
        public float MeasuredWidth { get; private set; }

        public float TranslationX
        {
            get { return translationX; }
            set
            {
                translationX = value;
                labels.ForEach(label => label.TranslationX = value);
                cells.ForEach(cell => cell.Indicators.ForEach(indicator => indicator.TranslationX = value));
            }
        }

        public float TranslationY
        {
            get { return translationY; }
            set
            {
                // Setting the same value again pushes nothing to the views, whereas TranslationX
                // always pushes.
                if (translationY != value)
                {
                    translationY = value;
                    labels.ForEach(label => label.TranslationY = value);
                    cells.ForEach(cell => cell.Indicators.ForEach(indicator => indicator.TranslationY = value));
                }
            }
        }

        List<ITextLabel> labels = new List<ITextLabel>();
        List<DayCell> cells = new List<DayCell>();
        ICompositeView view;
        Kind kind;

        bool isMeasured = false;
        bool isLayoutValid = false;
        float translationX = 0;
        float translationY = 0;
        /// <summary>
        /// Stored truncated to an int, so Layout treats widths such as 80.2 and 80.9 as equal and
        /// skips relayout.
        /// </summary>
        int currentColumnWidth;

        /// <summary>
        /// Compared against date.Month; when null, no date counts as being in the current month.
        /// </summary>
        public int? CurrentMonth { get; set; }

        public CalendarDateLabelsRow(ICompositeView view, ICalendarPlatformConfig config, Kind kind)
        {
            this.view = view;
            this.kind = kind;
            this.config = config;
        }

        public void BringToFront()
        {
            labels.ForEach(label => label.BringToFront());
        }

        public void Build()
        {
            // New text can change label sizes, so both the cached measurement and the cached
            // layout are discarded.
            isMeasured = false;
            isLayoutValid = false;

            for (int weekDayIndex = 0; weekDayIndex < 7; weekDayIndex++)
            {
                ITextLabel label = labels[weekDayIndex];
                DateTime date = StartDate.AddDays(weekDayIndex);

                // The "ddd" format gives the abbreviated weekday name for the current culture.
                label.Text = (kind == Kind.DayOfWeek) ? date.ToString(DayOfWeekFormat) : date.Day.ToString();

                // The selected check comes first, so the selected appearance applies to both
                // kinds; a weekday-name label that is not selected keeps whatever appearance it
                // already had.
                var isSelectedDate = date.IsSameDay(SelectedDate);
                if (isSelectedDate)
                {
                    config.SetTextAppearance(label, Style.SelectedDateTextAppearance);
                }
                else if (kind == Kind.Date)
                {
                    if (date.IsSameDay(DateTime.Now))
                    {
                        config.SetTextAppearance(label, Style.TodayDateTextAppearance);
                    }
                    else
                    {
                        // With CurrentMonth 5, a trailing 30 April is not in the current month and
                        // takes the weekend appearance even on a weekday.
                        var isCurrentMonth = CurrentMonth.HasValue ? date.Month == CurrentMonth.Value : false;
                        Color textAppearance = (IsWeekend(date) || !isCurrentMonth) ? Style.WeekendDateTextAppearance : Style.DateTextAppearance;
                        config.SetTextAppearance(label, textAppearance);
                    }
                }

                cells[weekDayIndex].Date = date;
                cells[weekDayIndex].IsSelected = isSelectedDate;
            }

            // Runs after every cell's Date and IsSelected are set, because indicator counts depend
            // on both.
            ReloadEvents();
        }

        /// <summary>
        /// Width is the sum of the label widths and height is the tallest label; seven labels 20
        /// wide and 14 to 16 high give 140 by 16.
        /// </summary>
        public void MeasureAll(Action<IGenericView> measureAction)
        {
            if (isMeasured)
                return;

            labels.ForEach(measureAction);

            MeasuredWidth = 0;
            MeasuredHeight = 0;

            labels.ForEach(label =>
            {
                MeasuredHeight = Math.Max(MeasuredHeight, label.MeasuredHeight);
                MeasuredWidth += label.MeasuredWidth;
            });

            isMeasured = true;
        }

        public void Layout(float x, float y, float columnWidth)
        {
            if (isLayoutValid && (currentColumnWidth == (int)columnWidth))
                return;

            currentColumnWidth = (int)columnWidth;
            isLayoutValid = true;

            float eventSize = Style.EventDrawableSize;

            for (int labelIndex = 0; labelIndex < 7; labelIndex++)
            {
                ITextLabel label = labels[labelIndex];
                label.SetFrame(
                    x + (columnWidth - label.MeasuredWidth) / 2,
                    y,
                    label.MeasuredWidth,
                    label.MeasuredHeight);

                DayCell dayCell = cells[labelIndex];
                var indicatorCount = dayCell.Indicators.Count;
                // Total width of the indicator strip; 3 indicators of size 6 with gap 2 give 3*6 +
                // 2*2 = 22, and in a 40 wide column the first starts at x + 9, so the strip is
                // centred.
                float indicatorsWidth = indicatorCount * eventSize + (indicatorCount - 1) * Style.EventGap;
                float interlableX = x + (columnWidth - indicatorsWidth) / 2;
                // Indicators sit directly below the label.
                float indicatorY = y + label.MeasuredHeight;

                for (int indicatorIndex = 0; indicatorIndex < dayCell.Indicators.Count; indicatorIndex++)
                {
                    dayCell.Indicators[indicatorIndex].SetFrame(interlableX, indicatorY, eventSize, eventSize);
                    interlableX += eventSize + Style.EventGap;
                }

                // Columns advance left to right by one column width.
                x += columnWidth;
            }
        }

        public void Create( Func<ITextLabel> createLabel )
        {
            isLayoutValid = false;

            // Cells are replaced with a fresh list, while labels are appended to the existing one.
            cells = new List<DayCell>();
            for (int weekDayIndex = 0; weekDayIndex < 7; weekDayIndex++)
            {
                ITextLabel label = createLabel.Invoke();
                labels.Add(label);
                view.AddSubview(label);
                cells.Add(new DayCell());
            }
        }

        public void Remove()
        {
            labels.ForEach(label => view.RemoveSubview(label));
            RemoveIndicators();
        }

        /// <summary>
        /// Detaches every indicator from the composite view and leaves each cell with an empty
        /// list.
        /// </summary>
        void RemoveIndicators()
        {
            cells.ForEach(cell =>
            {
                cell.Indicators.ForEach(view => this.view.RemoveSubview(view));
                cell.Indicators = new List<IGenericView>();
            });
        }

        public ICalendarEventsDataSource EventsDataSource { get; set; }

        public void ReloadEvents()
        {
            if (EventsDataSource != null)
            {
                // Without a data source the existing indicators are left as they are.
                cells.ForEach(RebuildCellIndicators);
            }
        }

        bool IsWeekend(DateTime date)
        {
            // Saturday and Sunday count as the weekend regardless of culture.
            return (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday);
        }

        IGenericView CreateEventIndicator()
        {
            IGenericView view = config.CreateEventIndicator();
            // Copies the row's current translation so a new indicator lines up with labels that
            // are already shifted.
            view.TranslationX = TranslationX;
            view.TranslationY = TranslationY;
            view.AutomationId = AutomationIds.Calendar_EventIndicator;
            // Inserted at index 0 of the composite view's subviews rather than appended.
            this.view.AddSubviewAt(view, 0);

            return view;
        }

        void RebuildCellIndicators(DayCell cell)
        {
            isLayoutValid = false;

            int indicatorsCount;

            // Selected cells show no indicators, whatever the event count.
            if (cell.IsSelected)
            {
                indicatorsCount = 0;
            }
            else
            {
                indicatorsCount = EventsDataSource.CountEventsForDate(cell.Date);
            }

            // Reconciles views with the count: with 2 existing views and 5 events, 3 are created;
            // with 1 event, the view at index 1 is removed.
            int viewCount = cell.Indicators.Count;
            for (int i = viewCount; i < indicatorsCount; i++)
            {
                var indicatorView = CreateEventIndicator();
                cell.Indicators.Add(indicatorView);

                // Only newly created indicators are animated.
                config.AnimateIndicatorView(indicatorView);
            }

            if (indicatorsCount < viewCount)
            {
                for (int i = indicatorsCount; i < viewCount; i++)
                {
                    view.RemoveSubview(cell.Indicators[i]);
                }
                cell.Indicators.RemoveRange(indicatorsCount, viewCount - indicatorsCount);
            }
        }
    }
}
