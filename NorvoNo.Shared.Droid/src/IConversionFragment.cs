/*
 * Fragment contract that supplies a title resource name and a tag string.
 */
namespace NorvoNo.Shared.Droid
{
    public interface IConversionFragment
    {
        ResourceName TitleResourceName { get; }
        string TagName { get; }
    }
}
