
/*
 * Delete success callback carrying only completion parameters and response headers, with no
 * record.
 */
namespace NorvoNo.Glider
{
	public delegate void RecordDeleteCompletionDelegate<T, TParameters>(
		TParameters parameters, 
		APIResponseHeaders headers
	);
}
