/*
 * Exposes an integer identifier for the native drag indicator.
 */
namespace NorvoNo.Presentation
{
    public interface IDraggable
    {
        int NativeDragIndicatorIdentifier { get; }
    }
}
