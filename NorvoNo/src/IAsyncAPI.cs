/*
 * Declares asynchronous API calls keyed by an API key: creating an entity, posting an analytics
 * event, and typed requests with retry counts.
 */
using System;
using System.Threading.Tasks;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.SAL;

namespace NorvoNo
{
    public interface IAsyncAPI
    {
        Task<T> CreateAsync<T>(Guid apiKey, T item) where T : class, IBusinessEntity;

        Task<bool> PostUserAnalyticsEventAsync(Guid apiKey, UserAction userAction);

        /// <summary>
        /// Retry counts work as in IAPIRequestHandler.APIRequest.
        /// </summary>
        Task<APIResponse<T>> APIRequestAsync<T> (Guid apiKey, string requestUrl, HttpMethod method, T postData = default, long maxRetries = 0, long currentRetries = 0);

        /// <summary>
        /// Sends a TRequest and reads back a TResponse; unlike the other overload, its retry
        /// arguments have no defaults.
        /// </summary>
        Task<APIResponse<TResponse>> APIRequestAsync<TRequest, TResponse>(Guid apiKey, string requestUrl, HttpMethod method, TRequest postData, long maxRetries, long currentRetries);
    }
}
