/*
 * Pairs an integer option id with display text. The ResourceName constructors reuse the enum value
 * as the id and either localize that resource or take caller-supplied text.
 */
namespace NorvoNo.ViewModels
{
    public class ActionOption
    {
        public ActionOption(int optionId, string text)
        {
            OptionId = optionId;
            Text = text;
        }

        public ActionOption(ResourceName resourceName)
        {
            OptionId = (int)resourceName;
            Text = LocalizationExtensions.ToLocalized(resourceName);
        }

        public ActionOption(ResourceName resourceName, string text)
        {
            OptionId = (int)resourceName;
            Text = text;
        }

        public string Text { get; }

        public int OptionId { get; }

        public string AutomationId { get; set; }
    }
}
