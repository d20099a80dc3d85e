/*
 * Presents a titled, tappable lookup field whose value is picked from a search dialog instead of
 * typed. Create fills in the labels and subscribes the caller's handler to SelectionChanged.
 * Tapping the value label runs OnClick, which opens a LookupSelectorPage limited to the lookup's
 * object type and forwards the picked item through SelectionChanged. Any text change on the value
 * label, including one made through the Value setter, shows or hides the title and clears the
 * error message. Cleanup detaches the text handler, drops every event subscriber and cleans up the
 * last opened selector page.
 */
using NorvoNo.Screens;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using CSharpForMarkup;

namespace NorvoNo
{
    public class LookupRelationshipEditRenderItemView : EntityRenderItemView, Presentation.IEditable, IErrorMessageView, ICleanable, IRequiredFieldView
    {
        // UI elements
        LookupSelectorPage  page;
        Label               titleView;
        EditLabel           valueView;
        EditFieldHelpView   editFieldHelpView;
        EditFieldErrorView  editFieldErrorView;
        EditFieldRequiredIndicatorView  editFieldRequiredView;

        public event Action<BL.ListHeader>  SelectionChanged;
        public event Action<Presentation.IEditable>  Edited;
        /// <summary>
        /// Placeholder is also set to the title. While the field is empty, the title label is
        /// hidden at opacity 0 and the same words show as placeholder text. Once a value is set,
        /// the title label becomes visible above it.
        /// </summary>
        public static LookupRelationshipEditRenderItemView  Create(string title,
                                                                   string value,
                                                                   FullObjectType lookupFullObjectType,
                                                                   Action<BL.ListHeader> selectionChanged,
                                                                   string automationId = null)
        {
            var newInstance = new LookupRelationshipEditRenderItemView
            {
                Title = title,
                Value = value,
                Placeholder = title,
                LookupFullObjectType = lookupFullObjectType,
                SingularLabel = lookupFullObjectType.ToSingularLabel(),
                PluralLabel = lookupFullObjectType.ToPluralLabel(),
                AutomationId = automationId,
            };
            // Only a non-null handler is subscribed. It then receives both dialog picks and
            // SetSelection calls.
            if (selectionChanged != null)
                newInstance.SelectionChanged += selectionChanged;

            return newInstance;
        }

        /// <summary>
        /// Builds the two-row grid. The value label's Command is OnClick, so tapping the value
        /// opens the selector. CreateValueRow also returns the help and required-indicator views,
        /// which HelpText and IsRequired control later.
        /// </summary>
        public LookupRelationshipEditRenderItemView()
        {
            // Container content
            var content =
                new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<Row, GridLength>
                    {
                        { Row.Title, GridLength.Auto },
                        { Row.Value, GridLength.Auto },
                    }),

                    Children =
                {
                    new Label {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary }
                    .Margin(0)
                    .Font(FormThemes.EditTitleTextSize)
                    .FillExpandH()
                    .Assign(out titleView)
                    .Row(Row.Title),

                    EntityRenderItemView.CreateValueRow(
                        new EditLabel {
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
                            Command = new Command(OnClick) }
                            .Margin(0)
                            .FillExpandH()
                            .Font(16)
                            .Assign(out valueView),
                        out editFieldHelpView, out _, out editFieldRequiredView)
                        .Row(Row.Value),

                    new EditFieldErrorView
                    {
                        IsVisible = false }
                        .CenterV()
                        .Right()
                        .Assign(out editFieldErrorView),
                },
                }
                .Padding(FormThemes.EditItemViewThickness)
                .FillExpandH();


            // On iOS the error view goes in the title row with a span of 2, so it covers both
            // rows. On other platforms it sits only in the value row. In both cases it is centred
            // vertically at the right edge.
            if (Device.RuntimePlatform == Device.iOS)
            {
                valueView.FontAttributes         = FontAttributes.Bold;
                valueView.PlaceholderColor       = PresentationTheme.CustomAppTheme.TextColorTertiary;

                editFieldErrorView.Row(Row.Title, 2);
            }
            else
            {
                editFieldErrorView.Row(Row.Value);
            }

            // Cleanup removes this same handler.
            valueView.TextChanged += OnValueTextChanged;

            Content = content;

