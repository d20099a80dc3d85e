/*
 * Turns a dictionary keyed by enum values into Grid row or column definitions, one per entry, so a
 * layout can name its rows and columns with an enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

namespace CSharpForMarkup {
    public static class DictRowHelpers {
        public static RowDefinitionCollection ToRowDefinitions<TEnum>(Dictionary<TEnum, GridLength> dict) where TEnum : IConvertible {
            var rowDefinitions = new RowDefinitionCollection();

            // Sorting by key makes enum order, not insertion order, fix each row's index: with
            // Header = 0 and Body = 1, {Body: Star, Header: Auto} gives rows Auto, Star.
            foreach (var kv in dict.OrderBy(x => x.Key)) {
                rowDefinitions.Add(new RowDefinition { Height = kv.Value });
            }

            return rowDefinitions;
        }

        public static ColumnDefinitionCollection ToColumnDefinitions<TEnum>(Dictionary<TEnum, GridLength> dict) where TEnum : IConvertible {
            var columnDefinitions = new ColumnDefinitionCollection();

            foreach (var kv in dict.OrderBy(x => x.Key)) {
                columnDefinitions.Add(new ColumnDefinition { Width = kv.Value });
            }

            return columnDefinitions;
        }
    }
}
