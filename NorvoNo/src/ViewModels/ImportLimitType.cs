/*
 * Internal import limit kinds: per batch or per record.
 */
namespace NorvoNo.ViewModels
{
    enum ImportLimitType
    {
        Batch,
        Record
    }
}
