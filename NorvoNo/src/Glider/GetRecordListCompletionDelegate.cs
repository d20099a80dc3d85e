/*
 * List success callback receiving completion parameters, a list of T records and response headers.
 */
using System.Collections.Generic;
using NorvoNo.BL.Contracts;

namespace NorvoNo.Glider
{
	public delegate void GetRecordListCompletionDelegate<T, TParameters>(
        TParameters parameters,
        IList<T> records,
        APIResponseHeaders headers
    );
}
