/*
 * Builds a form for linking records in bulk: a tap on the link field opens a searchable selector
 * page, and the picked record's title and ID are kept on this view. When the picked record is a
 * contact or organisation, the relationship types for that kind are loaded and offered in a picker
 * that is otherwise hidden. Role and details fields are shown unless this form's own object type
 * is Relationship. Callers read SelectedId, SelectedTitle and the three exposed editor views, and
 * can subscribe to ItemSelected to learn which record was picked.
 */
namespace NorvoNo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CSharpForMarkup;
    using NorvoNo.BL;
    using NorvoNo.Reference;
    using Xamarin.Forms;
    using static CSharpForMarkup.XamarinFormsMarkupExtensions;

    public class BulkAddLinkInputView : StackLayout
    {
        /// <summary>
        /// Kept so each tap can pass the form's object type to the selector page.
        /// </summary>
        FullObjectType fullObjectType;
        /// <summary>
        /// Floating caption above the link field; its opacity follows whether the field has text.
        /// </summary>
        Label addNewEntryTitleLabel;
        Entry addNewLinkValueEntry;
        TextEditRenderItemView roleRenderItemView;
        TextEditRenderItemView detailsRenderItemView;
        /// <summary>
        /// Picker of relationship labels, filled after a contact or organisation is picked.
        /// </summary>
        SelectionInputEditRenderItemView<RelationshipItemViewModel, string> relationshipSelectionView;

        /// <summary>
        /// Raised after the selector closes and before relationship types are loaded, so handlers
        /// see the new SelectedId but not the new picker items.
        /// </summary>
        public event Action<ListHeader> ItemSelected;

        public BulkAddLinkInputView(FullObjectType fullObjectType)
        {
            this.fullObjectType = fullObjectType;
            // Role and details appear only when the form is not itself for Relationship objects.
            var relationshipsVisible = fullObjectType.ObjectType != Reference.ObjectType.Relationship;
            Children.Add(new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions = new Dictionary<int, GridLength>
                    {
                        {0, GridLength.Auto },
                        {1, GridLength.Auto },
                    }.ToRowDefinitions(),
                Children =
                {
                    new Label
                    {
                        // Row 0 of the inner grid; it starts invisible because the constructor
                        // ends by setting its opacity from an empty value.
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                        Text = ResourceName.LinkedTitle.ToLocalized()
                    }.Margin(0)
                        .Font(size: FormThemes.EditTitleTextSize)
                        .FillExpandH()
                        .Assign(out addNewEntryTitleLabel)
                        .Row(0),
                    new EditLabel
                    {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                        PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
                        Placeholder = ResourceName.LinkedTitle.ToLocalized(),
                        Command = new Command(OnClick)
                    }.Margin(0)
                        .Font(size: 16)
                        .FillExpandH()
                        .Assign(out addNewLinkValueEntry)
                        .Row(1)
                }
            }.FillExpandH().Padding(FormThemes.EditItemViewThickness));
            // Starts hidden; it becomes visible only when the picked record yields at least one
            // relationship label.
            Children.Add(new SelectionInputEditRenderItemView<RelationshipItemViewModel, string>
            {
                Title = ResourceName.Relationship.ToLocalized(),
                IsVisible = false,
                Placeholder = ResourceName.Relationship.ToLocalized(),
                Margin = new Thickness(5, 0, 0, 0)
            }.Assign(out relationshipSelectionView));
            Children.Add(new TextEditRenderItemView
            {
                Title = ResourceName.Role.ToLocalized(),
                Placeholder = ResourceName.Role.ToLocalized(),
                IsVisible = relationshipsVisible
            }.Row(3).Assign(out roleRenderItemView));
            Children.Add(new TextEditRenderItemView
            {
                Title = ResourceName.Details.ToLocalized(),
                Placeholder = ResourceName.Details.ToLocalized(),
                IsVisible = relationshipsVisible
            }.Row(4).Assign(out detailsRenderItemView));

            // On iOS the link text is bold and the placeholder colour is set again after
            // construction.
            if (Device.RuntimePlatform == Device.iOS)
            {
                addNewLinkValueEntry.FontAttributes = FontAttributes.Bold;
                addNewLinkValueEntry.PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary;
            }

            // Subscribed after the field exists so any text change, typed or set from the
            // selector, updates the caption.
            addNewLinkValueEntry.TextChanged += OnValueTextChanged;

            // Null text gives opacity 0, so the caption is hidden until a value exists.
            UpdateTitleViewOpacity(null);
        }

        void OnValueTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateTitleViewOpacity(e.NewTextValue);
        }

        /// <summary>
        /// Null or empty text gives 0 and any other text gives 1; for example "abc" shows the
        /// caption and "" hides it.
        /// </summary>
        void UpdateTitleViewOpacity(string value)
        {
            addNewEntryTitleLabel.Opacity = string.IsNullOrEmpty(value) ? 0 : 1;
        }

        /// <summary>
        /// ID of the record chosen in the selector; null until a pick is made unless a caller sets
        /// it.
        /// </summary>
        public long? SelectedId
        {
            get; set;
        }

        public string SelectedTitle
        {
            get
            {
                // Read live from the field, so it returns whatever the field shows now, including
                // null when the picked record has no title.
                return addNewLinkValueEntry.Text;
            }
        }

        async void OnClick()
        {
            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SearchLinksSelectorPage(fullObjectType, ResourceName.LinkedTitle.ToLocalized(), async x =>
            {
                // A missing TITLE leaves the field null, which hides the caption.
                addNewLinkValueEntry.Text = x.TITLE?.STRING_VALUE;
                SelectedId = x.ID;

                // The dialog is dismissed before ItemSelected fires and before relationship types
                // are fetched.
                await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

                ItemSelected?.Invoke(x);

                // The picked record's object name decides whether relationship types apply.
                var fot = new FullObjectType(x.OBJECT_NAME);

                // Starts empty, so any other object type falls through to hiding the picker.
                List<KeyValuePair<RelationshipItemViewModel, string>> relationships = new List<KeyValuePair<RelationshipItemViewModel, string>>();
                if (fot.ObjectType == Reference.ObjectType.Contact || fot.ObjectType == Reference.ObjectType.Organisation)
                {
                    // The fetch runs inside the dialog presenter's retry wrapper; an unsuccessful
                    // result leaves the list empty and the picker hidden.
                    await AlrivanServices.DialogPresenter.ExecuteWithRetry(
                    null, () =>
                    {
                        var relationshipsResult = AlrivanServices.DataRing.GetAll<Relationship>(true).GetAwaiter().GetResult();
                        if (relationshipsResult.Success)
                        {
                            List<Relationship> relationshipList = null;
                            switch (fot.ObjectType)
                            {
                                case Reference.ObjectType.Contact:
                                    relationshipList = relationshipsResult.Data.Where(p => p.FOR_CONTACTS).ToList();
                                    break;

                                case Reference.ObjectType.Organisation:
                                    relationshipList = relationshipsResult.Data.Where(r => r.FOR_ORGANISATIONS).ToList();
                                    break;
                            }

                            // Tracks every label already added, forward or reverse, so each text
                            // appears once. For example, a type with FORWARD "Parent" and REVERSE
                            // "Child" adds both, and a later type with FORWARD "Child" adds only
                            // its own reverse; a type whose two labels match adds one entry.
                            HashSet<string> added = new HashSet<string>();
                            foreach (var item in relationshipList)
                            {
                                if (!added.Contains(item.FORWARD))
                                {
                                    added.Add(item.FORWARD);
                                    var vm = new RelationshipItemViewModel
                                    {
                                        Relationship = item,
                                        RelationshipDirection = RelationshipDirection.Forward
                                    };
                                    // The display string is the view model's ToString, paired with
                                    // the view model as key.
                                    relationships.Add(new KeyValuePair<RelationshipItemViewModel, string>(vm, vm.ToString()));
                                }
                                if (!added.Contains(item.REVERSE))
                                {
                                    added.Add(item.REVERSE);
                                    var vm = new RelationshipItemViewModel
                                    {
                                        Relationship = item,
                                        RelationshipDirection = RelationshipDirection.Reverse
                                    };
                                    relationships.Add(new KeyValuePair<RelationshipItemViewModel, string>(vm, vm.ToString()));
                                }
                            }
                        }
                    });
                }

                // The list is never null here, so this reduces to a check for at least one entry.
                if (relationships?.Any() == true)
                {
                    relationshipSelectionView.IsVisible = true;
                    // The first loaded entry is preselected before the items are assigned.
                    relationshipSelectionView.SetSelection(relationships.First().Key);
                    relationshipSelectionView.ItemsSource = relationships;
                }
                else
                {
                    relationshipSelectionView.IsVisible = false;
                }
            })
            {
                // Turns on searching in the selector page.
                CanSearch = true
            });
        }

        /// <summary>
        /// Exposed so callers can read the details value after the form is filled.
        /// </summary>
        public TextEditRenderItemView DetailsRenderItemView
        {
            get
            {
                return detailsRenderItemView;
            }
        }

        public TextEditRenderItemView RoleRenderItemView
        {
            get
            {
                return roleRenderItemView;
            }
        }

        /// <summary>
        /// Exposed so callers can read which relationship label and direction were chosen.
        /// </summary>
        public SelectionInputEditRenderItemView<RelationshipItemViewModel, string> RelationshipSelectionView
        {
            get
            {
                return relationshipSelectionView;
            }
        }
    }
}
