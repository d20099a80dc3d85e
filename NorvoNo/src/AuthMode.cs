/*
 * Authentication screen states: login, password reset outcomes and account-type variants.
 */
namespace NorvoNo
{
    public enum AuthMode
    {
        ResetPassword,
        ResetPasswordInvalidAccount,
        ResetPasswordLinkExpired,
        GoogleAppsAccount,
        GoogleAppsAndStandardAccount,
        Login
    }
}
