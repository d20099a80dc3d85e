/*
 * Builds the app's colour theme from the user's optional custom hex colour, the dark-mode flag and
 * the platform. CustomAppColor parses the hex from the active app metadata. CustomAppTheme then
 * fills a theme in three passes: brand colours (from the container's default theme or derived from
 * the custom colour), then dark or light content colours, then toolbar item colours that depend on
 * values set by the first two passes. Nothing is cached, so each read of CustomAppTheme recomputes
 * everything and reads the settings again.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;

namespace NorvoNo
{
	[SuppressMessage ( "ReSharper", "CompareOfFloatsByEqualityOperator" )]
	public static class PresentationTheme
	{
		/// <summary>
		/// Custom color specified for the current user. If the user has no specific color selected, this will be
		/// null.
		/// </summary>
		public static Color? CustomAppColor
		{
			get
			{
				// Read from UserSettings on every access. A null, empty or whitespace value means
				// no custom colour.
				var colorHex = AlrivanServices.UserSettings.ActiveAppMetadata.HEX_COLOR;
				if (string.IsNullOrWhiteSpace(colorHex))
					return null;
				var (r, g, b, a) = ColorHelper.RgbaFromHex ( colorHex );
				return Color.FromRgba ( r, g, b, a );
			}
		}

		/// <summary>
		/// Evaluated on each use, so every IsIOS ternary below asks the platform resolver again.
		/// </summary>
		private static bool IsIOS => AlrivanServices.PlatformResolver.Platform == AppPlatform.iOS;

		public static CustomAppPresentationTheme CustomAppTheme
		{
			get
			{
				CustomAppPresentationTheme theme;
				var customColor = CustomAppColor;

				var isCustomColorSet = customColor != null; //Regardless of if they are in dark mode.
				var isDarkModeEnabled = DarkModeHandler.DarkModeEnabled;

				//Default colors
				if (!isCustomColorSet)
				{
					// Starts from the container's registered theme, then overwrites only the menu,
					// search, drawer, status bar and toolbar colours. AccentColor keeps whatever
					// that instance already holds, and the toolbar background below copies it.
					theme = ServiceContainer.Resolve<CustomAppPresentationTheme>();

					theme.MenuBackgroundColor = IsIOS
						? Color.FromRgba(31, 31, 31, 255)
						: Color.FromRgba(30, 30, 30, 255);

					theme.SearchAreaBackgroundColor = IsIOS
						? Color.FromRgba(255, 255, 255, 51)
						: Color.FromRgba(75, 75, 75, 255);

					theme.SearchAreaTextColor = IsIOS
						? Color.FromRgba(127, 127, 127, 255)
						: Color.White;

					theme.SearchAreaIconsColor = theme.SearchAreaTextColor;

					theme.DrawerItemColor = Color.White;
					theme.DrawerSeparatorLineColor = Color.FromRgba(72, 72, 72, 255);
					theme.StatusBarTextIsLight = true;
					theme.ToolbarBackgroundColor = theme.AccentColor;
				}
				else //Non-default colors (With Dark Mode check as well)
				{
					theme = new CustomAppPresentationTheme();

					theme.MenuBackgroundColor = customColor.Value;
					// lightText is true when the custom colour is dark, so drawer and status bar
					// text go light. Example: a dark navy colour gives lightText true, pop =
					// LighterColor(navy), white drawer items, GrayDark separators and light status
					// bar text.
					var lightText = FormThemes.IsDark(customColor.Value);
					var pop = lightText ? FormThemes.LighterColor(customColor.Value) : FormThemes.DarkerColor(customColor.Value);
					theme.StatusBarColor = pop;
					theme.ToolbarBackgroundColor = customColor.Value;
					theme.AccentColor = pop;
					theme.SearchAreaBackgroundColor = pop;
					// Text contrast is measured against pop, not the custom colour, because pop is
					// what the search area is painted with.
					var darkSearchArea = FormThemes.IsDark(theme.SearchAreaBackgroundColor);
					theme.SearchAreaTextColor = darkSearchArea ? Color.White : Color.Black;
					theme.SearchAreaIconsColor = theme.SearchAreaTextColor;
					theme.DrawerItemColor = lightText ? Color.White : Color.Black;
					theme.DrawerSeparatorLineColor = lightText ? FormThemes.GrayDark : FormThemes.GrayLight;
					theme.StatusBarTextIsLight = lightText;
				}

				//Theme areas that are impacted by Dark Mode (NOT dependent on custom color availability).
				if (isDarkModeEnabled)
				{
					theme.TextColorPrimary = Color.FromHex ( "#e9e9e9" );
					theme.TextColorTertiary = FormThemes.GrayExtraDark;
					theme.ContentBackgroundColor = Color.FromHex ( "#1f1f1f" );
					theme.FilterBarBackgroundColor = IsIOS ? Color.FromRgb ( 111, 111, 111 ) : Color.FromRgb ( 94, 94, 94 );
					theme.FilterBarTextColor = Color.White;
					theme.SectionHeaderBackgroundColor = FormThemes.GrayExtraDark;
					theme.SectionHeaderTextColor = FormThemes.GrayLight;
					theme.TouchEffectColor = Color.FromRgb ( 135, 135, 135 );
					theme.DialogBackgroundColor = Color.Black;
					theme.SeparatorLineColor = Color.Gray;
					theme.ListItemSeparatorLineColor = FormThemes.GrayExtraDark;
					theme.SearchHighlightColor = Color.FromRgb ( 153, 153, 00 );
					theme.DashboardsBackgroundColor = Color.FromRgb ( 51, 51, 51 );
					theme.TextColorSecondary = Color.FromHex ( "#aaadab" );
					theme.TextColorDisabled = Color.FromHex ( "#aaadab" );
					theme.RichTextToolbarIconColor = FormThemes.GrayExtraLight;
					theme.NotificationReadColor = Color.FromHex ( "#3f3f3e" );
					theme.BulkSelectionHighlightColor = Color.FromRgb ( 2, 5, 6 );
				}
				else
				{
					theme.TextColorPrimary = Color.Black;
					theme.TextColorTertiary = Color.FromRgb ( 216, 216, 216 );
					theme.ContentBackgroundColor = Color.White;
					theme.FilterBarBackgroundColor = IsIOS ? Color.FromRgb ( 246, 246, 246 ) : Color.FromRgb ( 158, 158, 158 );
					theme.FilterBarTextColor = IsIOS ? Color.FromRgb ( 104, 104, 104 ) : Color.White;
					theme.SectionHeaderBackgroundColor = FormThemes.GrayExtraLight;
					theme.SectionHeaderTextColor = FormThemes.GrayExtraDark;
					theme.TouchEffectColor = Color.FromRgb ( 211, 211, 211 );
					theme.DialogBackgroundColor = Color.White;
					theme.SeparatorLineColor = FormThemes.GrayLight;
					theme.ListItemSeparatorLineColor = FormThemes.StandardLightGray;
					theme.SearchHighlightColor = Color.FromRgb ( 255, 235, 59 );
					theme.DashboardsBackgroundColor = Color.FromRgb ( 204, 204, 204 );
					theme.TextColorSecondary = Color.Gray;
					theme.TextColorDisabled = Color.Gray;
					theme.RichTextToolbarIconColor = FormThemes.GrayExtraDark;
					theme.NotificationReadColor = Color.FromRgb ( 223, 224, 225 );
					theme.BulkSelectionHighlightColor = Color.FromHex ( "#f6f6f6" );
				}

				//Theme toolbar item color areas that are dependent on custom availability
				if(!isCustomColorSet)
				{
					theme.ToolbarItemColor = Color.White;
					theme.TransparentToolbarItemColor = theme.AccentColor;
				}
				else
				{
					theme.ToolbarItemColor = theme.DrawerItemColor;
					// isLight holds the result of IsDark on the accent. When it is true, dark mode
					// uses primary text for transparent toolbar items and light mode uses the
					// accent. When it is false, the choice is reversed.
					var isLight = FormThemes.IsDark ( theme.AccentColor );
					if(isDarkModeEnabled)
					{
						theme.TransparentToolbarItemColor = isLight ? theme.TextColorPrimary : theme.AccentColor;
					}
					else
					{
						theme.TransparentToolbarItemColor = isLight ? theme.AccentColor : theme.TextColorPrimary;
					}
				}

				return theme;
			}
		}
	}
}
