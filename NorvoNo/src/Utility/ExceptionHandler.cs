/*
 * Maps a failure to a localized title and message for display and reports it as a warning unless
 * it is a validation error. The exception returned by Unwrap chooses the text; unknown types
 * return false with both outputs left null.
 */
using System;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.SAL;

namespace NorvoNo.Utility
{
	public static class ExceptionHandler
	{
        /// <summary>
        /// Unlike the other texts, which are properties localized on each read, this field is
        /// localized once when the class is first used.
        /// </summary>
        private static string subscriptionProblemTitle = ResourceName.SUBSCRIPTION_PROBLEM_TITLE.ToLocalized();

		private static string genericErrorMessage => ResourceName.GENERIC_ERROR_MESSAGE.ToLocalized();
		private static string noConnectionMessage => ResourceName.NO_CONNECTION_MESSAGE.ToLocalized();
        private static string connectionErrorMessage => ResourceName.CONNECTION_ERROR_MESSAGE.ToLocalized();
        private static string timeoutMessage => ResourceName.TIMEOUT_MESSAGE.ToLocalized();
		private static string recordLimitReachedMessage => ResourceName.RECORD_LIMIT_REACHED_MESSAGE.ToLocalized();
        private static string storageLimitReachedMessage => ResourceName.STORAGE_LIMIT_REACHED_MESSAGE.ToLocalized();
        private static string recordOrStorageLimitReachedMessage => ResourceName.RECORD_OR_STORAGE_LIMIT_REACHED_MESSAGE.ToLocalized();
		private static string recordNotFoundErrorMessage => ResourceName.RECORD_NOT_FOUND_ERROR_MESSAGE.ToLocalized();
        private static string pleaseCorrectErrorsMessage => ResourceName.PLEASE_CORRECT_ERRORS_MESSAGE.ToLocalized();
		private static string validationSummaryTitle => ResourceName.VALIDATION_SUMMARY_TITLE.ToLocalized();
        
		public static bool TryHandleException(Exception ex, out string title, out string message)
		{			
			title = null;
			message = null;

			// The outer exception is tested here, not the unwrapped one, so a wrapped validation
			// error is still reported.
			if (!(ex is ValidationException)) 
			{
				var webEx = ex as AlrivanWebException;
				if (webEx != null && webEx.ExtraData != null) 
				{
					AlrivanServices.CrashReporter.ReportWarning (ex, webEx.ExtraData);
				} 
				else 
				{
					AlrivanServices.CrashReporter.ReportWarning (ex);
				}
			}

			string titleFound = null;
			// The generic message stays in place when a recognized type sets no more specific
			// text.
			string messageFound = genericErrorMessage;

			var baseExc = ex.Unwrap();

			if (baseExc is NoConnectionException)
			{
				messageFound = noConnectionMessage;
			}
			else if (baseExc is ConnectionTimeoutException)
			{
				messageFound = timeoutMessage;
			}
			else if (baseExc is AlrivanConnectException)
			{
				messageFound = connectionErrorMessage;
			}
			else if(baseExc is LimitReachedException)
			{
				titleFound = subscriptionProblemTitle;

				// A limit type not listed below keeps the generic message.
				switch (((LimitReachedException)baseExc).LimitType)
				{
				case ApiLimitType.Record:
					messageFound = recordLimitReachedMessage;
					break;
				case ApiLimitType.Storage:
					messageFound = storageLimitReachedMessage;
					break;
				case ApiLimitType.RecordOrStorage:
					messageFound = recordOrStorageLimitReachedMessage;
					break;
				}
			}
            else if (baseExc is RecordNotFoundException)
            {
                // Record-not-found sets only the title; the message stays generic.
                titleFound = recordNotFoundErrorMessage;
            }
			else if (baseExc is ValidationException)
			{
				var validationEx = baseExc as ValidationException;				                

				titleFound = validationSummaryTitle;

				if(validationEx.ValidationResults != null && validationEx.ValidationResults.Any()) 
				{
					// Repeated messages appear once, one per line, in first-seen order.
					var unique = 
						validationEx.ValidationResults.Select (x => x.MESSAGE).Distinct();
					messageFound = string.Join (Environment.NewLine, unique);
				}
				else 
				{
					messageFound = pleaseCorrectErrorsMessage;
				}
			}
			else
            {
				// Unknown exceptions are already reported above, yet the caller gets false and
				// must show its own text.
				return false;
			}

			title = titleFound;
			message = messageFound;
			return true;
		}
	}
}
