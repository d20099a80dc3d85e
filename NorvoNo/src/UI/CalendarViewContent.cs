/*
 * Draws one calendar range: a header row of weekday labels plus one row of date labels per week,
 * with a selection indicator and, in resizing mode, a shadow and row backgrounds. Week mode has
 * one date row; month mode has six, or the month's week count. SetLabels derives the range start
 * from VisibleRangeDate, calls Build to match the row count and gives each row its week. Measure
 * and Layout then size and place the rows in the host view. Every date row is laid out at the same
 * top and spread vertically by TranslationY, which HeightProgress uses to collapse rows toward the
 * pivot week, and TranslationX slides the visible pieces together for paging.
 */
using System;
using System.Collections.Generic;
using NorvoNo.Glider;
using Reference = NorvoNo.Reference;

namespace  NorvoNo.UI
{
    class CalendarViewContent : ICleanable
	{
		public CalendarViewContent(ICompositeView calendarView, ICalendarPlatformConfig config)
		{
			this.config = config;
			// With this set, GetWeekCount always returns 6, so month mode shows six rows.
			DisplaySixWeekMonth = true;
			this.calendarView = calendarView;
		}

		public bool DisplaySixWeekMonth { get; set; }

        public CalendarStyle Style { get; set; }

		public CalendarMode Mode { get; set; }

        public int FirstDayOfWeek { get; set; }

        public float MeasuredWidth { get; private set; }

		public float MeasuredHeight { get; private set; }

		public DateTime VisibleRangeDate { get; set; }

        public DateTime StartDate { get; private set; }

        public DateTime EndDate
        {
			get
            {
                // Example: six rows give StartDate plus 41 days; one row gives StartDate plus 6.
                return StartDate.AddDays(datesRowList.Count * 7 - 1);
            }
        }

        public DateTime SelectedDate { get; set; }

        public void AnimateSelection()
        {
            config.AnimateSelectionView(selectionView);
        }

        public bool IsSelectedDateVisible
        {
            get
            {
                // Inclusive check of the selected date against the first and last shown day.
                return DateTools.IsDateInRange(SelectedDate, StartDate, EndDate);
            }
        }

        private bool IsTodaySelected
        {
            get
            {
                return DateTools.IsSameDay(DateTime.Now, SelectedDate);
            }
        }

		public float TranslationX
		{
			get
			{
				return translationX;
			}
			set
			{
				translationX = value;
				// Moves the header, the date rows and the selection together; backgrounds and the
				// shadow stay in place.
				daysRow.TranslationX = value;
				foreach (var row in datesRowList)
				{
					row.TranslationX = value;
				}
				if (selectionView != null)
				{
					selectionView.TranslationX = value;
				}
			}
		}

		public float HeightProgress
        {
			get
            {
                return heightProgress;
            }
			set
            {
				heightProgress = value;
                // 1 spreads the rows fully, 0 stacks them so the pivot week sits directly under
                // the header; the translations are recomputed at once.
                TranslateRowsToPreferredY();
            }
        }

        public DateTime? HitTestDate(float x, float y)
        {
            if (datesRowList.Count == 0)
            {
                return null;
            }

            // Bounds are checked with raw coordinates against the host width, before the content
            // origin is subtracted.
            if (y < 0 || x < 0 || x > calendarView.Width)
            {
                return null;
            }

            x -= X;
            y -= Y;
            // Shifting by half a gap splits each gap between the row above it and the row below
            // it.
            y -= Style.VerticalGap / 2;

            float rowHeightWithGap = measuredRowHeight + Style.VerticalGap;
            // Example: header 30, row 40, gap 10 give a step of 50. A relative y of 125 becomes
            // 120, and (120 - 30) / 50 = 1.8, which is row 1.
            int rowIndex = (int)Math.Floor((y - measuredHeaderHeight) / rowHeightWithGap);

            // Points above the first row or below the last row snap to those rows.
            if (rowIndex < 0)
            {
                rowIndex = 0;
            }
            else if (rowIndex >= datesRowList.Count)
            {
                rowIndex = datesRowList.Count - 1;
            }

            float gridColumnWidth = Width / 7.0f;
            int columnIndex = (int)Math.Floor(x / gridColumnWidth);
            // Example: with Width 350 each column is 50, so x = 120 picks column 2, the row's
            // start date plus two days.
            return datesRowList[rowIndex].StartDate.AddDays(columnIndex);
        }


