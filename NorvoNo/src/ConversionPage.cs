/*
 * Base page for a conversion form whose view model loads itself, validates and saves. At first the
 * page shows only a full-screen busy indicator. On first appearance the model loads on a
 * background task, and the page then shows either the subclass's form in a scroll view or an error
 * message with a retry button. The Done toolbar item checks the subclass's validation, saves
 * through a retry dialog and broadcasts a reload message. After that it opens the details of the
 * resulting object: a project for an opportunity, an opportunity for a lead. Cleanup sets a flag
 * that stops later retries and busy overlays.
 */
using CSharpForMarkup;
using System;
using System.Linq;
using System.Threading.Tasks;
using NorvoNo.ViewModels;
using Xamarin.Forms;
using NorvoNo.Reference;
using NorvoNo.Validation;
using ImageCircle.Forms.Plugin.Abstractions;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NorvoNo
{
    //*********************************************************************************************************************
    //*********************************************************************************************************************
    //*********************************************************************************************************************
    public abstract class ConversionPage<TViewModel> : CancelableContentPage, ICleanable, IConversionPage, IAnalyticsScreen, IUseCallerNavigation
        where TViewModel: BaseViewModel, ISaveableViewModel, IConversionResult, new()
    {

        /// <summary>
        /// Kept in a field so a retry can add the same indicator back after the grid has been
        /// cleared.
        /// </summary>
        private View fullScreenActivityIndicator;
        private Button retryButton;
        private Grid rootGrid;
        /// <summary>
        /// Set only by Cleanup; once true, the retry handler and the busy overlay do nothing.
        /// </summary>
        private bool isCleaningUp;
        protected TViewModel ViewModel;

        /// <summary>
        /// Makes sure the model loads only on the first OnAppearing, not each time the page comes
        /// back into view.
        /// </summary>
        private bool isFirstAppearance;

        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        public abstract string ConversionPageIdentifier
        {
            get;
        }


        //----------------------------------------------------------------------------------------------------------------------
        public abstract ResourceName TitleResourceName
        {
            get;
        }


        //----------------------------------------------------------------------------------------------------------------------
        public abstract ResourceName DiscardMessageResourceName
        {
            get;
        }


        //----------------------------------------------------------------------------------------------------------------------
        public abstract string AnalyticsScreenName
        {
            get;
        }


        //----------------------------------------------------------------------------------------------------------------------
        protected abstract StackLayout CreateView();

        //----------------------------------------------------------------------------------------------------------------------
        protected abstract IList<ValidationError> Validate();

        //----------------------------------------------------------------------------------------------------------------------
        public event Action ElementsLoaded;

        //----------------------------------------------------------------------------------------------------------------------
        public INavigation CallerNavigation
        {
            get;
            set;
        }



        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        public ConversionPage(TViewModel viewModel)
        {
            // The flag must be true before any appearance, or OnAppearing would never load the
            // model.
            isFirstAppearance = true;
            ViewModel = viewModel;

            this.SetSafeAreas();

            this.BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            // At first the content is just a grid holding the busy indicator; ExecuteLoadModel
            // later swaps in the real content.
            this.Content =
                new Grid
                {
                    Children =
                    {
                        new FullScreenActivityIndicatorView()
                            .Assign(out fullScreenActivityIndicator)
                    }
                }.Assign(out rootGrid);

            // This abstract member is read inside the base constructor, before the derived
            // constructor body runs, so its override must not depend on state that body sets.
            Title = TitleResourceName.ToLocalized();
            this.ToolbarItems.Add(FormThemes.DoneToolbarItem(new Command(OnDone), false));

        }

        //**********************************************************************************************************************
        //**********************************************************************************************************************
        private async void OnDone()
        {
            // Item1 is false after a validation failure or a failed save, and then the page stays
            // open.
            var result = await this.Done();
            if (result.Item1)
            {
                // The related object's type decides which kind of details page follows the
                // conversion.
                switch (ViewModel.RelatedObject.ObjectType)
                {
                    case ObjectType.Opportunity:
                        {
                            AlrivanServices.ToastProvider.ShowToast(result.Item2.SaveMessage);
                            await Navigation.DismissAndNavigateDetails(this, new FullObjectType(ObjectType.Project), result.Item2.ConversionResultEntity.ID);
                            break;
                        }

                    case ObjectType.Lead:
                        {
                            AlrivanServices.ToastProvider.ShowToast(result.Item2.SaveMessage);
                            await Navigation.DismissAndNavigateDetails(this, new FullObjectType(ObjectType.Opportunity), result.Item2.ConversionResultEntity.ID);
                            break;
                        }

                    // Any other related object type throws here, after the save has already
                    // finished.
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        //----------------------------------------------------------------------------------------------------------------------
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (isFirstAppearance)
            {
                isFirstAppearance = false;
                // The flag is cleared before the await, so an appearance that happens during
                // loading does not start a second load.
                await ExecuteLoadModel();
            }
        }

        //----------------------------------------------------------------------------------------------------------------------
        private async Task ExecuteLoadModel()
        {
            // The possibly slow load runs off the calling thread; LoadModel turns any exception
            // into false.
            var result = await Task.Run(() => this.LoadModel());

            // Clearing the grid also removes the busy indicator, on both the success and the
            // failure path.
            rootGrid.Children.Clear();

            if (result)
            {
                // No rows are defined on the grid, so this hidden label and the scroll view share
                // its single cell.
                rootGrid.Children.Add(
                    new Label
                    {
                        IsVisible = false,
                        TextColor = Color.Red,
                        LineBreakMode = LineBreakMode.WordWrap
                    }.Margins(10,0,0,0));

                rootGrid.Children.Add(new ScrollView
                {
                    Content = CreateView()
                });
                // Subscribers hear about the form only after CreateView has built it and it is in
                // the page.
                this.ElementsLoaded?.Invoke();
            }
            else
            {
                // The button is built and wired once, so repeated failures reuse it instead of
                // stacking Clicked handlers.
                if (retryButton == null)
                {
                    retryButton = new Button
                    {
                        BackgroundColor = Color.Transparent,
                        TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                        Text = ResourceName.Details_TryAgain.ToLocalized()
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

            // Runs after both outcomes, so HasChanges reports only edits made after loading.
            this.ViewModel?.ResetChangeTracking();
        }

        //----------------------------------------------------------------------------------------------------------------------
        protected bool LoadModel()
        {
            try
            {
                // Its result passes straight through; false, like any exception, sends
                // ExecuteLoadModel down the error path.
                return ViewModel.LoadObject();
            }
            catch (Exception)
            {
                return false;
            }
        }


        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        public async Task<(bool, IConversionResult)> Done()
        {
            // Validation runs before any save, and any error ends Done without saving.
            var validationErrors = this.Validate();
            if (validationErrors.Any())
            {
                // The missing-data dialog is shown only on Android; other platforms just get
                // (false, null) here.
                if (AlrivanServices.PlatformResolver.Platform == AppPlatform.Android)
                {
                    AlrivanServices.DialogPresenter.Show(
                            ResourceName.Dialog_Message_MissingData.ToLocalized(),
                            validationErrors.ToLocalizedErrorMessage(),
                            null);
                }

                return (false, null);
            }

            // Filled inside the closure, so it stays null if Save never returns.
            IConversionResult result = null;
            var succeeded = await AlrivanServices.DialogPresenter.ExecuteWithRetry(
                ResourceName.Dialog_SaveChanges.ToLocalized(),
                () =>
                {
                    result = Save();
                });

            if (succeeded)
            {
                // Other screens are told about the change only after a successful save, using the
                // current object's type and ID plus the result.
                MessagingCenter.Send(ReloadOptions.Create(ViewModel.CurrentObject.ToFullObjectType(), ViewModel.CurrentObject.ObjectId, result), "Messaging_ScreenChanged");
            }
            return (succeeded, result);
        }

        //----------------------------------------------------------------------------------------------------------------------
        private async void RetryButton_Clicked(object sender, EventArgs e)
        {
            if (isCleaningUp)
            {
                return;
            }

            // The error view is removed and the indicator shown until ExecuteLoadModel clears the
            // grid again.
            rootGrid.Children.Clear();
            ShowOverlayBusyIndicator();
            await ExecuteLoadModel();
        }

        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        public bool HasChanges
        {
            get
            {
                return ViewModel.IsModified;
            }
        }

        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        protected virtual IConversionResult Save()
        {
            // The view model is itself the IConversionResult, so the base version saves it and
            // returns it.
            ViewModel.Save();
            return ViewModel;
        }

        //*************************************************************************************************************
        //*************************************************************************************************************
        public virtual void Cleanup()
        {
            // Set first, so a retry click or busy overlay that arrives during cleanup is ignored.
            isCleaningUp = true;

            if (retryButton != null)
            {
                retryButton.Clicked -= RetryButton_Clicked;
            }
        }

        private void ShowOverlayBusyIndicator()
        {
            if (!isCleaningUp)
            {
                // Posted to the main thread because the grid is a UI element; rootGrid? covers a
                // null grid.
                Device.BeginInvokeOnMainThread(() => { rootGrid?.Children.Add(fullScreenActivityIndicator); });
            }
        }
    }
}
