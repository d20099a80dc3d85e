/*
 * Three exception types that mark where analytics delivery failed: a malformed batch, an event
 * dropped from the queue, and a send that did not end with status 200.
 */
using System;

namespace NorvoNo
{
    public class UserAnalyticsBatchException : Exception
    {
        public UserAnalyticsBatchException(string message) : base(message)
        {
        }
    }

    public class UserAnalyticsQueueException : Exception
    {
        public UserAnalyticsQueueException(string message) : base(message)
        {
        }
    }

    public class UserAnalyticsSendException : Exception
    {
        public UserAnalyticsSendException(string message) : base(message)
        {
        }
    }
}
