/*
 * Supplies Android image resources for the app's record types. Thirteen properties each return a
 * drawable id that is wrapped lazily, and two methods build SVG-based resources. FromIconName
 * reads the bundled icon font SVG from the app assets on its first call and parses it into a
 * name-to-SVG map kept in a field. Later calls look icons up in that map. FromFullObjectType tries
 * the type's built-in image first, then falls back to FromIconName with the icon named in the
 * type's object permissions.
 */
using System;
using NorvoNo.Presentation;
using Android.App;
using System.IO;
using System.Collections.Generic;

namespace NorvoNo.Shared.Droid
{
	/// <summary>
	/// Each instance holds its own Lazy fields and icon map, so the asset is read once per
	/// instance, not once per process.
	/// </summary>
	public class AndroidAlrivanImageProvider : IAlrivanImageProvider
	{
		#region Properties
		public IImageResourceId ReferencedEntity_Lead {
			get { return lazyReferencedEntity_Lead.Value; }
		}

		public IImageResourceId ReferencedEntity_Contact {
			get { return lazyReferencedEntity_Contact.Value; }
		}

		public IImageResourceId ReferencedEntity_Organisation {
			get { return lazyReferencedEntity_Organisation.Value; }
		}

		public IImageResourceId ReferencedEntity_Opportunity {
			get { return lazyReferencedEntity_Opportunity.Value; }
		}

		public IImageResourceId ReferencedEntity_Project {
			get { return lazyReferencedEntity_Project.Value; }
		}

		public IImageResourceId ReferencedEntity_Task {
			get { return lazyReferencedEntity_Task.Value; }
		}

		/// <summary>
		/// Pairs with ReferencedEntity_Task: this one gives the unchecked box drawable and that one
		/// the checked box, so callers choose by completion state.
		/// </summary>
		public IImageResourceId ReferencedEntity_Task_Incompleted {
			get { return lazyReferencedEntity_Task_Incompleted.Value; }
		}

		public IImageResourceId ReferencedEntity_Note {
			get { return lazyReferencedEntity_Note.Value; }
		}

		public IImageResourceId ReferencedEntity_FileAttachment {
			get { return lazyReferencedEntity_FileAttachment.Value; }
		}

		public IImageResourceId ReferencedEntity_Comment {
			get { return lazyReferencedEntity_Comment.Value; }
		}

		public IImageResourceId ReferencedEntity_Email {
			get { return lazyReferencedEntity_Email.Value; }
		}

		public IImageResourceId ReferencedEntity_Event {
			get { return lazyReferencedEntity_Event.Value; }
		}

		public IImageResourceId ReferencedEntity_User {
			get { return lazyReferencedEntity_User.Value; }
		}
		#endregion

		#region Image providing
		public IImageResourceId FromSvgXml (string svgName, string svgXml, System.Drawing.SizeF? renderSize = null, bool retainAspectRatio = false, System.Drawing.SizeF? padding = null)
		{
			// No lookup happens here. svgXml is passed through as given, even when null or empty,
			// and the options go unchanged to SvgImageResourceId.
			return new SvgImageResourceId (svgName, svgXml, renderSize, retainAspectRatio, padding);
		}

		/// <summary>
		/// The icon font file is parsed once and cached; an unknown icon name gives a resource with
		/// null SVG data.
		/// </summary>
		public IImageResourceId FromIconName(string iconName, System.Drawing.SizeF? renderSize = null, bool retainAspectRatio = false, System.Drawing.SizeF? padding = null)
		{		
			// The null test limits the asset read and parse to the first call. Later calls reuse
			// the map.
			if (iconsToSvgData == null) {
				string svgContent = null;
				// The whole file is read into memory. If Open throws for a missing asset, the
				// field stays null and the next call tries again.
				using (StreamReader streamReader = new StreamReader(Application.Context.Assets.Open("materialdesignicons-webfont.svg"))) {
					svgContent = streamReader.ReadToEnd();
				}
				// A null parse result is cached as an empty dictionary so the file is not read
				// again.
				iconsToSvgData = SvgLoader.BuildIconsDictionary(svgContent) ?? new Dictionary<string, string>();
			}
			string svgXml;
			// TryGetValue leaves svgXml null for an unknown name instead of throwing. A null
			// iconName, though, makes it throw ArgumentNullException.
			iconsToSvgData.TryGetValue(iconName, out svgXml);
			return new SvgImageResourceId(iconName, svgXml, renderSize, retainAspectRatio, padding);
		}

