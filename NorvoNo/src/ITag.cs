/*
 * ITag ties a tag name to a parent id; ITagWithKey exposes a string key.
 */
namespace NorvoNo
{
    public interface ITag
    {
        long FKEY_PARENT_ID { get; set; }
        string TAG_NAME { get; set; }
    }

    public interface ITagWithKey
    {
        string Key { get; set; }
    }
}
