/*
 * Shows a wrapping row of round avatars for the users in a bound list, leaving out the signed-in
 * user. The list arrives as the BindingContext, and children are rebuilt only when the sequence of
 * user IDs differs from the last list shown. Users with an image URL get a clipped image whose
 * source is cached per user ID across rebuilds. The rest get a coloured initial. Tapping an avatar
 * opens that user's contact details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using CSharpForMarkup;
using NorvoNo.Reference;
using static NorvoNo.AlrivanServices;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace NorvoNo
{
	public class WhoIsViewingView : FlexLayout, ICleanable
	{
		private const double ItemMargin = 2;
		private const double AvatarSize = 30;

		/// <summary>
		/// A circle centred at (15,15) with radius 15 fills each 30x30 avatar exactly.
		/// </summary>
		private static Geometry AvatarClip = new EllipseGeometry(new Point(AvatarSize/2,AvatarSize/2), AvatarSize/2, AvatarSize/2);

		private List<RealTimeEntityViewUser> currentRealTimeEntityViewUsers;
		/// <summary>
		/// Kept across rebuilds so a returning user reuses the same source rather than a newly
		/// created one.
		/// </summary>
		Dictionary<long,ImageSource> imageSourceCache = new Dictionary<long, ImageSource>();
		public WhoIsViewingView () : base()
		{
			this.Direction = FlexDirection.Row;
			this.FlowDirection = FlowDirection.LeftToRight;
			this.Wrap = FlexWrap.Wrap;
			this.AlignItems = FlexAlignItems.Start;
			this.AlignContent = FlexAlignContent.Start;
		}

		public void Cleanup ()
		{
			
		}

		/// <summary>
		/// Called only with a non-null list; a null current list or a different count forces a
		/// refresh before indexing.
		/// </summary>
		private bool NeedsRefresh(List<RealTimeEntityViewUser> realTimeEntityViewUsers)
		{
			if ((currentRealTimeEntityViewUsers == null && realTimeEntityViewUsers != null)
				|| currentRealTimeEntityViewUsers.Count != realTimeEntityViewUsers.Count)
				return true;

			// Compares position by position, so the same users in a new order also rebuild, while
			// changes to names or images alone do not.
			for (int i = 0; i < realTimeEntityViewUsers.Count; i++) {
				var c = currentRealTimeEntityViewUsers [i];
				var r = realTimeEntityViewUsers [i];
				if (c.UserId != r.UserId)
					return true;
			}
			return false;
		}

		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();

			// A null context or a context of another type leaves the current avatars untouched.
			var realTimeEntityViewUsers = this.BindingContext as List<RealTimeEntityViewUser>;
			if (realTimeEntityViewUsers != null && NeedsRefresh(realTimeEntityViewUsers)) {

				// Stores the full list, including the signed-in user, so the next comparison
				// matches the bound data rather than the shown children.
				currentRealTimeEntityViewUsers = realTimeEntityViewUsers;

				this.Children.Clear ();

				foreach (var realTimeEntityViewUser in realTimeEntityViewUsers) {
					// For example, three viewers including the signed-in user produce two avatars.
					if (realTimeEntityViewUser.UserId != UserSettings.UserID)
						this.Children.Add (CreateRealTimeUserView (realTimeEntityViewUser));
				}
			}
		}

		private View CreateRealTimeUserView(RealTimeEntityViewUser realTimeEntityViewUser)
		{
			// Only a null name gives '?'; an empty name yields the default char.
			char firstLetter = realTimeEntityViewUser.UserContactName?.FirstOrDefault () ?? '?';

			View avatarView;
			if (string.IsNullOrEmpty(realTimeEntityViewUser.UserContactImageUrl)) {
				avatarView = new Label {
					Margin = ItemMargin,
					WidthRequest = AvatarSize,
					HeightRequest = AvatarSize,
					Text = firstLetter.ToString ().ToUpper (),
					Clip = AvatarClip,
					BackgroundColor = FormThemes.LetterColor(firstLetter),
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalTextAlignment = TextAlignment.Center,
					TextColor = Color.White
				};
			} else {
				// Keyed by user ID, so a user's later URL change still reuses the first cached
				// source.
				if (!imageSourceCache.TryGetValue (realTimeEntityViewUser.UserId, out ImageSource imageSource)) {
					imageSource = ImageSource.FromUri (new Uri (realTimeEntityViewUser.UserContactImageUrl));
					imageSourceCache [realTimeEntityViewUser.UserId] = imageSource;
				}

				avatarView = new Image {
					Margin = ItemMargin,
					WidthRequest = AvatarSize,
					HeightRequest = AvatarSize,
					Clip = AvatarClip,
					Source = imageSource
				};
			}

            // Navigates by ContactId, not UserId.
            avatarView.Tap(new Command(async () =>
            {
                await Navigation.NavigateToDetails(new FullObjectType("Contact"), realTimeEntityViewUser.ContactId);
            }));

			return avatarView;
		}
	}
}
