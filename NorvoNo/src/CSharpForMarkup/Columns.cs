using System;

using Xamarin.Forms;

namespace CSharpForMarkup {
    /// <summary>
    /// Column definitions from (column, width) pairs, one definition per pair in the order given.
    /// </summary>
    public static class Columns {
        public static ColumnDefinitionCollection Define(params (int column, GridLength width)[] widths) {
            var columnDefinitions = new ColumnDefinitionCollection();
            foreach (var (_, width) in widths)
                columnDefinitions.Add(new ColumnDefinition { Width = width });
            return columnDefinitions;
        }
    }
}
