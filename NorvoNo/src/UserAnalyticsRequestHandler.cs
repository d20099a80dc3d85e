/*
 * Posts one batch of analytics events as JSON and reports whether it was delivered. The batch is
 * checked first, then sent with Basic auth built from its API key. Timeouts, 429 and other non-200
 * codes that are not 4xx are retried with a doubling delay, and any other 4xx stops at once. The
 * flusher's loop calls MakeRequest and dequeues the batch only when it returns true.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using NorvoNo.BL;
using NorvoNo.Glider;
using Newtonsoft.Json;

namespace NorvoNo
{
    public class UserAnalyticsRequestHandler
    {
        /// <summary>
        /// Authorization is written to this client's default headers on each MakeRequest call, so
        /// it holds the key of the most recent batch.
        /// </summary>
        private readonly HttpClient httpClient;
        public UserAnalyticsRequestHandler(TimeSpan timeout)
        {
            httpClient = new HttpClient { Timeout = timeout };
            httpClient.DefaultRequestHeaders.Add("User-Agent", API.ApiUserAgent);
        }

        /// <summary>
        /// Returns true if the operation is successful
        /// </summary>
        public bool MakeRequest(UserAnalyticsEventBatch batch)
        {
            var stopWatch = new Stopwatch();
            
            // These checks sit outside the try block, so they throw instead of returning false; a
            // batch with 0 events or more than BatchIncrement (20) events is rejected.
            if (batch.EVENTS.Count == 0 || batch.EVENTS.Count > UserAnalyticsDefaults.BatchIncrement)
            {
                throw new UserAnalyticsBatchException($"Expected between 1 and {UserAnalyticsDefaults.BatchIncrement} events. Instead there are {batch.EVENTS.Count}");
            }

            // All events must share one API key because the first event's key supplies the
            // credentials for the whole request.
            var apiKeyCount = batch.EVENTS.Select(x => x.ApiKey).Distinct().Count();
            if (apiKeyCount != 1)
            {
                throw new UserAnalyticsBatchException($"There should be exactly 1 ApiKey per batch. Instead there are {apiKeyCount}");
            }
            
            try
            {
                var requestUri = new Uri(API.GetRecordBaseUrl<UserAnalyticsEventBatch>());
                var jsonBodyString = JsonConvert.SerializeObject(batch);
                var jsonBody = Encoding.UTF8.GetBytes(jsonBodyString);
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                    batch.EVENTS.First().ApiKey.ToBase64EncodedAuthString(true));

                // Worked schedule: failed attempts are followed by waits of 2,000, 4,000, 8,000
                // and 16,000 ms; the delay then reaches 32,000, which is not below 30,000, so at
                // most four posts are made, and the last wait still happens.
                var currentTimeoutMilliseconds = UserAnalyticsDefaults.StartingBackoffMilliseconds;
                var statusCode = -1;
                string errorBody = null;

                while (currentTimeoutMilliseconds < UserAnalyticsDefaults.MaximumRetryDurationMilliseconds)
                {
                    errorBody = null;
                    
                    // The stopwatch is started and stopped around each post and never reset, so
                    // the reported duration is the sum of the request times, not counting backoff
                    // waits.
                    stopWatch.Start();
                    
                    var body = new ByteArrayContent(jsonBody);
                    body.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    HttpResponseMessage response;
                    try
                    {
                        // Blocks the flusher thread until the post completes. Only
                        // TaskCanceledException, which HttpClient raises on timeout, is retried
                        // here; other exceptions leave the loop through the outer catch.
                        response = httpClient.PostAsync(requestUri, body).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult();
                    } 
                    catch (TaskCanceledException)
                    {
                        response = null;
                    }
        
                    stopWatch.Stop();

                    if (response == null)
                    {
                        statusCode = 0;
                        Task.Delay(currentTimeoutMilliseconds).Wait();
                        currentTimeoutMilliseconds = currentTimeoutMilliseconds * 2;
                        continue;
                    }

                    statusCode = ((int)response.StatusCode);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        Succeed(batch, stopWatch.ElapsedMilliseconds);
                        break;
                    }
                    else
                    {
                        if (statusCode >= 400 && statusCode < 500 && statusCode != 429)
                        {
                            // Critical client error (4xx has single exception - 429 says the only thing you can do is retry...)
                            // In this case the request should be discarded, and the request cannot be resubmitted
                            try
                            {
                                // Reading the body is best effort, and a failed read becomes part
                                // of the failure message instead of escaping.
                                errorBody = response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult();
                            }
                            catch (Exception readBodyException)
                            {
                                errorBody = $"Unable to retrieve response body due to '{readBodyException.Message}'";
                            }
                            break;
                        }
                        else
                        {
                            // 5xx, 429 and any other non-200 code outside 4xx wait and then retry.
                            Task.Delay(currentTimeoutMilliseconds).Wait();
                            currentTimeoutMilliseconds = currentTimeoutMilliseconds * 2;
                            continue;
                        }
                    }
                }
                
                // Reached when the retries run out or a 4xx stops the loop; for example, four
                // timeouts leave statusCode 0 and the message "Unexpected response status code
                // 0.".
                if (statusCode != 200)
                {
                    var exceptionMessage = $"Unexpected response status code {statusCode}.";
                    if (errorBody != null)
                    {
                        exceptionMessage = exceptionMessage + " Response body: " + errorBody;
                    }
                    Fail(batch, new UserAnalyticsSendException(exceptionMessage), stopWatch.ElapsedMilliseconds);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Errors from building the URL, serializing, encoding the auth string or a network
                // failure other than a timeout are passed to Fail and return false, so the flusher
                // keeps the batch and tries again later.
                stopWatch.Stop();
                Fail(batch, ex, stopWatch.ElapsedMilliseconds);
                return false;
            }

            return true;
        }

        private void Fail(UserAnalyticsEventBatch batch, Exception ex, long duration)
        {
        }

        private void Succeed(UserAnalyticsEventBatch batch, long duration)
        {
        }
    }
}
