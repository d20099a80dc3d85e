using ProtoBuf;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NorvoNo.BL
{
	/// <summary>
	/// One edited field value; only the member matching the field's data type is expected to be
	/// set.
	/// </summary>
	[ProtoContract]
	[Serializable]
	public class EditField
	{
		#region Properties

		/// <summary>
		/// Field identifier
		/// </summary>
		[ProtoMember(1)]
		public string FIELD_ID { get; set; }

		/// <summary>
		/// Value of the field (used for bool data types)
		/// </summary>
		[ProtoMember(2)]
		public bool? BOOLEAN_VALUE { get; set; }

		/// <summary>
		/// Value of the field (used for dates and datetimes)
		/// </summary>
		[ProtoMember(3)]
		public DateTime? DATE_VALUE { get; set; }

		/// <summary>
		/// Value of the field (used for decimal data types, like currency, double, integer)
		/// </summary>
		[ProtoMember(4)]
		public decimal? DECIMAL_VALUE { get; set; }

		/// <summary>
		/// Value of the field (used for string and multiline data types)
		/// </summary>
		[ProtoMember(5)]
		public string STRING_VALUE { get; set; }

		/// <summary>
		/// Value of the field (used for multiselect lookup data types)
		/// </summary>
		[ProtoMember(6)]
		public List<string> STRING_VALUES { get; set; }

		/// <summary>
		/// Value of the field (used for dates to remember)
		/// </summary>
		[ProtoMember(7)]
		public List<DateToRemember> DATE_TO_REMEMBER_VALUES { get; set; }

		/// <summary>
		/// Value of the field (used for custom javascript field, where it is serialized JSON)
		/// </summary>
		[ProtoMember(8)]
		public string JSON_VALUE { get; set; }

		/// <summary>
		/// True once any of the string, bool, date, decimal or multiselect members is set;
		/// DATE_TO_REMEMBER_VALUES and JSON_VALUE are not counted, so a field holding only those
		/// reports no value. An empty STRING_VALUES list still counts as a value.
		/// </summary>
		public bool HasValue { get {
				return STRING_VALUE != null ||
					BOOLEAN_VALUE != null ||
					DATE_VALUE != null ||
					DECIMAL_VALUE != null ||
					STRING_VALUES != null;
			} }

		#endregion

		/// <summary>
		/// Overrides the default ToString method to return the entity data in string format
		/// </summary>
		/// <returns>Returns the field identifier</returns>
		public override string ToString()
		{
			// Returns null when FIELD_ID is not set.
			return FIELD_ID;
		}
	}
}
