/*
 * Shows at most one prompt per trigger, trying the logging dialog, then the app rating prompt,
 * then refer-a-friend, and stopping at the first one that reports it was shown.
 */
using System.Threading.Tasks;
using NorvoNo.Presentation;
using NorvoNo.SAL.Managers;
using Xamarin.Forms;

namespace NorvoNo
{
    public static class ActivationPromptManager
    {
        static bool actionPromptIsPending = false;

        public static async Task Trigger(INavigation navigation)
        {
            // While an earlier Trigger is still awaiting, this call returns at once, so prompts
            // cannot stack; the finally block clears the flag even when a prompt throws.
            if (actionPromptIsPending)
            {
                return;
            }
            try
            {
                actionPromptIsPending = true;
                if (await LoggingManager.ShowDialogIfNeeded(navigation))
                {
                    return;
                }
                if (await AppRatingManager.ShowAppRatingPromptIfNeeded(navigation))
                {
                    return;
                }
                if (await ReferFriendElementController.AutoShow())
                {
                    return;
                }
            }
            finally
            {
                actionPromptIsPending = false;
            }
        }
    }
}
