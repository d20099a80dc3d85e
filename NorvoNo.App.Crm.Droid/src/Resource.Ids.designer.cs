#pragma warning disable 1591

namespace NorvoNo.App.Crm.Droid
{
    // Ids of the resources in Resources/ that the code and the attributes name.
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int ic_launcher = 0x7f070000;
            public const int ic_launcher_round = 0x7f070001;
            public const int priority_high_widget = 0x7f070002;
            public const int priority_low_widget = 0x7f070003;
            public const int priority_medium_widget = 0x7f070004;
        }

        public partial class Id
        {
            public const int dim = 0x7f090000;
            public const int linkLayout = 0x7f090001;
            public const int priority = 0x7f090002;
            public const int refresh = 0x7f090003;
            public const int rlTaskListItem = 0x7f090004;
            public const int tvHeader = 0x7f090005;
            public const int tvLinkDescription = 0x7f090006;
            public const int tvResponsibleUser = 0x7f090007;
            public const int tvStatusOrDueDate = 0x7f090008;
            public const int tvTitle = 0x7f090009;
            public const int widgetEmptyView = 0x7f09000a;
            public const int widgetList = 0x7f09000b;
            public const int widgetTaskButton = 0x7f09000c;
        }

        public partial class Layout
        {
            public const int list_item_header_widget = 0x7f0c0000;
            public const int share_view = 0x7f0c0001;
            public const int task_list_item_widget = 0x7f0c0002;
            public const int widget_item_nologin = 0x7f0c0003;
            public const int widget_layout = 0x7f0c0004;
        }

        public partial class String
        {
            public const int app_name = 0x7f0f0000;
        }

        public partial class Style
        {
            public const int AppThemeDayNight = 0x7f100000;
        }
    }
}
#pragma warning restore 1591
