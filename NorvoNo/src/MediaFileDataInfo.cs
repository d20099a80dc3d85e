/*
 * Pairs a file's raw bytes with its file name.
 */
namespace NorvoNo
{
    public class MediaFileDataInfo
    {
        #region Public Variables

        public byte[] Data;
        public string FileName;

        #endregion Public Variables
    }
}
