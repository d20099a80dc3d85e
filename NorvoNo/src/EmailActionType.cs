/*
 * Three email action choices: SendEmailViaAlrivan, Email and Copy.
 */
namespace NorvoNo
{
    public enum EmailActionType
    {
        SendEmailViaAlrivan,
        Email,
        Copy
    }
}
