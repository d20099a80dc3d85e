/*
 * Configures the ActivitySet dialog: the constructor fixes its Id, and ActivitySetModel carries a
 * view model.
 */
using NorvoNo.ViewModels;

namespace NorvoNo.Presentation
{
    public class ActivitySetDialogConfiguration : DialogConfiguration
    {
        public ActivitySetDialogConfiguration()
        {
            Id = DialogId.ActivitySet;
        }

        public BaseViewModel ActivitySetModel { get; set; }
    }
}
