/*
 * Shows a localized "action not supported" dialog when an exception reports a device feature that
 * is unsupported or not enabled; any other exception is ignored and not rethrown.
 */
using Xamarin.Essentials;

namespace NorvoNo
{
    public static class ActionExceptionHandler
    {
        public static void Handle(System.Exception ex, ResourceName actionNotSupportedMessage)
        {
            Handle(ex, actionNotSupportedMessage.ToLocalized());
        }
        
        public static void Handle(System.Exception ex, string actionNotSupportedMessage)
        {
            if (ex is FeatureNotSupportedException || ex is FeatureNotEnabledException)
            {
                AlrivanServices.DialogPresenter.Show(ResourceName.ActionNotSupported.ToLocalized(), actionNotSupportedMessage);
            }
        }
    }
}
