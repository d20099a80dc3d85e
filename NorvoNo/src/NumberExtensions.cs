/*
 * Text formatting for numbers: money amounts, comma-separated lists and localized file-size
 * labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo
{
    public static class NumberExtensions
    {
        /// <summary>
        /// Puts "$" in front of the decimal's default string form, with no rounding or grouping, so
        /// 12.5m gives "$12.5".
        /// </summary>
        public static string ToMoney(this Decimal value)
        {
            return $"${value}";
        }


        /// <summary>
        /// Values are joined with no spaces, so {1, 2, 3} gives "1,2,3".
        /// </summary>
        public static string ToCommaSeparatedString(this Int64[] values)
        {
            return string.Join(",", values);
        }

        public static string ToCommaSeparatedString(this IEnumerable<Int64> values)
        {
            return string.Join(",", values);
        }

        public static string ToCommaSeparatedString(this Int32[] values)
        {
            return string.Join(",", values);
        }

        public static string ToCommaSeparatedString(this IEnumerable<Int32> values)
        {
            return string.Join(",", values);
        }

		/// <summary>
		/// Sizes of KB or more are reduced by integer division, which drops the remainder, and are
		/// formatted with "N", adding grouping and the culture's decimal places. Sizes below KB use
		/// "D", a plain integer. Zero picks the ZeroBytes resource, which still receives the
		/// "N"-formatted number.
		/// </summary>
		public static string ToFileSizeLabel(this long size){
			var formatStringRes = ResourceName.SizeBytes;
			var formatString = "{0:N}";
			if(size == 0){
				formatStringRes = ResourceName.ZeroBytes;
			}else if (size < Constants.KB){
				formatStringRes = ResourceName.SizeBytes;
				formatString = "{0:D}";
			} else if (size >= Constants.KB && size < Constants.MB){
				formatStringRes = ResourceName.SizeKiloBytes;
				size /= Constants.KB;
			}else{ 
				formatStringRes = ResourceName.SizeMegaBytes;
				size /= Constants.MB;
			}
			return string.Format(formatStringRes.ToLocalized(), string.Format(formatString, size));
		}

    }
}
