/*
 * Holds fixed, static lists for attachments and one prefix test; nothing here inspects a file. The
 * lists are MIME types, Apple uniform type identifiers and a case-insensitive set of blocked
 * extensions.
 */
using System;
using System.Collections.Generic;

namespace NorvoNo.Utility
{
    /// <summary>
    /// File types offered by the attachment picker, and the extensions never uploaded.
    /// </summary>
    public static class MimeTypeHelper
    {
        public static readonly IEnumerable<string> AllowedMimeTypes = new[]
        {
            "image/*", "audio/*", "video/*", "text/*", "application/pdf", "application/rtf",
            "application/msword", "application/vnd.ms-excel", "application/vnd.ms-powerpoint",
            "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            "application/vnd.openxmlformats-officedocument.presentationml.presentation",
            "application/vnd.oasis.opendocument.text", "application/vnd.oasis.opendocument.spreadsheet",
            "application/zip", "message/rfc822",
        };

        /// <summary>
        /// Apple uniform type identifiers, the form iOS document pickers take, rather than MIME
        /// types; the lists are not cross-checked against each other.
        /// </summary>
        public static readonly IEnumerable<string> AllowedDeclaredUniformTypes = new[]
        {
            "public.image", "public.audio", "public.movie", "public.text", "public.content",
            "com.adobe.pdf", "public.zip-archive",
        };

        /// <summary>
        /// Executable and script extensions, with the leading dot, matched ignoring case.
        /// </summary>
        public static readonly ISet<string> BlockedFileExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ".exe", ".com", ".bat", ".cmd", ".msi", ".msp", ".scr", ".pif", ".cpl", ".dll", ".sys",
            ".vbs", ".vbe", ".js", ".jse", ".wsf", ".wsh", ".ps1", ".psm1", ".hta", ".jar", ".apk",
            ".app", ".sh", ".reg", ".lnk", ".inf",
        };

        public static bool IsAudioFile(string contentType)
        {
            // Null gives false rather than throwing. The prefix test ignores case, so Audio/MPEG
            // passes, but a bare "audio" without the slash does not.
            return contentType != null && contentType.StartsWith("audio/", StringComparison.OrdinalIgnoreCase);
        }
    }
}
