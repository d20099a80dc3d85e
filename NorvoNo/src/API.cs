/*
 * Sends one HTTP call to the Alrivan API and turns the reply into an APIResponse or a typed
 * exception, and builds the Digest credentials used when the server answers with a challenge.
 * APIRequest builds the request from API.GetAuthHeaders, user agent, culture, custom app id and an
 * Accept type chosen by TResponse, then sends it through the shared HttpClient under a timeout. It
 * reads the count, date and resync headers, then branches on the status code. Unhandled codes
 * count as failures and, while retries remain, the method calls itself after 250 ms with the
 * raised counter and the same httpParameters, into which a 401 challenge writes a new DigestHeader
 * string. DigestHeader parses a challenge into fields and renders them with a response hash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using ImageCircle.Forms.Plugin.Abstractions;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Reference;
using NorvoNo.SAL;
using Xamarin.Forms;

namespace NorvoNo
{
    public class APIRequestHandler : IAPIRequestHandler
    {
        /// <summary>
        /// Returns the parsed reply for success codes, 409, and 400 bodies that are neither text
        /// nor JSON, and throws for other handled codes. Retries count in currentRetries against
        /// maxRetries. With maxRetries 2 and currentRetries 0, unhandled failures raise the counter
        /// to 1 and 2 and retry, and a third failure raises it to 3 and throws, so there are three
        /// attempts in all.
        /// </summary>
        public async Task<APIResponse<TResponse>> APIRequest<TRequest, TResponse>(Guid apiKey, string requestUrl,
            HttpMethod method, RequestData<TRequest> requestData, long maxRetries, long currentRetries,
            API.ProgressUpdateDelegate progressUpdate = null, HTTPRequestParameters httpParameters = null)
        {
            // Taken before the outer try so that the finally at 360 ends the background task even
            // when building or sending throws; each recursive retry takes and ends its own
            // identifier.
            object backgroundTaskIdentifier = AlrivanServices.BackgroundTaskProvider?.GetIdentifierForNewBackgroundTask(); 
            try
            {
                var apiResponse = new APIResponse<TResponse>();
                HttpRequestMessage request = null;
                
                var retry = false;

                try
                {
                    // A non-standard method name is passed through in upper case, since HttpMethod
                    // accepts any token.
                    request = new HttpRequestMessage(new System.Net.Http.HttpMethod(method.ToString().ToUpper()), requestUrl);
                    
                    var cancellationTokenSource = new CancellationTokenSource();
                    // The timeout is in milliseconds, from httpParameters when given, else
                    // Constants.RequestTimeout; when it fires, SendAsync throws
                    // TaskCanceledException, which is mapped to ConnectionTimeoutException at 328.
                    cancellationTokenSource.CancelAfter(TimeSpan.FromMilliseconds(httpParameters?.Timeout ?? Constants.RequestTimeout));
                    
                    foreach (var header in API.GetAuthHeaders(apiKey, httpParameters))
                    {
                        request.Headers.Add(header.Key, header.Value);
                    }

                    // Replaces the method set at construction with the invariant-culture
                    // upper-case name, so the result does not depend on the device culture.
                    request.Method = new System.Net.Http.HttpMethod(method.ToString().ToUpperInvariant());
                    request.Headers.UserAgent.ParseAdd(API.ApiUserAgent);

                    var acceptLanguage = AlrivanServices.CultureProvider.GetCultureName();
                    if (!String.IsNullOrEmpty(acceptLanguage))
                    {
                        // A culture name the header parser rejects is reported as a warning, and
                        // the request goes on without Accept-Language.
                        try
                        {
                            request.Headers.AcceptLanguage.Add(new StringWithQualityHeaderValue(acceptLanguage));
                        }
                        catch (Exception ex)
                        {
                            AlrivanServices.CrashReporter.ReportWarning(ex);
                        }
                    }

                    // The pattern match skips the header when the metadata or its CUSTOM_APP_ID is
                    // null.
                    if (AlrivanServices.UserSettings.ActiveAppMetadata?.CUSTOM_APP_ID is long customAppId)
                        request.Headers.Add("X-Custom-App-Id", customAppId.ToString());
                    
                    var isProtobufExpected = false;

                    // A string TResponse asks for JSON; any other type asks for protobuf and sets
                    // isProtobufExpected, so that a non-protobuf reply is reported at 132.
                    if (typeof(TResponse) == typeof(string))
                    {
                        request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    }
                    else
                    {
                        request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/x-protobuf"));
                        isProtobufExpected = true;
                    }

                    // Only POST and PUT send a body; requestData is ignored for other methods.
                    // Multipart data takes its own path, which also receives the progress
                    // callback.
                    if (method == HttpMethod.Post || method == HttpMethod.Put)
                    {
                        if (requestData == null)
                            throw new ArgumentNullException(nameof(requestData), "A POST or PUT request requires this parameter.");

                        if (requestData is RequestData<MultipartRequestData>)
                            API.HandleMultipartPostPut(request, requestData as RequestData<MultipartRequestData>, progressUpdate);
                        else
                            API.HandlePostPut(request, requestData);
                    }

                    // ResponseContentRead makes SendAsync finish only after the body is buffered,
                    // so the timeout also covers the download and the body can be read more than
                    // once below.
                    using (var response = await AlrivanServices.HttpClient.SendAsync(request,
                                  HttpCompletionOption.ResponseContentRead, cancellationTokenSource.Token))
                    {
                        if (response.Headers.TryGetValues("X-Total-Count", out var headerResult))
                        {
                            apiResponse.TotalCount = API.ParseIntHeader(headerResult.First());
                        }
                        if (response.Headers.TryGetValues("Date", out var serverDateString))
                        {
                            apiResponse.Date = API.ParseDateHeader(serverDateString.First());
                        }

                        if (response.Headers.TryGetValues("X-Full-Resync", out var fullResyncString))
                        {
                            // Only the value 1 marks a full resync; any other number leaves
                            // IsFullResync false.
                            apiResponse.IsFullResync = API.ParseIntHeader(fullResyncString.First()) == 1;
                        }

                        // The pod host updates the environment only for API-key calls without a
                        // Digest header, and only when its first value is not blank.
                        if (httpParameters?.DigestAuthHeader == null && apiKey != Guid.Empty)
                        {
                            if (response.Headers.TryGetValues("X-AlrivanPod-Host", out var podHeaders) &&
                                podHeaders.First() is string alrivanCluster &&
                                !string.IsNullOrWhiteSpace(alrivanCluster))
                            {
                                AlrivanServices.UserSettings.UpdateEnvironmentFromPodHost(alrivanCluster);
                            }
                        }
                        
                        // Recorded before branching, so every returned response carries the
                        // status, including a 400 that falls through without throwing.
                        apiResponse.StatusCode = response.StatusCode;

                        if (response.StatusCode == HttpStatusCode.OK ||
                            response.StatusCode == HttpStatusCode.Created ||
                            response.StatusCode == HttpStatusCode.Accepted ||
                            response.StatusCode == HttpStatusCode.NoContent)
                        {
                            // The body counts as protobuf when the media type starts with
                            // application/x-protobuf, compared by ordinal; any other or missing
                            // content type is read as text into Data.
                            if (response.Content.Headers.ContentType != null && response.Content.Headers.ContentType.MediaType.StartsWith("application/x-protobuf", StringComparison.Ordinal))
                            {
                                apiResponse.Object = await API.ReadProtobufResponse<TResponse>(response);
                            }
                            else
                            {
                                apiResponse.Data = await API.ReadJsonResponse(response);

                                // The call still returns Data; the mismatch is only reported, with
                                // the content type, URL and the first 100 characters of the body.
                                if (isProtobufExpected)
                                {
                                    var additionalProperties = new Dictionary<string, string>
                                    {
                                        ["ContentType"] = response.Content.Headers.ContentType?.ToString() ?? "null",
                                        ["requestUrl"] = requestUrl,
                                        ["Data"] = $"{apiResponse.Data?.FirstXCharacters(100) ?? "null"}",
                                        ["ResponseUri"] = response.RequestMessage.RequestUri?.ToString() ?? ""
                                    };

                                    if (response.Headers != null)
                                    {
                                        foreach (var header in response.Headers)
                                        {
                                            if(response.Content.Headers.TryGetValues(header.Key, out var value))
                                            {
                                                additionalProperties[header.Key] = value.First();
                                            }
                                        }
                                    }

                                    //It seems that we had messages on crashalytics that a protoXML response got sent back unexpectedly,
                                    //So let's log this event as a special case :-(

                                    try
                                    {
                                        // The exception is thrown and caught at once so the
                                        // warning is reported with a real thrown exception and
                                        // stack trace.
                                        throw new IOException("ContentType different from requested");
                                    }
                                    catch (Exception ex)
                                    {
                                        AlrivanServices.CrashReporter.ReportWarning(ex, additionalProperties);       
                                    }
                                }
                            }

                            // An empty body is not an error: a 204, for example, returns normally
                            // with this message and neither Object nor Data set.
                            if (apiResponse.Object == null && string.IsNullOrWhiteSpace(apiResponse.Data))
                            {
                                apiResponse.Message =
                                    string.Format("Response contained empty body...");
                            }


                        }
                        else if (response.StatusCode == HttpStatusCode.BadRequest)
                        {
                            // A missing content type becomes empty, so neither prefix matches and
                            // the 400 returns as a normal response with its status set.
                            var mediaType = response.Content.Headers.ContentType?.MediaType;

                            if (mediaType == null)
                            {
                                mediaType = string.Empty;
                            }

                            if (mediaType.StartsWith("text/plain") || mediaType.StartsWith("application/json"))
                            {
                                var responseContent = await response.Content.ReadAsStringAsync();

                                List<ValidationResult> validationResults = null;

                                // A body that is not a validation list is ignored here, and the
                                // raw text goes into the AlrivanWebException instead.
                                try
                                {
                                    // Any body that does not deserialize, or that deserializes to
                                    // null such as an empty body, leaves validationResults null.
                                    validationResults =
                                        Newtonsoft.Json.JsonConvert
                                            .DeserializeObject<List<ValidationResult>>(responseContent);
                                }
                                catch
                                {
                                }

                                // The enum name comes first, so a body "oops" gives "BadRequest -
                                // oops" and an empty body gives just "BadRequest".
                                apiResponse.Message = response.StatusCode +
                                                      (string.IsNullOrWhiteSpace(responseContent)
                                                          ? string.Empty
                                                          : " - " + responseContent);


                                if (validationResults != null)
                                {
                                    // A body that parses as a validation list wins over the
                                    // generic exception.
                                    throw new ValidationException(validationResults);
                                }

                                throw new AlrivanWebException("Bad Request",
                                    response.StatusCode, requestUrl, apiResponse.Message);
                            }
                        }
                        else if (response.StatusCode == HttpStatusCode.NotFound)
                        {
                            throw new RecordNotFoundException();
                        }
                        else if (response.StatusCode == HttpStatusCode.PaymentRequired)
                        {
                            // The body is read to tell which limit was hit.
                            var limitType =
                                LimitReachedException.GetLimitTypeFromResponseBody(
                                    await response.Content.ReadAsStringAsync());
                            throw new LimitReachedException(limitType);
                        }
                        else if (response.StatusCode == HttpStatusCode.Unauthorized &&
                                 !response.Headers.TryGetValues("WWW-Authenticate", out var values))
                        {
                            var content = await response.Content.ReadAsStringAsync();
                            throw new AlrivanWebException("Unauthorized", response.StatusCode, requestUrl,
                                content);
                        }
                        else if (response.StatusCode == HttpStatusCode.Conflict)
                        {

                            // A conflict returns the raw body as Data instead of throwing, and
                            // returns before the progress update at 317.
                            apiResponse.Data = await response.Content.ReadAsStringAsync();
                            apiResponse.StatusCode = HttpStatusCode.Conflict;
                            return apiResponse;
                        }
                        else if (response.StatusCode == HttpStatusCode.Forbidden)
                        {
                            var content = await response.Content.ReadAsStringAsync();
                            throw new AlrivanWebException("Forbidden", response.StatusCode, requestUrl, content);
                        }
                        else if (response.StatusCode == HttpStatusCode.RequestTimeout)
                        {
                            throw new ConnectionTimeoutException("Request Timeout");
                        }
                        else if (response.StatusCode == HttpStatusCode.GatewayTimeout)
                        {
                            throw new ConnectionTimeoutException("Gateway Timeout");
                        }
                        else
                        {
                            //Perhaps might be able to manage retrying

                            var digestApiPasswordChanged = false;

                            // Every status that reaches this branch uses up one retry, including a
                            // Digest challenge.
                            currentRetries++;


                            var authError = response.Headers.TryGetValues("WWW-Authenticate", out var wwwAuthenticateHeader);

                            var wwwAuthenticate = authError
                                ? wwwAuthenticateHeader.First()
                                : string.Empty;

                            // Answering a challenge needs httpParameters, since that is where the
                            // new header is stored for the retry.
                            if (response.StatusCode == HttpStatusCode.Unauthorized && authError && httpParameters != null)
                            {
                                //user/pass authenticate header invalid
                                if (digestApiPasswordChanged = httpParameters.HasDefaultDigestAuthHeader)
                                {
                                    maxRetries = 5;
                                }


                                // Built from the challenge plus this call's method and path with
                                // query, so the hash covers the request being retried; its string
                                // form replaces the stored header that the recursive call
                                // receives.
                                httpParameters.DigestAuthHeader = new DigestHeader(wwwAuthenticate, method.ToString(),
                                        request.RequestUri.PathAndQuery)
                                    .ToString();
                            }


                            // With maxRetries 3 and currentRetries starting at 0, failures raise
                            // the count to 1, 2 and 3 and retry, and the fourth failure throws.
                            if (digestApiPasswordChanged ||
                                currentRetries <= maxRetries) //i.e. the call failed, possibly due to network
                            {
                                retry = true;
                                //Fall through to the end statement where we check for retries
                            }
                            else
                            {
                                // Only the Authorization scheme is recorded, not its parameters,
                                // alongside the counters, method, URL and the challenge text.
                                var additionalProperties = new Dictionary<string, string>()
                                {
                                    ["currentRetries"] = currentRetries.ToString(),
                                    ["maxRetries"] = maxRetries.ToString(),
                                    ["requestUrl"] = string.Format("{0} {1}", method, requestUrl),
                                    ["requestHeader.Authorization"] = request.Headers.Authorization?.Scheme ?? string.Empty,
                                    ["requestHeader.User-Agent"] = request.Headers.UserAgent.ToString(),
                                    ["requestHeader.Accept-Language"] = request.Headers.AcceptLanguage.ToString(),
                                    ["responseHeader.WWW-Authenticate"] = wwwAuthenticate,
                                };

                                var message = "AlrivanAPI ProtoError Exception - Url: " + requestUrl + " method: " +
                                              method.ToString();

                                throw new AlrivanWebException(
                                    message,
                                    response.StatusCode,
                                    requestUrl,
                                    null,
                                    additionalProperties);
                            }
                        }
                    }

                    // Runs after any non-throwing outcome except the 409 return, including when
                    // retry is set, so completion is reported before the next attempt starts.
                    progressUpdate?.Invoke(API.FormatProgressStatus(1.0M), 1); 


                }
                catch (HttpRequestException ex)
                {
                    
                    // Network-level failures while sending become AlrivanConnectException with the
                    // original as inner exception.
                    throw new AlrivanConnectException(string.Empty, ex);
                }
                catch (System.Threading.Tasks.TaskCanceledException ex)
                {
                    throw new ConnectionTimeoutException(ex);
                }
                catch (IOException ioe)
                {
                    // Only IO errors whose message contains "timed out", in any case, become
                    // timeouts; others are rethrown unchanged.
                    if (ioe.Message != null && ioe.Message.ToLower().Contains("timed out"))
                    {
                        throw new ConnectionTimeoutException(ioe);
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    request = null;
                }

                // The retry runs after the try, so an exception thrown above never retries; each
                // retry adds one level of recursion and one fixed 250 ms wait.
                if (retry)
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(250));
                    return await this.APIRequest<TRequest, TResponse>(apiKey, requestUrl, method, requestData,
                        maxRetries, currentRetries, progressUpdate, httpParameters);
                }

                return apiResponse;



            }
            finally
            {
                // Ends the background task on every exit, whether returning, retrying or throwing.
                AlrivanServices.BackgroundTaskProvider?.BackgroundTaskDidEnd(backgroundTaskIdentifier);          
            }
        }    
    }

    /// <summary>
    /// Holds the fields of a Digest challenge and renders them as Authorization parameters with a
    /// computed response.
    /// </summary>
    public class DigestHeader
    {
        public DigestHeader() { }

        /// <summary>
        /// Parses a challenge such as Digest realm="api", nonce="ab==", qop="auth" into Realm api,
        /// Nonce ab== and Qop auth, then fills Method and Uri from the arguments and NonceCounter
        /// with 1. Keys match case-sensitively, and unknown keys are ignored.
        /// </summary>
        public DigestHeader(string header, string method, string uri)
        {
            // The scheme word is removed so that the first comma-separated part is a plain
            // key=value pair.
            if (header.StartsWith("Digest"))
            {
                header = header.ReplaceFirst("Digest", "");
            }
            // All quotes are removed before splitting on commas, which is why a quoted value with
            // a comma breaks into extra parts.
            foreach (var str in header.Replace("\"", string.Empty).Split(',').Select(s => s.Trim()).ToList())
            {
                var index = str.IndexOf("=");
                // A part without "=" is the remainder of a quoted value that held a comma, and
                // is skipped.
                if (index < 0)
                    continue;
                var auth = str.Substring(0, index);
                // Splitting at the first "=" keeps values that contain "=" whole, so nonce=ab==
                // gives ab==.
                var val = str.Substring(index + 1); //+1 to skip the "=" sign

                switch (auth)
                {
                    case ("username"):
                        UserName = val;
                        break;
                    case ("realm"):
                        Realm = val;
                        break;
                    case ("nonce"):
                        Nonce = val;
                        break;
                    case ("uri"):
                        Uri = val;
                        break;
                    case ("nc"):
                        NonceCounter = val;
                        break;
                    case ("cnonce"):
                        Cnonce = val;
                        break;
                    case ("response"):
                        Response = val;
                        break;
                    case ("method"):
                        Method = val;
                        break;
                    case ("qop"):
                        Qop = val;
                        break;
                    default:
                        break;
                }
            }

            // A method from the challenge wins over the argument; either way it is upper-cased so
            // the hash uses a fixed form.
            if (string.IsNullOrEmpty(Method))
            {
                Method = method;
            }
            Method = Method.ToUpperInvariant();

            if (string.IsNullOrEmpty(Uri))
            {
                Uri = uri;
            }

            // Without an nc in the challenge the counter is 1.
            if (string.IsNullOrEmpty(NonceCounter))
            {
                NonceCounter = "1";
            }
        }

        public string Cnonce { get; private set; }
        public string Nonce { get; private set; }
        public string Realm { get; private set; }
        public string UserName { get; private set; }
        public string Uri { get; private set; }
        public string Response { get; private set; }
        public string Method { get; private set; }
        public string NonceCounter { get; private set; }

        public string Qop { get; private set; }

        /// <summary>
        /// Emits only the parameters, with no Digest scheme word, and every value quoted, nc
        /// included; null fields render as empty text. The response hash is computed anew on each
        /// call.
        /// </summary>
        public override string ToString()
        {
            var str = new StringBuilder();
            str.AppendFormat("username=\"{0}\"", UserName);
            str.AppendFormat(", realm=\"{0}\"", Realm);
            str.AppendFormat(", nonce=\"{0}\"", Nonce);
            str.AppendFormat(", uri=\"{0}\"", Uri);
            str.AppendFormat(", qop=\"{0}\"", Qop);
            str.AppendFormat(", nc=\"{0}\"", NonceCounter);
            str.AppendFormat(", cnonce=\"{0}\"", Cnonce);
            str.AppendFormat(", response=\"{0}\"", GetResponse());

            return str.ToString();
        }

        /// <summary>
        /// HA1 hashes user, realm and the configured Digest password, HA2 hashes method and URI,
        /// and the result hashes HA1, nonce, counter, cnonce, qop and HA2 joined by colons, each
        /// step through ToMD5HashString.
        /// </summary>
        private string GetResponse()
        {
            var ha1 = (UserName + ":" + Realm + ":" + OperatingEnvironment.DigestAuthPassword).ToMD5HashString();
            var ha2 = (Method + ":" + Uri).ToMD5HashString();
            return (ha1 + ":" + Nonce + ":" + NonceCounter + ":" + Cnonce + ":" + Qop + ":" + ha2).ToMD5HashString();
        }

    }
}
