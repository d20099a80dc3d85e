/*
 * Kinds of item shown on a calendar: task, event or milestone.
 */
using System.Threading.Tasks;

namespace NorvoNo.ViewModels
{
    public enum CalendarEntryKind
    {
        Task,
        Event,
        Milestone
    }
}
