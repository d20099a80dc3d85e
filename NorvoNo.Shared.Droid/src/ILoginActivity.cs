/*
 * Declares three actions a login activity provides: login, external-provider login with an email,
 * and signup.
 */
using NorvoNo.Reference;

namespace NorvoNo.Shared.Droid
{
    public interface ILoginActivity
    {
        void Login();
        void LoginExternal(AuthProvider authProvider, string email);
        void Signup();
    }
}
