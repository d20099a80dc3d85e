namespace NorvoNo.App.Crm.Droid
{
    public partial class Resource
    {
        public partial class Styleable
        {
            private Styleable()
            {
            }
        }

        public class Xml
        {
            public const int authenticator = 2131820544;
            public const int backup_rules = 2131820545;
            public const int ecommerce_tracker = 2131820546;
            public const int fileprovider_paths = 2131820547;
            public const int global_tracker = 2131820548;
            public const int image_share_filepaths = 2131820549;
            public const int alrivan_widget_provider = 2131820550;
            public const int standalone_badge = 2131820551;
            public const int standalone_badge_gravity_bottom_end = 2131820552;
            public const int standalone_badge_gravity_bottom_start = 2131820553;
            public const int standalone_badge_gravity_top_start = 2131820554;
            public const int standalone_badge_offset = 2131820555;
            public const int syncadapter = 2131820556;
            public const int xamarin_essentials_fileprovider_file_paths = 2131820557;

            static Xml()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Xml()
            {
            }
        }
    }
}
