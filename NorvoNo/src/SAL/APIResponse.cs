using System;
using System.Net;

namespace NorvoNo.SAL
{

    /// <summary>
    /// API Response Class
    /// </summary>
    public class APIResponse
    {
        /// <summary>
        /// Status Code
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        public string Message { get; set; } = null!;

        /// <summary>
        /// Any count from the page
        /// </summary>
        public int? TotalCount { get; set; }
        
        /// <summary>
        /// Raw Data
        /// </summary>
        public virtual string? Data { get; set; }

        public DateTime? Date { get; set; }

        public bool IsFullResync { get; set; } 
    }

	public class APIResponse<T> : APIResponse, IAPIResponseObjectHolder
    {
        /// <summary>
        /// Deserialized Object TResponse
        /// </summary>
        public T? Object { get; set; }

		/// <summary>
		/// Exposes the typed payload as an object, so callers can read it without knowing T.
		/// </summary>
		object? IAPIResponseObjectHolder.Object => Object;

		public override string? Data
        {
            // Raw data wins when it is set. Otherwise this falls back to Object.ToString(), and is
            // null when both are null.
            get => base.Data ?? Object?.ToString();
            set => base.Data = value;
        }
    }

}
