/*
 * Represents one notification row in a list, decoding the stored Payload into a PushNotification
 * only when a display property first needs it. Content prefers styled text, then styled details,
 * then plain text styled with the default notification style. SubjectType and Icon are derived
 * from SubjectTypeText on first read and cached. IsRead raises a property change so bound views
 * update.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Notifications;
using NorvoNo.Presentation;
using NorvoNo.Reference;

namespace NorvoNo.ViewModels
{
	[SourceTable(typeof(BL.Notification))]
	public class NotificationListHeaderViewModel : BaseViewModel, IBusinessEntity, INotifyPropertyChanged
	{
		private bool isRead = false;
		private ObjectType? subjectType;
		private ImageSource icon = null;
		private PushNotification notification;
		private string subjectTypeText;

		public event PropertyChangedEventHandler PropertyChanged;

		public int PresenterId { get; set; }

		public DateTime DateCreatedUtc { get; set; }

		public string Payload { get; set; }

		public long? SubjectId { get; set; }

		public string SubjectTypeText
		{
			get => subjectTypeText;
			set
			{
				subjectTypeText = value;

				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("icon"));
			}
		}

		public bool IsRead
		{
			get => isRead;
			set
			{
				isRead = value;

				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsRead)));
			}
		}

		public ObjectType? SubjectType
		{
			get
			{
				// A parsed value is cached; while the text is empty nothing is cached and the
				// parse is retried on the next read.
				if (!subjectType.HasValue && !string.IsNullOrEmpty(SubjectTypeText))
				{
					subjectType = SubjectTypeText.ToObjectType();
				}

				return subjectType;
			}
		}

		public StyledText Content
		{
			get
			{
				if (Notification.StyledText != null)
				{
					return Notification.StyledText;
				}

				if (Notification.StyledDetailsText != null)
				{
					return Notification.StyledDetailsText;
				}

				return Notification.Text.ToStyled(TextStyle.NotificationDefault);
			}
		}

		public StyledText Details
		{
			get => Notification.StyledDetailsText;
		}

		public string Date
		{
			get => DateCreatedUtc.ToLocalTime().FormatDateOrTodayTime();
		}

		public ImageSource Icon
		{
			// Starts from the default tinted icon and swaps in the object-type icon when
			// SubjectTypeText names a known type. The result is cached, so later SubjectTypeText
			// changes no longer affect it.
			get
			{
				if (icon == null)
				{
					icon = TintedImageSource.FromFile("in", PresentationTheme.CustomAppTheme.AccentColor);

					if (!string.IsNullOrEmpty(SubjectTypeText))
					{
						var fullType = new FullObjectType(SubjectTypeText);
						if (fullType.ObjectType != ObjectType.NotAvailable)
						{
							icon = fullType.ToIconImageSource(PresentationTheme.CustomAppTheme.TextColorSecondary);
						}
					}
				}

				return icon;
			}
		}

		public long NotificationId
		{
			get => Notification.NotificationId;
		}

		public bool IsExpanded { get; set; }

		/// <summary>
		/// Decoded once from Payload and PresenterId, which must be set before first access; a null
		/// result falls back to an empty PushNotification.
		/// </summary>
		private PushNotification Notification
		{
			get
			{
				if (notification == null)
				{
					notification = ScheduledNotification.GetPayload(Payload, PresenterId) ?? new PushNotification();
				}

				return notification;
			}
		}

		#region DEPRECATED

		/// <summary>
		/// Returns SubjectId or 0; assignments are ignored.
		/// </summary>
		public long ID
		{
			get
			{
				return SubjectId.GetValueOrDefault();
			}

			set
			{
			}
		}

		#endregion
	}
}
