/*
 * Shows a group header as a text cell bound to GROUP_NAME, in the secondary text colour.
 */
using NorvoNo.BL;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class GroupByHeaderCell : TextCell
    {
        public GroupByHeaderCell()
        {
            TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary;
            this.Bind(TextProperty, 
                "GROUP_NAME");
        }
    }
}
