using System;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using Xamarin.Forms;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;

namespace NorvoNo
{
    /// <summary>
    /// A view for collecting the set of values - currency, value, bid type, and duration - that make up
    /// an opportunity's value.
    /// </summary>
    public class OpportunityValueEditRenderItemView : EditRenderItemView, ILoadableView
    {
        // Backing for the Title property.
        private Label titleLabel;
        // Selection element into which the user will select a currency unit of measure.
        private SelectionInputEditRenderItemView<string, Currency> bidCurrencyElement;
        // Text entry element into which the user will type a value.
        private TextEditRenderItemView bidAmountRenderItemView;
        // Selection element into which the user will select a type of bid.
        private SelectionInputEditRenderItemView<string, string> bidTypeElement;
        // Text entry element into which the user will type a text value.
        private TextEditRenderItemView bidDurationRenderItemView;
        // Error display view.
        private ErrorView errorView;
        // Activity indicator for use in notifying the user that information is being transmitted.
        private ActivityIndicator activityIndicator;
        // Group rendering.
        private View bidDurationView;

        // Backing for the Currencies property.
        private List<Currency> currencies;

        /// <summary>
        /// Constructs and lays out the view.
        /// </summary>
        public OpportunityValueEditRenderItemView()
        {
            // Instantiate all of its elements.
            CreateElements();

            // Instantiate and lay out a vertical stack of all of the elements.
            // Elements are rendered in the order below.
            Content = new StackLayout
            {
                Children =
                {
                    // Title.
                    new Label { TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary, FontSize = FormThemes.EditTitleTextSize, Margin = FormThemes.EditItemViewThickness }
                        .Assign(out titleLabel),
                    // ActivityIndicator.
                    new ActivityIndicator { IsRunning = true, IsVisible = false, Scale = FormThemes.ActivityIndicatorFieldScale}
                        .Assign(out activityIndicator),
                    // Error label
                    new ErrorView { IsVisible = false, Error = NorvoNo.ResourceName.ERROR_DOWNLOADING_CURRENCIES.ToLocalized() + System.Environment.NewLine + NorvoNo.ResourceName.PLEASE_TAP_TO_RETRY.ToLocalized() }.Assign(out errorView),
                    // Currency.
                    bidCurrencyElement,
                    // Value.
                    bidAmountRenderItemView,
                    // Type.
                    bidTypeElement,
                    // Duration.
                    bidDurationRenderItemView.Assign(out bidDurationView)
                }
            };

            // Tapping the error view re-runs UpdateView rather than reloading; currencies are only
            // refreshed by Load.
            errorView.Content.Tap(new Command(RetryDownloadCurrencies));
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // The OnModified subscribers are dropped before the child elements are cleaned up, so
            // nothing outside is told about changes raised during teardown.
            OnModified = null;

            // Each child is nulled after cleanup, and UpdateView's null checks then skip its work
            // once the children are gone.
            if (bidCurrencyElement != null)
            {
                bidCurrencyElement.Cleanup();
                bidCurrencyElement = null;
            }
            if (bidAmountRenderItemView != null)
            {
                bidAmountRenderItemView.Cleanup();
                bidAmountRenderItemView = null;
            }
            if (bidTypeElement != null)
            {
                bidTypeElement.Cleanup();
                bidTypeElement = null;
            }
            if (bidDurationRenderItemView != null)
            {
                bidDurationRenderItemView.Cleanup();
                bidDurationRenderItemView = null;
            }
        }

        /// <summary>
        /// Instantiates all of the elements and binds them to actions that occur upon change.
        /// </summary>
        private void CreateElements()
        {
            bidCurrencyElement = SelectionInputEditRenderItemView<string, Currency>.Create<string, Currency>(
                ResourceName.CURRENCY.ToLocalized(),
                null,
                null,
                x => { UpdateView(); OnModified?.Invoke(); });

            bidAmountRenderItemView = new TextEditRenderItemView
            {
                Title = ResourceName.VALUE.ToLocalized(),
                Placeholder = ResourceName.VALUE.ToLocalized(),
                Keyboard = Keyboard.Numeric,
            };
            bidAmountRenderItemView.ValueTextChanged += (x) => { UpdateView(); OnModified?.Invoke(); };

            bidTypeElement = SelectionInputEditRenderItemView<string, string>.Create<string, string>(
                ResourceName.TYPE.ToLocalized(),
                null,
                null,
                x => { UpdateView(); OnModified?.Invoke(); });

            bidDurationRenderItemView = new TextEditRenderItemView
            {
                Keyboard = Keyboard.Numeric,
                Title = ResourceName.DURATION_IN_DAYS.ToLocalized(),
                Placeholder = ResourceName.DURATION_IN_DAYS.ToLocalized(),
            };

            bidDurationRenderItemView.ValueTextChanged += (x) => { UpdateView(); OnModified?.Invoke(); };
        }

        private void RetryDownloadCurrencies()
        {
            UpdateView();
        }

        /// <summary>
        /// Title.
        /// </summary>
        public string Title { get => titleLabel.Text; set { titleLabel.Text = value; } }

        /// <summary>
        /// Whether the currency element is disabled or enabled. 
        /// </summary>
        public bool BidCurrencyEnabled { get => bidCurrencyElement.Enabled; set => bidCurrencyElement.Enabled = value; }

        /// <summary>
        /// Whether the amount element is disabled or enabled.
        /// </summary>
        public bool BidAmountEnabled { get => bidAmountRenderItemView.IsEnabled; set => bidAmountRenderItemView.IsEnabled = value; }

