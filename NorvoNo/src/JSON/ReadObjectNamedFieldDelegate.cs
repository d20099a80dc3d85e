/*
 * Receives a field name and an item, and returns a bool result.
 */
namespace NorvoNo.JSON
{
    public delegate bool ReadObjectNamedFieldDelegate<T>(string field, T item);
}
