/*
 * Conversion page contract: Done asynchronously returns a bool paired with an IConversionResult,
 * alongside an identifier, a change flag, and title and discard-message resources.
 */
using System.Threading.Tasks;
using NorvoNo.ViewModels;

namespace NorvoNo
{
    public interface IConversionPage : ICleanable, IAnalyticsScreen
    {
        Task<(bool, IConversionResult)> Done();

        string ConversionPageIdentifier { get; }

        bool HasChanges { get; }

        ResourceName TitleResourceName { get; }

        ResourceName DiscardMessageResourceName { get; }
    }
}
