/*
 * Carries UTC creation and update timestamps for an entity.
 */
using NorvoNo;
using System;

namespace NorvoNo
{
    public interface IVersionedEntity
    {
        DateTime DATE_CREATED_UTC { get; set; }
        DateTime DATE_UPDATED_UTC { get; set; }
    }
}
