/*
 * Identifies an image resource by a read-only string name.
 */
namespace NorvoNo.Presentation
{
    public interface IImageResourceId
    {
        string Name { get; }
    }
}
