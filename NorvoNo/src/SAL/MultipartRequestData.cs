using System;
using System.Collections.Specialized;

namespace NorvoNo.SAL
{
    /// <summary>
    /// Holds one file for a multipart upload, plus optional form fields.
    /// </summary>
    public class MultipartRequestData
    {
        public byte[] FileBytes { get; private set; }

        public string FileName {get;private set;}

        public NameValueCollection FormData { get; private set; }

        /// <summary>
        /// Builds a multipart request with the given file bytes and filename, without form data
        /// </summary>
        /// <param name="fileBytes">The bytes of the file to be send in the request</param>
        /// <param name="fileName">The file name, may be necessary for the end server to handle the file</param>
        public MultipartRequestData(byte[] fileBytes, string fileName)
        {
            this.FileBytes = fileBytes;
            this.FileName = fileName;
        }

        /// <summary>
        /// Builds a multipart request with the given file bytes, filename, and optional form data
        /// </summary>
        /// <param name="fileBytes">The bytes of the file to be send in the request</param>
        /// <param name="fileName">The file name, may be necessary for the end server to handle the file</param>
        /// <param name="formData">Optional form data to be sent along with the request. Added to the multipart sections (Content-Type:NULL, No ContentDisposition param)</param>
        public MultipartRequestData(byte[] fileBytes, string fileName, NameValueCollection formData)
        {
            this.FileBytes = fileBytes;
            this.FileName = fileName;
            // A null formData becomes an empty collection, so the fields below can always be
            // added. A non-null collection passed in is changed in place.
            this.FormData = formData ?? new NameValueCollection();
            // Null file bytes skip both fields. Repeated use of the same collection adds duplicate
            // entries under the same names.
            if (FileBytes != null)
            {
                // The byte count and SHA-512 hash let the receiving side check the upload.
                this.FormData.Add("FileByteLength", FileBytes.Length.ToString());
                this.FormData.Add("SHA512Checksum", FileBytes.ToSHA512HashString());
            }
        }
    }
}
