/*
 * Collapses request headers into a single line.
 */
using System;
using System.Net.Http.Headers;

namespace NorvoNo
{

    public static class HttpRequestHeadersExtensions
    {
        public static string ToStringWithoutLineBreaks(this HttpRequestHeaders headers)
        {
            // Trailing line breaks are trimmed first so no separator dangles at the end: "A:
            // 1\r\nB: 2\r\n" becomes "A: 1 | B: 2".
            return headers.ToString().TrimEnd(new[] { '\r', '\n' }).Replace("\r\n", " | ");
        }
    }
}
