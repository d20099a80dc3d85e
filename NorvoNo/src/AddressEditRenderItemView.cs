/*
 * Edits a postal address through four text entries (street, city, state, postcode) and a country
 * label that opens a searchable selector. Each entry's TextChanged is passed on as the new text
 * through its own event; Cleanup removes those four handlers. Load must build the country list
 * first; until a fetch succeeds, tapping the country label does nothing. A chosen country goes
 * through the SelectedCountry setter, which updates the label and raises CountryChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using NorvoNo.Presentation;
using Xamarin.Forms;

namespace NorvoNo
{
	public class AddressEditRenderItemView : EntityRenderItemView, ICleanable, ILoadableView
	{
		/// <summary>
		/// Sentinel used as both key and label of the first list row; choosing it sets the country
		/// to null.
		/// </summary>
		private const string NoSelection = "-";
		/// <summary>
		/// Pairs of country name (key) and country label (value), sorted by label, with the
		/// sentinel row first.
		/// </summary>
		private List<KeyValuePair<string, string>> countriesSource;
		private Label title;
		private Entry street;
		private Entry city;
		private Entry state;
		private Entry postcode;
		private EditLabel country;
		private string selectedCountry;

		public event Action<string> StreetChanged;
		public event Action<string> CityChanged;
		public event Action<string> StateChanged;
		public event Action<string> PostcodeChanged;
		public event Action<string> CountryChanged;

		public AddressEditRenderItemView()
		{
			// Five auto rows and two equal columns: title, street and city span both columns,
			// state and postcode share row 3, and country fills row 4.
			this.Content = new Grid
			{
				VerticalOptions = LayoutOptions.Start,
				Padding = new Thickness(0),
				Margin = FormThemes.EditItemViewThickness,
				ColumnSpacing = 5,
				RowSpacing = 0,
				RowDefinitions = new DictRows
				{
					{ 0, GridLength.Auto },
					{ 1, GridLength.Auto },
					{ 2, GridLength.Auto },
					{ 3, GridLength.Auto },
					{ 4, GridLength.Auto },
				},
				ColumnDefinitions = new DictColumns
				{
					{ 0, GridLength.Star },
					{ 1, GridLength.Star }
				},
				Children =
				{
					new Label
					{
						FontSize = FormThemes.EditTitleTextSize,
						TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary
					}
					.Assign(out this.title)
					.RowCol(0, 0, 1, 2),

					this.CreateEntry(ResourceName.EDIT_ADDRESS_STREET.ToLocalized()).Assign(out this.street).RowCol(1, 0, 1, 2),
					this.CreateEntry(ResourceName.EDIT_ADDRESS_CITY.ToLocalized()).Assign(out this.city).RowCol(2, 0, 1, 2),
					this.CreateEntry(ResourceName.EDIT_ADDRESS_STATE.ToLocalized()).Assign(out this.state).RowCol(3, 0, 1, 1),
					this.CreateEntry(ResourceName.EDIT_ADDRESS_POSTCODE.ToLocalized()).Assign(out this.postcode).RowCol(3, 1, 1, 1),
					new EditLabel
					{
						Margin = new Thickness(0, 5),
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
						Placeholder = ResourceName.EDIT_ADDRESS_COUNTRY.ToLocalized(),
						PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
						FontSize = 16,
						Command = new Command(this.ShowCountrySelectionInput)
					}
					.Assign(out this.country)
					.RowCol(4, 0, 1, 2)
				}
			};

			// Each entry gets a named handler so that Cleanup can unsubscribe the same delegate.
			this.street.TextChanged += this.Street_TextChanged;
			this.city.TextChanged += this.City_TextChanged;
			this.state.TextChanged += this.State_TextChanged;
			this.postcode.TextChanged += this.Postcode_TextChanged;
		}

		private void Postcode_TextChanged(object sender, TextChangedEventArgs e)
		{
			this.PostcodeChanged?.Invoke(e.NewTextValue);
		}

		private void State_TextChanged(object sender, TextChangedEventArgs e)
		{
			this.StateChanged?.Invoke(e.NewTextValue);
		}

		private void City_TextChanged(object sender, TextChangedEventArgs e)
		{
			this.CityChanged?.Invoke(e.NewTextValue);
		}

		private void Street_TextChanged(object sender, TextChangedEventArgs e)
		{
			this.StreetChanged?.Invoke(e.NewTextValue);
		}

		/// <summary>
		/// Only the entry handlers are removed; subscribers of the public events stay attached.
		/// </summary>
		public void Cleanup()
		{
			this.street.TextChanged -= this.Street_TextChanged;
			this.city.TextChanged -= this.City_TextChanged;
			this.state.TextChanged -= this.State_TextChanged;
			this.postcode.TextChanged -= this.Postcode_TextChanged;
		}

		/// <summary>
		/// All four entries share margin, font size and placeholder colour; only the placeholder
		/// differs.
		/// </summary>
		private Entry CreateEntry(string placeholder)
		{
			return new Entry
			{
				Margin = new Thickness(0, 5),
				Placeholder = placeholder,
				PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
				FontSize = 16
			};
		}

		/// <summary>
		/// Blocks on the DataRing fetch. If it fails, countriesSource keeps its previous value,
		/// null on the first call. Labels "Peru" and "Chile" come out as "-", Chile, Peru.
		/// </summary>
		private void CreateCountryDataStource()
		{
			var countries = AlrivanServices.DataRing.GetAll<BL.Country>(true).GetAwaiter().GetResult();
			if (countries.Success)
			{
				var items = countries.Data.Select(x => new KeyValuePair<string, string>(x.COUNTRY_NAME, x.COUNTRY_LABEL)).OrderBy(x => x.Value).ToList();
				items.Insert(0, new KeyValuePair<string, string>(NoSelection, NoSelection));
				this.countriesSource = items;
			}
		}

		/// <summary>
		/// Raises CountryChanged on every set, null included, with no equality check. The label
		/// shows the key, the country name, not its display label.
		/// </summary>
		public string SelectedCountry
		{
			get => this.selectedCountry;
			set
			{
				this.selectedCountry = value;
				this.country.Text = value;
				this.CountryChanged?.Invoke(value);
			}
		}

		public void Load()
		{
			this.CreateCountryDataStource();
		}

		public void UpdateView()
		{
			return;
		}

		/// <summary>
		/// When no row has the current key, FirstOrDefault yields a default pair with a null key,
		/// so no row starts selected.
		/// </summary>
		private async void ShowCountrySelectionInput()
		{
			if (this.countriesSource == null)
			{
				return;
			}
			await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<KeyValuePair<string, string>>(
				ResourceName.EDIT_ADDRESS_COUNTRY.ToLocalized(),
				this.OnCountrySelected)
			{
				SelectedItem = this.countriesSource.FirstOrDefault(x => x.Key == this.SelectedCountry),
				CanSearch = true,
				WrapContentHeight = false,
				ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
				ValueConverter = new SelectorViewCellValueConverter(),
				ItemsSource = this.countriesSource
			});
		}

		/// <summary>
		/// Maps the "-" sentinel to null so that callers never receive it as a country.
		/// </summary>
		private async void OnCountrySelected(KeyValuePair<string, string> item)
		{
			if (item.Key == AddressEditRenderItemView.NoSelection)
			{
				this.SelectedCountry = null; 
			}
			else
			{
				this.SelectedCountry = item.Key;
			}
			await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
		}

		public string Title
		{
			get => this.title.Text;
			set => this.title.Text = value;
		}

		/// <summary>
		/// Callers get the entries themselves; setting Text on one raises TextChanged and so fires
		/// the matching event.
		/// </summary>
		public Entry Street => this.street;
		public Entry State => this.state;
		public Entry Postcode => this.postcode;
		public Entry City => this.city;
	}
}
