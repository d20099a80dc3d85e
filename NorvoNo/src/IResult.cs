using System.Collections.Generic;
using ProtoBuf;

namespace NorvoNo
{
    /// <summary>
    /// Untyped base of the result wrappers.
    /// </summary>
    public interface IResult
    {
    }

    /// <summary>
    /// Typed result wrapper that extends IResult.
    /// </summary>
    public interface IResult<T> : IResult
    {
        /// <summary>
        /// Wraps the call response from the Api
        /// </summary>
        List<T> Items { get; }
    }
}
