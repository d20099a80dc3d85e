/*
 * Sets a list view's height request to fit its rows, recalculating when the items source, item
 * template or group header template changes. Row heights come from a fresh cell created from each
 * template, and a height that can't be measured is reported as -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace NorvoNo
{
	public class ListViewWrapContentHeight : Behavior<ListView>
	{
		protected override void OnAttachedTo(ListView bindable)
		{
			bindable.PropertyChanged += Bindable_PropertyChanged;
		}

		protected override void OnDetachingFrom(ListView bindable)
		{
			bindable.PropertyChanged -= Bindable_PropertyChanged;
		}

		private void Bindable_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var listView = sender as ListView;

			if (listView is not null)
			{
				if (e.PropertyName == ItemsView<Cell>.ItemsSourceProperty.PropertyName
					|| e.PropertyName == ItemsView<Cell>.ItemTemplateProperty.PropertyName
					|| e.PropertyName == ListView.GroupHeaderTemplateProperty.PropertyName)
				{
					var itemsSource = listView.ItemsSource;
					// Cast<object> lets any non-generic enumerable source be counted; Count
					// enumerates the source again each time it is called.
					var sourceList = itemsSource?.Cast<object>();

					if (sourceList is not null)
					{
						// grouping add header views
						if (listView.IsGroupingEnabled)
						{
							// Each top-level item is one group header, and its rows count only if
							// the group is itself enumerable. Example: groups of 2, 4 and 1 rows
							// with header 30 and row 44 give 3*30 + 7*44 = 398.
							var headerCellHeight = GetCellHeight(listView.GroupHeaderTemplate);
							var numberOfGroups = sourceList.Count();
							var itemCellHeight = GetCellHeight(listView.ItemTemplate);

							var numberOfRows = 0;
							// count number of rows in each group
							foreach (var item in sourceList)
							{
								if (item is IEnumerable enumerable)
								{
									numberOfRows += enumerable.Cast<object>().Count();
								}
							}

							double height = -1;
							// Both heights must be positive, otherwise the request stays -1.
							if (headerCellHeight > 0 && itemCellHeight > 0)
							{
								height = numberOfGroups * headerCellHeight + numberOfRows * itemCellHeight;
							}

							listView.HeightRequest = height;
						}
						else
						{
							// Example: 5 items with a cell height of 44 give (5 + 1) * 44 = 264; a
							// non-positive cell height is assigned unchanged.
							var numberOfRows = sourceList.Count() + 1; // add 1 to calculated header
							var cellHeight = GetCellHeight(listView.ItemTemplate);

							if (cellHeight > 0)
							{
								cellHeight = numberOfRows * cellHeight;
							}

							listView.HeightRequest = cellHeight;
						}
					}
				}
			}
		}

		private double GetCellHeight(DataTemplate dataTemplate)
		{
			try
			{
				// A null template, content that isn't a Cell, or any exception while creating it
				// all give -1.
				var cell = dataTemplate?.CreateContent() as Cell;

				if (cell is not null)
				{
					return cell.RenderHeight;
				}
			}
			catch
			{ }

			return -1;
		}
	}
}
