/*
 * Tells task entries apart from event entries within an activity set.
 */
namespace NorvoNo
{
    public enum ActivitySetActivityType
    {
        Task,
        Event
    }
}
