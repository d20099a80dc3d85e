/*
 * Builds the activity tab as a vertical stack of collapsible sections, one per section of the
 * given ActivityTabInfo. Each header shows the section label and total count. Each body lists the
 * activities already loaded. When the server reports more activities than were sent, the body also
 * gets a load-more row that opens a full title-card list for that section.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

using NorvoNo.BL;
using NorvoNo.ViewModels;

namespace NorvoNo
{
    public class ActivityTabInfoProcessor : TitleCardProcessor
    {
        public ActivityTabInfoProcessor(FullObjectType fullObjectType, long objectID, INavigation navigation) : base(fullObjectType, objectID, navigation)
        {
        }

        public View CreateView(ActivityTabInfo activityTabInfo)
        {
            var stackLayout = new StackLayout();

            foreach(var section in activityTabInfo.SECTIONS)
            {
                stackLayout.Children.Add(new ToggleStateView
                {
                    Padding = 0,
                    Header = CreateSectionText(section.SECTION_LABEL, section.TOTAL_COUNT),
                    Content = CreateSectionItems(section),
                });
            }
            return stackLayout;
        }

        View CreateSectionItems(ActivityTabSection section)
        {
            // A section with a total count of zero gets a null body, so only its header is shown.
            if(section.TOTAL_COUNT == default(int))
            {
                return null;
            }

            var sl = new StackLayout { Spacing = 0 };
            foreach(var i in section.ACTIVITIES)
            {
                sl.Children.Add(GetActivityItemView(null, i));
            }

            // Example: TOTAL_COUNT 12 with 5 loaded activities adds five rows plus the load-more
            // row, while 5 of 5 adds no load-more row.
            if(section.TOTAL_COUNT > section.ACTIVITIES.Count)
            {
                sl.Children.Add(CreateLoadMoreView(section).Tap(new Command(async () =>
                {
                    // The record type comes from the first loaded activity, so it is null when
                    // ACTIVITIES is empty.
                    var config = TitleCardLoadMoreConfig.CreateForActivityList(new RelatedObject(fullObjectType.ObjectName, objectId), section.ACTIVITIES.FirstOrDefault()?.RECORD_TYPE.ToFullObjectType(), section.SECTION_RENDER_ID, section.SECTION_LABEL);
                    await navigation.NavigateToTitleCardList(config);
                })));
            }

            return sl;
        }
    }
}
