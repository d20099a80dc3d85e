/*
 * Shared look-and-feel for the Xamarin.Forms screens: sizes, paddings, colors and factory methods
 * that build ready-styled labels, buttons and toolbar items. Many values are picked once, when the
 * type first loads, by checking Device.RuntimePlatform, so iOS and the other platforms get
 * different numbers from one field. The color helpers scale Xamarin's 0–1 channels to 0–255
 * integers for ColorHelper and back again. The status and priority helpers map strings
 * case-insensitively to fixed colors, with a gray fallback for anything unknown or null.
 */
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Reference;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace NorvoNo
{
	public static class FormThemes
	{
		public const double MenuIconSize = 24;

		/// <summary>
		/// Platform-dependent values like this one are computed once, in the static initializer,
		/// not on each read.
		/// </summary>
		public static double EditTitleTextSize = Device.RuntimePlatform == Device.iOS ? 13 : 14;

		public const double EditValueTextSize = 16;
		/// <summary>
		/// Tied to the edit value size at compile time, so changing EditValueTextSize changes entry
		/// fields too.
		/// </summary>
		public const double EntryFieldTextSize = EditValueTextSize;
		public const double DetailHeaderTextSize = 16;
		public const double FollowingIconTextSize = 18;
		public const double DetailSubheaderTextSize = 12;
		public const double DetailFieldTextSize = 14;
		public const double LineItemInfoTextSize = 12;

		public const double NavigationMenuTextSize = 16;
		public const double LoginScreenWidthRequest = 400;

		public static double ActivityIndicatorScale = Device.RuntimePlatform == Device.iOS ? 1.75 : 1.0;
		public static double ActivityIndicatorFieldScale = 0.5;

		public static double EditBottomPadding = 40;

		public static double SeparatorHeight = 0.5;
		public static double PageTitleSize = Device.RuntimePlatform == Device.iOS ? 18 : 20;
		public static double ListItemTitleSize = FormThemes.DetailFieldTextSize;
		public static double ListItemSubTitleSize = 12;
		/// <summary>
		/// Column widths of a title view: the title column [0] takes the rest, the icon column [1] is fixed.
		/// </summary>
		public static double[] TitleViewLayoutDefinitionFields = { 0, 30 };
		/// <summary>
		/// The iOS branch gives a wider right inset; the other platforms use the implicit
		/// double-to-Thickness conversion, which is 10 on all four sides.
		/// </summary>
		public static Thickness ListItemPadding = Device.RuntimePlatform == Device.iOS ? new Thickness(10, 10, 20, 10) : 10;

		/// <summary>
		/// Channels are 0–1 doubles; IsDark and the other helpers truncate 255 times each, so G
		/// 0.341 becomes 86 (255 × 0.341 = 86.955) and B 0.133 becomes 33.
		/// </summary>
		public static Color StandardOrange = new Color(1, 0.341, 0.133);
		/// <summary>
		/// Alpha is 0.4, so IsDark, LighterColor and DarkerColor throw if given this color; only
		/// WithTransparency accepts it.
		/// </summary>
		public static Color ErrorRed = new Color(1f, 0f, 0f, .4);
		public static Color TouchEffectColor = Color.LightGray;

		public static Color GrayLight = Color.FromHex("aaaaaa");
		public static Color GrayExtraLight = new Color(0.957, 0.957, 0.957);
		public static Color GrayDark = Color.FromHex("767676");
		public static Color GrayExtraDark = new Color(0.427, 0.427, 0.427);
		public static Color Yellow = Color.FromHex("fefebf");

		public static Color StandardBlack = Color.FromHex("212121");
		public static Color StandardLightGray = Color.FromHex("e0e0e0");
		public static Color GrayMenuIcon = Color.FromHex("5A5A5A");
		public static Color StageCompletedColor = Color.FromHex("#0BB325");

		public static Color StandardBlue = Color.FromHex("#4A8CF7");

		public static double FilterBarHeight = 40;
		public static double FilterBarHorizontalPadding = 16;

		public static int TitleCardHeight = 60;
		public static int TitleCardHeightTall = 80;
		public static int TitleCardHeightExtraTall = 150;
		public static int TitleCardHeightStageHistory = Device.RuntimePlatform == Device.iOS ? 160 : 180;
		public static int TitleCardHeightStageDuration = Device.RuntimePlatform == Device.iOS ? 100 : 110;
		public static int TitleCardHeightAuditLog = Device.RuntimePlatform == Device.iOS ? 110 : 120;
		public static int DetailFieldHeightAuditLog = 70;

		public static Color DetailsAvatarTintColor = Color.FromHex("e7e5d8");

		public static double AvatarSize = 46;
		/// <summary>
		/// A circle filling an AvatarSize square: centre and both radii are half the size, so 23
		/// for 46. It relies on AvatarSize being declared above it, since static fields initialize
		/// in text order and AvatarSize would still read 0 if it came later.
		/// </summary>
		public static EllipseGeometry ClipAvatar = new EllipseGeometry(new Point(FormThemes.AvatarSize / 2, FormThemes.AvatarSize / 2), FormThemes.AvatarSize / 2, FormThemes.AvatarSize / 2);

		public static Thickness DetailViewThickness = new Thickness(10, 8, 10, 8);
		public static Thickness EditItemViewThickness = Device.RuntimePlatform == Device.iOS ? new Thickness(5, 8, 5, 8) : new Thickness(16, 5, 16, 5);
		/// <summary>
		/// A required field reserves 15 units on the right of its error text; optional fields get
		/// no margin.
		/// </summary>
		public static Thickness EditRenderItemErrorMargin(bool required) => new Thickness(0, 0, required ? 15 : 0, 0);
		public static Thickness EditItemViewThicknessRightOnly = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 0, 5, 0) : new Thickness(0, 0, 16, 0);
		

		public static Thickness SelectorThickness = new Thickness(20, 0);

		public static Thickness SettingsHeaderThickness = new Thickness(16, 16, 16, 8);
		public static Thickness SettingsViewThickness = new Thickness(16);

		public static Thickness FroalaToolbarButtonPadding = Device.RuntimePlatform == Device.iOS ? 5 : 10;
		public static int FroalaToolbarHorizontalPadding = 8;


		public static Thickness DialogPadding = 25;


		/// <summary>
		/// Only fully opaque colors are accepted, because the alpha channel would be dropped when
		/// converting to the 0–255 RGB triple that ColorHelper judges.
		/// </summary>
		public static bool IsDark(this Color color)
		{
			if (color.A != 1)
				throw new ArgumentException($"Colors with alpha not supported here");

			return ColorHelper.IsDark((int)(255 * color.R), (int)(255 * color.G), (int)(255 * color.B));
		}

		/// <summary>
		/// Same opacity rule as IsDark; the adjusted channels come back from ColorHelper as
		/// integers and are rebuilt with alpha 255, so the result is always opaque.
		/// </summary>
		public static Color LighterColor(this Color color)
		{
			if (color.A != 1)
				throw new ArgumentException($"Colors with alpha not supported here");

			var (r, g, b) = ColorHelper.LighterColor((int)(255 * color.R), (int)(255 * color.G), (int)(255 * color.B));

			return Color.FromRgba(r, g, b, 255);
		}

		public static Color DarkerColor(this Color color)
		{
			if (color.A != 1)
				throw new ArgumentException($"Colors with alpha not supported here");

			var (r, g, b) = ColorHelper.DarkerColor((int)(255 * color.R), (int)(255 * color.G), (int)(255 * color.B));

			return Color.FromRgba(r, g, b, 255);
		}

		/// <summary>
		/// Unlike the helpers above, any input alpha is allowed and simply replaced; the default
		/// 128 of 255 gives about half opacity.
		/// </summary>
		public static Color WithTransparency(this Color color, int alpha = 128)
		{
			return Color.FromRgba((int)(255 * color.R), (int)(255 * color.G), (int)(255 * color.B), alpha);
		}

		/// <summary>
		/// Maps an initial letter to one of 26 fixed colors. Null, digits, punctuation and letters
		/// outside A–Z (for example an accented 'É' after upper-casing) fall through to the gray
		/// default. Lower case is folded first, so 'b' and 'B' get the same color.
		/// </summary>
		public static Color LetterColor(char? letter)
		{
			// The null-conditional chain turns a null letter into a null switch value, which
			// matches no case.
			switch (letter?.ToString()?.ToUpperInvariant()?.FirstOrDefault())
			{
				case 'A':
					return Color.FromHex("ef5350");

				case 'B':
					return Color.FromHex("ec407a");

				case 'C':
					return Color.FromHex("ab47bc");

				case 'D':
					return Color.FromHex("7e57c2");

				case 'E':
					return Color.FromHex("5c6bc0");

				case 'F':
					return Color.FromHex("42a5f5");

				case 'G':
					return Color.FromHex("0288d1");

				case 'H':
					return Color.FromHex("0097a7");

				case 'I':
					return Color.FromHex("00796b");

				case 'J':
					return Color.FromHex("43a047");

				case 'K':
					return Color.FromHex("7cb342");

				case 'L':
					return Color.FromHex("827717");

				case 'M':
					return Color.FromHex("fdd835");

				case 'N':
					return Color.FromHex("ffb300");

				case 'O':
					return Color.FromHex("fb8c00");

				case 'P':
					return Color.FromHex("ffea00");

				case 'Q':
					return Color.FromHex("ffc400");

				case 'R':
					return Color.FromHex("ff9100");

				case 'S':
					return Color.FromHex("ff5722");

				case 'T':
					return Color.FromHex("d84315");

				case 'U':
					return Color.FromHex("a1887f");

				case 'V':
					return Color.FromHex("6d4c41");

				case 'W':
					return Color.FromHex("4e342e");

				case 'X':
					return Color.FromHex("9e9e9e");

				case 'Y':
					return Color.FromHex("616161");

				case 'Z':
					return Color.FromHex("424242");
			}

			// default
			return Color.FromHex("90a4ae");
		}

		/// <summary>
		/// Forwards the field's STRING_VALUE to the string overload.
		/// </summary>
		public static Color TicketStatusTextColor(EntityField entityField)
		{
			return TicketStatusTextColor(entityField.STRING_VALUE);
		}

		/// <summary>
		/// Case-insensitive: "closed" and "Closed" both give black; every other value, including
		/// null, gives white.
		/// </summary>
		public static Color TicketStatusTextColor(string value)
		{
			if (value?.ToUpper() == "CLOSED")
				return Color.Black;

			return Color.White;
		}

		/// <summary>
		/// The null-conditional lets a null field reach the string overload as null, which yields
		/// the default gray.
		/// </summary>
		public static Color TicketStatusColor(EntityField entityField)
		{
			return TicketStatusColor(entityField?.STRING_VALUE);
		}

		/// <summary>
		/// Matching is on the upper-cased string, so spelling must agree exactly apart from case;
		/// "on hold" or "ON_HOLD" will not match ONHOLD and get the default.
		/// </summary>
		public static Color TicketStatusColor(string ticketStatus)
		{
			switch (ticketStatus?.ToUpper())
			{
				case "NEW":
					return Color.FromHex("#ffb648");

				case "OPEN":
					return Color.FromHex("#e34f32");

				case "PENDING":
					return Color.FromHex("#3091ec");

				case "ONHOLD":
					return Color.FromHex("#2f3941");

				case "SOLVED":
					return Color.FromHex("#87929d");

				case "CLOSED":
					return Color.FromHex("#d8dcde");

				default:
					return Color.FromHex("#999999");
			}
		}

		/// <summary>
		/// Dark mode is read on each call, but it changes only the public-comment color; non-public
		/// comments use the same color in both modes.
		/// </summary>
		public static Color GetTicketCommentBackgroundColor(bool isPublic)
		{
			var isDarkMode = DarkModeHandler.DarkModeEnabled;

			if (isPublic)
			{
                return isDarkMode ? Color.FromHex("#12212b") : Color.FromHex("#f3f7fa");
            }
            else
			{
				return Color.FromHex("#FFF6D9");
			}
        }

		/// <summary>
		/// A centred, localized error label with a 20-unit margin on every side, set through the
		/// CSharpForMarkup Margin extension.
		/// </summary>
		public static View CreateOopsMessageView()
		{
			return new Label
			{
				Text = ResourceName.SomethingWentWrong.ToLocalized(),
				HorizontalTextAlignment = TextAlignment.Center,
				TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
				AutomationId = AutomationIds.OopsMessageLabel,
			}.Margin(20);
		}

		/// <summary>
		/// A null command gives a button that does nothing when tapped until a command is assigned.
		/// </summary>
		public static Button CreateRetryButton(ICommand command = null)
		{
			return new Button
			{
				BackgroundColor = Color.Transparent,
				TextColor = PresentationTheme.CustomAppTheme.AccentColor,
				Text = ResourceName.RetryButton.ToLocalized(),
				Command = command,
			};
		}

		/// <summary>
		/// Held to one line with tail truncation, so long titles end in an ellipsis rather than
		/// wrapping; bold only on iOS.
		/// </summary>
		public static Label CreateDialogTitle(string text)
		{
			return new Label
			{
				Text = text,
				TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
				FontAttributes = Device.RuntimePlatform == Device.iOS ? FontAttributes.Bold : FontAttributes.None,
				FontSize = 20,
				Margin = new Thickness(20, 20, 20, 0),
				LineBreakMode = LineBreakMode.TailTruncation,
				MaxLines = 1,
				AutomationId = AutomationIds.FormsPageDialog_Title,
			};
		}

		/// <summary>
		/// The label sits in a zero-padding ContentView so callers can attach gestures or layout to
		/// the wrapper. Every button made here carries the same automation id, whatever its text.
		/// </summary>
		public static ContentView CreateDialogButton(string text)
		{
			return new ContentView
			{
				Padding = 0,
				Margin = 0,
				Content = new Label
				{
					AutomationId = AutomationIds.FormsPageDialog_Cancel,
					FontAttributes = FontAttributes.Bold,
					FontSize = FormThemes.DetailFieldTextSize,
					TextColor = PresentationTheme.CustomAppTheme.AccentColor,
					Text = text,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalTextAlignment = TextAlignment.Center,
					Margin = 10,
				},
			};
		}

		/// <summary>
		/// The Frame supplies the square, shadowless border; the caller picks all three colors, so
		/// contrast between text and background depends on the arguments.
		/// </summary>
		public static ContentView CreateBorderedDialogButton(string text, Color textColor, Color borderColor, Color backgroundColor)
		{
			return new ContentView
			{
				Margin = 0,
				Padding = 0,
				Content = new Frame
				{
					Padding = 5,
					CornerRadius = 0,
					HasShadow = false,
					BorderColor = borderColor,
					BackgroundColor = backgroundColor,
					Content = new Label
					{
						FontSize = FormThemes.DetailFieldTextSize,
						Margin = 10,
						TextColor = textColor,
						Text = text,
						VerticalTextAlignment = TextAlignment.Center,
						HorizontalTextAlignment = TextAlignment.Center,
					}
				},
			};
		}

		/// <summary>
		/// Same pattern as the status colors: case-insensitive match on the upper-cased value and
		/// gray for null or unknown priorities.
		/// </summary>
		public static Color TicketPriorityColor(string priority)
		{
			switch (priority?.ToUpper())
			{
				case "LOW":
					return Color.FromHex("#a0d76a");

				case "NORMAL":
					return Color.FromHex("#4da1ff");

				case "HIGH":
					return Color.FromHex("#ffd012");

				case "URGENT":
					return Color.FromHex("#ff5959");

				default:
					return Color.FromHex("#999999");
			}
		}

		/// <summary>
		/// The caller decides the mode here, unlike GetTicketCommentBackgroundColor, which reads
		/// DarkModeHandler itself.
		/// </summary>
		public static Color GetTappableTextColor(bool useDarkMode)
		{
			return useDarkMode
				? Color.FromHex("#7fadde")
				: Color.FromHex("#005BBE");
		}

		/// <summary>
		/// A null title is allowed, so the text can be set later; FillAndExpand plus tail
		/// truncation lets the label use the free width and cut long titles.
		/// </summary>
		public static Label CreateTitleLabel(string title = null)
		{
			return new Label
			{
				Text = title,
				FontSize = PageTitleSize,
				FontAttributes = Device.RuntimePlatform == Device.iOS ? FontAttributes.Bold : FontAttributes.None,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start,
				TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,

				LineBreakMode = LineBreakMode.TailTruncation,
			};
		}

		/// <summary>
		/// On Android the item is a tinted check icon and its text is dropped by CreateToolbarItem;
		/// on other platforms there is no icon, and the localized text remains. The transparent
		/// flag only picks which tint the Android icon uses.
		/// </summary>
		public static ToolbarItem DoneToolbarItem(ICommand command, bool isTransparentBackground = false)
		{
			return CreateToolbarItem(
				Device.RuntimePlatform == Device.Android ? TintedImageSource.FromFile("ic_check.png", isTransparentBackground ? PresentationTheme.CustomAppTheme.TransparentToolbarItemColor : PresentationTheme.CustomAppTheme.ToolbarItemColor) : null,
				ResourceName.Done.ToLocalized(), command, toolbarItemOrder: ToolbarItemOrder.Default, automationId: AutomationIds.NavigationBar_Done);
		}

		/// <summary>
		/// The icon is always set, white on Android and the accent color elsewhere; the text is
		/// removed on Android unless ignorePlatformSpecific is true.
		/// </summary>
		public static ToolbarItem AddNewToolbarItem(string text, ICommand command, bool ignorePlatformSpecific = false, string automationId = null)
		{
			return CreateToolbarItem(
				SvgImageSource.FromSvgFile(
					"add_black_24dp.svg",
					tint: Device.RuntimePlatform == Device.Android ? Color.White : PresentationTheme.CustomAppTheme.AccentColor,
					renderSize: new Size(MenuIconSize, MenuIconSize)),
				text, command, toolbarItemOrder: ToolbarItemOrder.Default, ignorePlatformSpecific: ignorePlatformSpecific, automationId: automationId);
		}

		/// <summary>
		/// Only on Android, for a Default (primary) item, is the text cleared so the bar shows the
		/// icon alone; Secondary items, other platforms, and calls with ignorePlatformSpecific keep
		/// their text.
		/// </summary>
		public static ToolbarItem CreateToolbarItem(ImageSource imageSource, string text, ICommand command, ToolbarItemOrder toolbarItemOrder = ToolbarItemOrder.Default, bool ignorePlatformSpecific = false, string automationId = null)
		{
			return new ToolbarItem
			{
				AutomationId = automationId,
				Text = (!ignorePlatformSpecific && Device.RuntimePlatform == Device.Android && toolbarItemOrder == ToolbarItemOrder.Default) ? null : text,
				IconImageSource = imageSource,
				Command = command,
				Order = toolbarItemOrder,
			};
		}

		/// <summary>
		/// Built hidden, 100 units below the top; callers must set IsVisible to true when a list
		/// turns out empty.
		/// </summary>
		public static Label CreateNoRecordsLabel()
		{
			return new Label
			{
				Margin = new Thickness(0, 100, 0, 0),
				Text = ResourceName.NoRecords.ToLocalized(),
				TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center,
				IsVisible = false,
			};
		}

		/// <summary>
		/// A zero-size BoxView pinned at the start on both axes, so it takes no visible room in its
		/// layout.
		/// </summary>
		public static BoxView RichTextScrollSpacer()
		{
			return new BoxView
			{
				WidthRequest = 0.0,
				HeightRequest = 0.0,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start,
			};
		}
	}
}
