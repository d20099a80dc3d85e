/*
 * A minimal account authenticator for the Android account framework, returned to the system by
 * AuthenticatorService. Adding an account and confirming credentials return null, while every
 * other operation throws UnsupportedOperationException. Accounts are therefore created directly
 * with AccountManager.AddAccountExplicitly instead of through this authenticator.
 */
using Android.App;
using Android.Content;
using Android.Accounts;
using Android.OS;
using Android.Runtime;


namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// The Preserve attribute keeps the Xamarin linker from stripping this class, which only the
    /// system uses through the service's binder.
    /// </summary>
    [Preserve]
    public class Authenticator : AbstractAccountAuthenticator
    {
        public Authenticator(Context context) : base(context) 
        {

        }

        public override Bundle AddAccount(AccountAuthenticatorResponse response, string accountType, string authTokenType, string[] requiredFeatures, Bundle options)
        {
            // A null Bundle means no account-creation result is returned to the caller.
            return null;
        }

        public override Bundle EditProperties(AccountAuthenticatorResponse response, string accountType)
        {
            // Editing properties, auth tokens and token labels, credential updates and feature
            // checks are all rejected with UnsupportedOperationException.
            throw new Java.Lang.UnsupportedOperationException();
        }

        public override Bundle ConfirmCredentials(AccountAuthenticatorResponse response, Account account, Bundle options)
        {
            return null;
        }

        public override Bundle GetAuthToken(AccountAuthenticatorResponse response, Account account, string authTokenType,
            Bundle options)
        {
            throw new Java.Lang.UnsupportedOperationException();
        }

        public override string GetAuthTokenLabel(string authTokenType)
        {
            throw new Java.Lang.UnsupportedOperationException();
        }

        public override Bundle UpdateCredentials(AccountAuthenticatorResponse response, Account account, string authTokenType, Bundle options)
        {
            throw new Java.Lang.UnsupportedOperationException();
        }

        public override Bundle HasFeatures(AccountAuthenticatorResponse response, Account account, string[] features)
        {
            throw new Java.Lang.UnsupportedOperationException();
        }
    }
}
