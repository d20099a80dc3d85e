/*
 * A fixed-height list cell showing a centred, accent-coloured label whose text is the localized
 * LoadAllRecords resource.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public class LoadAllCell : ViewCell
    {
        public LoadAllCell()
        {
            Height = FormThemes.TitleCardHeight;
            View = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 16,
                TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                Text = ResourceName.LoadAllRecords.ToLocalized()
            };
        }
    }
}
