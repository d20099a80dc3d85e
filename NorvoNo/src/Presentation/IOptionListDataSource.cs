/*
 * Keyed option list data source: maps keys to group and position tuples and back, gives the value
 * shown when an option is selected, filters by query or by keys, and gives automation ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace NorvoNo.Presentation
{
    public interface IOptionListDataSource<TKey> : ILoadableListDataSource<object>
    {
        Tuple<int, int> GetPosition(TKey key);
        TKey GetKey(int groupIndex, int position);
        string GetValueWhenSelected(int groupIndex, int position);
        IOptionListDataSource<TKey> Filter(string query);
        IOptionListDataSource<TKey> Filter(IEnumerable<TKey> keys);
        string GetAutomationId(int groupIndex, int position); // for UI testing purposes
    }
}