        public void Build()
        {
            if (daysRow == null)
            {
                // The weekday header is created once and reused.
                daysRow = CreateRow(CalendarDateLabelsRow.Kind.DayOfWeek);
            }

            // Any other mode keeps 0 rows, which removes every date row.
            int weekCount = 0;
            if (Mode == CalendarMode.Week)
            {
                weekCount = 1;
            }
            else if (Mode == CalendarMode.Month)
            {
                weekCount = GetWeekCount();
            }

			var oldCount = datesRowList.Count;

			// create new labels to match row count
			for (int idx = oldCount; idx < weekCount; ++idx)
            {
                datesRowList.Add(CreateRow(CalendarDateLabelsRow.Kind.Date));
            }

			// remove labels as needed
			if (weekCount < oldCount)
			{
				for (int idx = weekCount; idx < oldCount; ++idx)
				{
					// Each surplus row removes its views before it is dropped from the list.
					RemoveLabels(datesRowList[idx]);
				}

				datesRowList.RemoveRange(weekCount, oldCount - weekCount);
			}
        }

		internal int WeekCount {
			get
			{
				return datesRowList.Count;
			}
		}

        public bool ResizingMode
        {
			get
            {
                return resizingMode;
            }
			set
            {
				if (resizingMode != value)
                {
					resizingMode = value;
                    ShowDaysShadow(value);
                    ShowBackground(value);

					if (resizingMode)
					{
						// The header is put on top so rows sliding upward during resizing pass
						// beneath it.
						daysRow.BringToFront();
					}
                }
            }
        }

        int GetWeekCount()
        {
            int weekCount = 0;
            if (DisplaySixWeekMonth)
            {
                weekCount = 6;
            }
            else
            {
                // Figure out where the month ends
                var month = VisibleRangeDate.Year * 12 + VisibleRangeDate.Month;
                // The last day of the first displayed week.
                var start = GetStartDateForRange(VisibleRangeDate).AddDays(6);
                // Count the first row as 1
                weekCount = 1;
                // Counts each further week whose last day is still in or before the visible month.
                // The <= comparison includes the year, so December followed by January
                // stops at once.
                while (start.Year * 12 + start.Month <= month)
                {
                    weekCount += 1;
                    start = start.AddDays(7);
                }
            }
            return weekCount;
        }

        #region Layout properties

        public float Width { get; private set; }

		public float Height { get; private set; }

		public float X { get; private set; }

		public float Y { get; private set; }

        #endregion

        public ICalendarEventsDataSource EventsDataSource
        {
			get
            {
                return eventsDataSource;
            }
			set
            {
				eventsDataSource = value;
				foreach (var row in datesRowList)
                {
					row.EventsDataSource = value;
				}
				ReloadEvents();
            }
        }

        public void ReloadEvents()
        {
			foreach (var row in datesRowList)
			{
				row.ReloadEvents();
			}
        }

