/*
 * Fetches one audit log entry by id and turns its change set into rows for a details page. Load
 * calls the API with the key read at construction, stores the entry, and rebuilds Fields. Each row
 * holds three label/value pairs: field name, new value and old value, with labels taken from the
 * entry itself. Title, Subtitle and the labels read the stored entry, so they return null until
 * Load has run and returned an entry.
 */
using NorvoNo.BL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo
{
    public class SystemAuditLogDetailsPageViewModel
    {
        private Guid apiKey;
        private long auditLogId;
        public SystemAuditLogDetail SystemAuditLogDetail { get; private set; }
        /// <summary>
        /// Each inner list is one changed field, always in the order field name, new value, old
        /// value; the keys come from the entry's label properties.
        /// </summary>
        public List<List<KeyValuePair<string, string>>> Fields = new List<List<KeyValuePair<string, string>>>();

        public SystemAuditLogDetailsPageViewModel(long auditLogId)
        {
            this.auditLogId = auditLogId;
            // The key is read once here, so a later change to the settings is not seen by Load.
            apiKey = AlrivanServices.UserSettings.ApiKey;
        }

        public void Load()
        {
            SystemAuditLogDetail = Glider.API.GetSystemAuditLog(apiKey, auditLogId);
            // Clearing after the fetch lets a repeated Load replace the old rows; a null entry or
            // an empty change set leaves Fields empty.
            Fields.Clear();

            if(SystemAuditLogDetail?.CHANGE_SET?.Any() == true)
            {
                foreach (var auditLogField in SystemAuditLogDetail.CHANGE_SET)
                {
                    Fields.Add(new List<KeyValuePair<string, string>> {
                        new KeyValuePair<string, string>(FieldNameLabel, auditLogField.FIELD_LABEL),
                        new KeyValuePair<string, string>(NewValueLabel, GetDisplayValue(auditLogField.NEW_VALUE)),
                        new KeyValuePair<string, string>(OldValueLabel, GetDisplayValue(auditLogField.OLD_VALUE)),
                    });
                }
            }
        }

        public string Title => SystemAuditLogDetail?.TITLE;
        /// <summary>
        /// The creation time is shown in local time, followed by the user name after " - ".
        /// </summary>
        public string Subtitle => SystemAuditLogDetail == null ? null : $"{SystemAuditLogDetail.DATE_CREATED_UTC.ToLocalTime().ToDetailDateTimeString()} - {SystemAuditLogDetail.USER_NAME}";
        public string OldValueLabel => SystemAuditLogDetail?.OLD_VALUE_LABEL;
        public string NewValueLabel => SystemAuditLogDetail?.NEW_VALUE_LABEL;
        public string FieldNameLabel => SystemAuditLogDetail?.FIELD_NAME_LABEL;

        private string GetDisplayValue(SystemAuditLogFieldValue systemAuditLogFieldValue)
        {
            string value = string.Empty;

            // A non-empty string wins, then a date, then a date-time; if none is set the value
            // stays empty.
            if(!string.IsNullOrEmpty(systemAuditLogFieldValue.STRING_VALUE))
            {
                value = systemAuditLogFieldValue.STRING_VALUE;
            }
            else if (systemAuditLogFieldValue.DATE_VALUE.HasValue)
            {
                value = systemAuditLogFieldValue.DATE_VALUE.Value.ToDetailDateString();
            }
            else if (systemAuditLogFieldValue.DATETIME_VALUE.HasValue)
            {
                value = systemAuditLogFieldValue.DATETIME_VALUE.Value.ToDetailDateTimeString();
            }

            if (string.IsNullOrEmpty(systemAuditLogFieldValue.VALUE_FORMAT_STRING))
            { 
                return value; 
            }

            // The value fills the {0} slot, so format "{0} kg" with value "5" gives "5 kg"; the
            // format is applied even to an empty value.
            return string.Format(systemAuditLogFieldValue.VALUE_FORMAT_STRING, value);
        }
    }
}
