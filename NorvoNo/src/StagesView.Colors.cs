using Xamarin.Forms;

namespace NorvoNo
{
    public partial class StagesView
    {
        Color currentColor;
        Color leftOfCurrentColor;
        Color rightOfCurrentColor;
        Color? lastItemColor;

        /// <summary>
        /// Background of the current stage; like the templates, each colour redraws the stages
        /// when set.
        /// </summary>
        public Color CurrentColor
        {
            get => currentColor;
            set { currentColor = value; UpdateItems(); }
        }

        public Color LeftOfCurrentColor
        {
            get => leftOfCurrentColor;
            set { leftOfCurrentColor = value; UpdateItems(); }
        }

        public Color RightOfCurrentColor
        {
            get => rightOfCurrentColor;
            set { rightOfCurrentColor = value; UpdateItems(); }
        }

        /// <summary>
        /// When set, the last stage takes this colour whatever its position.
        /// </summary>
        public Color? LastItemColor
        {
            get => lastItemColor;
            set { lastItemColor = value; UpdateItems(); }
        }
    }
}
