/*
 * A bound service that exposes the authenticator's binder to the Android account system, declared
 * through its intent filter and the authenticator XML metadata. It also provides a helper that
 * registers an account of a given name and type with AccountManager.
 */
using Android.App;
using Android.Content;
using Android.Accounts;
using Android.OS;
using Android.Runtime;

namespace NorvoNo.Shared.Droid
{
    [Preserve]
    [Service(Exported = false, Name = "norvono.glider.AuthenticatorService")]
    [IntentFilter(new [] {"android.accounts.AccountAuthenticator"})]
    [MetaData("android.accounts.AccountAuthenticator", Resource = "@xml/authenticator")]
    public class AuthenticatorService : Service
    {
        Authenticator authenticator;

        public override void OnCreate()
        {
            // Android calls OnCreate before OnBind, so the authenticator exists by the time its
            // binder is returned.
            authenticator = new Authenticator(this);
        }

        public override IBinder OnBind(Intent intent)
        {
            return authenticator.IBinder;
        }

        public static Account CreateSyncAccount(Context context, string syncAccountName, string syncAccountType)
        {
            // Create the account type and default account
            Account newAccount = new Account(syncAccountName, syncAccountType);
            // Get an instance of the Android account manager
            AccountManager accountManager = context.GetSystemService(Context.AccountService).JavaCast<AccountManager>();
            // The account is added with a null password and an empty user-data bundle. The result
            // of AddAccountExplicitly is ignored, so the new Account object is returned even when
            // the system did not add it, for example when it already exists.
            accountManager.AddAccountExplicitly(newAccount, null, new Bundle());

            return newAccount;
        }
    }
}
