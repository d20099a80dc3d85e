/*
 * Shows a fixed "Hack Panel" row whose text colour comes from the context's TextColor.
 */
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class HackPanelItemViewCell : TextCell
	{
		public HackPanelItemViewCell()
		{
            Text = "Hack Panel";
            this.Bind(TextCell.TextColorProperty,
                "TextColor");
		}
	}
}
