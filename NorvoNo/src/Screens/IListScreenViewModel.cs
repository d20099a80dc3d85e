/*
 * Describes the view model behind a list screen that shows records of one object type.
 */
using System;
using NorvoNo.BL;
using NorvoNo.SAL;
using NorvoNo.Glider;
using NorvoNo.ViewModels;

namespace NorvoNo.Screens
{
    /// <summary>
    /// Covariant in T, so a model of a derived item type fits a base-typed variable.
    /// </summary>
    public interface IListScreenViewModel<out T>
        where T : class, new()
    {
        FullObjectType FullObjectType { get; set; }
        String Title { get; set; }
        bool UseFullObjectTypeForTitle { get; set; }
        WildcardOption IncludeWildcardOption { get; set; }
        ListScreenFeature EnabledFeatures { get; }
        IListViewModel SearchListModel { get; set; }
        IListViewModel<T> ListModel { get; }
        void LoadFilters();

    }
}
