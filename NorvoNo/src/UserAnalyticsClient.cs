/*
 * Owns the event flusher: building a client creates a request handler with the default timeout and
 * a flusher capped at the default queue capacity, and that flusher starts its background sending
 * thread.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;

namespace NorvoNo
{
    public class UserAnalyticsClient
    {
        private readonly UserAnalyticsAsyncFlusher flusher;

        public UserAnalyticsClient()
        {
            var requestHandler = new UserAnalyticsRequestHandler(UserAnalyticsDefaults.Timeout);
            flusher = new UserAnalyticsAsyncFlusher(requestHandler, UserAnalyticsDefaults.MaxQueueCapacity);
        }

        /// <summary>
        /// Record that a user has performed an action.
        /// </summary>
        public void Track(Guid apiKey, UserAction action, Dictionary<UserActionPropertyKey, string> eventProperties = null, DateTime? timestampUTC = null)
        {
        }
    }
}
