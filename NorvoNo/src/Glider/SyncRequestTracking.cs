using NorvoNo.BL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo.Glider
{
    /// <summary>
    /// Counts repeated identical sync requests and reports a warning when the same request repeats
    /// too often or too fast.
    /// </summary>
    public static class SyncRequestTracking
    {
        static Dictionary<string, SyncRequestTrackingObject> syncRequests = new Dictionary<string, SyncRequestTrackingObject>();

        /// <summary>
        /// These numbers represent a really bad case. Increase the safety factor here with caution.
        /// The intent of the velocity tracking is to detect _unintentional_ unlikely to occur situations
        /// such as a bug in sync, or code that queries for something in a tight loop. 
        /// The Worst case might be someone with a low speed connection doing a lot of renames / adding notes / etc 
        /// to a large number of contacts/opps/agreements.  But you would have to do it really hard and fast to reach here, and triggering a warning
        /// is not the end of the world.
        /// </summary>
        /// <param name="request"></param>
        /// <returns>True if triggered</returns>
        public static bool CheckAndReportVelocity(string request)
        {
            var result = false;
            try
            {
                var statusObject = CheckVelocity(request);
                // CheckVelocity returns a null tracking object only with status Ok, so Item2 is
                // safe to use inside this branch.
                if (statusObject.Item1 != SyncTrackingStatus.Ok)
                {
                    if(statusObject.Item2.LastReportedTime.HasValue)
                    {
                        // Throttle reporting so only report this type of issue every 30 min
                        TimeSpan timeSpan = new TimeSpan(DateTime.Now.Ticks - statusObject.Item2.LastReportedTime.Value.Ticks);
                        if(timeSpan.TotalMinutes < WarningReportingIntervalMinutes)
                        {
                            return result;
                        }
                    }

                    var account = AuthorizationService.AccountInfo;
                    var instanceName = account?.INSTANCE_NAME;
                    var planType = account?.PLAN;
                    var userId = account?.USER_ID.ToString();
                    var errorMessage = "Sync Velocity Failure: " + statusObject.Item2.Request + " Instance Name: " + instanceName + " PlanType: " + planType + " userId: " + userId;
                    try
                    {
                        // Thrown and caught so the reported warning carries a real exception with
                        // a stack trace.
                        throw new Exception(errorMessage);
                    }
                    catch (Exception ex)
                    {
                        AlrivanServices.CrashReporter.ReportWarning(ex);
                    }
                    statusObject.Item2.LastReportedTime = DateTime.Now;
                    result = true;
                }
            }
            catch (Exception exc)
            {
                AlrivanServices.CrashReporter.ReportWarning(exc);
            }
            return result;
        }

        /// <summary>
        /// These numbers represent a really bad case. Increase the safety factor here with caution.
        /// The intent of the velocity tracking is to detect _unintentional_ unlikely to occur situations
        /// such as a bug in sync, or code that queries for something in a tight loop. 
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Tuple status, request</returns>
        private static (SyncTrackingStatus, SyncRequestTrackingObject) CheckVelocity(string request)
        {
            var result = SyncTrackingStatus.Ok;
            lock (syncRequests)
            {
                // Null or empty requests are never tracked and always report Ok.
                if (!String.IsNullOrEmpty(request))
                {
                    SyncRequestTrackingObject syncTrackingObject;
                    if (syncRequests.TryGetValue(request, out syncTrackingObject))
                    {
                        syncTrackingObject.IncrementRequestCount();
                        // With the limits below: 10 or more requests within under 20 seconds trips
                        // this check.
                        if (syncTrackingObject.RequestCount >= MaxSingularRequest 
                            && syncTrackingObject.SpanSeconds < MaxSingularRequestSpanSeconds)
                        {
                            return (SyncTrackingStatus.TooManySingularRequests, syncTrackingObject);
                        }
                        else if (syncTrackingObject.RequestsPerSecond > MaxRequestPerSecond)
                        {
                            return (SyncTrackingStatus.RPSTooHigh, syncTrackingObject);
                        }
                        else if (syncTrackingObject.RequestCount > MaxSingularRequest)
                        {
                            // We are outside the normal time range but, no more than 3rps so not a problem.
                            syncTrackingObject.SlideTrackingWindowUp();
                        }
                        else
                        {
                            Console.WriteLine($"SyncrequestTracking: {syncTrackingObject.Request} Count: {syncTrackingObject.RequestCount} - First: {syncTrackingObject.FirstRequestTime} Last: {syncTrackingObject.LastRequestTime}");
                        }
                    }
                    else
                    {
                        // At most 10 distinct requests are tracked; the one with the oldest last
                        // request is evicted to make room.
                        if (syncRequests.Count >= MaxTrackingRequests)
                        {
                            // delete least recently used request
                            var firstRequest = syncRequests.Values.OrderBy(x => x.LastRequestTime).First();
                            syncRequests.Remove(firstRequest.Request);
                        }
                        // Add new request to dictionary
                        syncRequests[request] = new SyncRequestTrackingObject(request);
                    }
                }
            }
            return (result, null);
        }

        /// <summary>
        /// Throws if request is null, since Dictionary lookup rejects null keys.
        /// </summary>
        public static bool HasRequest(string request)
        {
            var result = false;
            lock (syncRequests)
            {
                SyncRequestTrackingObject syncTrackingObject;
                result = syncRequests.TryGetValue(request, out syncTrackingObject);
            }
            return result;
        }

        /// <summary>
        /// These lines used by unit test
        /// </summary>
        public static int SyncRequestQueueSize
        {
            get
            {
                var count = 0;
                lock (syncRequests)
                {
                    count = syncRequests.Count;
                }
                return count;
            }
        }

        public const int MaxSingularRequestSpanSeconds = 20;
        public const int MaxSingularRequest = 10;
        public const int MaxTrackingRequests = 10;
        public const double MaxRequestPerSecond = 3;
        /// <summary>
        /// The 30-minute throttle of CheckAndReportVelocity.
        /// </summary>
        public const int WarningReportingIntervalMinutes = 30;
    }



    /// <summary>
    /// Not thread-safe on its own; callers use it under the syncRequests lock.
    /// </summary>
    internal class SyncRequestTrackingObject
    {
        public SyncRequestTrackingObject(string request)
        {
            Request = request;
            requestTimes.Add(DateTime.Now);
            LastReportedTime = null;
        }

        public string Request { get; private set; }

        /// <summary>
        /// Set this to null if Sync normal resumes, so we sync again.
        /// </summary>
        public DateTime? LastReportedTime { get; set; }


        List<DateTime> requestTimes = new List<DateTime>();

        public void IncrementRequestCount()
        {
            requestTimes.Add(DateTime.Now);
        }

        public int RequestCount {
            get { return requestTimes.Count; } 
        }

        public double RequestsPerSecond 
        {
            get
            {
                double rps = 0;
                // Whole seconds are used, so requests within one second count as span 0 and the
                // rate equals the raw count, e.g. 4 quick requests give 4 per second.
                if(this.SpanSeconds > 0)
                {
                    rps = (((double)requestTimes.Count / (double)this.SpanSeconds));
                } else
                {
                    rps = (double)requestTimes.Count;
                }
                return rps;
            }
        }
        public void SlideTrackingWindowUp()
        {
            // Always keeps at least one timestamp so First and Last never throw on an empty list.
            if( requestTimes.Count > 1)
            {
                requestTimes.RemoveAt(0);
            }
        }

        public DateTime LastRequestTime {
            get { return requestTimes.Last(); }
        }

        public DateTime FirstRequestTime
        {
            get { return requestTimes.First(); }
        }

        public int SpanSeconds
        {
            get
            {
                int span = 0;
                if (requestTimes.Count > 1)
                {
                    // Truncated to whole seconds; 19.9 seconds counts as 19.
                    span = (int)(requestTimes.Last() - requestTimes.First()).TotalSeconds;
                }
                return span;
            }
        }
    }
}
