/*
 * Main menu commands; Undefined is zero, so default values map to no command.
 */
namespace NorvoNo
{
    public enum MainMenuCommand
    {
        Undefined,
        User,
        Calendar,
        Feedback,
        GlobalSearch,
        Notifications,
        Settings,
        HackPanel,
        Dashboards,
        EntityList,
        NewEntity,
    }
}
