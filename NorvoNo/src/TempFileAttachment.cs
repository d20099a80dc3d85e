/*
 * Holds an attachment's name, content type and bytes in memory, along with its upload state.
 * IsUploaded becomes true once UploadedUrl is non-empty, and LocalFileExists stays true while
 * bytes are held.
 */
using System;

namespace NorvoNo
{
public class TempFileAttachment
{
protected TempFileAttachment()
{
}

public TempFileAttachment(string fileName, string contentType, byte[] fileBytes)
{
FileName = fileName;
ContentType = contentType;
FileBytes = fileBytes;
// The size is taken from the array at construction, so replacing FileBytes later does not update
// it.
FileSizeBytes = fileBytes.Length;
}

public string FileName { get; set; }

public string ContentType { get; set; }

public long FileSizeBytes { get; set; }

public byte[] FileBytes { get; set; }

public string UploadedUrl { get; set; }

public string UploadedUrlKey { get; set; }

public bool IsUploaded => !string.IsNullOrEmpty(UploadedUrl);

public bool LocalFileExists => FileBytes != null;

public Guid? LocalFileGuid { get; set; }

public bool IsInlineImage { get; set; }

public long FileAttachmentId { get; set; }

public override string ToString()
{
return FileName + " (" + FileSizeBytes.ToFileSizeLabel() + ")";
}
}
}
