/*
 * Copies a list screen's sort and group choices so they can be edited apart from the screen.
 * Create copies the object type, filter options, sort field and order, and group field and order.
 */
using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.Screens;

namespace NorvoNo
{
    public class SortingAndGroupingConfigurationViewModel
    {
        public const SortOrder DefaultSortOrder = SortOrder.Ascending;
        public const SortOrder DefaultGroupByOrder = SortOrder.Descending;
        FullObjectType FullObjectType { get; set; }

        public SortingAndGroupingConfigurationViewModel()
        {
        }

        public SortOrder SelectedSortOrder { get; set; }
        public SortField SelectedSortField { get; set; }

        public SortOrder SelectedGroupByOrder { get; set; }
        public SortField SelectedGroupByField { get; set; }

        /// <summary>
        /// An Unspecified order reads as the ascending default.
        /// </summary>
        public SortOrder SelectedSortOrderOrDefault => SelectedSortOrder == SortOrder.Unspecified ? DefaultSortOrder : SelectedSortOrder;

        public SortOrder SelectedGroupByOrderOrDefault => SelectedGroupByOrder == SortOrder.Unspecified ? DefaultSortOrder : SelectedGroupByOrder;

        /// <summary>
        /// Only the Process object type turns grouping off. A null object type allows grouping, and
        /// the title then uses the sorting-and-grouping text.
        /// </summary>
        public bool SupportsGrouping => FullObjectType?.ObjectType != ObjectType.Process;

        public FilterViewOptions FilterViewOptions { get; set; }

        /// <summary>
        /// Grouping counts as on whenever a group field is chosen, whatever its order.
        /// </summary>
        public bool IsGrouped => SelectedGroupByField != null;

        public string Title => SupportsGrouping ? ResourceName.sortingandgrouping_title.ToLocalized() : ResourceName.sortingandgrouping_title_sort_only.ToLocalized();

        public static SortingAndGroupingConfigurationViewModel Create(ListScreenViewModel<ListHeader> listScreenViewModel)
        {
            return new SortingAndGroupingConfigurationViewModel
            {
                FullObjectType = listScreenViewModel.FullObjectType,
                FilterViewOptions = listScreenViewModel.FilterViewOptions,
                SelectedSortOrder = listScreenViewModel.SelectedSortOrder,
                SelectedSortField = listScreenViewModel.SelectedSortField,
                SelectedGroupByOrder = listScreenViewModel.SelectedGroupByOrder,
                SelectedGroupByField = listScreenViewModel.SelectedGroupByField,
            };
        }
    }
}
