using System;

using Xamarin.Forms;

namespace CSharpForMarkup {
    /// <summary>
    /// Row definitions from (row, height) pairs, one definition per pair in the order given.
    /// </summary>
    public static class Rows {
        public static RowDefinitionCollection Define(params (int row, GridLength height)[] heights) {
            var rowDefinitions = new RowDefinitionCollection();
            foreach (var (_, height) in heights)
                rowDefinitions.Add(new RowDefinition { Height = height });
            return rowDefinitions;
        }
    }
}
