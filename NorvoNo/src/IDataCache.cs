/*
 * Per-type item cache; every generic call requires T to implement IEntityId and have a
 * parameterless constructor.
 */
using System.Collections.Generic;
using NorvoNo.BL.Contracts;

namespace NorvoNo
{
    public interface IDataCache
    {
        List<T> GetItems<T>() where T : IEntityId, new();
        void SaveItems<T>(List<T> items) where T : IEntityId, new();
        void Invalidate<T>() where T : IEntityId, new();
        void InvalidateAll();
    }
}
