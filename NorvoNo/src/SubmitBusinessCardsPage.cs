/*
 * Edit page that turns a cached business card photo into an edit model by uploading it to the API,
 * showing an HTML animation while that runs. LoadModel either keeps an edit model passed to the
 * constructor or uploads the first file of the view model and records the returned record id. A
 * validation failure shows its first message and then dismisses the scanner; every failure returns
 * false.
 */
using System;
using System.Net.Http;
using NorvoNo.BL;
using NorvoNo.ViewModels;
using NorvoNo.SAL;
using NorvoNo.Backgrounding;
using System.IO;
using Newtonsoft.Json;
using System.Linq;
using Xamarin.Forms.Internals;
using Xamarin.Forms;

namespace NorvoNo
{
    public sealed class SubmitBusinessCardsPage : EditPage
    {
        BizCardViewModel viewModel;

        public override string AnalyticsScreenName => "SubmitBusinessCards";

        public SubmitBusinessCardsPage(BizCardViewModel viewModel, NorvoNo.BL.Edit editModel = null)
            : base(new EditOptions(new FullObjectType(viewModel.ObjectType), 0) { NavigateToDetailsWhenDone = true }, editModel)
        {
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            this.viewModel = viewModel;

            var path = System.IO.Path.Combine(ServiceContainer.Resolve<IAnimationBasePath>().BasePath, "business-card-scan-svg-animation", "business-card-scan-svg-animation.html");
            // A WebView playing the local HTML animation is used as the base page's full-screen
            // activity indicator.
            FullScreenActivityIndicator = new WebView { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, Source = path };
        }

        public override void Cleanup()
        {
            base.Cleanup();
        }

        public override string GetTitle()
        {
            return "DIALOG_BUSINESS_CARD_SCAN".ToLocalized();
        }

        protected override bool LoadModel()
        {
            if (EditModel != null)
                return true;
            // Only the first file is uploaded; a null or empty file list yields false without
            // calling the API.
            var filePath = viewModel.Files?.FirstOrDefault();
            if (filePath == null)
                return false;

            try
            {
                var fileBytes = AlrivanServices.FileCache.ReadAll(filePath);
                EditModel = Glider.API.UploadBusinessCard(new BizCardParameters
                {
                    FilePath = filePath,
                    FileName = System.IO.Path.GetFileName(filePath),
                    ContentType = "image/jpeg",
                    ApiKey = ServiceContainer.Resolve<IUserSettings>().ApiKey,
                    ObjectType = viewModel.ObjectType,
                }, fileBytes);
                // Passes the record id from the upload response on to the base page.
                UpdateObjectId(EditModel.RECORD_ID);
            }
            catch (ValidationException vexc)
            {
                var validationResult = vexc.ValidationResults?.FirstOrDefault();
                if (validationResult != null)
                {
                    // The dialog is posted to the main thread; its callback calls
                    // DismissBusinessCardScanner on this page's navigation.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        AlrivanServices.DialogPresenter.Show(null, validationResult.MESSAGE, async () =>
                        {
                            await Navigation.DismissBusinessCardScanner();
                        });
                    });
                }
                return false;
            }
            catch (Exception)
            {
                // Any other error also returns false, without this page showing a message.
                return false;
            }
            return true;
        }

        protected override void CreateErrorMessage(Xamarin.Forms.Grid parent)
        { }
    }
}
