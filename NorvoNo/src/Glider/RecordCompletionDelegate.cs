
/*
 * Single-record success callback with completion parameters, the record and response headers.
 */
namespace NorvoNo.Glider
{
    public delegate void RecordCompletionDelegate<T, TParameters>(
        TParameters parameters,
        T record,
        APIResponseHeaders headers
    );
}
