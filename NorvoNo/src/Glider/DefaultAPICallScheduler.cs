/*
 * Runs each API call synchronously on the caller's thread, passing the result to the completion
 * delegate and any exception to the error handler, so one of the two has run by the time a method
 * returns. Only GetRecordList and GetRecord build HTTP request parameters, carrying the
 * protocol-buffer choice and DefaultRequestTimeout. The create, update and delete calls pass null
 * request parameters and hand completion new, empty headers. Because nothing is queued, the
 * scheduler reports no incomplete calls, cannot schedule offline work and has nothing to cancel.
 */
using System;
using System.Threading.Tasks;
using NorvoNo.BL.Contracts;
using System.Collections.Generic;

namespace NorvoNo.Glider
{
    public class DefaultAPICallScheduler : IAPICallScheduler
    {
        public DefaultAPICallScheduler()
        {
        }
        /// <summary>
        /// The headers instance given to API.GetRecordList is the one handed to completion, so
        /// anything the call records in it reaches the caller.
        /// </summary>
        public void GetRecordList<T, TParameters>(Guid apiKey, APICollectionParameters parameters, TParameters completionParameters, bool useProtocolBuffers, GetRecordListCompletionDelegate<T, TParameters> completion, ErrorHandlerDelegate<TParameters> errorHandler)
            where T : NorvoNo.BL.Contracts.BusinessEntityBase
            where TParameters : class
        {
            var headers = new APIResponseHeaders();

            // completion runs inside the try, so an exception thrown by the completion delegate
            // itself is also sent to errorHandler, after completion has partly run.
            try
            {
                // Timeout is null until DefaultRequestTimeout is set; LoginSyncHandler raises it
                // during login and restores it afterwards.
                var requestParameters = new HTTPRequestParameters(false) { UseProtocolBuffers = useProtocolBuffers, Timeout = DefaultRequestTimeout };
                var result = API.GetRecordList<T>(apiKey, parameters, headers, requestParameters);
                completion(completionParameters, result, headers);
            }
            catch (Exception error)
            {
                errorHandler(completionParameters, error);
            }
        }

        public void CreateRecord<T, TParameters>(Guid apiKey, T record, TParameters completionParameters, RecordCompletionDelegate<T, TParameters> completion, ErrorHandlerDelegate<TParameters> errorHandler)
            where T : class, IBusinessEntity
            where TParameters : class
        {
            try
            {
                // Request parameters are null here, so neither DefaultRequestTimeout nor a
                // protocol-buffer choice applies to create, update or delete.
                var result = API.CreateRecord<T>(apiKey, record, null);
                completion(completionParameters, result, new APIResponseHeaders());
            }
            catch (Exception error)
            {
                errorHandler(completionParameters, error);
            }
        }

        public void UpdateRecord<T, TParameters>(Guid apiKey, T record, TParameters completionParameters, bool isGraphPatch, RecordCompletionDelegate<T, TParameters> completion, ErrorHandlerDelegate<TParameters> errorHandler)
            where T : class, IBusinessEntity
            where TParameters : class
        {
            try
            {
                var result = API.UpdateRecord<T>(apiKey, record, isGraphPatch, null);
                completion(completionParameters, result, new APIResponseHeaders());
            }
            catch (Exception error)
            {
                errorHandler(completionParameters, error);
            }
        }

        public void DeleteRecord<T, TParameters>(Guid apiKey, long recordId, TParameters completionParameters, RecordDeleteCompletionDelegate<T, TParameters> completion, ErrorHandlerDelegate<TParameters> errorHandler)
            where T : class, IBusinessEntity
            where TParameters : class
        {
            try
            {
                // No result is returned, so completion receives only the parameters and a new
                // headers object.
                API.DeleteRecord<T>(apiKey, recordId, null);

                completion(completionParameters, new APIResponseHeaders());
            }
            catch (Exception error)
            {
                errorHandler(completionParameters, error);
            }
        }

        public void GetRecord<T, TParameters>(Guid apiKey, long recordId, APIParameters apiParameters, TParameters completionParameters,bool useProtocolBuffers, RecordCompletionDelegate<T, TParameters> completion, ErrorHandlerDelegate<TParameters> errorHandler) where T : class where TParameters : class
        {
            // These headers are never passed to API.GetRecord, so completion always receives an
            // empty headers object.
            var headers = new APIResponseHeaders();

            try
            {
                var requestParameters = new HTTPRequestParameters(false) { UseProtocolBuffers = useProtocolBuffers, Timeout = DefaultRequestTimeout };
                var result = API.GetRecord<T>(apiKey, recordId, apiParameters, requestParameters);
                completion(completionParameters, result, headers);
            }
            catch (Exception error)
            {
                errorHandler(completionParameters, error);
            }
        }

        public void CheckRecords<T, TParameters>(Guid apiKey, IEnumerable<long> ids, TParameters completionParameters, CheckRecordCompletionDelegate<T, TParameters> completion, ErrorHandlerDelegate<TParameters> errorHandler, string objectName = null) where T : class where TParameters : class
        {
            var headers = new APIResponseHeaders();

            try
            {
                // objectName defaults to null and is passed through unchanged.
                var result = API.CheckRecords<T>(apiKey, ids, objectName);
                completion(completionParameters, result, headers);
            }
            catch (Exception error)
            {
                errorHandler(completionParameters, error);
            }
        }

        /// <summary>
        /// Always false, because every call finishes before its method returns; Task.FromResult
        /// gives an already completed task.
        /// </summary>
        public async Task<bool> HasIncompleteCalls()
        {
            return await Task.FromResult(false); 
        }

        public bool CanScheduleOffline
        {
            get { return false; }
        }

        /// <summary>
        /// Nothing to cancel, since no call outlives the method that started it.
        /// </summary>
        public void CancelAll()
        {}

        public int? DefaultRequestTimeout { get; set; }


        /// <summary>
        /// False tells callers that completion or errorHandler has already run by the time a
        /// scheduling method returns.
        /// </summary>
        public bool IsAsynchronous
        {
            get { return false; }
        }
    }
    
}
