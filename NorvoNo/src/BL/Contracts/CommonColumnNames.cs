/*
 * Holds column name constants whose values equal their own identifiers.
 */
using Newtonsoft.Json;

namespace NorvoNo.BL.Contracts
{
    public static class CommonColumnNames
    {
        public const string DATE_CREATED_UTC = "DATE_CREATED_UTC";
        public const string TITLE = "TITLE";
	}
}
