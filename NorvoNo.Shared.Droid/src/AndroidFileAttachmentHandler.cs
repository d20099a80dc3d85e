/*
 * Handles file attachments on Android. It saves a cached document into the public Downloads
 * folder, and it hands a prepared copy to other apps to view or share. ProcessCachedFile copies
 * the cache file into the app's external "attachments" directory and stores the new path in
 * ExternalCachePath. DisplayFileAttachment and ShareFileAttachment need that path before they
 * expose the file through a FileProvider URI. Downloading reads the bytes from the file cache and
 * chooses a MediaStore write or a direct file write by OS version.
 */
using System;
using System.IO;
using Android.Content;
using Android.OS;
using Android.Provider;
using AndroidX.Core.Content;
using NorvoNo.ViewModels;
using Xamarin.Essentials;
using Exception = System.Exception;

namespace NorvoNo.Shared.Droid
{
	public class AndroidFileAttachmentHandler : IFileAttachmentHandler
	{
		public AndroidFileAttachmentHandler()
		{
		}

		public void DownloadFileAttachment(FileAttachmentViewModel viewModel)
		{
			// Only attachments whose provider is Document are downloaded. Nothing happens when the
			// cache returns null or the file name is empty.
			if (viewModel.Provider == FileCloudProvider.Document)
			{

				byte[] contentBytes = AlrivanServices.FileCache.ReadAll(viewModel.CachedFileName);
				if (contentBytes != null && !string.IsNullOrEmpty(viewModel.FileName))
				{
					// Starting with Android 10 we need to use MediaStore to store the file.
					if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
					{
						CopyFile(viewModel, contentBytes);
					}
					else
					{
						CopyFilePreQ(viewModel, contentBytes);
					}

					Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
					{
						AlrivanServices.ToastProvider.ShowToast(ResourceName.CommonDownloadedToDeviceMessage.ToLocalized());
					});
				}
			}
		}

		/// <summary>
		/// Creates a Downloads entry with the attachment's display name and MIME type, then streams
		/// the bytes into the URI that comes back. If the URI is null, no entry was created and the
		/// bytes are not written.
		/// </summary>
		private void CopyFile(FileAttachmentViewModel viewModel, byte[] rawBytes)
		{
			ContentValues contentValues = new ContentValues();
			contentValues.Put(MediaStore.IMediaColumns.DisplayName, viewModel.FileName);
			contentValues.Put(MediaStore.IMediaColumns.MimeType, viewModel.ContentType);
			contentValues.Put(MediaStore.IMediaColumns.DateAdded, DateTime.Now.ToLocalTime().Ticks);
			// Download folder is in shared storage
			global::Android.Net.Uri destinationUri = Platform.CurrentActivity.ContentResolver.Insert(MediaStore.Downloads.ExternalContentUri, contentValues);
			if (destinationUri != null)
			{
				//write the bytes to the file created on the device
				using (Stream outputStream = Platform.CurrentActivity.ContentResolver.OpenOutputStream(destinationUri))
				{
					new MemoryStream(rawBytes).CopyTo(outputStream);
				}
			}
		}

		/// <summary>
		/// Path.GetFileName drops any directory part, and "." and ".." are rejected, so
		/// "docs/report.pdf" is written as Downloads/report.pdf. A file already there with that
		/// name is overwritten.
		/// </summary>
		private void CopyFilePreQ(FileAttachmentViewModel viewModel, byte[] rawBytes)
		{
			string outputPath = global::Android.OS.Environment.GetExternalStoragePublicDirectory(global::Android.OS.Environment.DirectoryDownloads)?.Path;
			string fileName = Path.GetFileName(viewModel.FileName);
			if (!string.IsNullOrEmpty(outputPath) && !string.IsNullOrEmpty(fileName) && fileName != "." && fileName != "..")
			{
				outputPath = Path.Combine(outputPath, fileName);
				File.WriteAllBytes(outputPath, rawBytes);
			}
		}

