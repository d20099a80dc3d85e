/*
 * Action kinds: save variants, delete, sync, import, or none available.
 */
namespace NorvoNo
{
    public enum ActionType
    {
        NotAvailable,
        Save,
        Delete,
        Sync,

        SaveNew,
        SaveQueued,

        Import
    }
}
