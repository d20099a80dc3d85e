/*
 * Outcome of a conversion: the resulting business entity and a save message.
 */
using NorvoNo.BL.Contracts;

namespace NorvoNo.ViewModels
{
    public interface IConversionResult
    {
        IBusinessEntity ConversionResultEntity { get; }
        string SaveMessage { get; }
    }
}
