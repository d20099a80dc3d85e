/*
 * Stamps a full-syncable entity with the current UTC time as its last full sync date.
 */
using System;
using NorvoNo.BL.Contracts;

namespace NorvoNo.BL
{
    public static class FullSyncableEntityExtensions
    {
        public static void SetLastFullSyncDate(this IFullSyncableEntity fullSyncable)
        {
            fullSyncable.LAST_FULL_SYNC_DATE_UTC = DateTime.UtcNow;
        }
    }
}
