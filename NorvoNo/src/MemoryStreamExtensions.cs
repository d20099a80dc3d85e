using System.IO;

namespace NorvoNo
{
    public static class MemoryStreamExtensions
    {

        public static string ReadAll(this MemoryStream memStream)
        {
            // Rewinding first reads the full content whatever the current position. Rewinding
            // afterwards leaves the stream ready for the caller's next use.
            memStream.Position = 0;
            var contents = new StreamReader(memStream).ReadToEnd();
            memStream.Position = 0;
            return contents;
        }


    }
}
