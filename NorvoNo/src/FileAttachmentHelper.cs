/*
 * Lets the user pick an attachment from the camera, the photo library, a file picker or
 * caller-supplied extra entries, and reads the picked file into memory. It also caches or
 * downloads an existing attachment before handing it to a platform handler. GetFileAttachment
 * shows a selector page whose callback runs PickAttachment and completes a TaskCompletionSource,
 * so the caller resumes only after a choice has been picked. Permission prompts gate camera
 * capture and attachment display, and the storage prompts depend on platform and Android version.
 * Two HTML helpers rewrite inline img tags: one removes images whose files are no longer attached,
 * the other swaps local file references for uploaded keys and presigned URLs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using NorvoNo.BL;
using NorvoNo.Utility;
using Xamarin.Essentials;
using Permissions = Xamarin.Essentials.Permissions;
using System.Drawing.Imaging;
using Xamarin.Forms;
using static System.Net.Mime.MediaTypeNames;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Web;
using HtmlAgilityPack;
using Page = Xamarin.Forms.Page;
using NorvoNo.ViewModels;
using NorvoNo.Reference;

namespace NorvoNo
{
    /// <summary>
    /// Instances hold the picker configuration for one attachment flow; the static members serve
    /// display, caching and HTML syncing without an instance.
    /// </summary>
    public class FileAttachmentHelper : ICleanable
    {
        /// <summary>
        /// When true, the file-picker entry is left out of the menu, so only camera and
        /// photo-library entries remain besides any extras.
        /// </summary>
        bool photosOnly;
        /// <summary>
        /// Extra menu entries, appended after the built-in ones in their given order; each action
        /// runs instead of picking a file.
        /// </summary>
        IEnumerable<KeyValuePair<AutomatableResourceName, Action>> additionalOptions;
        Dictionary<AutomatableResourceName, Action> addtionalOptionsMap;
        static HttpClient client;

        public FileAttachmentHelper(bool photosOnly = false, IEnumerable<KeyValuePair<AutomatableResourceName, Action>> additionalOptions = null)
        {
            this.photosOnly = photosOnly;
            this.additionalOptions = additionalOptions;
            // The map lets PickAttachment find the action for a chosen extra entry by key, since
            // the selector hands back only the key.
            this.addtionalOptionsMap = additionalOptions != null ? additionalOptions.ToDictionary() : null;
        }

        public void Cleanup()
        {
            // Once cleared, GetPickerOptions adds no extra entries.
            additionalOptions = null;
        }

        /// <summary>
        /// Returns (null, null) when nothing was picked, when permission was denied, when an extra
        /// entry was chosen, or when a blocked file type was rejected; otherwise the whole file is
        /// read into memory.
        /// </summary>
        public virtual async Task<(FileResult fileResult, byte[] bytes)> GetFileAttachment()
        {
            // Each option is paired with its localized label; the selector shows the label and
            // hands back the pair, whose Key drives PickAttachment.
            IEnumerable<KeyValuePair<AutomatableResourceName, string>> pickerOptions = GetPickerOptions().Select(x => new KeyValuePair<AutomatableResourceName, string>(x, x.ResourceName.ToLocalized()));

            var tcs = new TaskCompletionSource<FileResult>();
            // The dialog call returns once the page is shown, not when a choice is made, so the
            // result is awaited separately on tcs below.
            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<KeyValuePair<AutomatableResourceName, string>>(ResourceName.FilePickerAttachmentOptions.ToLocalized(), async x =>
            {
                // The selector is dismissed before the picker opens, so the picker is not shown on
                // top of it.
                await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                var attachmentType = await PickAttachment(x.Key);
                // TrySetResult ignores any later completion, so a second selection after the first
                // cannot throw.
                tcs.TrySetResult(attachmentType);
            })
            {
                ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
                ItemsSource = pickerOptions
            });
            FileResult fileResult = await tcs.Task;
            byte[] byteData = null;
            if (fileResult != null)
            {
                using (var stream = await fileResult.OpenReadAsync())
                using (var memoryStream = new MemoryStream())
                {
                    stream.CopyTo(memoryStream);
                    byteData = memoryStream.ToArray();
                }
            }
            else
                return (null, null);

            return (fileResult, byteData);
        }

        /// <summary>
        /// Order is camera (only where capture is supported), photo library, file (unless
        /// photosOnly), then extras. For example, photosOnly on a device without a camera gives
        /// just the library entry plus extras.
        /// </summary>
        List<AutomatableResourceName> GetPickerOptions()
        {
            List<AutomatableResourceName> pickerOptions = new List<AutomatableResourceName>();
            if (MediaPicker.IsCaptureSupported)
                pickerOptions.Add(new AutomatableResourceName(ResourceName.FilePickerTakePhoto, AutomationIds.AddAttachment_Camera));

            pickerOptions.Add(new AutomatableResourceName(ResourceName.FilePickerSelectPhoto, AutomationIds.AddAttachment_Library));

            if (!photosOnly)
            {
                pickerOptions.Add(new AutomatableResourceName(ResourceName.FilePickerSelectFile, AutomationIds.AddAttachment_File));
            }

            if (additionalOptions != null)
            {
                foreach (var option in additionalOptions)
                {
                    pickerOptions.Add(option.Key);
                }
            }

            return pickerOptions;
        }

        /// <summary>
        /// Dispatches on the option's ResourceName; anything not matching the three built-in cases
        /// is treated as an extra entry.
        /// </summary>
        async Task<FileResult> PickAttachment(AutomatableResourceName option)
        {
            FileResult result = null;
            // Any exception from a picker or permission prompt is swallowed, and result is
            // returned as it stood, which is null unless it had been assigned before the throw.
            try
            {
                switch (option.ResourceName)
                {
                    case ResourceName.FilePickerTakePhoto:
                        // Camera and storage permissions are requested first; if any is refused,
                        // no capture is attempted.
                        if (await CheckPermissions())
                        {
                            result = await ServiceContainer.Resolve<IMediaPicker>().CapturePhotoAsync(null);
                        }
                        else
                            return null;
                        break;
                    case ResourceName.FilePickerSelectPhoto:
                        result = await MediaPicker.PickPhotoAsync();
                        break;
                    case ResourceName.FilePickerSelectFile:
                        // The allowed types are given per platform: MIME types on Android, uniform
                        // type identifiers on iOS.
                        result = await FilePicker.PickAsync(
                        new PickOptions
                        {
                            FileTypes = new FilePickerFileType(
                        new Dictionary<DevicePlatform, IEnumerable<string>>
                        {
                        { DevicePlatform.Android, MimeTypeHelper.AllowedMimeTypes },
                        { DevicePlatform.iOS, MimeTypeHelper.AllowedDeclaredUniformTypes },
                        })
                        });

                        // The extension is still checked after picking, and a blocked file is
                        // discarded with an alert queued onto the main thread.
                        if (result != null && IsFileExtensionBlocked(result.FileName))
                        {
                            Device.BeginInvokeOnMainThread(() =>
                                AlrivanServices.DialogPresenter.Show(null, ResourceName.MobileAttachments_Error_FileTypeNotAllowed.ToLocalized(), null));
                            return null;
                        }

                        break;
                    default:
                        // The key is the same instance taken from additionalOptions, so the lookup
                        // finds it; the action runs and null is returned, so no file flows back.
                        if (addtionalOptionsMap != null)
                        {
                            Action selectedOption;
                            if (addtionalOptionsMap.TryGetValue(option, out selectedOption) && selectedOption != null)
                                selectedOption();
                        }

                        return null;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// The camera prompt comes first; storage prompts are only reached once the camera is
        /// granted.
        /// </summary>
        async Task<bool> CheckPermissions()
        {
            PermissionStatus cameraResult = await Permissions.RequestAsync<Permissions.Camera>();
            if (cameraResult != PermissionStatus.Granted)
                return false;

            return await CheckLegacyPermissions();
        }

        /// <summary>
        /// iOS always asks for storage read and write. Android asks for read at major version 12 or
        /// below and write at 10 or below, so Android 11 asks only for read and Android 13 asks for
        /// neither and returns true. Other platforms return true without prompting.
        /// </summary>
        public static async Task<bool> CheckLegacyPermissions()
        {
            if (Device.RuntimePlatform == Device.iOS || (Device.RuntimePlatform == Device.Android && DeviceInfo.Version.Major <= 12))
            {
                var result = await Permissions.RequestAsync<Permissions.StorageRead>();
                if (result != PermissionStatus.Granted)
                    return false;
            }

            if (Device.RuntimePlatform == Device.iOS || (Device.RuntimePlatform == Device.Android && DeviceInfo.Version.Major <= 10))
            {
                var result = await Permissions.RequestAsync<Permissions.StorageWrite>();
                if (result != PermissionStatus.Granted)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Resolved on every access; the ?. at call sites skips the handler when none is
        /// registered.
        /// </summary>
        static IFileAttachmentHandler FileAttachmentHandler => ServiceContainer.Resolve<IFileAttachmentHandler>();

        /// <summary>
        /// Shows a toast instead of the file when caching fails; a storage permission refusal
        /// returns silently.
        /// </summary>
        public static async Task DisplayFileAttachment(FileAttachmentViewModel viewModel)
        {
            if (!await CheckLegacyPermissions())
                return;

            if (await CacheFileWithProgressDialog(viewModel))
                FileAttachmentHandler?.DisplayFileAttachment(viewModel);
            else
                AlrivanServices.ToastProvider.ShowToast(ResourceName.MobileAttachments_FileUnavailable.ToLocalized(), CustomToastDuration.Short);
        }

        /// <summary>
        /// The delegate runs synchronously inside ExecuteWithRetry, whose bool result is returned.
        /// A name already in CachedFileName skips both caching and download, but ProcessCachedFile
        /// still runs.
        /// </summary>
        public static async Task<bool> CacheFileWithProgressDialog(FileAttachmentViewModel viewModel)
        {
            return await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
            {
                if (string.IsNullOrEmpty(viewModel.CachedFileName))
                {
                    if (viewModel.UseRawBytes)
                    {
                        viewModel.CachedFileName = AlrivanServices.FileCache.Cache(viewModel.RawBytes, viewModel.FileName);
                    }
                    else
                    {
                        // Each download creates its own client and disposes it afterwards.
                        // Overlapping calls do not share it. The timeout is 180000 ms, which is 3 minutes.
                        var client = new HttpClient
                        {
                            Timeout = TimeSpan.FromMilliseconds(Constants.FileAttachmentTimeout)
                        };
                        try
                        {
                            // If no URL can be loaded, nothing is downloaded and CachedFileName
                            // stays empty, so ProcessCachedFile is skipped.
                            if (!viewModel.LoadAlrivanFileUrl())
                                return;

                            // The download blocks inside the delegate because the delegate is not
                            // async.
                            var data = client.GetByteArrayAsync(viewModel.Url).GetAwaiter().GetResult();
                            viewModel.CachedFileName = AlrivanServices.FileCache.Cache(data, viewModel.FileName);
                        }
                        catch (TaskCanceledException)
                        {
                            // HttpClient reports a timeout as TaskCanceledException; returning
                            // leaves CachedFileName empty, while other exceptions leave the
                            // delegate.
                            return;
                        }
                        finally
                        {
                            // The local client is disposed and nulled once the download ends.
                            client.Dispose();
                            client = null;
                        }
                    }
                }

                // Runs for raw bytes, fresh downloads and previously cached files alike.
                if (!string.IsNullOrEmpty(viewModel.CachedFileName))
                    FileAttachmentHandler?.ProcessCachedFile(viewModel);
            });
        }

        /// <summary>
        /// Parses a html for all image tags and ensures that all files referenced are present in the list of currently attached files
        /// i.e. this is an inline image that has a local reference that still has a file attached, or it has a file key to an inline file associated with the record
        /// </summary>
        /// <param name="tempFileAttachments"></param>
        /// <param name="html"></param>
        /// <returns>updated html with images that reference missing files removed</returns>
        public  static string SyncTempFileAttachments(IEnumerable<TempFileAttachment> tempFileAttachments, string html)
        {
            // Null, empty or whitespace input is returned as given.
            if (string.IsNullOrWhiteSpace(html))
                return html;

            var doc = new HtmlDocument();
            doc.LoadHtml(html);

            // Taking a snapshot first lets nodes be removed inside the loop without altering the
            // sequence being walked.
            var imgNodes = doc.DocumentNode.Descendants("img").ToList();
            bool shouldUpdateHtml = false;
            foreach (var node in imgNodes)
            {
                // A missing attribute defaults to "False", and a value that is not a boolean fails
                // TryParse, so both leave the image untouched.
                if (bool.TryParse(node.GetAttributeValue("inline-image", false.ToString()), out var isInline) && isInline)
                {
                    string localFileGuid = node.GetAttributeValue("local-file-guid", null);
                    string fileKey = node.GetAttributeValue("filekey", null);

                    // With a null attachment list, every inline image carrying a guid is removed;
                    // continue skips the filekey test on a node already removed.
                    if (!string.IsNullOrEmpty(localFileGuid) && (tempFileAttachments == null || !tempFileAttachments.Any(x => x.LocalFileGuid.ToString() == localFileGuid)))
                    {
                        shouldUpdateHtml = true;
                        node.Remove();
                        continue;
                    }

                    if (!string.IsNullOrEmpty(fileKey) && (tempFileAttachments == null || !tempFileAttachments.Any(x => x.UploadedUrlKey == fileKey)))
                    {
                        shouldUpdateHtml = true;
                        node.Remove();
                    }
                }
            }

            // The document is re-serialized only after a removal, so unchanged input comes back as
            // the original string.
            if (shouldUpdateHtml)
            {
                using (var writer = new StringWriter())
                {
                    doc.Save(writer);
                    html = writer.ToString();
                }
            }

            return html;
        }

        public static string SyncFileAttachments(List<FileAttachment> fileAttachments, string htmlBody)
        {
            // With no attachments there is nothing to map references to, so the body is returned
            // unchanged.
            if (string.IsNullOrWhiteSpace(htmlBody) || (fileAttachments == null || !fileAttachments.Any()))
                return htmlBody;

            var doc = new HtmlDocument();
            doc.LoadHtml(htmlBody);

            bool shouldUpdateHtml = false;
            foreach (var node in doc.DocumentNode.Descendants("img"))
            {
                // Set for every img, so the body is re-serialized whenever it holds any image,
                // inline or not.
                shouldUpdateHtml = true;

                if (bool.TryParse(node.GetAttributeValue("inline-image", false.ToString()), out var isInline) && isInline)
                {
                    string localFileGuid = node.GetAttributeValue("local-file-guid", null);
                    string fileKey = node.GetAttributeValue("filekey", null);

                    FileAttachment fileAttachment;

                    // Only a matching attachment updates filekey and src; an unmatched guid keeps
                    // its existing src and filekey.
                    if (!string.IsNullOrEmpty(localFileGuid) && fileAttachments.TryGetFirstItem(x => x.LocalFileGuid?.ToString() == localFileGuid, out fileAttachment))
                    {
                        node.SetAttributeValue("filekey", fileAttachment.S3_URL.KEY);
                        node.SetAttributeValue("src", fileAttachment.S3_URL.PRESIGNED_URL);
                    }

                    // The local guid is stripped whether or not a match was found; ToList copies
                    // the attributes before removal.
                    node.GetAttributes("local-file-guid").ToList().ForEach(x => x?.Remove());
                    var src = node.GetAttributeValue("src", string.Empty);
                    // HtmlAgilityPack keeps entities such as &amp; in attribute values. Decoding
                    // them keeps query strings in presigned URLs intact.
                    node.SetAttributeValue("src", HttpUtility.HtmlDecode(src));
                }
            }

            if (shouldUpdateHtml)
            {
                using (var writer = new StringWriter())
                {
                    doc.Save(writer);
                    htmlBody = writer.ToString();
                }
            }

            return htmlBody;
        }

        /// <summary>
        /// Path.GetExtension keeps the leading dot, so "report.exe" is looked up as ".exe", and a
        /// name with no extension as an empty string.
        /// </summary>
        public static bool IsFileExtensionBlocked(string fileName)
        {

            var extension = Path.GetExtension(fileName);
            return MimeTypeHelper.BlockedFileExtensions.Contains(extension);
        }

    }
}