        public void Layout(float left, float top, float right, float bottom, float viewBottom)
        {
			// compute size of columns
			X = left;
			Y = top;
			Width = right - left;
			Height = bottom - top;

            float rowWidth = right - left;
            // The width is split into seven equal columns.
            float colWidth = rowWidth / 7;

            float rowLeft = left;
            float rowTop = top;
            // Top of every date row: below the header plus one gap.
            float rowBottom = rowTop + daysRow.MeasuredHeight + Style.VerticalGap;

            daysRow.Layout(rowLeft, rowTop, colWidth);

            if (topBackground != null)
            {
                // Covers the header and its gap from the host's origin to the right edge,
                // including the right padding.
                topBackground.SetFrame(0, 0, right + Style.ContentPaddingRight, rowBottom);
            }

            if (bottomBackground != null)
            {
				// A strip one gap tall just below the first row; TranslateRowsToPreferredY moves
				// it down with the expansion.
				bottomBackground.SetFrame(
					left,
					rowBottom + measuredRowHeight + Style.ContentPaddingBottom - Style.VerticalGap,
					right - left,
					Style.VerticalGap
				);
            }

            // Stays -1 when no row contains the selected date or no indicator exists.
            selectionRowIndex = -1;

            for (int index = 0; index < datesRowList.Count; ++index)
			{
				var row = datesRowList[index];
				// All rows get the same top; TranslationY gives each row its own vertical
				// position.
				row.Layout(rowLeft, rowBottom, colWidth);

                if (DateTools.IsDateInRange(SelectedDate, row.StartDate, row.EndDate))
                {
                    if (selectionView != null)
                    {
                        selectionRowIndex = index;
                        // The selected date's column is its day offset from the row's start.
                        var selectionColumnIndex = DateTools.GetFutureDateOffsetInDays(row.StartDate, SelectedDate, 8);
                        MoveSelection(rowLeft, rowBottom, selectionColumnIndex, colWidth, row.MeasuredHeight);
                        // The selected row is drawn above the other rows.
                        row.BringToFront();
                    }
                }
            }

			// Row translations have to be reapplied after every layout.
			TranslateRowsToPreferredY();

			if (daysShadowView != null)
			{
				daysShadowView.BringToFront();
				daysShadowView.SetFrame(0, rowBottom, calendarView.Width, Style.ShadowSize);
			}

            if (topBackground != null)
            {
                topBackground.BringToFront();
            }

            if (bottomBackground != null)
            {
                bottomBackground.BringToFront();
            }

			// Final stacking order puts the shadow, then the backgrounds, then the header on top
			// of the rows.
			daysRow.BringToFront();
        }

		void MoveSelection(float x, float y, int columnIndex, float columnWidth, float rowHeight)
        {
            // Square indicator centred in its cell. Example: column 50, row 40, gap 8 give min(50,
            // 46) = 46, an x offset of 2 and a top offset of -3.
            float height = Math.Min(columnWidth, rowHeight + Style.VerticalGap * 3 / 4);
            float xOffset = (columnWidth - height) / 2;
            float left = x + columnIndex * columnWidth + xOffset;
            float top = y + (rowHeight - height) / 2;
            selectionView.SetFrame(left, top, height, height);
        }

        void TranslateRowsToPreferredY()
        {
			for (int rowIndex = 0; rowIndex < datesRowList.Count; ++rowIndex)
            {
				var row = datesRowList[rowIndex];
				row.TranslationY = GetRowPreferredTranslationY(row);
				if (selectionView != null && selectionRowIndex == rowIndex)
				{
					// The indicator follows the vertical position of the row it sits on.
					selectionView.TranslationY = row.TranslationY;
				}
            }

			if (bottomBackground != null)
			{
				// Example: six rows with a step of 50 move the strip down 250 at full expansion
				// and leave it unmoved when collapsed.
				var height = (measuredRowHeight + Style.VerticalGap) * (datesRowList.Count - 1);
				bottomBackground.TranslationY = heightProgress * height;
			}
        }

        float GetRowPreferredTranslationY(CalendarDateLabelsRow row)
        {
            // Linear search; the row's list index sets its base offset.
            int rowIndex = datesRowList.IndexOf(row);
            float translationY = GetRowPreferredTranslationY(rowIndex);
            float pivotTranslationY = GetRowPreferredTranslationY(pivotWeekIndex);
            // Example: step 50, pivot 2, progress 0.5: row 2 sits at 100 - round(100 * 0.5) = 50,
            // and row 0 at -50.
            return translationY - (float)Math.Round(pivotTranslationY * (1 - heightProgress));
        }

        float GetRowPreferredTranslationY(int index)
        {
            return index * (measuredRowHeight + Style.VerticalGap);
        }

        public float EstimateHeightRequired(CalendarMode mode)
        {
            // Uses the same formula as Measure, header + rows * (gap + row), with the last
            // measured heights, so it gives only the header and gaps before any Measure call.
            float height = measuredHeaderHeight;
            int rowCount = 0;

            if (mode == CalendarMode.Week)
            {
                rowCount = 1;
            }
            else if (mode == CalendarMode.Month)
            {
                rowCount = GetWeekCount();
            }

            height += rowCount * (Style.VerticalGap + measuredRowHeight);
            return height;
        }

