/*
 * Exception holding a list of ValidationResult entries, with a summary text built on the first
 * ToString call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;

namespace NorvoNo.SAL
{
    public class ValidationException : Exception
    {
        private string description;
        public ValidationException(List<ValidationResult> validationResults)
        {
            ValidationResults = validationResults;
        }

        public List<ValidationResult> ValidationResults { get; private set; }

        /// <summary>
        /// The text is cached after the first call, so later changes to the list's contents do not
        /// show. The count includes null entries, but the joined text skips them. For example,
        /// three results with one null give "ValidationException with 3 result(s): a,b".
        /// </summary>
        public override string ToString()
        {
            if (this.description == null)
            {
                if (ValidationResults?.Any() == true)
                {
                    var count = ValidationResults.Count;
                    var results = string.Join(",", ValidationResults.Where(x => x != null).Select(x => x.ToString()));
                    this.description = $"{nameof(ValidationException)} with {count} result(s): {results}";
                }
                else
                {
                    this.description = $"{nameof(ValidationException)}: No Results";
                }
            }
            return this.description;
        }
    }
}