            // Starts with the title hidden because no value has been set yet.
            UpdateTitleViewOpacity(null);
        }

        void OnValueTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateTitleViewOpacity(e.NewTextValue);

            ErrorMessage = null;
        }

        /// <summary>
        /// Example: a null or empty value gives opacity 0, so only the placeholder shows. "Acme"
        /// gives opacity 1.
        /// </summary>
        void UpdateTitleViewOpacity(string value)
        {
            titleView.Opacity = (string.IsNullOrEmpty(value) ? 0 : 1);
        }

        /// <summary>
        /// Clearing the events releases the subscribers. The page cleanup reaches only the page
        /// from the latest OnClick, because each click replaces the page field.
        /// </summary>
        public void Cleanup()
        {
            valueView.TextChanged -= OnValueTextChanged;

            SelectionChanged    = null;
            Edited              = null;

            page?.Cleanup();
        }






        /// <summary>
        /// Grid row indices: Title is row 0 and Value is row 1.
        /// </summary>
        enum Row { Title, Value }


        public FullObjectType   LookupFullObjectType { get; private set; }
        public Screens.WildcardOption WildcardOption { get; set; }
        public bool             CanAddNewViaListCell { get; set; }

        public string   SingularLabel { get; set; }
        public string   PluralLabel { get; set; }
        /// <summary>
        /// Sets the selection from code. Unlike a pick in the dialog, this also raises Edited and
        /// clears any error message.
        /// </summary>
        public void SetSelection(BL.ListHeader listHeader)
        {
            SelectionChanged?.Invoke(listHeader);
            Edited?.Invoke(this);

            ErrorMessage = null;
        }

        /// <summary>
        /// Runs from the value label's command. Each call builds a fresh search view model limited
        /// to LookupFullObjectType.ObjectName. That limit is set on both the screen model and its
        /// default list model. It then opens a new page whose selections go to
        /// Page_ListItemSelected.
        /// </summary>
        public async void  OnClick()
        {
            var globalSearchListScreenViewModel = new GlobalSearchListScreenViewModel
            {
                Title       = LookupFullObjectType.ToPluralLabel(),
                IncludeWildcardOption = WildcardOption,
                NewEntityCaption = string.Format(LocalizationExtensions.ToLocalized(ResourceName.EntityName_New), LookupFullObjectType.ToSingularLabel()),
                SearchableObjectNames = new string[] { LookupFullObjectType.ObjectName }
            };
            ((GlobalSearchListViewModel)globalSearchListScreenViewModel.DefaultListModel).SearchableObjectNames = new string[] { LookupFullObjectType.ObjectName };

            page = new LookupSelectorPage(globalSearchListScreenViewModel,
                                           Placeholder,
                                           true,
                                           new GlobalSearchDataTemplate());
            page.ListItemSelected += Page_ListItemSelected;
            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(page);
        }

        /// <summary>
        /// Forwards the pick to SelectionChanged only. Edited is not raised here. If the pick leads
        /// to a Value change, OnValueTextChanged clears the error.
        /// </summary>
        private void Page_ListItemSelected(BL.ListHeader obj)
        {
            SelectionChanged?.Invoke(obj);
        }

        public string   Title
        {
            get => titleView.Text;
            set => titleView.Text = value;
        }

        public string   Value
        {
            get => valueView.Text;
            set => valueView.Text = value;
        }

        /// <summary>
        /// A null or empty message hides the error view, and any other text shows it.
        /// </summary>
        public string   ErrorMessage
        {
            get => editFieldErrorView.ErrorMessage;
            set
            {
                editFieldErrorView.IsVisible   = string.IsNullOrEmpty(value) == false;
                editFieldErrorView.ErrorMessage = value;
            }
        }

        public bool Enabled
        {
            get => valueView.IsEnabled;
            set => valueView.IsEnabled = value;
        }

        public string   HelpText
        {
            get => editFieldHelpView.HelpText;
            set
            {
                editFieldHelpView.HelpText      = value;
                editFieldHelpView.IsVisible     = string.IsNullOrEmpty(value) == false;
            }
        }

        public string   Placeholder
        {
            get => valueView.Placeholder;
            set => valueView.Placeholder = value;
        }

        public EditLabel ValueView => valueView;
        /// <summary>
        /// Shows or hides the required indicator and sets the error view's margin from FormThemes
        /// for the new state.
        /// </summary>
        public bool IsRequired
        {
            get => editFieldRequiredView.IsVisible;
            set
            {
                editFieldRequiredView.IsVisible = value;
                editFieldErrorView.Margin = FormThemes.EditRenderItemErrorMargin(value);
            }
        }
    }
}
