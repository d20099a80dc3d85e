/*
 * Lets the user pick a pricebook for an entity whose parent is an Opportunity or a Quotation, then
 * saves it. On first appearance LoadModel runs on a background task; it loads the view model and
 * fetches the pricebook list. On success the root grid gets a scrolling picker; on failure it gets
 * an error message and a retry button. Done saves with a retry dialog and broadcasts a
 * screen-changed message; after that OnDone closes the editor and runs PricebookAppliedCommand.
 * Cleanup sets a flag that stops retries and the busy overlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;

using CSharpForMarkup;

using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.ViewModels;

using Xamarin.Forms;

namespace NorvoNo
{
	public class PricebookApplyPage : CancelableContentPage, ICleanable
	{
		#region public events

		/// <summary>
		/// Raised after a successful load has built the content. Cleanup clears all subscribers.
		/// </summary>
		public event Action ElementsLoaded;

		#endregion

		#region public properties

		public PricebookApplyViewModel ViewModel { get; }

		#region BindableProperty: PricebookAppliedCommand

		/// <summary>
		/// Two-way bindable command, run with a null parameter only after a successful save and
		/// dismissal.
		/// </summary>
		public static readonly BindableProperty PricebookAppliedCommandProperty = BindableProperty.Create(
			propertyName: "PricebookAppliedCommand",
			returnType: typeof(ICommand),
			declaringType: typeof(PricebookApplyPage),
			defaultBindingMode: BindingMode.TwoWay);

		public ICommand PricebookAppliedCommand
		{
			get
			{
				return (ICommand)GetValue(PricebookAppliedCommandProperty);
			}
			set
			{
				SetValue(PricebookAppliedCommandProperty, value);
			}
		}

		#endregion
		#endregion

		#region private fields

		// Root controls
		private View fullScreenActivityIndicator;
		private SelectionInputEditRenderItemView<long, PricebookListHeaderViewModel> pricebookSelectionInputDisplayElement;
		private Button retryButton;

		private Grid rootGrid;
		private ScrollView scrollView;

		private EntityPricebook entityPricebook;
		private List<PricebookListHeaderViewModel> pricebooks;
		bool loaded;
		private bool isCleaningUp;
		/// <summary>
		/// Makes sure the model loads only on the first OnAppearing. Later appearances keep the
		/// content already built.
		/// </summary>
		private bool isFirstAppearance = true;
		#endregion

		#region Constructor

		public PricebookApplyPage(EntityPricebook entityPricebook)
		{
			this.SetSafeAreas();

			this.entityPricebook = entityPricebook;

			Title = "PRICEBOOK_APPLY_SCREEN_TITLE".ToLocalized();
			BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

			ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(OnDone)));

			ViewModel = new PricebookApplyViewModel();
			pricebookSelectionInputDisplayElement = SelectionInputEditRenderItemView<long, PricebookListHeaderViewModel>
				.Create<long, PricebookListHeaderViewModel>(
				"PRICEBOOKS_TITLE".ToLocalized(),
				default,
				default,
				OnSelectionChanged);

			var root = new Grid
			{
				Children =
				{
					new FullScreenActivityIndicatorView()
						.Assign(out fullScreenActivityIndicator)
				}
			};

			Content = root.Assign(out rootGrid);
		}

		#endregion

		#region public methods

		/// <summary>
		/// When Done returns false (not loaded, or the save failed), the page stays open and the
		/// command is not run.
		/// </summary>
		private async void OnDone()
		{
			if (await Done())
			{
				await Navigation.DismissEditorPage();
				PricebookAppliedCommand?.Execute(null);
			}
		}

		public void Cleanup()
		{
			isCleaningUp = true;
			ElementsLoaded = null;
			pricebookSelectionInputDisplayElement?.Cleanup();
		}
		#endregion

		#region private methods

		/// <summary>
		/// Key 0 belongs to the empty item inserted in CreateContent and maps to null. Selecting 42
		/// stores 42; selecting the empty item clears PRICEBOOK_ID.
		/// </summary>
		private void OnSelectionChanged(long id)
			=> ViewModel.Object.PRICEBOOK_ID = id != 0L ? id : null;

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			if (isFirstAppearance)
			{
				isFirstAppearance = false;
				await ExecuteLoadModel();
			}
		}

		private async Task ExecuteLoadModel()
		{
			loaded = await Task.Run(LoadModel);

			// clear root
			rootGrid.Children.Clear();
			// The clear above also removes the activity indicator, or the error view from an
			// earlier attempt.
			if (loaded)
			{
				// content
				rootGrid.Children.Add(new ScrollView
				{
					Content = CreateContent()
				}.Assign(out scrollView));

				ElementsLoaded?.Invoke();
			}
			else
			{
				// The retry button is created once and reused after later failures, so its Clicked
				// handler is attached only once.
				if (retryButton is null)
				{
					retryButton = new Button
					{
						BackgroundColor = Color.Transparent,
						TextColor = PresentationTheme.CustomAppTheme.AccentColor,
						Text = "REFRESH_SCREEN_TITLE".ToLocalized()
					};
					retryButton.Clicked += RetryButton_Clicked;
				}

				rootGrid.Children.Add(
					new StackLayout
					{
						Children =
						{
							FormThemes.CreateOopsMessageView(),
							retryButton
						}
					});
			}
		}

		/// <summary>
		/// Picker items are sorted by RecordName and keyed by RecordId. ToDictionary throws if two
		/// pricebooks share an id.
		/// </summary>
		View CreateContent()
		{
			// stack layout
			var stacklayout = new StackLayout
			{
				Spacing = 0,
				Orientation = StackOrientation.Vertical,
				Children =
				{
					pricebookSelectionInputDisplayElement
				}
			};

			// items source
			var menuItems = pricebooks
				.OrderBy(x => x.RecordName)
				.ToDictionary(
					x => x.RecordId,
					x => x)
				.ToList();
			// The empty entry goes first so the user can clear the selection.
			if (ViewModel.HasEmptyItem)
			{
				menuItems
					.Insert(0, new KeyValuePair<long, PricebookListHeaderViewModel>(0, new PricebookListHeaderViewModel()));
			}
			pricebookSelectionInputDisplayElement.ItemsSource = menuItems;
			if (ViewModel.HasPricebookSet)
			{
				// Add 'Associated Pricebook'
				stacklayout.Children.Insert(0,
					new Label
					{
						Text = "ASSOCIATED_PRICEBOOK_TITLE".ToLocalized(),
						TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
						FontSize = 14,
						LineBreakMode = LineBreakMode.TailTruncation,
					}.MarginsForDetailView());
				// Reading .Value requires PRICEBOOK_ID to be non-null whenever HasPricebookSet is
				// true.
				pricebookSelectionInputDisplayElement.SelectedKey = ViewModel.Object.PRICEBOOK_ID.Value;
			}
			else
			{
				// Set standard pricebook as default
				var standardMenu = pricebooks.FirstOrDefault(x => x.IsStandard)?.RecordId;
				if (standardMenu.HasValue)
				{
					ViewModel.Object.PRICEBOOK_ID = standardMenu;
					pricebookSelectionInputDisplayElement.SelectedKey = standardMenu.Value;
				}
			}

			return stacklayout;
		}

		/// <summary>
		/// Returns false, which shows the error view, for any other parent type (compared
		/// case-insensitively) or any exception from LoadObject. A failed pricebook fetch still
		/// returns true with an empty list.
		/// </summary>
		bool LoadModel()
		{
			try
			{
				if (!string.Equals(entityPricebook.ParentObjectName, "Opportunity", StringComparison.OrdinalIgnoreCase)
					&& !string.Equals(entityPricebook.ParentObjectName, "Quotation", StringComparison.OrdinalIgnoreCase))
				{
					throw new NotImplementedException("Applying a Pricebook can only be done for an Opportunity or QuotationLineItem");
				}

				ViewModel.LoadObject(entityPricebook);

				pricebooks = GetPricebooks();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private async void RetryButton_Clicked(object sender, EventArgs e)
		{
			if (isCleaningUp)
			{
				return;
			}
			rootGrid.Children.Clear();
			// The overlay shows until ExecuteLoadModel clears the grid again.
			ShowOverlayBusyIndicator();
			await ExecuteLoadModel();
		}

		private List<PricebookListHeaderViewModel> GetPricebooks()
		{
			try
			{
				var recordList = API.GetRecordList<BL.ListHeader>(
					AlrivanServices.UserSettings.ApiKey,
					new APICollectionParameters
					{
						ObjectName = "Pricebook"
					});
				Task.Delay(TimeSpan.FromSeconds(3)).Wait();
				// IsStandard is true only when an IS_STANDARD field has a boolean value of true. A
				// null record list gives an empty list.
				return recordList?
					.Select(x => new PricebookListHeaderViewModel
					{
						RecordId = x.ID,
						RecordName = x.TITLE?.STRING_VALUE,
						IsStandard = x.ENTITY_FIELDS?.FirstOrDefault(f => String.Equals(f.FIELD_ID, "IS_STANDARD", StringComparison.InvariantCultureIgnoreCase))?.BOOLEAN_VALUE == true
					})?
					.ToList()
					?? new List<PricebookListHeaderViewModel>();
			}
			catch
			{
				return new List<PricebookListHeaderViewModel>();
			}
		}

		/// <summary>
		/// The save runs inside ExecuteWithRetry with a busy caption. Only on success is
		/// ReloadOptions.Any sent under "Messaging_ScreenChanged" so subscribed screens reload.
		/// </summary>
		public async Task<bool> Done()
		{
			if (!loaded)
			{
				return false;
			}

			var success = await AlrivanServices.DialogPresenter.ExecuteWithRetry(
				"LOADER_BUSY".ToLocalized(),
				() => ViewModel.Save());

			if (success)
			{
				MessagingCenter.Send(ReloadOptions.Any, "Messaging_ScreenChanged");
				return true;
			}
			return false;
		}
		#endregion

		#region private methods

		private void ShowOverlayBusyIndicator()
		{
			if (isCleaningUp)
			{
				return;
			}
			// Posted to the main thread because the caller may not be on it.
			Device.BeginInvokeOnMainThread(() => rootGrid?.Children.Add(fullScreenActivityIndicator));
		}

		#endregion
	}
}