        public void Measure(Action<IGenericView> measureAction)
        {
            float maxWidth = 0;
            float totalHeight = 0; // including headers
            float rowHeight = 0;

            // Needs at least one date row, so Build must have run in week or month mode first.
            var compRow = datesRowList[0];
            compRow.MeasureAll(measureAction);

            daysRow.MeasureAll(measureAction);
            measuredHeaderHeight = daysRow.MeasuredHeight;
            rowHeight = compRow.MeasuredHeight;

            totalHeight = daysRow.MeasuredHeight + Style.VerticalGap + compRow.MeasuredHeight;
            maxWidth = Math.Max(daysRow.MeasuredWidth, compRow.MeasuredWidth);

            // Add additional space to accomodate for horizontal spacing
            maxWidth += 6 * Style.HorizontalGap; // Add a total of 6 gaps for 7 columns

            if (datesRowList.Count > 1)
            {
                // The remaining rows each add one row height plus one gap.
                totalHeight += (rowHeight + Style.VerticalGap) * (datesRowList.Count - 1);

                for (int idx = 1; idx < datesRowList.Count; ++idx)
                {
                    datesRowList[idx].MeasureAll(measureAction);
                }
            }

            measuredRowHeight = rowHeight;
            MeasuredWidth = maxWidth;
            MeasuredHeight = totalHeight;
        }

        public DateTime GetStartDateForRange(DateTime rangeDate)
        {
            var weekStartDate = DateTools.GetWeekStart(rangeDate, FirstDayOfWeek);
            DateTime startDate;

            if (Mode == CalendarMode.Week)
            {
                startDate = weekStartDate;
            }
            else
            {
                var month = rangeDate.Month;	// Month of the visible range
                startDate = weekStartDate;  // Start of the first week overlapping it
                // Walks back whole weeks until the date leaves the visible month, which lands in
                // the previous month.
                while (month == startDate.Month)
                {
                    startDate = startDate.AddDays(-7); // Go back in time until we're out of the month
                }

                // Find that week's beginning
                startDate = DateTools.GetWeekStart(startDate, FirstDayOfWeek);

                // If possible, start the week at the beginning of next month.
                // (i.e. this is the first month of a multi-month range)
                DateTime weekEnd = startDate.AddDays(7); // End of the week*
                // If that week lies wholly before the month, the start moves one week later.
                // Example: when the 1st is itself a week start, the week found ends on the
                // previous month's last day, weekEnd is day 1, and the range starts on the 1st.
                if (weekEnd.Day == 1 || weekEnd.Month == startDate.Month)
                {
                    startDate = weekEnd;
                }
            }

            return startDate;
        }

        public void SetLabels()
        {
            // Rows are then given consecutive weeks counted from this start.
            var start = GetStartDateForRange(VisibleRangeDate);
			StartDate = start;

			Build();
			daysRow.StartDate = start;
			daysRow.Build();

            pivotWeekIndex = -1;

			for (int idx = 0; idx < datesRowList.Count; ++idx)
			{
				var row = datesRowList[idx];
                DateTime weekStart = start.AddDays(idx * 7);
				row.StartDate = weekStart;
                if (Mode == CalendarMode.Month)
                {
					// Month rows receive the visible month number; week rows receive null.
					row.CurrentMonth = VisibleRangeDate.Month;
                }
                else
                {
					row.CurrentMonth = null;
                }
				row.SelectedDate = SelectedDate;
				row.Build();

                // The pivot is the week that contains VisibleRangeDate, used when collapsing rows.
                // It falls back to the last row if every row starts on or before that date.
                if (pivotWeekIndex < 0 && weekStart > VisibleRangeDate)
                {
                    // Example: rows start on the 1st, 8th and 15th and VisibleRangeDate is the
                    // 10th; the row at the 15th is the first later one, so the pivot is row 1.
                    pivotWeekIndex = idx - 1;
                }
            }

            if (pivotWeekIndex < 0)
            {
                pivotWeekIndex = datesRowList.Count - 1;
            }

            // The indicator is created only once the selection is in view. Its today or default
            // appearance is refreshed on every call.
            if (IsSelectedDateVisible)
            {
                CreateSelection(useTodaySelectionIndicatorAppearance: IsTodaySelected);
                if (selectionView != null)
                {
                    selectionView.IsHidden = false;
                }
            }
            else
            {
                if (selectionView != null)
                {
                    selectionView.IsHidden = true;
                }
            }
		}

