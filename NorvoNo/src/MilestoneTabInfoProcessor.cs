/*
 * Builds the milestone tab as collapsible sections, one for each section. Each section lists its
 * loaded milestone items and, when TOTAL_COUNT exceeds the loaded count, adds a tap target that
 * opens the full list as a title card list page. Header and item views come from helpers of the
 * TitleCardProcessor base.
 */
using System;
using System.Linq;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.UI;
using NorvoNo.ViewModels;
using Xamarin.Forms;

namespace NorvoNo
{
    public class MilestoneTabInfoProcessor : TitleCardProcessor
    {
        public MilestoneTabInfoProcessor(FullObjectType fullObjectType, long objectID, INavigation navigation) : base(fullObjectType, objectID, navigation)
        {
        }

        public View CreateView(MilestoneTabInfo milestoneTabInfo)
        {
            var stackLayout = new StackLayout();
            foreach (var section in milestoneTabInfo.SECTIONS)
            {
                stackLayout.Children.Add(new ToggleStateView
                {
                    Padding = 0,
                    Header = CreateSectionText(section.SECTION_LABEL, section.TOTAL_COUNT),
                    Content = CreateSectionItems(section)
                });
            }

            return stackLayout;
        }

        private View CreateSectionItems(MilestoneTabSection section)
        {
            // A zero TOTAL_COUNT gives the section no content, even if MILESTONE_ITEMS holds
            // entries.
            if (section.TOTAL_COUNT == 0) {return null;}

            var stackLayout = new StackLayout { Spacing = 0 };
            foreach (var item in section.MILESTONE_ITEMS)
            {
                stackLayout.Children.Add(GetMilestoneItemView(null, item));
            }

            // For example, a TOTAL_COUNT of 12 with 5 loaded items adds the load-more view, while
            // 5 of 5 adds none.
            if(section.TOTAL_COUNT > section.MILESTONE_ITEMS.Count)
            {
                stackLayout.Children.Add(
                    CreateLoadMoreView(section).Tap(new Command(HandleLoadMoreTap))
                );
            }

            // Local function that captures this section, so each load-more tap opens the list for
            // its own section.
            async void HandleLoadMoreTap()
            {
                // The list's object type comes from the first loaded item's RECORD_TYPE and is
                // null when no items are loaded.
                var titleCardConfig = TitleCardLoadMoreConfig.CreateForActivityList(
                    new RelatedObject(fullObjectType.ObjectName, objectId),
                    section.MILESTONE_ITEMS.FirstOrDefault()?.RECORD_TYPE.ToFullObjectType(),
                    section.SECTION_RENDER_ID,
                    section.SECTION_LABEL
                );

                await navigation.NavigateToTitleCardList(titleCardConfig);
            }

            return stackLayout;
        }
    }
}