		/// <summary>
		/// Offers the prepared copy to any app that accepts ACTION_SEND for the attachment's MIME
		/// type, and grants it read access to the URI.
		/// </summary>
		public void ShareFileAttachment(FileAttachmentViewModel viewModel)
		{
			if (!string.IsNullOrEmpty(viewModel.ExternalCachePath) && !string.IsNullOrEmpty(viewModel.ContentType))
			{
				Intent viewIntent = new Intent(Intent.ActionSend);
				Android.Net.Uri documentUri = GetFileProviderUri(viewModel.ExternalCachePath);
				viewIntent.SetType(viewModel.ContentType);
				viewIntent.PutExtra(Intent.ExtraStream, documentUri);
				viewIntent.AddFlags(ActivityFlags.GrantReadUriPermission);

				try
				{
					Platform.CurrentActivity.StartActivity(viewIntent);
				}
				catch (ActivityNotFoundException)
				{
					// When no app can take the intent, the external copy is deleted, so
					// ProcessCachedFile has to run again before a retry.
					AlrivanServices.ToastProvider.ShowToast(ResourceName.CommonErrorCannotReadDocument.ToLocalized(), CustomToastDuration.Short);
					File.Delete(viewModel.ExternalCachePath);
				}
			}
		}

		public void DisplayFileAttachment(FileAttachmentViewModel viewModel)
		{
			// A cached Document with a prepared copy opens in a viewer app. Otherwise, including a
			// Document that has no copy yet, a non-empty Url is opened. With neither, nothing
			// happens.
			if (viewModel.Provider == FileCloudProvider.Document && !string.IsNullOrEmpty(viewModel.CachedFileName) && !string.IsNullOrEmpty(viewModel.ExternalCachePath))
			{
				Intent viewIntent = new Intent(Intent.ActionView);
				Android.Net.Uri documentUri = GetFileProviderUri(viewModel.ExternalCachePath);
				viewIntent.SetDataAndType(documentUri, viewModel.ContentType);
				viewIntent.AddFlags(ActivityFlags.GrantReadUriPermission);

				try
				{
					Platform.CurrentActivity.StartActivity(viewIntent);
				}
				catch (ActivityNotFoundException)
				{
					AlrivanServices.ToastProvider.ShowToast(ResourceName.CommonErrorCannotReadDocument.ToLocalized(),CustomToastDuration.Short);
					File.Delete(viewModel.ExternalCachePath);
				}
			}
			else if (!string.IsNullOrEmpty(viewModel.Url))
			{
				Platform.CurrentActivity.StartUriActivity(viewModel.Url, Intent.ActionView, ResourceName.CommonError);
			}
		}

		/// <summary>
		/// Does nothing without a CachedFileName. Otherwise it replaces any earlier copy in the
		/// "attachments" directory.
		/// </summary>
		public void ProcessCachedFile(FileAttachmentViewModel viewModel)
		{
			if (!string.IsNullOrEmpty(viewModel.CachedFileName)) 
			{
				string storagePath = Platform.CurrentActivity.GetExternalFilesDir("attachments").ToString();
				if (!Directory.Exists(storagePath))
				{
					Directory.CreateDirectory(storagePath);
				}

				string newPath = Path.Combine(storagePath, SanitizeFileName(viewModel.FileName));
				if (File.Exists(newPath))
				{
					File.Delete(newPath);
				}

				File.Copy(viewModel.CachedFileName.Substring("file:///".Length), newPath);
				viewModel.ExternalCachePath = newPath;
			}
		}

		private string SanitizeFileName(string fileName)
		{
			// Keeps only the last path segment and removes colons, so "notes/a:b.txt" becomes
			// "ab.txt".
			return Path.GetFileName(fileName).Replace(":", string.Empty);
		}

		Android.Net.Uri GetFileProviderUri(string filePath)
		{
			// The authority must match a FileProvider declared for the current standard app. The
			// file must also lie under one of that provider's configured paths, or GetUriForFile
			// throws.
			return FileProvider.GetUriForFile(Xamarin.Essentials.Platform.AppContext, AndroidStandardAppExtensions.ToFileProviderIdentifier(AlrivanServices.PlatformResolver.StandardApp), new Java.IO.File(filePath));
		}


	}
}
