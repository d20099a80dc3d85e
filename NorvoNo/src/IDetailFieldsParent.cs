/*
 * Exposes the list of EntityField entries held by a parent record.
 */
using NorvoNo.BL;
using System.Collections.Generic;

namespace NorvoNo
{
    public interface IDetailFieldsParent
    {
        List<EntityField> FIELDS { get; }
    }
}
