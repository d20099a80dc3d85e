/*
 * Field-reading callback with the same parser and item signature as ReadObjectDelegate.
 */
namespace NorvoNo.JSON
{
    public delegate void ReadObjectFieldDelegate<T>(JsonParserBase parser, T item);
}
