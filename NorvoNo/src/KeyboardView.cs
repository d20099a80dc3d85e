/*
 * An empty grid with no padding, margin or spacing. It has a top row that takes all leftover
 * height and a bottom row sized to its content.
 */
using System.Collections.Generic;
using CSharpForMarkup;
using Xamarin.Forms;
using static CSharpForMarkup.DictRowHelpers;

namespace NorvoNo
{
    public class KeyboardView : Grid
    {
        public KeyboardView()
        {
            Padding = 0;
            Margin = 0;
            ColumnSpacing = 0;
            RowSpacing = 0;

            RowDefinitions = (new Dictionary<int, GridLength>()
            {
                { 0, GridLength.Star },
                { 1, GridLength.Auto }
            }).ToRowDefinitions();
        }
    }
}
