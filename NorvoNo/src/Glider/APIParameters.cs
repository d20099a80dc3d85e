using System;
using NorvoNo;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
namespace NorvoNo.Glider
{
	/// <summary>
	/// Parameters that are used as part of REST API request
	/// </summary>
	public class APIParameters
	{
		private const string UpdatedAfterName = "updated_after_utc";
		private const string IdAfterName = "id_after";

		/// <summary>
		/// Map must never be null, because every getter, setter and ToValuesList read it directly.
		/// </summary>
		public APIParameters()
		{
			Map = new Dictionary<string, object>();
		}

		#region Properties

		/// <summary>
		/// Name of object to retrieve record from
		/// </summary>
		public string ObjectName { get; set; }

		/// <summary>
		/// Generic map holds all API parameters. 
		/// This is used for custom parameters and will be automatically mapped to API vars
		/// </summary>
		public Dictionary<string, object> Map { get; set; }

		/// <summary>
		/// Convert all parameters into List of Name=Value strings
		/// </summary>
		/// <returns></returns>
		public List<String> ToValuesList()
		{
			// Only the value is escaped and the key goes out as it stands, so keys must already be
			// safe for a URL. The order of the pairs follows the dictionary's own enumeration.
			return Map.Select(pair => pair.Key + "=" + Uri.EscapeDataString(ValueToString(pair.Value))).ToList();
		}

		private string ValueToString(object value)
		{
			// DateTime is formatted with the invariant culture so the query string is identical
			// whatever the device locale is.
			if (value is DateTime)
			{
				return ((DateTime)value).ToString(CultureInfo.InvariantCulture);
			}
			else
			{
				// Throws on a null value, but SetValue never stores null, so this is only reached
				// when Map is set directly.
				return value.ToString();
			}
		}
		#endregion

		#region Common Parameters
		public DateTime? UpdatedAfterUTC
		{
			get
			{
				// When the key is absent this returns null, and the cast to DateTime? lets that
				// null through.
				return (DateTime?)GetValue(UpdatedAfterName);
			}
			set
			{
				SetValue(UpdatedAfterName, value);
			}
		}
		public long IdAfter
		{
			get
			{
				// Returns 0 when the key is missing; a value stored as any type other than long
				// will throw on this unboxing cast.
				return (long)GetValue(IdAfterName, 0L);
			}
			set
			{
				SetValue(IdAfterName, value);
			}
		}
		#endregion

		protected object GetValue(string name, object defaultValue = null)
		{
			object value;
			if (Map.TryGetValue(name, out value))
				return value;
			return defaultValue;
		}

		/// <summary>
		/// Storing null removes the key, so a parameter that is not set never reaches the query
		/// string.
		/// </summary>
		public void SetValue(string name, object value)
		{
			if (value == null)
			{
				if (Map.ContainsKey(name))
				{
					Map.Remove(name);
				}
			}
			else
			{
				Map[name] = value;
			}
		}
	}
}
