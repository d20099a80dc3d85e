/*
 * Contract for sending an API request asynchronously with typed request data and response, retry
 * counters, an optional progress callback and HTTP parameters.
 */
using System;
using System.Threading.Tasks;
using NorvoNo.Glider;
using NorvoNo.SAL;

namespace NorvoNo
{
    public interface IAPIRequestHandler
    {
        Task<APIResponse<TResponse>> APIRequest<TRequest, TResponse>(Guid apiKey, string requestUrl,
            HttpMethod method, RequestData<TRequest> requestData, long maxRetries, long currentRetries,
                API.ProgressUpdateDelegate progressUpdate = null, HTTPRequestParameters httpParameters = null);
    }
}
