/*
 * IAutomatable exposes an automation id; IAutomatableText adds text and a CopyWithText method that
 * takes replacement text.
 */
using NorvoNo.BL;

namespace NorvoNo
{
    public interface IAutomatable
    {
        string AutomationId { get; }
    }

    public interface IAutomatableText : IAutomatable
    {
        string Text { get; }

        IAutomatableText CopyWithText(string text);
    }
}
