using System.Collections.Generic;

using Xamarin.Forms;

namespace CSharpForMarkup {
    /// <summary>
    /// Row heights by row index, written as a collection initializer and assigned straight to
    /// Grid.RowDefinitions.
    /// </summary>
    public class DictRows : Dictionary<int, GridLength> {
        public static implicit operator RowDefinitionCollection(DictRows rows) => DictRowHelpers.ToRowDefinitions(rows);
    }
}
