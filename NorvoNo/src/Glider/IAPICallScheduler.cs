using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NorvoNo.BL.Contracts;

namespace NorvoNo.Glider
{
	/// <summary>
	/// Queues record calls against the remote API and reports results through callbacks instead of
	/// return values.
	/// </summary>
	public interface IAPICallScheduler
	{
	    /// <summary>
	    /// Retrieves a list of record items
	    /// </summary>
	    /// <param name="parameters">The supported parameters for GET requests</param>
	    /// <param name="completionParameters">The parameters to be passed to the completed results</param>
	    /// <param name="completion">The callback for success</param>
	    /// <param name="errorHandler">The callback for error</param>
	    /// <typeparam name="T">The business object type</typeparam>
	    /// <typeparam name="TParameters">The completion parameters type</typeparam>
	    void GetRecordList<T, TParameters>(
	        Guid apiKey,
	        APICollectionParameters apiParameters,
	        TParameters completionParameters,
	        bool useProtocolBuffers,
	        GetRecordListCompletionDelegate<T, TParameters> completion,
		    ErrorHandlerDelegate<TParameters> errorHandler
	    )
		    where T : BusinessEntityBase
		    where TParameters : class;

	    /// <summary>
	    /// Retrieves an individual record.
	    /// </summary>
	    /// <param name="apiKey">The GUID API key</param>
	    /// <param name="recordId">The internal record ID</param>
	    /// <param name="parameters">The supported parameters for GET requests</param>
	    /// <param name="completionParameters">The parameters to be passed to the completed results</param>
	    /// <param name="completion">The callback for success</param>
	    /// <param name="errorHandler">The callback for error</param>
	    /// <typeparam name="T">The business object type</typeparam>
	    /// <typeparam name="TParameters">The completion parameters type</typeparam>
	    void GetRecord<T, TParameters>(
	        Guid apiKey,
	        long recordId,
	        APIParameters parameters,
	        TParameters completionParameters,
	        bool useProtocolBuffers,
	        RecordCompletionDelegate<T, TParameters> completion,
		    ErrorHandlerDelegate<TParameters> errorHandler
	    )
		    where T : class
		    where TParameters : class;

		/// <summary>
		/// Checks the existence of some remote records
		/// </summary>
		/// <param name="apiKey">The GUID API key</param>
		/// <param name="ids">List of ids to check</param>
		/// <param name="completionParameters">The parameters to be passed to the completed results</param>
		/// <param name="completion">The callback for success</param>
		/// <param name="errorHandler">The callback for error</param>
		/// <param name="objectName">The API key object name override</param>
        /// <typeparam name="T">The business object type</typeparam>
        /// <typeparam name="TParameters">The completion parameters type</typeparam>
        void CheckRecords<T, TParameters>(
		    Guid apiKey,
		    IEnumerable<long> ids,
		    TParameters completionParameters,
		    CheckRecordCompletionDelegate<T, TParameters> completion,
		    ErrorHandlerDelegate<TParameters> errorHandler,
		    string objectName = null
	    )
		    where T : class
		    where TParameters : class;

	    /// <summary>
	    /// Creates a new record with the API
	    /// </summary>
	    /// <param name="apiKey">The GUID API key</param>
	    /// <param name="record">The record itself</param>
	    /// <param name="completionParameters">The parameters to be passed to the completed results</param>
	    /// <param name="completion">The callback for success</param>
	    /// <param name="errorHandler">The callback for error</param>
	    /// <typeparam name="T">The business object type</typeparam>
	    /// <typeparam name="TParameters">The completion parameters type</typeparam>
	    void CreateRecord<T, TParameters>(
		    Guid apiKey,
		    T record,
		    TParameters completionParameters,
		    RecordCompletionDelegate<T, TParameters> completion,
			ErrorHandlerDelegate<TParameters> errorHandler
		)
			where T : class, IBusinessEntity
			where TParameters : class;

	    /// <summary>
	    /// Updates a record
	    /// </summary>
	    /// <param name="apiKey">The GUID API key</param>
	    /// <param name="record">The updated record</param>
	    /// <param name="completionParameters">The parameters to be passed to the completed results</param>
	    /// <param name="completion">The callback for success</param>
	    /// <param name="errorHandler">The callback for error</param>
	    /// <typeparam name="T">The business object type</typeparam>
	    /// <typeparam name="TParameters">The completion parameters type</typeparam>
	    void UpdateRecord<T, TParameters>(
		    Guid apiKey,
		    T record,
		    TParameters completionParameters,
			bool isGraphPatch,
		    RecordCompletionDelegate<T, TParameters> completion,
			ErrorHandlerDelegate<TParameters> errorHandler
		)
			where T : class, IBusinessEntity
			where TParameters : class;

        /// <summary>
        /// Deletes a record
        /// </summary>
        /// <param name="apiKey">The GUID API key</param>
        /// <param name="recordId">The internal ID</param>
        /// <param name="completionParameters">The parameters to be passed to the completed results</param>
        /// <param name="completion">The callback for success</param>
        /// <param name="errorHandler">The callback for error</param>
        /// <typeparam name="T">The business object type</typeparam>
        /// <typeparam name="TParameters">The completion parameters type</typeparam>
        void DeleteRecord<T, TParameters>(
			Guid apiKey,
			long recordId,
			TParameters completionParameters,
			RecordDeleteCompletionDelegate<T, TParameters> completion,
			ErrorHandlerDelegate<TParameters> errorHandler
		)
			where T : class, IBusinessEntity
			where TParameters : class;

		//Checks whether there are calls that are currently undergoing or awaiting retry
        Task<bool> HasIncompleteCalls();

		/// <summary>
		/// True when calls can be queued while offline.
		/// </summary>
		bool CanScheduleOffline { get; }

		/// <summary>
		/// Cancels every scheduled call.
		/// </summary>
		void CancelAll();
    
        /// <summary>
        /// Null means no default timeout is set here.
        /// </summary>
        int? DefaultRequestTimeout { get; set; }

		/// <summary>
		/// Reports whether this scheduler runs its calls asynchronously.
		/// </summary>
		bool IsAsynchronous { get; }
    }
}
