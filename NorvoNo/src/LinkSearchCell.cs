/*
 * Search result row that fills the icon and title inherited from SearchCellBase from a ListHeader
 * item. Both bindings use the "." path, so each converter receives the whole item.
 */
using global::CSharpForMarkup;
using Xamarin.Forms;
using NorvoNo.BL;

namespace NorvoNo
{
	public class LinkSearchCell : SearchCellBase
	{
		public LinkSearchCell()
		{
			icon.Bind<Image, ListHeader, ImageSource>(Image.SourceProperty, ".", BindingMode.OneWay, ConvertIcon);
			title.Bind<Label, ListHeader, FormattedString>(Label.FormattedTextProperty, ".", BindingMode.Default, ConvertText);
		}

		FormattedString ConvertText(ListHeader listHeader)
		{
			return listHeader?.TITLE?.STRING_VALUE;
		}

		ImageSource ConvertIcon(ListHeader listHeader)
		{
			if (listHeader != null)
			{
				// A non-empty ICON_NAME gives a 24x24 SVG tinted with the secondary text colour.
				// Otherwise the icon comes from the full object type of OBJECT_NAME.
				if (!string.IsNullOrEmpty(listHeader.ICON?.ICON_NAME))
					return SvgImageSource.FromSvgIcon(listHeader.ICON.ICON_NAME, new Size(24, 24), tint: PresentationTheme.CustomAppTheme.TextColorSecondary);
				else
					return listHeader.OBJECT_NAME.ToFullObjectType().ToIconImageSource(PresentationTheme.CustomAppTheme.TextColorSecondary);
			}
			// A null item gets no icon.
			return null;
		}
	}
}
