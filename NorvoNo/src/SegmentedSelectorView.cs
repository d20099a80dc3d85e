/*
 * Shows a row of icon segments taken from key/icon-name pairs. Setting ItemsSource rebuilds the
 * whole grid. Tapping a segment sets SelectedItem, recolours the segments and raises ItemSelected
 * with the key. Assigning SelectedItem in code does not recolour anything until the next rebuild
 * or tap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
	public class SegmentedSelectorView<T> : Frame
	{
		IEnumerable<KeyValuePair<T, string>> itemsSource;

		public SegmentedSelectorView()
		{
			base.Padding = new Thickness(0);
			base.BorderColor = PresentationTheme.CustomAppTheme.AccentColor;
			CornerRadius = 5;
			HasShadow = false;
			IsClippedToBounds = true;
		}

		public T SelectedItem { get; set; }

		public IEnumerable<KeyValuePair<T, string>> ItemsSource
		{
			get
			{
				return itemsSource;
			}

			set
			{
				itemsSource = value;

				var grid = new Grid
				{
					Padding = new Thickness(0),
					Margin = new Thickness(0),
					ColumnSpacing = 0,
					RowSpacing = 0,
				};

				// This counts grid columns, not rows. Segments and dividers share it, so for 3
				// items the segments land in columns 0, 2 and 4 and the dividers in columns 1 and
				// 3.
				var row = 0;
				var colDefs = new Dictionary<int,GridLength>();

				foreach (var item in value)
				{
					colDefs[row] = GridLength.Star;

					grid.Children.Add(new ContentView
					{
						Content = new Image
						{
							Margin = new Thickness(10),
							BindingContext = item
						}
					}
					.Tap(new Command(() =>
					{
						SelectedItem = item.Key;
						UpdateSelectedColors(grid);
						ItemSelected?.Invoke(item.Key);
					})).RowCol(0, row++));

					// A 0.5-wide divider column follows an item unless that item equals the last
					// pair.
					if (!item.Equals(value.Last()))
					{
						colDefs[row] = new GridLength(0.5, GridUnitType.Absolute);

						grid.Children.Add(new BoxView
						{
							VerticalOptions = LayoutOptions.FillAndExpand,
							Color = PresentationTheme.CustomAppTheme.AccentColor,
						}.RowCol(0, row++));
					}
				}

				grid.ColumnDefinitions = colDefs.ToColumnDefinitions();
				base.Content = grid;
				UpdateSelectedColors(grid);
			}
		}

		/// <summary>
		/// Segments are found by an Image whose BindingContext is a pair. Its Value names the SVG
		/// icon. The selected segment gets a white icon on the accent background, and the others
		/// get an accent icon on the default background.
		/// </summary>
		void UpdateSelectedColors(Grid grid)
		{
			foreach (var child in grid.Children)
			{
				if (child is ContentView cont && cont.Content is Image img && img.BindingContext is KeyValuePair<T, string> kvp)
				{
					var isSelected = kvp.Key.Equals(SelectedItem);

					img.Source = SvgImageSource.FromSvgIcon(kvp.Value, new Size(16, 16), tint: isSelected ? Color.White : PresentationTheme.CustomAppTheme.AccentColor);
					cont.BackgroundColor = isSelected ? PresentationTheme.CustomAppTheme.AccentColor : Color.Default;
				}
			}
		}

		public event Action<T> ItemSelected;
	}
}
