using System.Collections.Generic;

using Xamarin.Forms;

namespace CSharpForMarkup {
    /// <summary>
    /// Column widths by column index, written as a collection initializer and assigned straight to
    /// Grid.ColumnDefinitions.
    /// </summary>
    public class DictColumns : Dictionary<int, GridLength> {
        public static implicit operator ColumnDefinitionCollection(DictColumns columns) => DictRowHelpers.ToColumnDefinitions(columns);
    }
}
