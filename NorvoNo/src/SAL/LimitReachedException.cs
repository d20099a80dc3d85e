/*
 * Exception tagged with an ApiLimitType, plus a helper that guesses that type from a server
 * response body by looking for "record limit".
 */
using System;

namespace NorvoNo.SAL
{
    public class LimitReachedException : Exception
    {
        public readonly ApiLimitType LimitType;
        public LimitReachedException(ApiLimitType limitType)
        {
            this.LimitType = limitType;
        }

        public LimitReachedException(ApiLimitType limitType, string message) : base(message)
        {
            this.LimitType = limitType;
        }

        /// <summary>
        /// Lower-casing makes the match case-insensitive. For example, "Record Limit reached" maps
        /// to Record, and "quota exceeded" maps to Storage. A null or empty body gives
        /// RecordOrStorage.
        /// </summary>
        public static ApiLimitType GetLimitTypeFromResponseBody(string responseBody)
        {
            string s = null;
            if (!string.IsNullOrEmpty(responseBody))
                s = responseBody.ToLower();

            if (s != null)
                return (s.Contains("record limit")) ? ApiLimitType.Record : ApiLimitType.Storage;

            return ApiLimitType.RecordOrStorage;
        }
    }
}
