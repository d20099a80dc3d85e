/*
 * Loads a bulk edit model in the background, then builds a scrolling form of optional edits. Each
 * section appears only when the view model allows it and is switched on or off by a checkbox.
 * Every input pushes its value straight into the view model through events or callbacks, so Save
 * works from the current state when Done is tapped. A load failure shows an error message with a
 * retry button. Callers await ApplyBulkEditAsync, which completes with the number of ids after a
 * successful save and dismissal, or is cancelled by Cleanup.
 */
using CSharpForMarkup;
using NorvoNo.BL;
using System;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Xamarin.Forms;

namespace NorvoNo
{
    public class BulkEditPage : CancelableContentPage, ICleanable
    {
        /// <summary>
        /// A successful save completes this and Cleanup cancels it. After success it is set to null
        /// so that a later Cleanup cannot cancel it.
        /// </summary>
        TaskCompletionSource<int> bulkEditTcs = new TaskCompletionSource<int>();
        readonly BulkEditViewModel viewModel;
        View fullScreenActivityIndicator;
        Grid rootGrid;
        Button retryButton;
        bool isFirstAppearance = true;
        bool isCleaningUp;

        public BulkEditPage(BulkEditViewModel viewModel)
        {
            this.Title = ResourceName.Edit.ToLocalized();
            this.SetSafeAreas();
            this.BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            this.viewModel = viewModel;

            this.Content = new Grid
            {
                Children =
                {
                    new FullScreenActivityIndicatorView().Assign(out this.fullScreenActivityIndicator)
                }
            }.Assign(out this.rootGrid);
        }

        public void Cleanup()
        {
            bulkEditTcs?.TrySetCanceled();

            // This is set after cancelling, so retry clicks and busy-indicator requests that
            // arrive during teardown are ignored.
            isCleaningUp = true;

            if (retryButton != null)
            {
                retryButton.Clicked -= RetryButton_Clicked;
            }
        }

