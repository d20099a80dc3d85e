/*
 * Ties an ALL_DAY switch to the date editors on an edit form. Turning all-day on disables time
 * editing and truncates each tracked date to midnight, and editing a start or end date moves the
 * other so the start never falls on a later day than the end. Register must run for each item
 * before CoordinateFields applies the switch's initial state, and after that BitFieldUpdated and
 * DateFieldUpdated respond to edits. The static helpers read the ALL_DAY flag on a render item and
 * shift all-day end dates back one day for display and editing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.Reference;

namespace NorvoNo
{
	public class AllDayDateFieldsCoordinator
	{
		BooleanEditRenderItemView allDayBooleanEditRenderItemView;
		EntityRenderItem allDayRenderItem;

		/// <summary>
		/// Maps are keyed by RENDER_ITEM_ID; the third maps each DateTime field id to the render
		/// item that holds it, so start and end editors can be found by field id.
		/// </summary>
		Dictionary<string, DateEditRenderItemView> dateTimeRenderItemToRenderItemViewMap = new Dictionary<string, DateEditRenderItemView>();
		Dictionary<string, EntityRenderItem> dateTimeRenderItemMap = new Dictionary<string, EntityRenderItem>();
		Dictionary<string, string> dateTimeFieldIdToRenderItemMap = new Dictionary<string, string>();


		public AllDayDateFieldsCoordinator()
		{
		}


		public void Register(EntityRenderItem entityRenderItem, EntityRenderItemView renderItemView)
		{
			// Only render items that carry an ALL_DAY field are tracked, date items included; the
			// rest are ignored.
			if (entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID == "ALL_DAY") == null)
				return;

			// The first boolean view seen becomes the switch; later boolean views are not stored.
			if (allDayBooleanEditRenderItemView == null && renderItemView is BooleanEditRenderItemView booleanEditRenderItemView)
			{
				this.allDayBooleanEditRenderItemView = booleanEditRenderItemView;
				this.allDayRenderItem = entityRenderItem;
			}
			else if (renderItemView is DateEditRenderItemView dateEditRenderItemView)
			{
				dateTimeRenderItemMap[entityRenderItem.RENDER_ITEM_ID] = entityRenderItem;
				dateTimeRenderItemToRenderItemViewMap[entityRenderItem.RENDER_ITEM_ID] = dateEditRenderItemView;

				foreach (var field in entityRenderItem.FIELDS.Where(x => String.Equals(x.FIELD_TYPE, "DateTime", StringComparison.OrdinalIgnoreCase)))
				{
					dateTimeFieldIdToRenderItemMap[field.FIELD_ID] = entityRenderItem.RENDER_ITEM_ID;
				}
			}
		}


		public void BitFieldUpdated(string fieldName, bool value)
		{
			if (fieldName != "ALL_DAY")
				return;

			// The name is inverted: time editing is enabled when value is false.
			var hideTimeSelector = !value;

			foreach (var renderItemIdToRenderItemView in dateTimeRenderItemToRenderItemViewMap)
			{
				renderItemIdToRenderItemView.Value.IsTimeEditEnabled = hideTimeSelector;

				// When all-day turns on, each date item's first field is cut to midnight, for
				// example 5th 14:30 becomes 5th 00:00, and its own ALL_DAY flag is set. Register
				// guarantees that flag exists, so First cannot fail here. Turning all-day off
				// changes no stored values.
				if (!hideTimeSelector && dateTimeRenderItemMap.TryGetValue(renderItemIdToRenderItemView.Key, out var entityRenderItem))
				{
					var field = entityRenderItem.FIELDS.First();
					field.DATE_VALUE = field.DATE_VALUE?.Date;
					entityRenderItem.FIELDS.First(x => x.FIELD_ID == "ALL_DAY").BOOLEAN_VALUE = value;
				}
			}
		}


		public void DateFieldUpdated(string fieldId)
		{
			if (fieldId == "START_DATE_UTC")
			{ 
				this.EnsureEndDateIsGreaterThanStartDate();
			}
			else if (fieldId == "END_DATE_UTC")
			{
				this.EnsureStartDateIsLessThanEndDate();
			}
		}


		public void CoordinateFields()
		{
			if (allDayBooleanEditRenderItemView != null && allDayRenderItem != null)
			{
				var allDayField = allDayRenderItem.FIELDS?.FirstOrDefault();
				
				// The initial state is the field's value, else its definition default, else false.
				this.BitFieldUpdated("ALL_DAY", allDayField?.BOOLEAN_VALUE ?? allDayField?.FIELD_DEFINITION?.DEFAULT_BOOLEAN_VALUE ?? false);
			}
		}


		/// <summary>
		/// True when there is no ALL_DAY field, or when its value is false or null.
		/// </summary>
		public static bool IsTimeEditable(EntityRenderItem entityRenderItem) => !(entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID == "ALL_DAY") is EntityField allDayField) || !(allDayField.BOOLEAN_VALUE ?? false);


		/// <summary>
		/// True only when the ALL_DAY value is exactly true; null counts as false.
		/// </summary>
		public static bool IsAllDay(EntityRenderItem entityRenderItem) => entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID == "ALL_DAY") is EntityField allDayField && allDayField.BOOLEAN_VALUE == true;


		public static string CreateDetailValue(EntityField field)
		{
			var dateValue = field.DATE_VALUE;
			if (field.FIELD_ID == "END_DATE_UTC")
			{
				// Only the shown date moves; the field keeps its stored value, so each display
				// gives the same date. A stored end of the 11th displays as the 10th.
				dateValue = dateValue?.AddDays(-1);
			}

			return dateValue.HasValue ? dateValue.Value.ToDetailDateString() + "(" + ResourceName.ALL_DAY.ToLocalized() + ")" : string.Empty;
		}


		public static DateTime? CreateEditValue(EntityRenderItem entityRenderItem, bool applyDefaultValues)
		{
			var field = entityRenderItem.FIELDS.First();

			// Unlike CreateDetailValue, this writes the shifted date back into the field, so each
			// call with applyDefaultValues false moves it one more day, for example 11th to 10th,
			// then to 9th.
			if (!applyDefaultValues && AllDayDateFieldsCoordinator.IsAllDay(entityRenderItem) && field.FIELD_ID == "END_DATE_UTC")
			{
				field.DATE_VALUE = field.DATE_VALUE?.AddDays(-1);
			}

			return field.DATE_VALUE;
		}


		void EnsureEndDateIsGreaterThanStartDate()
		{
			if (!this.TryGetStartAndEndDateInputElements(out var startDateEditRenderItemView, out var endDateEditRenderItemView))
				return;

			if (endDateEditRenderItemView.DateTime == null || startDateEditRenderItemView.DateTime == null)
				return;

			// Only calendar dates are compared, so a same-day end before the start is left alone.
			// For example, start 12th 09:00 and end 10th 17:45 become end 12th 17:45; seconds
			// become zero and the end's Kind is kept.
			if (endDateEditRenderItemView.DateTime.Value.Date < startDateEditRenderItemView.DateTime.Value.Date)
			{
				var startDateTime = startDateEditRenderItemView.DateTime.Value;
				var endDateTime = endDateEditRenderItemView.DateTime.Value;

				endDateEditRenderItemView.DateTime = new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day, endDateTime.Hour, endDateTime.Minute, 0, endDateTime.Kind);
			}
		}


		void EnsureStartDateIsLessThanEndDate()
		{
			if (!this.TryGetStartAndEndDateInputElements(out var startDateEditRenderItemView, out var endDateEditRenderItemView))
				return;

			if (endDateEditRenderItemView.DateTime == null || startDateEditRenderItemView.DateTime == null)
				return;

			// Mirrors the end-date rule: the start takes the end's date and keeps its own hour,
			// minute and Kind.
			if (startDateEditRenderItemView.DateTime.Value.Date > endDateEditRenderItemView.DateTime.Value.Date)
			{
				var startDateTime = startDateEditRenderItemView.DateTime.Value;
				var endDateTime = endDateEditRenderItemView.DateTime.Value;

				startDateEditRenderItemView.DateTime = new DateTime(endDateTime.Year, endDateTime.Month, endDateTime.Day, startDateTime.Hour, startDateTime.Minute, 0, startDateTime.Kind);
			}
		}


		bool TryGetStartAndEndDateInputElements(out DateEditRenderItemView startDateEditRenderItemView, out DateEditRenderItemView endDateEditRenderItemView)
		{
			startDateEditRenderItemView = null;
			endDateEditRenderItemView = null;

			DateEditRenderItemView testStartDateEditRenderItemView = null;
			DateEditRenderItemView testEndDateEditRenderItemView = null;

			var startDateCreated = this.dateTimeFieldIdToRenderItemMap.TryGetValue("START_DATE_UTC", out var startDateRenderItemId) && this.dateTimeRenderItemToRenderItemViewMap.TryGetValue(startDateRenderItemId, out testStartDateEditRenderItemView);
			var endDateCreated = this.dateTimeFieldIdToRenderItemMap.TryGetValue("END_DATE_UTC", out var endDateRenderItemId) && this.dateTimeRenderItemToRenderItemViewMap.TryGetValue(endDateRenderItemId, out testEndDateEditRenderItemView);

			// Both editors must be registered; otherwise both outputs stay null and the callers do
			// nothing.
			if (startDateCreated && endDateCreated)
			{
				startDateEditRenderItemView = testStartDateEditRenderItemView;
				endDateEditRenderItemView = testEndDateEditRenderItemView;

				return true;
			}

			return false;
		}
	}
}
