/*
 * Lets the user change an opportunity's state and, when the chosen state has reasons, pick one of
 * them. Selecting a state clears the reason and calls UpdateChildVisibility. That method downloads
 * all state reasons, keeps those for the chosen state, and shows or hides the reason picker. A
 * spinner runs during the download, and a tappable error view retries it. The done toolbar item
 * runs Done, which validates the form, sends the change through the API with retry and broadcasts
 * a reload message; OnDone then closes the editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Validation;
using NorvoNo.Glider;
using NorvoNo.Reference;

namespace NorvoNo
{
    public class OpportunityStateEditPage : CancelableContentPage, ICleanable, IAnalyticsScreen
    {
        OpportunityStateEditViewModel viewModel;
        SelectionInputEditRenderItemView<string, string> stateInputElement;
        SelectionInputEditRenderItemView<long?, OpportunityStateReason> reasonInputElement;
        /// <summary>
        /// Shared empty option list, used when no state is chosen or the chosen state has no
        /// reasons.
        /// </summary>
        List<KeyValuePair<long?, OpportunityStateReason>> emptyReasonItemsSource = new List<KeyValuePair<long?, OpportunityStateReason>>();
        Xamarin.Forms.ActivityIndicator activityIndicator;
        ErrorView errorView;

        public string AnalyticsScreenName => "OpportunityStateEdit";

        public OpportunityStateEditPage(OpportunityStateEditViewModel viewModel)
        {
            this.SetSafeAreas();
            this.viewModel = viewModel;
            Title = ResourceName.CHANGE_STATE.ToLocalized();
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(OnDone), false));
            var stateItems = AlrivanServices.CustomResources.OpportunityState.ToList();
            // Prepends a None entry keyed by the empty string, which IsFormValid treats as no
            // state selected.
            stateItems.Insert(0, new KeyValuePair<string, string>(string.Empty, ResourceName.NONE.ToLocalized()));
            stateInputElement = SelectionInputEditRenderItemView<string, string>.Create<string, string>(
                ResourceName.STATE.ToLocalized(),
                "",
                stateItems,
                x =>
                {
                    // reasonInputElement is read when the callback runs, not when it is created,
                    // so it refers to the picker built below. The old reason is cleared because it
                    // belonged to the previous state.
                    reasonInputElement.SetSelection(default);
                    UpdateChildVisibility();
                },
                null,
                null
            );
            reasonInputElement = SelectionInputEditRenderItemView<long?, OpportunityStateReason>.Create<long?, OpportunityStateReason>(
                ResourceName.STATE_REASON.ToLocalized(),
                null,
                emptyReasonItemsSource,
                x => { },
                null,
                null
            );
            // Reason visibility starts from the view model, and IsFormValid later uses it to
            // decide whether a reason is required.
            reasonInputElement.IsVisible = viewModel.ReasonIsVisibleOnLoad;
            Content = new StackLayout
            {
                Children =
                {
                    stateInputElement,
                    reasonInputElement,
                    new Xamarin.Forms.ActivityIndicator { IsRunning = true, IsVisible = false, Scale = FormThemes.ActivityIndicatorFieldScale }.Assign(out activityIndicator),
                    new ErrorView { Error = ResourceName.NETWORK_ERROR.ToLocalized() + Environment.NewLine + ResourceName.RETRY_LATER.ToLocalized(), IsVisible = false }.Assign(out errorView),
                },
            };
            // Tapping the error message repeats the reason download for the current state.
            errorView.Content.Tap(new Command(RetryDownload));
        }

        async void OnDone()
        {
            // Only a successful save closes the editor; the updated detail is not used here.
            var (didProcess, _) = await Done();
            if (didProcess) await Navigation.DismissEditorPage();
        }

        public void Cleanup()
        {
            stateInputElement?.Cleanup();
            reasonInputElement?.Cleanup();
        }

        void RetryDownload()
        {
            UpdateChildVisibility();
        }

        async void UpdateChildVisibility()
        {
            errorView.IsVisible = false;
            // With no state chosen, only the options are emptied; the picker's visibility is left
            // as it was.
            if (string.IsNullOrEmpty(stateInputElement.SelectedKey))
            {
                reasonInputElement.ItemsSource = emptyReasonItemsSource;
            }
            else
            {
                // The picker is hidden and the spinner shown while every OpportunityStateReason is
                // fetched. The list is then filtered to the selected state with a case-insensitive
                // match, so a key of won matches a FOR_OPPORTUNITY_STATE of Won.
                reasonInputElement.IsVisible = false;
                activityIndicator.IsVisible = true;
                var reasonData = await AlrivanServices.DataRing.GetAll<OpportunityStateReason>(false);
                activityIndicator.IsVisible = false;
                if (reasonData.Success)
                {
                    var wonReasons = reasonData.Data
                        .Where(x => string.Equals(x.FOR_OPPORTUNITY_STATE, stateInputElement.SelectedKey, StringComparison.OrdinalIgnoreCase))
                        .Select(x => new KeyValuePair<long?, OpportunityStateReason>(x.STATE_REASON_ID, x))
                        .ToList();
                    if (wonReasons.Any())
                    {
                        reasonInputElement.ItemsSource = wonReasons;
                        // The first matching reason is preselected, so the required-reason check
                        // passes without an extra tap.
                        reasonInputElement.SetSelection(wonReasons.First().Key);
                        reasonInputElement.IsVisible = true;
                    }
                    else
                    {
                        reasonInputElement.ItemsSource = emptyReasonItemsSource;
                        reasonInputElement.IsVisible = false;
                    }
                }
                else
                {
                    // On failure the picker stays hidden and the error view offers a retry.
                    errorView.IsVisible = true;
                }
            }
        }

        public async Task<(bool success, Detail detail)> Done()
        {
            if (!IsFormValid())
            {
                return (false, null);
            }
            Detail updatedDetail = null;
            // updatedDetail is set inside the retried action and stays null if that action does
            // not complete.
            var successful = await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.SAVING_WITH_DOTS.ToLocalized(),
                () => { updatedDetail = API.ChangeOpportunityState(AlrivanServices.UserSettings.ApiKey, new OpportunityState { OPPORTUNITY_ID = viewModel.OpportunityId, FOR_OPPORTUNITY_STATE = stateInputElement.SelectedKey, STATE_REASON_ID = reasonInputElement.SelectedKey }); }
            );
            if (successful)
            {
                // On success, other screens are told through MessagingCenter to reload this
                // opportunity with the returned detail.
                MessagingCenter.Send(ReloadOptions.Create(new FullObjectType(Reference.ObjectType.Opportunity), viewModel.OpportunityId, updatedDetail), "Messaging_ScreenChanged");
            }
            return (successful, updatedDetail);
        }

        bool IsFormValid()
        {
            var result = true;
            if (stateInputElement != null && string.IsNullOrEmpty(stateInputElement.SelectedKey))
            {
                stateInputElement.ErrorMessage = string.Format(ResourceName.REQUIRED_MESSAGE.ToLocalized(), ResourceName.STATE.ToLocalized());
                result = false;
            }
            // A reason is required only while its picker is visible, which UpdateChildVisibility
            // sets according to whether the state has reasons.
            if (ReasonInputIsEnabled)
            {
                if (!reasonInputElement.SelectedKey.HasValue)
                {
                    reasonInputElement.ErrorMessage = string.Format(ResourceName.REQUIRED_MESSAGE.ToLocalized(), ResourceName.STATE_REASON.ToLocalized());
                    result = false;
                }
            }
            return result;
        }

        bool ReasonInputIsEnabled => reasonInputElement != null && reasonInputElement.IsVisible;
    }
}
