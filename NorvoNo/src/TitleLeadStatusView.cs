/*
 * Shows a detail row with a title over a value and a round 20×20 status dot that spans both rows
 * on the right. The StatusType setter picks the dot color. If the view is enabled when built, a
 * tap fetches lead statuses through the dialog presenter's retry wrapper and opens a selector
 * page, preselecting the entry that matches LeadStatusId. Choosing an entry dismisses the page and
 * sends a PUT save for record LeadId with the chosen status id. A screen-changed message is
 * broadcast only when that save reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Reference;
using Xamarin.Forms;

namespace NorvoNo
{
    public class TitleLeadStatusView : EntityRenderItemView
    {
        /// <summary>
        /// These enums key the dictionaries given to the grid helpers and the Row/Col extension
        /// calls, so each cell is placed by name rather than by index.
        /// </summary>
        private enum Row { Top, Bottom }
        private enum Col { Left, Right }

        Label titleLabel;
        Label valueLabel;
        BoxView statusView;
        /// <summary>
        /// Holds the raw string last assigned; the dot color is derived from it only inside the
        /// StatusType setter.
        /// </summary>
        string statusType;

        public TitleLeadStatusView(bool isEnabled)
        {
            // IsEnabled is assigned before the layout is built so that the check below reads the
            // constructor argument.
            IsEnabled = isEnabled;

            Content = new Grid 
            {
                RowDefinitions = DictRowHelpers.ToRowDefinitions (new Dictionary<Row, GridLength> {
                    { Row.Top,    GridLength.Auto },
                    { Row.Bottom, GridLength.Auto } }),

                ColumnDefinitions = DictRowHelpers.ToColumnDefinitions (new Dictionary<Col, GridLength> {
                    { Col.Left,     GridLength.Star },
                    { Col.Right,    GridLength.Auto } }),

                Children = 
                {
                    new Label {TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary}
                        .Font (size: 14)
                        .Row (Row.Top)
                        .Col (Col.Left)
                        .Assign (out titleLabel),

                    new Label {TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary}
                        .Font (size: 14)
                        .Row (Row.Bottom)
                        .Col (Col.Left)
                        .Assign (out valueLabel),

                    new BoxView
                        {
                            CornerRadius = 10,
                            VerticalOptions = LayoutOptions.Center
                        }
                        .Row (Row.Top)
                        .Col (Col.Right)
                        .RowSpan (2)
                        .Width (20)
                        .Height (20)
                        .Assign (out statusView)

                }
            }.PaddingsForDetailView();

            // The tap handler is attached only here; changing IsEnabled later never attaches one.
            if (IsEnabled)
                this.Tap(async () => {
                    // Filled inside the retry delegate; it stays null when the fetch reports no
                    // success, which skips the dialog.
                    List<LeadStatus> leadStatuses = null;
                    
                    if (await AlrivanServices.DialogPresenter.ExecuteWithRetry
                         ("ExecutingRequest.Message".ToLocalized(), () => {
                        // The retry delegate is a plain synchronous lambda, so the async fetch is
                        // blocked on with GetAwaiter().GetResult().
                        var result = AlrivanServices.DataRing.GetAll<LeadStatus>(true).GetAwaiter().GetResult();
                        if (result.Success) {
                            // Sorting by FIELD_ORDER fixes the order in which the selector lists
                            // the statuses.
                            leadStatuses = result.Data.OrderBy(x => x.FIELD_ORDER).ToList();
                        }
                    }) && leadStatuses != null ) {
                        // The dialog opens only when the wrapper returned true and data was
                        // actually stored.
                        ShowLeadStatusDialog(leadStatuses);
                    }
                });
        }

        /// <summary>
        /// Because the method is async void, the tap handler does not wait for it and cannot
        /// observe its exceptions.
        /// </summary>
        async void ShowLeadStatusDialog(List<LeadStatus> leadStatuses) {
            // Each option pairs a status id with its ToString text; this lazy query is enumerated
            // again by both SelectedItem and ItemsSource.
            var options = leadStatuses.Select(x =>new KeyValuePair<long, string>(x.LEAD_STATUS_ID, x.ToString()));

            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(
                new SelectorPage<KeyValuePair<long, string>>("SelectDialog.Title".ToLocalized(), async x => {
                    // The selector is dismissed first, so the save runs after the page has closed.
                    await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

                    if (await AlrivanServices.DialogPresenter.ExecuteWithRetry
                         ("ExecutingRequest.Message".ToLocalized(), () => {
                             // Two fields are sent: RECORD_ID carries LeadId as a decimal, and
                             // LEAD_STATUS_ID carries the chosen key as a string, so key 7 becomes
                             // "7".
                             var fields = new List<BL.EditField>
                             {
                                 new BL.EditField {
                                     FIELD_ID = "RECORD_ID",
                                     DECIMAL_VALUE = LeadId
                                 },
                                 new BL.EditField {
                                     FIELD_ID = "LEAD_STATUS_ID",
                                     STRING_VALUE = x.Key.ToString()
                                 }
                             };

                             Glider.API.SaveEdit(
                                         AlrivanServices.UserSettings.ApiKey,
                                         new FullObjectType(ObjectType.Lead),
                                         HttpMethod.Put,
                                         fields);
                         })){
                        // Listeners are told to reload only after the save succeeded.
                        MessagingCenter.Send(ReloadOptions.Any, "Messaging_ScreenChanged");
                    }
                }) {
                    // With no current status nothing is preselected; otherwise the matching option
                    // is used, or a default pair (key 0, null text) if no key matches.
                    SelectedItem = !LeadStatusId.HasValue ? default : options.FirstOrDefault(x => x.Key == LeadStatusId.Value),
                    ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
                    ItemsSource = options
                }
            );
        }

        public string Title { get => titleLabel.Text; set { titleLabel.Text = value; } }
        public string Value { get => valueLabel.Text; set { valueLabel.Text = value; } }

        public string StatusType {
            get => statusType; set {
                statusType = value;
                // The null-conditional call sends a null status to the default branch, so it shows
                // light gray; matching ignores case, so "open" is treated as "OPEN".
                switch (value?.ToUpperInvariant ()) {
                    case "OPEN":
                        statusView.Color = Color.Yellow;
                        break;
                    case "CLOSED":
                        statusView.Color = Color.Red;
                        break;
                    default:
                        statusView.Color = Color.LightGray;
                        break;
                }
            }
        }

        public long? LeadStatusId { get; set; }

        public long LeadId { get; set; }
    }
}
