using Xamarin.Forms;

namespace NorvoNo
{
    public partial class DetailsHeaderView
    {
        /// <summary>
        /// Colour of the placeholder shapes shown while the header loads.
        /// </summary>
        private Color placeholderColor;
    }
}
