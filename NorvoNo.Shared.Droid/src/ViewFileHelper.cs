/*
 * Saves byte content to a file in the external cache's attachments folder and opens it in another
 * app through a FileProvider content URI. View builds and checks the path, cleans the folder,
 * writes the bytes, then dispatches. With no fixed intent action, a picker lets the user choose
 * between viewing and sharing; otherwise the configured action is used directly. Colons are
 * removed from file names, and a name that resolves outside the folder throws
 * UnauthorizedAccessException.
 */
using System;
using System.Threading.Tasks;
using System.IO;
using Android.Net;
using Java.IO;
using Android.Runtime;
using Android.Content;
using Android.OS;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using System.Collections.Generic;

namespace NorvoNo.Shared.Droid
{
    public class ViewFileHelper
    {
        private FragmentActivity context;
        /// <summary>
        /// Null means the user picks the action; otherwise it is used as the intent action for
        /// every file.
        /// </summary>
        private string intentAction;

        public ViewFileHelper(FragmentActivity context, string intentAction)
        {
            this.context = context;
            this.intentAction = intentAction;
        }

        public async Task View(byte[] content, string name, string contentType)
        {
            var filePath = CreateAttachmentTempFile(name);
            // The path is checked first, then the folder is cleaned, and only then is the new file
            // written, so the new file is created after the cleanup.
            CleanupAttachments(filePath);

            await WriteFile(content, filePath);

            ViewFile(filePath, contentType);
        }

        private async Task WriteFile(byte[] content, string fileName)
        {
            // FileMode.Create overwrites an existing file of the same name.
            var stream = new FileStream(fileName, FileMode.Create);
            await stream.WriteAsync(content, 0, content.Length);
            await stream.FlushAsync();
            stream.Close();
        }

        public void ViewFile(string filePath, string contentType)
        {
            if (intentAction == null)
            {
                var titleResourceName = contentType.IsContentAudioRecording() ? ResourceName.Notes_AudioRecordingAttachment 
                                                                              : ResourceName.CommonUnknownFileName;
                // Keys are intent actions, passed back as the chosen action; values are the labels
                // shown in the picker.
                var options = new Dictionary<string, string> 
                {
                    { Intent.ActionView, titleResourceName.ToLocalized() },
                    { Intent.ActionSend, context.GetString(Resource.String.FileShare) }
                };
                var configuration = new PickerDialogConfig<string, string>
                {
                    Title = System.IO.Path.GetFileName(filePath),
                    Options = options,
                    OnOptionSelected = (selectedOption) => ViewFileWithAction(filePath, contentType, selectedOption.Key)
                };
                context.ShowPickerDialog(configuration);
            }
            else 
            {
                ViewFileWithAction(filePath, contentType, intentAction);
            }                      
        }

        public void ViewFileWithAction(string filePath, string contentType, string action)
        {
            var intent = new Intent(action);
            // Another app reads the file through the app's FileProvider, which serves the
            // attachments folder of the external cache.
            var uri = FileProvider.GetUriForFile(context, AndroidStandardAppExtensions.ToFileProviderIdentifier(AlrivanServices.PlatformResolver.StandardApp), new Java.IO.File(filePath));
            // View passes the URI as intent data together with the MIME type; any other action,
            // such as Send, sets only the type and passes the URI in the ExtraStream extra.
            if (action == Intent.ActionView)
            {
                intent.SetDataAndType(uri, contentType);
            }
            else
            {
                intent.SetType(contentType);
                intent.PutExtra(Intent.ExtraStream, uri);
            }
            // NewTask is set so the intent can also start when the context is not an activity
            // task; the read grant lets the receiving app open the content URI.
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);
            context.StartActivity(intent);
        }

        private string CreateAttachmentTempFile(string name)
        {
            var path = System.IO.Path.Combine(context.ExternalCacheDir.AbsolutePath, "attachments");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            //replace ':' with empty char because In Java, there are in LImited set of Support characters
            name = name.Replace(":", "");
            // The trailing separator stops a sibling folder such as attachments2 from passing the
            // prefix check. Example: with the folder /cache/attachments, a name of ../x resolves
            // to /cache/x, fails the check and throws.
            var basePath = System.IO.Path.GetFullPath(path).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            var filePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(path, name));
            if (!filePath.StartsWith(basePath, StringComparison.Ordinal))
            {
                throw new UnauthorizedAccessException("Attachment file name points outside the attachments folder.");
            }
            return filePath;
        }

        private void CleanupAttachments(string filePath)
        {
            var directory = System.IO.Path.GetDirectoryName(filePath);
            DroidExtensions.CleanupFolder(directory);
        }
    }
}