        /// <summary>
        /// Whether bid type element is disabled or enabled.
        /// </summary>
        public bool BidTypeEnabled { get => bidTypeElement.Enabled; set => bidTypeElement.Enabled = value; }

        /// <summary>
        /// Whether the bid duration element is disabled or enabled. 
        /// </summary>
        public bool BidDurationEnabled { get => bidDurationRenderItemView.IsEnabled; set => bidDurationRenderItemView.IsEnabled = value; }

        /// <summary>
        /// A list of selections - each of type string - representing the allowable selections for
        /// bid types.
        /// </summary>
        public System.Collections.IEnumerable BidTypeItemsSource { get => bidTypeElement.ItemsSource; set => bidTypeElement.ItemsSource = value; }

        /// <summary>
        /// Values of all of the inputs.
        /// </summary>
        /// <param name="currency">Currency.</param>
        /// <param name="amount">Amount.</param>
        /// <param name="bidType">Bid type.</param>
        /// <param name="duration">Bid duration in days.</param>
        public void SetValues(string currency, string amount, string bidType, string duration)
        {
            // Setting values hides the download error before the lookup in UpdateView is repeated.
            errorView.IsVisible = false;

            // Set the currently selected currency.
            bidCurrencyElement.SelectedKey = currency;
            // Set the current value.
            bidAmountRenderItemView.Value = amount;
            // Set the currently selected bid type.
            bidTypeElement.SelectedKey = bidType;
            // Set the currently selected bid duration.
            bidDurationRenderItemView.Value = duration;

            UpdateView();
        }

        /// <summary>
        /// Values of all of the input automation ids (names).
        /// </summary>
        /// <param name="currencyAutomationId">Automation id of the currency element.</param>
        /// <param name="amountAutomationId">Automation id of the amount element.</param>
        /// <param name="bidTypeAutomationId">Automation id of the bid type element.</param>
        /// <param name="durationAutomationId">Automation id of the duration element.</param>
        public void SetAutomationIds(string currencyAutomationId, string amountAutomationId, string bidTypeAutomationId, string durationAutomationId)
        {
            bidCurrencyElement.AutomationId = currencyAutomationId;
            bidAmountRenderItemView.AutomationId = amountAutomationId;
            bidTypeElement.AutomationId = bidTypeAutomationId;
            // The duration id is set on bidDurationView, the same instance as
            // bidDurationRenderItemView assigned during layout.
            bidDurationView.AutomationId = durationAutomationId;
        }

        public void UpdateView()
        {
            // UpdateView is skipped during cleanup because child change handlers can still fire as
            // the children are torn down.
            if (IsCleaningUp)
            {
                return;
            }

            if (bidDurationView != null && activityIndicator != null && bidCurrencyElement != null)
            {
                // Duration is shown only when a bid type is chosen and it is not the exact key
                // "Fixed Bid"; the comparison is case-sensitive.
                bidDurationView.IsVisible = bidTypeElement.SelectedKey != null && bidTypeElement.SelectedKey != "Fixed Bid";
                activityIndicator.IsVisible = true;

                activityIndicator.IsVisible = false;
                // With no loaded currencies the currency element keeps its current list and
                // visibility.
                if (currencies?.Any() == true)
                {
                    // The currency list is built only once; later calls keep the existing
                    // ItemsSource even if currencies are reloaded.
                    if (bidCurrencyElement.ItemsSource == null)
                    {
                        // Load list and set value
                        var dictCurrencies = currencies.Select(x => new KeyValuePair<string, Currency>(x.EntityTextId, x)).ToList();
                        bidCurrencyElement.ItemsSource = dictCurrencies;
                        // The selected key is re-applied after the list arrives, because a key set
                        // before then had no list to resolve its display text from.
                        if (bidCurrencyElement.SelectedKey != null)
                        {
                            bidCurrencyElement.Value = bidCurrencyElement.ItemsSource.GetValueFromKey<string, Currency>(new string[] { bidCurrencyElement.SelectedKey });
                        }
                    }
                    bidCurrencyElement.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Loads the currencies.
        /// </summary>
        public void Load()
        {
            // The load blocks the calling thread until the data call completes, and a failed
            // result leaves currencies unchanged.
            var result = AlrivanServices.DataRing.GetAll<Currency>(false).GetAwaiter().GetResult();
            if (result.Success)
            {
                currencies = result.Data.ToList();
            }
            else
            {
                Device.BeginInvokeOnMainThread(() => errorView.IsVisible = true);
            }
        }

        /// <summary>
        /// The view's selected currency.
        /// </summary>
        public string SelectedCurrency { get => bidCurrencyElement.SelectedKey; }

        /// <summary>
        /// The view's selected bid type.
        /// </summary>
        public string BidType { get => bidTypeElement.SelectedKey; }

        /// <summary>
        /// The view's bid amount text entry contents.
        /// </summary>
        public string Amount { get => bidAmountRenderItemView.Value; }

        /// <summary>
        /// The view's bid duration text entry contents.
        /// </summary>
        public string BidDuration { get => bidDurationRenderItemView.Value; }

        /// <summary>
        /// Extended so that disabling the view also disables all contained elements.
        /// </summary>
        public bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                base.IsEnabled = value;
                // Disabling cascades to all four children, but enabling does not re-enable them;
                // each keeps its own flag.
                if (!value)
                {
                    BidCurrencyEnabled = value;
                    BidAmountEnabled = value;
                    BidTypeEnabled = value;
                    BidDurationEnabled = value;
                }
            }
        }

        /// <summary>
        /// Called any time currency, amount, bid type, and/or bid duration are modified.
        /// </summary>
        public event Action OnModified;
    }
}
