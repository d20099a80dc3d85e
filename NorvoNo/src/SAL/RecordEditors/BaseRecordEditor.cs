/*
 * Base class for editors that PUT a partial list of EditField values instead of a whole record.
 * Subclasses supply the object type, and SaveEdit does the request and handles errors.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Reference;

namespace NorvoNo.SAL.RecordEditors
{
    public abstract class BaseRecordEditor
    {
        protected abstract FullObjectType FullObjectType { get; }

        /// <summary>
        /// Returns true if no exception occurs. Timeout and no-connection exceptions are rethrown
        /// so callers can react to being offline. Every other exception is reported and turned into
        /// false.
        /// </summary>
        protected bool SaveEdit(List<EditField> fields)
        {
            try
            {
                API.SaveEdit(AlrivanServices.UserSettings.ApiKey, FullObjectType, HttpMethod.Put, fields);
                return true;
            }
            catch (Exception ex) when (ex is ConnectionTimeoutException || ex is NoConnectionException)
            {
                throw;
            }
            catch (Exception ex)
            {
                AlrivanServices.CrashReporter.ReportWarning(ex);
                return false;
            }
        }
    }
}
