/*
 * Loads a bulk change-of-user model in the background, then shows one new-user selection and a
 * Done action that saves it. The constructor shows only a busy indicator. The first appearance
 * runs the load, and the grid is then rebuilt either with the selection view or with an error
 * message and a retry button that repeats the load. Callers await ChangeUserAsync, whose task
 * completes with the number of ids after a successful save and dismissal, or is cancelled by
 * Cleanup.
 */
using CSharpForMarkup;
using NorvoNo.BL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Xamarin.Forms;

namespace NorvoNo
{
    public class BulkChangeUserPage : CancelableContentPage, ICleanable
    {
        /// <summary>
        /// A successful save completes this and Cleanup cancels it. After success the field is set
        /// to null, so the two paths cannot both act on the same source.
        /// </summary>
        TaskCompletionSource<int> changeUserTcs = new TaskCompletionSource<int>();
        Button retryButton;
        readonly BulkChangeUserViewModel viewModel;
        readonly Grid rootGrid;
        View fullScreenActivityIndicator;
        SelectionInputEditRenderItemView<long, UserLite> changeUserSelectionView;
        bool isFirstAppearance = true;
        bool isCleaningUp;

        public BulkChangeUserPage(BulkChangeUserViewModel viewModel)
        {
            this.viewModel = viewModel;

            this.SetSafeAreas();
            this.BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            this.Title = viewModel.Title;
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
            changeUserTcs?.TrySetCanceled();

            // This is set after cancelling, so retry clicks and busy-indicator requests made once
            // teardown has started do nothing.
            isCleaningUp = true;

            changeUserSelectionView?.Cleanup();

            if (retryButton != null)
            {
                retryButton.Clicked -= RetryButton_Clicked;
            }
        }

        async void OnDoneTapped()
        {
            var success = false;

            // Success is captured from inside the callback. A validation failure shows only the
            // first message, on the main thread, and leaves success false so the page stays open.
            await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.SavingThePleaseWait.ToLocalized(), () =>
            {
                try
                {
                    success = viewModel.Save();
                }
                catch (SAL.ValidationException ex)
                {
                    var validationResult = ex.ValidationResults.FirstOrDefault();

                    if (validationResult != null)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            AlrivanServices.DialogPresenter.Show(null, validationResult.MESSAGE, null);
                        });
                    }
                }
            });

            if (success)
            {
                // The field is cleared before dismissing, so a Cleanup call made afterwards finds
                // nothing to cancel and the caller receives the count instead of a cancellation.
                // For example, with three ids the awaited task yields 3.
                var tcs = changeUserTcs;
                changeUserTcs = null;

                await this.Navigation.DismissEditorPage();
                tcs?.TrySetResult(viewModel.Ids.Count());
            }
        }

        public Task<int> ChangeUserAsync()
        {
            // Once a save has succeeded the field is null, so later calls get a task that already
            // holds 0.
            return changeUserTcs?.Task ?? Task.FromResult(0);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Loading runs only on the first appearance; later appearances keep the content
            // already built.
            if (isFirstAppearance)
            {
                isFirstAppearance = false;
                await ExecuteLoadModel();
            }
        }

        async Task ExecuteLoadModel()
        {
            // The view model load runs off the UI thread. LoadModel turns any exception into
            // false, so load errors do not throw here. The Clear that follows also removes the
            // busy indicator.
            var success = await Task.Run(() => LoadModel());
            
            this.rootGrid.Children.Clear();

            if (success)
            {
                // Done is added only after a successful load, so a save cannot start before the
                // model is loaded.
                this.ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(OnDoneTapped)));

                this.rootGrid.Children.Add(
                    new Label
                    {
                        IsVisible = false,
                        TextColor = Color.Red,
                        LineBreakMode = LineBreakMode.WordWrap
                    }.Margins(10, 0, 0, 0));

                this.rootGrid.Children.Add(
                    SelectionInputEditRenderItemView<long, UserLite>.Create<long, UserLite>(
                        this.viewModel.SelectionInputTitle,
                        viewModel.NewUserId,
                        viewModel.UsersOptions,
                        x => viewModel.NewUserId = x).Assign(out changeUserSelectionView));

                // Each option is displayed by the NAME of the user held in the pair's value.
                changeUserSelectionView.ValueConverter = new FuncConverter<KeyValuePair<long, UserLite>>(x => x.Value.NAME);
            }
            else
            {
                // The retry button is built and subscribed once and reused on every later failure,
                // so its handler is never attached twice.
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

        async void RetryButton_Clicked(object sender, EventArgs e)
        {
            if (isCleaningUp)
            {
                return;
            }

            this.rootGrid.Children.Clear();
            // The indicator is queued to the main thread and is removed again by the Clear in
            // ExecuteLoadModel.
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
                // Any exception from the view model is reported as false, which leads to the retry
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
