/*
 * Writes decimal and nullable decimal values as raw JSON numbers formatted with the invariant
 * culture, so the separator is a period whatever the current culture. Reading is turned off
 * through CanRead, so Json.NET reads these types itself.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Globalization;

namespace NorvoNo.JSON
{
  public class DecimalFormatConverter : JsonConverter
  {
    public override bool CanConvert(Type objectType)
    {
      return (objectType == typeof(decimal) || objectType == typeof(decimal?));
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
	    if (value == null)
	    {
		    var nullToken = JToken.FromObject(value);
		    nullToken.WriteTo(writer);
		    return;
	    }

	    var val = (decimal)value;
        //For sure with german culture there's a comma character
        // in decimal and that won't work with web server
        writer.WriteRawValue(val.ToString(CultureInfo.InvariantCulture));
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
      throw new NotSupportedException();
    }

    public override bool CanRead { get { return false; } }
  }
}