        async void OnDoneTapped()
        {
            // The page closes only when the awaited result of the save is true. Otherwise the page
            // stays open and the caller's task stays pending.
            if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.SavingThePleaseWait.ToLocalized(), viewModel.Save))
            {
                // The field is cleared before dismissing, so a Cleanup call made afterwards finds
                // nothing to cancel. For example, with five ids the awaited task yields 5.
                var tcs = bulkEditTcs;
                bulkEditTcs = null;

                await this.Navigation.DismissEditorPage();
                tcs?.TrySetResult(viewModel.Ids.Count());
            }
        }

        public Task<int> ApplyBulkEditAsync()
        {
            // After a successful save the field is null, so later calls get a task that already
            // holds 0.
            return bulkEditTcs?.Task ?? Task.FromResult(0);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Loading runs only on the first appearance; later appearances keep the form already
            // built.
            if (isFirstAppearance)
            {
                isFirstAppearance = false;
                await ExecuteLoadModel();
            }
        }

        async Task ExecuteLoadModel()
        {
            // The load runs off the UI thread and never throws here, because LoadModel maps
            // exceptions to false. The Clear that follows also removes the busy indicator.
            var success = await Task.Run(() => LoadModel());

            this.rootGrid.Children.Clear();

            if (success)
            {
                // Done is offered only after a successful load, so a save cannot start on an
                // unloaded model.
                this.ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(OnDoneTapped)));

                this.rootGrid.Children.Add(
                    new Label
                    {
                        IsVisible = false,
                        TextColor = Color.Red,
                        LineBreakMode = LineBreakMode.WordWrap
                    }.Margins(10, 0, 0, 0));

                // CreateContent reads the view model's capability and enabled flags at this point,
                // so the sections reflect the freshly loaded state.
                this.rootGrid.Children.Add(new ScrollView { Content = CreateContent() });
            }
            else
            {
                // The retry button is created and subscribed once and reused on every later
                // failure, so its handler is never attached twice.
                if (this.retryButton == null)
                {
                    this.retryButton = new Button()
                    {
                        BackgroundColor = Color.Transparent,
                        TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                        Text = ResourceName.Retry.ToLocalized()
                    };

                    retryButton.Clicked += RetryButton_Clicked;
                }

                this.rootGrid.Children.Add(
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
        /// Builds one section per capability the view model reports, in a fixed order: add and
        /// remove tags, add link, permissions, field edits, copying phones and addresses, workflow
        /// trigger, then the notification toggle. Each section is a toggle, its input view when it
        /// has one, and a separator. Toggling writes the enabled flag to the view model and shows
        /// or hides the input view, whose starting visibility matches that flag.
        /// </summary>
        View CreateContent()
        {
            var stackLayout = new StackLayout
            {
                Margin = FormThemes.EditItemViewThickness
            };

            if (viewModel.CanAddTags)
            {
                var addTagsView = new BulkAddTagsInputView
                {
                    Tags = viewModel.TagsToAdd,
                    IsVisible = viewModel.AddTagsIsEnabled
                };

                stackLayout.Add(CreateToggle(ResourceName.AddTag_.ToLocalized(), viewModel.AddTagsIsEnabled, (s, e) =>
                {
                    viewModel.AddTagsIsEnabled = e.Value;
                    addTagsView.IsVisible = e.Value;
                }));

                stackLayout.Add(addTagsView);

                // Each change assigns the whole reported tag list to the view model.
                addTagsView.TagsChanged += x => viewModel.TagsToAdd = x;

                stackLayout.Add(CreateSeparator());

                // The remove view receives the existing tags alongside the current removal list.
                var removeTagsView = new BulkRemoveTagsInputView
                {
                    ExistingTags = viewModel.ExistingTags,
                    Tags = viewModel.TagsToRemove,
                    IsVisible = viewModel.RemoveTagsIsEnabled
                };

                stackLayout.Add(CreateToggle(ResourceName.RemoveTag_.ToLocalized(), viewModel.RemoveTagsIsEnabled, (s, e) =>
                {
                    viewModel.RemoveTagsIsEnabled = e.Value;
                    removeTagsView.IsVisible = e.Value;
                }));

                stackLayout.Add(removeTagsView);

                removeTagsView.TagsChanged += x => viewModel.TagsToRemove = x;

                stackLayout.Add(CreateSeparator());
            }

            if (viewModel.CanAddLink)
            {
                var addLinkView = new BulkAddLinkInputView(viewModel.FullObjectType)
                {
                    IsVisible = viewModel.AddLinkIsEnabled
                };

                // Picking a target records its object name, id and title. The title is read
                // null-safely, so a missing title leaves AddLinkName null. Any relationship chosen
                // earlier is cleared so it does not carry over to the new target.
                addLinkView.ItemSelected += item =>
                {
                    viewModel.AddLinkObjectName = item.OBJECT_NAME;
                    viewModel.AddLinkId = item.ID;
                    viewModel.AddLinkName = item.TITLE?.STRING_VALUE;
                    viewModel.AddLinkRelationship = null;
                };

                // Relationship, role and details are forwarded to the view model each time they
                // change.
                addLinkView.RelationshipSelectionView.SelectionChanged += x => viewModel.AddLinkRelationship = x;
                addLinkView.RoleRenderItemView.ValueTextChanged += x => viewModel.AddLinkRole = x;
                addLinkView.DetailsRenderItemView.ValueTextChanged += x => viewModel.AddLinkDetails = x;

                stackLayout.Add(CreateToggle(ResourceName.AddLink.ToLocalized(), viewModel.AddLinkIsEnabled, (s, e) =>
                 {
                     viewModel.AddLinkIsEnabled = e.Value;
                     addLinkView.IsVisible = e.Value;
                 }));

                stackLayout.Add(addLinkView);

                stackLayout.Add(CreateSeparator());
            }

            if (viewModel.CanChangePermissions)
            {
                // The permissions view writes its selection back through the supplied callback.
                var permissionsView = PermissionsEditRenderItemView.Create(
                    ResourceName.Permissions.ToLocalized(),
                    viewModel.SelectedPermissions,
                    x => viewModel.SelectedPermissions = x);
                permissionsView.IsVisible = viewModel.ChangePermissionsIsEnabled;

                stackLayout.Add(CreateToggle(ResourceName.ChangePermissions.ToLocalized(), viewModel.ChangePermissionsIsEnabled, (s, e) =>
                {
                    viewModel.ChangePermissionsIsEnabled = e.Value;
                    permissionsView.IsVisible = e.Value;
                }));

                stackLayout.Add(permissionsView);

                stackLayout.Add(CreateSeparator());
            }

            if (viewModel.CanEditFields)
            {
                // The fields view is handed the view model itself as well as the field list.
                var bulkEditFieldsView = new BuildEditFieldsInputView(viewModel.FullObjectType)
                {
                    Fields = viewModel.EntityFields,
                    IsVisible = viewModel.EditFieldsIsEnabled,
                    ViewModel = viewModel
                };

                stackLayout.Add(CreateToggle(ResourceName.EditFieldInfo.ToLocalized(), viewModel.EditFieldsIsEnabled, (s, e) =>
                {
                    viewModel.EditFieldsIsEnabled = e.Value;
                    bulkEditFieldsView.IsVisible = e.Value;
                }));

                stackLayout.Add(bulkEditFieldsView);

                stackLayout.Add(CreateSeparator());
            }

            if (viewModel.CanCopyPhonesAndAddresses)
            {
                // The contact and user labels are passed as the two format arguments, contact
                // first.
                var contact = new FullObjectType(NorvoNo.Reference.ObjectType.Contact).ToSingularLabel();
                var user = new FullObjectType(NorvoNo.Reference.ObjectType.User).ToSingularLabel();

                // These toggles have no input view, so their handlers only write the flag.
                stackLayout.Add(
                    CreateToggle(
                        String.Format(ResourceName.CopyPhoneNumbersFromTheUserToTheContact.ToLocalized(), contact, user),
                        viewModel.CopyPhonesIsEnabled,
                        (s, e) => viewModel.CopyPhonesIsEnabled = e.Value));

                stackLayout.Add(CreateSeparator());

                stackLayout.Add(
                    CreateToggle(
                        String.Format(ResourceName.CopyAddressesFromTheUserToTheContact.ToLocalized(), contact, user),
                        viewModel.CopyAddressesIsEnabled,
                        (s, e) => viewModel.CopyAddressesIsEnabled = e.Value));

                stackLayout.Add(CreateSeparator());
            }

            if (viewModel.CanTriggerWorkflow)
            {
                stackLayout.Add(
                    CreateToggle(
                        ResourceName.TriggerWorkflow.ToLocalized(),
                        viewModel.TriggerWorkflowIsEnabled,
                        (s, e) => viewModel.TriggerWorkflowIsEnabled = e.Value));

                stackLayout.Add(CreateSeparator());
            }

            // Unlike the other sections, this toggle is not gated by a capability flag and is
            // always shown.
            stackLayout.Add(
                CreateToggle(
                    ResourceName.SendNotificationsToFollowingUsers.ToLocalized(),
                    viewModel.SendNotificationsToFollowingUsersIsEnabled,
                    (s, e) => viewModel.SendNotificationsToFollowingUsersIsEnabled = e.Value));

            // Every section, including this last one, ends with a separator.
            stackLayout.Add(CreateSeparator());

            return stackLayout;
        }

        View CreateSeparator()
        {
            // This is a full-width line with a vertical margin of 5 that divides the sections.
            return new BoxView
            {
                HeightRequest = FormThemes.SeparatorHeight,
                Margin = new Thickness(0, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Color = PresentationTheme.CustomAppTheme.SeparatorLineColor
            };
        }

        View CreateToggle(string text, bool value, EventHandler<CheckedChangedEventArgs> handler)
        {
            var stackLayout = new StackLayout() { Orientation = StackOrientation.Horizontal };
            // The checkbox starts at the given value.
            stackLayout.Children.Add(new CheckBox() { IsChecked = value, Color = PresentationTheme.CustomAppTheme.AccentColor }.Assign(out var checkBox));
            stackLayout.Children.Add(new Label() { Text = text, VerticalOptions = LayoutOptions.Center, FontSize = 16, TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary });
            // The handler is attached after IsChecked is set, so the initial value does not raise
            // it. Only changes made by the user reach the view model.
            checkBox.CheckedChanged += handler;
            return stackLayout;
        }

        private async void RetryButton_Clicked(object sender, EventArgs e)
        {
            if (isCleaningUp)
            {
                return;
            }

            // The old error view is removed before the busy indicator is queued and the load is
            // repeated.
            this.rootGrid.Children.Clear();
            ShowOverlayBusyIndicator();
            await ExecuteLoadModel();
        }

        void ShowOverlayBusyIndicator()
        {
            if (!isCleaningUp)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.rootGrid?.Children.Add(fullScreenActivityIndicator);
                });
            }
        }

        bool LoadModel()
        {
            try
            {
                // Any exception from the view model is reported as false, which shows the retry
                // view.
                return viewModel.LoadModel();
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
