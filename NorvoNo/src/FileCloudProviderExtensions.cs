/*
 * Maps each FileCloudProvider value to the reference type, tinted icon, delete call and delete
 * permission used for attachments from that source. GoogleDrive and GoogleDoc share a branch in
 * most mappings, either through IsGoogleDoc or through shared case labels, while Local gets its
 * own branch. IsDeletable gates on PermissionsManager flags. DeleteFileAttachment picks the
 * Glider.API call and entity type per provider and uses the API key from the current user
 * settings.
 */
using System;
using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo{
	public static class FileCloudProviderExtensions{

		/// <summary>
		/// Local maps to Note and both Google providers map to the Google Drive attachment type.
		/// Every other provider, including values not listed, maps to File.
		/// </summary>
		public static Reference.ObjectType ToObjectType(this FileCloudProvider provider){
			switch(provider){
				case FileCloudProvider.Local:
					return Reference.ObjectType.Note;

				case FileCloudProvider.GoogleDrive:
				case FileCloudProvider.GoogleDoc:
					return Reference.ObjectType.GoogleDriveFileAttachment;

				default:
					return Reference.ObjectType.File;
			}
		}


		/// <summary>
		/// Selects the Local icon below: "files" on Android and "file.png" on other platforms.
		/// </summary>
		static bool IsAndroid => Device.RuntimePlatform == "Android";
		/// <summary>
		/// Providers without a case throw instead of falling back to a default icon, so a new
		/// FileCloudProvider value needs a case here.
		/// </summary>
		public static ImageSource ToImageSource(this FileCloudProvider provider, Color tint){
			switch(provider){
				case FileCloudProvider.Box:
					return TintedImageSource.FromFile("box.png", tint);
				case FileCloudProvider.DropBox:
					return TintedImageSource.FromFile("dropbox.png", tint);
				case FileCloudProvider.OneDrive:
					return TintedImageSource.FromFile("onedrive.png", tint);
				case FileCloudProvider.GoogleDoc:
				case FileCloudProvider.GoogleDrive:
					return TintedImageSource.FromFile("googledrive.png", tint);
				case FileCloudProvider.PandaDoc:
					return TintedImageSource.FromFile("pandadoc.png", tint);
				case FileCloudProvider.Local:
					return TintedImageSource.FromFile(IsAndroid ? "files" : "file.png", tint);
				default:
					throw new NotImplementedException($"Unknown file provider {provider}");

			}
		}

		/// <summary>
		/// For Local files, a present quoteDocumentId switches the call to deleting the
		/// QuotationDocument record with that id, and fileId is not used. Otherwise the attachment
		/// with fileId is deleted as the local, Google Drive or cloud attachment type.
		/// </summary>
		public static void DeleteFileAttachment(this FileCloudProvider fileCloudProvider, Int64 fileId, Int64? quoteDocumentId){

			var account = AlrivanServices.UserSettings;

			if(fileCloudProvider == FileCloudProvider.Local){
				if(quoteDocumentId.HasValue){

					Glider.API.DeleteRecord(account.ApiKey, typeof(NorvoNo.BL.Entity), quoteDocumentId.Value, "QuotationDocument");
				}else{
					Glider.API.DeleteFileAttachment<NorvoNo.BL.FileAttachment>(account.ApiKey, fileId);
				}
			}else if(IsGoogleDoc(fileCloudProvider)){
				Glider.API.DeleteFileAttachment<NorvoNo.BL.GoogleDriveFileAttachment>(account.ApiKey, fileId);
			}else{
				Glider.API.DeleteFileAttachment<NorvoNo.BL.CloudFileAttachment>(account.ApiKey, fileId);
			}
		}

		/// <summary>
		/// Local and the Google providers first check their own permission. If that check fails,
		/// Local and GoogleDrive return false, while every other provider, GoogleDoc included,
		/// falls to the cloud-hosted-file permission.
		/// </summary>
		public static bool IsDeletable(this FileCloudProvider Provider){
			if(Provider == FileCloudProvider.Local && SAL.Managers.PermissionsManager.CanDeleteFileAttachments){
				return true;
			} else if(IsGoogleDoc(Provider) && SAL.Managers.PermissionsManager.CanDeleteGoogleDocs){
				return true;
			} else{
				switch(Provider){
					case FileCloudProvider.Local:
					case FileCloudProvider.GoogleDrive:
						return false;
					default:
						return SAL.Managers.PermissionsManager.CanDeleteCloudHostedFile;
				}
			}
		}

		static bool IsGoogleDoc(FileCloudProvider provider){
			return provider == FileCloudProvider.GoogleDrive || provider == FileCloudProvider.GoogleDoc;
		}

    }
}
