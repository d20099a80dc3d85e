/*
 * File cache contract; each Cache overload takes data plus the original file name and returns a
 * string, while ReadAll returns bytes or a typed T.
 */
using System.IO;

namespace NorvoNo
{
    public interface IFileCache
    {
        bool IsCached(string fileName);

        string Cache(string stringData, string originalFileName);

        string Cache(byte[] fileData, string originalFileName);

        string Cache(Stream stream, string originalFileName);

        void Remove(string fileName);

        byte[] ReadAll(string fileName);

        T ReadAll<T>(string fileName) where T : class;
    }
}
