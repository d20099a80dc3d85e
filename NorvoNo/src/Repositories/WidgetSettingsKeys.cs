/*
 * Holds a shared settings key constant for the widget's installed state.
 */
namespace NorvoNo.Repositories
{
    public class WidgetSettingsKeys
    {
        public const string Key_WidgetInstalled = "Widget_Installed";
    }
}
