/*
 * Attachment contract adding a file id and file name to the composite record key.
 */
namespace NorvoNo
{
    public interface IAttachment : ICompositeRecordKey
    {
        long FILE_ID { get; set; }
        string FILE_NAME { get; set; }
    }
}
