/*
 * Which API limit applies (record, storage or either), plus interfaces exposing a held response
 * object and an import limit.
 */
using System;

namespace NorvoNo.SAL
{
    public enum ApiLimitType
    {
        Record,
        Storage,
        RecordOrStorage
    }

    public interface IAPIResponseObjectHolder
    {
        object Object { get; }
    }

    public interface IImportLimitProvider
    {
        BL.ImportLimit ImportLimit { get; }
    }
}
