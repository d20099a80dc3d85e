/*
 * Holds one theme's colours for app chrome as plain settable properties. The chrome covered is the
 * status bar, toolbars, drawer, search area, text, backgrounds, separators and selection. There
 * are no defaults or checks, so each Color stays at the struct's default value until the theme
 * builder assigns it. FontSizeMicro alone is not stored: it asks Device on each read, so it
 * follows the platform, not the theme.
 */
using Xamarin.Forms;

namespace NorvoNo
{
	/// <summary>
	/// Colour set for app chrome, built by PresentationTheme.CustomAppTheme.
	/// </summary>
	public class CustomAppPresentationTheme
	{
		/// <summary>
		/// A bool beside the colours; nothing here ties it to StatusBarColor, so whoever builds the
		/// theme must set the two consistently.
		/// </summary>
		public bool StatusBarTextIsLight { get; set; }
		public Color StatusBarColor { get; set; }
		public Color AccentColor { get; set; }
		public Color MenuBackgroundColor { get; set; }
		public Color ToolbarBackgroundColor { get; set; }
		public Color ToolbarItemColor { get; set; }
		public Color TransparentToolbarItemColor { get; set; }
		public Color DrawerItemColor { get; set; }
		public Color DrawerSeparatorLineColor { get; set; }
		public Color SearchAreaBackgroundColor { get; set; }
		public Color SearchAreaTextColor { get; set; }
		public Color SearchAreaIconsColor { get; set; }
		public Color SearchHighlightColor { get; set; }
		public Color TextColorPrimary { get; set; }
		public Color TextColorSecondary { get; set; }
		public Color TextColorTertiary { get; set; }
		public Color TextColorDisabled { get; set; }
		public Color ContentBackgroundColor { get; set; }
		public Color DialogBackgroundColor { get; set; }
		public Color DashboardsBackgroundColor { get; set; }
		public Color FilterBarBackgroundColor { get; set; }
		public Color FilterBarTextColor { get; set; }
		public Color SectionHeaderBackgroundColor { get; set; }
		public Color SectionHeaderTextColor { get; set; }
		public Color SeparatorLineColor { get; set; }
		public Color ListItemSeparatorLineColor { get; set; }
		public Color TouchEffectColor { get; set; }
		public Color RichTextToolbarIconColor { get; set; }
		public Color NotificationReadColor { get; set; }
		public Color BulkSelectionHighlightColor { get; set; }

		/// <summary>
		/// The platform's micro font size for labels.
		/// </summary>
		public double FontSizeMicro => Device.GetNamedSize(NamedSize.Micro, typeof(Label));
	}
}