		private ITextLabel CreateLabel(CalendarDateLabelsRow.Kind kind)
		{
			var label = config.CreateLabel();
            switch (kind)
            {
                case CalendarDateLabelsRow.Kind.DayOfWeek:
					var weekDayAppearance = Style.WeekDayTextAppearance;
					config.SetTextAppearance(label, Style.WeekDayTextAppearance);
                    break;
                case CalendarDateLabelsRow.Kind.Date:
					var dateAppearance = Style.DateTextAppearance;
					config.SetTextAppearance(label, Style.DateTextAppearance);
                    // Only date labels get this automation id; header labels get none.
                    label.AutomationId = Reference.AutomationIds.Calendar_CalendarDay;
                    break;
            }
            return label;
		}

        private CalendarDateLabelsRow CreateRow(CalendarDateLabelsRow.Kind kind)
		{
			var row = new CalendarDateLabelsRow(calendarView, config, kind);
			row.Style = Style;
            // Each row creates its own labels through this factory, styled for its kind.
            row.Create(() => CreateLabel(kind));

            if (kind == CalendarDateLabelsRow.Kind.Date)
            {
                // Only date rows show events, so only they get the data source and an initial
                // load.
                row.EventsDataSource = EventsDataSource;
                row.ReloadEvents();
            }
            return row;
		}

        private void RemoveLabels(CalendarDateLabelsRow row)
        {
			row.Remove();
        }

		void ShowDaysShadow(bool show)
		{
			if (daysShadowView == null && show)
			{
				// The platform may return no shadow, and then none is added.
				daysShadowView = config.CreateTopShadow();
				if (daysShadowView != null)
				{
					calendarView.AddSubview(daysShadowView);
				}
			}
			else if (!show && daysShadowView != null)
			{
				calendarView.RemoveSubview(daysShadowView);
				daysShadowView = null;
			}
		}

        void ShowBackground(bool show)
        {
            ShowBackground(show, true, ref topBackground);
            ShowBackground(show, false, ref bottomBackground);
        }

        /// <summary>
        /// Passed by ref so the caller's top or bottom background field is created or cleared
        /// directly.
        /// </summary>
        void ShowBackground(bool show, bool isTopRow, ref IGenericView backgroundView)
        {
            if (show && backgroundView == null)
            {
				backgroundView = CreateBackground(isTopRow);
            }
            else if (!show && backgroundView != null)
            {
				calendarView.RemoveSubview(backgroundView);
				backgroundView = null;
            }

            if (backgroundView != null)
            {
                backgroundView.BringToFront();
            }
        }

        IGenericView CreateBackground(bool isTopRow)
        {
            var background = config.CreateRowBackground(isTopRow);
			calendarView.AddSubview(background);
			return background;
        }

        void CreateSelection(bool useTodaySelectionIndicatorAppearance)
        {
            if (selectionView == null)
            {
                selectionView = config.CreateSelectionIndicator();
                selectionView.AutomationId = Reference.AutomationIds.Calendar_SelectionIndicator;
                // Inserted at index 0 so it sits behind the labels added later.
                calendarView.AddSubviewAt(selectionView, 0);
            }
            int appearance = useTodaySelectionIndicatorAppearance ?
                Style.TodaySelectionIndicatorAppearance : Style.DefaultSelectionIndicatorAppearance;
            config.SetSelectionIndicatorAppearance(selectionView, appearance);
        }


        #region ICleanable implementation

        public void Cleanup()
        {
        }

        #endregion


        #region Fields

        List<CalendarDateLabelsRow> datesRowList = new List<CalendarDateLabelsRow>();
		ICalendarPlatformConfig config;
		ICompositeView calendarView;
        IGenericView selectionView;
        IGenericView topBackground;
        IGenericView bottomBackground;
        IGenericView daysShadowView;

        CalendarDateLabelsRow daysRow;
        /// <summary>
        /// -1 means no row holds the visible selection.
        /// </summary>
        int selectionRowIndex = -1;
        float measuredHeaderHeight = 0;
        float measuredRowHeight = 0;
		float translationX = 0;
		/// <summary>
		/// Index of the row that stays put while the rows collapse; set by SetLabels.
		/// </summary>
		int pivotWeekIndex = 0;
		/// <summary>
		/// Starts fully expanded.
		/// </summary>
		float heightProgress = 1;
        bool resizingMode = false;
		ICalendarEventsDataSource eventsDataSource;

		#endregion
	}
}
