/*
 * Builds a three-row dialog: a read-only header with the organization icon, name and current
 * title, a single-line title input, and a Cancel/Save button row. Typing updates the captured
 * title through the input's change event. Save dismisses the dialog, runs the contact editor's
 * title update under the retry prompt and, on success, broadcasts a screen-changed message so
 * listeners reload. Cleanup releases the input view, and a nested header model maps an
 * organization id, name and title onto the header interface with its actions switched off.
 */
using System.Collections.Generic;
using CSharpForMarkup;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.SAL.RecordEditors;
using NorvoNo.ViewModels;
using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

namespace NorvoNo
{
    /// <summary>
    /// Dialog that edits a contact's job title at its primary organization and asks screens to
    /// reload after a successful save.
    /// </summary>
    public class ContactPrimaryOrgEditPage : DialogPage, ICleanable
    {
        /// <summary>
        /// Kept as a field so the change handler and Cleanup can reach the input after the layout
        /// is built.
        /// </summary>
        private TextEditRenderItemView titleInput;

        /// <summary>
        /// title seeds both the header value and the input, and is later overwritten as the user
        /// types, so Save sends whatever text is current when it runs rather than the text passed
        /// in.
        /// </summary>
        public ContactPrimaryOrgEditPage(long contactId, string title, string organizationName)
        {            
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            Content = new Grid
            {
                RowDefinitions = new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Auto },
                    { 1, GridLength.Auto },
                    { 2, GridLength.Auto }
                }.ToRowDefinitions(),
                Children =
                {
                    new TitleValueImageView 
                    { 
                        // The organization icon is tinted with the secondary text color so it
                        // matches the header's secondary text.
                        ImageSource = new FullObjectType(ObjectType.Organisation).ToIconImageSource(PresentationTheme.CustomAppTheme.TextColorSecondary),
                        Title = organizationName,
                        Value = title,
                    }.Row(0).Col(0, 1),

                    new TextEditRenderItemView
                    {                    
                        Keyboard = Keyboard.Text,
                        MaxLength = 255,                        
                        Placeholder = ResourceName.ModuleItemDetails_Title.ToLocalized(),
                        Title = ResourceName.ModuleItemDetails_Title.ToLocalized(),
                        Value = title
                    }
                    .Assign(out titleInput)
                    .Row(1).Col(0, 1),                

                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 0,
                        Children =
                        {
                            FormThemes.CreateDialogButton(ResourceName.LocationShare_CancelButtonText.ToLocalized())
                                      .FillExpandH()
                                      .Tap(new Command(async () =>  {
                                          // Cancel only dismisses the dialog; nothing is saved and
                                          // no reload message is sent.
                                          await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                                      })),

                            FormThemes.CreateDialogButton(ResourceName.ModuleItemDetails_ButtonSave.ToLocalized())
                                      .FillExpandH()
                                      .Tap(new Command(async () =>  {
                                          // The dialog is dismissed before saving, so the retry
                                          // prompt shows over the underlying screen.
                                          await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

                                          // The lambda reads the captured title when it runs, so
                                          // each attempt sends the latest typed value for this
                                          // contactId.
                                          if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.DataRingController_GetMsg.ToLocalized(),
                                                  () => new ContactRecordEditor().SetTitle(contactId, title)))
                                          {
                                              // Reload is only requested when the save succeeds,
                                              // within the retries.
                                              MessagingCenter.Send(ReloadOptions.Any, Constants.Messaging_ScreenChanged);
                                          }
                                      })),
                        }
                    }.Row(2).Col(0, 1)
                }
            };

            // Subscribed after the view exists; assigning to the captured parameter lets the save
            // command read the latest text.
            titleInput.ValueTextChanged += (x) => title = x;
        }

        public void Cleanup()
        {
            // Null-conditional in case cleanup runs before the input was assigned.
            titleInput?.Cleanup();
        }

        /// <summary>
        /// Header model for an organization; details, deletion and overflow options are all turned
        /// off.
        /// </summary>
        private class OrganizationHeaderModel : IHeaderModel
        {            
            /// <summary>
            /// Maps the organization id to HeaderID, its name to Title and the job title to
            /// Description; Subtitle and both styled properties stay null.
            /// </summary>
            public OrganizationHeaderModel(long organisationId, string name, string title)
            {
                HeaderID = organisationId;
                Title = name;
                Description = title;
            }

            public string Title { get; set; }
            public StyledText TitleStyled { get; set; }

            public string Subtitle { get; set; }

            public string Description { get; set; }
            public StyledText DescriptionStyled { get; set; }

            public long HeaderID { get; set; }
            /// <summary>
            /// Always reports an organization, whatever id was passed in.
            /// </summary>
            public ObjectType ObjectType => ObjectType.Organisation;

            public bool CanViewDetails => false;

            public bool IsDeletable => false;

            /// <summary>
            /// default for string and List is null, so both the error text and the overflow options
            /// are null rather than empty.
            /// </summary>
            public string PrivateDetailsError => default;

            public List<ActionOption> OverflowOptions => default;

            /// <summary>
            /// Does nothing, since the model offers no overflow options to select.
            /// </summary>
            public void OnOptionSelected(IDialogPresenter dialogPresenter, int option)
            {
            }
        }
    }
}
