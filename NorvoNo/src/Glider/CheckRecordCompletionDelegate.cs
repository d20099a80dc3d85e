/*
 * Success callback for record checks, receiving the parameters, long record ids and response
 * headers.
 */
using System.Collections.Generic;

namespace NorvoNo.Glider
{
    public delegate void CheckRecordCompletionDelegate<T, TParameters>(
        TParameters parameters,
        IEnumerable<long> records,
        APIResponseHeaders headers
    );
}
