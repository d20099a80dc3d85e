/*
 * Exception carrying an HTTP status, request URL, optional server error code and extra data. Each
 * value is set once in the constructor. GetAccountInfo reads StatusCode and ErrorCode from it to
 * detect rejected keys.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace NorvoNo.SAL
{
    public class AlrivanWebException : Exception
    {
        public AlrivanWebException(string message, HttpStatusCode statusCode, string url, string errorCode = null, Dictionary<string, string> extraData = null) : base(message)
        {
            this.StatusCode = statusCode;
            this.Url = url;
            this.ErrorCode = errorCode;
            this.ExtraData = extraData;
        }

        public HttpStatusCode StatusCode { get; private set; }

        public string Url { get; private set; }

        public string ErrorCode { get; private set; }

        public Dictionary<string, string> ExtraData { get; private set; }
    }
}
