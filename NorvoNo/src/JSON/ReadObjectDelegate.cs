/*
 * Callback given the parser and the target item while reading an object.
 */
namespace NorvoNo.JSON
{
    public delegate void ReadObjectDelegate<T>(JsonParserBase parser, T item);
}
