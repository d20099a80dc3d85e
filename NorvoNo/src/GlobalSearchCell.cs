/*
 * Fills the inherited icon and title views of a search result row from a GlobalSearchListHeader.
 * Both views bind to the whole context, so each converter sees the header and its SearchQuery
 * together. The title highlights the first case-insensitive occurrence of the query, and the icon
 * prefers a named icon before falling back to one derived from the content type.
 */
using System;
using NorvoNo.ORM;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class GlobalSearchCell : SearchCellBase
    {
        public GlobalSearchCell()
        {
            icon.Bind(Image.SourceProperty, 
                ".", 
                BindingMode.OneWay,
                ConvertIcon);

            title.Bind(Label.FormattedTextProperty, 
                ".",
                converter: ConvertText);
        }

        FormattedString ConvertText(GlobalSearchListHeader globalSearchListHeader) 
        {
            // A null header, or one with no TITLE, returns null.
            if (!string.IsNullOrEmpty(globalSearchListHeader?.TITLE?.STRING_VALUE))
            {
                var text = globalSearchListHeader.TITLE.STRING_VALUE;
                // Highlighting is skipped when the query is empty or has no text, and the plain
                // title is returned further down.
                if (!globalSearchListHeader.SearchQuery.IsEmpty && 
                    !string.IsNullOrEmpty(globalSearchListHeader.SearchQuery.Text))
                {
                    var searchQuery = globalSearchListHeader.SearchQuery.Text;
                    // Only the first match is highlighted, compared in the current culture
                    // ignoring case.
                    var startIndex = text.IndexOf(searchQuery, StringComparison.CurrentCultureIgnoreCase);
                    if (startIndex > -1)
                    {
                        // Example: title "Annual Report", query "rep": startIndex 7, endIndex 10,
                        // giving "Annual ", "Rep" and "ort". The middle piece keeps the title's
                        // own casing because it is cut from the title, not from the query.
                        var endIndex = startIndex + searchQuery.Length;
                        var firstHalf = text.Substring(0, startIndex);
                        var secondHalf = text.Substring(startIndex, searchQuery.Length);
                        var thirdHalf = text.Substring(endIndex);

                        // A match at the very start or end produces an empty first or third span,
                        // which renders nothing.
                        var formattedString = new FormattedString
                        {
                            Spans =
                            {
                                new Span
                                {
                                    Text = firstHalf,
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                                },
                                new Span
                                {
                                    Text = secondHalf,
                                    TextColor = PresentationTheme.CustomAppTheme.SearchAreaTextColor,
                                    BackgroundColor = PresentationTheme.CustomAppTheme.SearchHighlightColor
                                },
                                new Span
                                {
                                    Text = thirdHalf,
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                                }
                            }
                        };
                        return formattedString;
                    }
                }
                // Returning the string relies on FormattedString's implicit conversion from
                // string, which yields unhighlighted text when there is no query or no match.
                return text;
            }
            return null;
        }

        ImageSource ConvertIcon(GlobalSearchListHeader globalSearchListHeader) 
        {
            if (globalSearchListHeader != null)
            {
                if (!string.IsNullOrEmpty(globalSearchListHeader.ICON?.ICON_NAME))
                {
                    // A named icon is rendered as a 24×24 SVG tinted in the secondary text colour,
                    // without keeping its aspect ratio.
                    return SvgImageSource.FromSvgIcon(materialIcon: globalSearchListHeader.ICON.ICON_NAME,
                        retainAspectRatio: false,
                        renderSize: new Size(24, 24),
                        tint: PresentationTheme.CustomAppTheme.TextColorSecondary);
                }
                // Without an icon name, the content type decides the icon, in the same tint.
                return globalSearchListHeader.ContentType.ToFullObjectType().ToIconImageSource(PresentationTheme.CustomAppTheme.TextColorSecondary);
            }
            return null;
        }
    }
}