		/// <summary>
		/// Built-in record types use their fixed drawable; other types use the icon from object
		/// permissions with default size and padding.
		/// </summary>
		public IImageResourceId FromFullObjectType(FullObjectType fullObjectType, System.Drawing.SizeF? renderSize = null, bool retainAspectRatio = false, System.Drawing.SizeF? padding = null)
		{
			// A non-null result means the type has a built-in image, and it is returned without
			// consulting permissions.
			var referenceEntityType = fullObjectType.ToReferenceEntityImageResourceId();
			if (referenceEntityType == null)
			{
				var objectPermissions = NorvoNo.SAL.Managers.PermissionsManager.GetObjectPermissions(fullObjectType.ObjectName);
				// The ?. makes a missing permissions entry behave like an absent icon name, so the
				// method falls through to return null.
				var objectIconName = objectPermissions?.OBJECT_ICON;
				if (!string.IsNullOrEmpty(objectIconName))
				{
					// Caller values win, and only null arguments take the object icon constants.
					// For example, renderSize (24, 24) with padding null keeps 24×24 and uses
					// ObjectIconPadding converted to float.
					return FromIconName(objectIconName, 
										renderSize ?? new System.Drawing.SizeF((float)Constants.ObjectIconSize.Width, (float)Constants.ObjectIconSize.Height), 
										retainAspectRatio, 
										padding ?? new System.Drawing.SizeF((float)Constants.ObjectIconPadding.Width, (float)Constants.ObjectIconPadding.Height));
				}
			}
			// Null when the type has no built-in image and no icon name.
			return referenceEntityType;
		}
		#endregion

		#region Fields
		/// <summary>
		/// Each drawable id is wrapped once, on first access, in thread-safe mode.
		/// </summary>
		Lazy<ImageResourceId> lazyReferencedEntity_Lead = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.leads_blue), true);
		Lazy<ImageResourceId> lazyReferencedEntity_Contact = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.ic_contacts_blue), true);
		Lazy<ImageResourceId> lazyReferencedEntity_Organisation = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.ic_org_blue), true);
		Lazy<ImageResourceId> lazyReferencedEntity_Opportunity = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.ic_opps_blue), true);
		Lazy<ImageResourceId> lazyReferencedEntity_Project = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.ic_proj_blue), true);
		/// <summary>
		/// Task images are the checkbox drawables: checked here and unchecked in the next field.
		/// </summary>
		Lazy<ImageResourceId> lazyReferencedEntity_Task = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.btn_check_on_holo_light), true);
		Lazy<ImageResourceId> lazyReferencedEntity_Task_Incompleted = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.btn_check_off_holo_light), true);
		Lazy<ImageResourceId> lazyReferencedEntity_Note = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.notes), true);
		Lazy<ImageResourceId> lazyReferencedEntity_FileAttachment = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.files), true);
		Lazy<ImageResourceId> lazyReferencedEntity_Comment = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.ic_blue_chat), true);
		Lazy<ImageResourceId> lazyReferencedEntity_Email = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.ic_emails_blue), true);
		Lazy<ImageResourceId> lazyReferencedEntity_Event = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.ic_action_event_note), true);
		/// <summary>
		/// Users share the contact icon.
		/// </summary>
		Lazy<ImageResourceId> lazyReferencedEntity_User = new Lazy<ImageResourceId> (() => new ImageResourceId (Resource.Drawable.ic_contacts_blue), true);
		/// <summary>
		/// Null until the first read in FromIconName completes. After that it is never null, even
		/// when the parse yields nothing, so lookups only miss.
		/// </summary>
		Dictionary<string, string> iconsToSvgData; //Needs to be cached on first creation
		#endregion
	}
}
