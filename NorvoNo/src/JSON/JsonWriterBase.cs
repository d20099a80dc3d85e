/*
 * Turns values and lists of objects into JSON text. Every write method appends to one
 * StringBuilder field and returns the writer, so calls can be chained. WriteList and
 * WriteSingleObject write the braces around each object and hand the item to a caller delegate.
 * That delegate writes the fields by calling StartProperty, then a value method, then EndProperty.
 * Numbers, dates, booleans and null are written in layouts that JsonParserBase reads back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NorvoNo.JSON
{
  /// <summary>
  /// Builds JSON into one StringBuilder; callers frame output with Start and End and must place
  /// property commas through EndProperty.
  /// </summary>
  public class JsonWriterBase
  {
    /// <summary>
    /// Each call already sits between '{' and '}', so an implementation writes only the properties.
    /// </summary>
    public delegate void WriteObjectDelegate<T>(T item);

    public JsonWriterBase()
    {
    }

    public JsonWriterBase WriteList<T>(IList<T> list, WriteObjectDelegate<T> writeDelegate)
    {
      // The index goes to StartObject so a comma comes before every element after the first, e.g.
      // three items give [{...},{...},{...}] and an empty list gives [].
      StartArray();
      for (int i = 0; i < list.Count; ++i)
      {
        StartObject(i);
        writeDelegate(list[i]);
        EndObject();
      }
      EndArray();
      return this;
    }

    public JsonWriterBase WriteList<T>(IEnumerable<T> items, WriteObjectDelegate<T> writeDelegate)
    {
      // The sequence is enumerated once into a list, then the indexed overload does the writing.
      var list = items.ToList();
      return WriteList(list, writeDelegate);
    }

    public JsonWriterBase WriteSingleObject<T>(T item, WriteObjectDelegate<T> writeDelegate)
    {
      StartObject();
      writeDelegate(item);
      EndObject();
      return this;
    }

    protected JsonWriterBase Start()
    {
      // Without this clear, a new document would be appended after the text of the previous one in
      // the shared builder.
      builder.Clear();
      return this;
    }


    protected string End()
    {
      // The builder is not cleared here, so calling End twice returns the same text until the next
      // Start.
      return builder.ToString();
    }

    /// <summary>
    /// Single quotes are written as \u0027, an escape every JSON reader accepts.
    /// </summary>
    static readonly Dictionary<char, string> EscapedCharacters
      = new Dictionary<char, string>()
            {
                {'\n', @"\n"},
                {'\r', @"\r"},
                {'\t', @"\t"},
                {'\"', @"\"""},
                {'\'', @"\u0027"},
                {'\\', @"\\"},
            };

    void StartArray()
    {
      Write('[');
    }

    void EndArray()
    {
      Write(']');
    }

    void StartObject(int index = -1)
    {
      // Commas go before every element except the first, so index 0 and the default -1 write none.
      if (index > 0)
        Write(',');
      Write('{');
    }

    void EndObject()
    {
      Write('}');
    }

    public JsonWriterBase StartProperty(string name)
    {
      Write('"');
      Write(name);
      Write('"');
      Write(':');
      return this;
    }

    /// <summary>
    /// The caller passes last for the final property, otherwise a trailing comma is left before
    /// '}'.
    /// </summary>
    public JsonWriterBase EndProperty(bool last = false)
    {
      if (!last)
        Write(',');
      return this;
    }

    public JsonWriterBase WriteValueInt(int value)
    {
      Write(value.ToString());
      return this;
    }

    public JsonWriterBase WriteValueIntNullable(int? value)
    {
      // Null is written as the bare literal, which ReadValueNullable recognises by its leading
      // 'n'.
      Write(value.HasValue ? value.Value.ToString() : "null");
      return this;
    }

    public JsonWriterBase WriteValueLong(long value)
    {
      Write(value.ToString());
      return this;
    }

    public JsonWriterBase WriteValueLongNullable(long? value)
    {
      Write(value.HasValue ? value.Value.ToString() : "null");
      return this;
    }

    public JsonWriterBase WriteValueDouble(double value)
    {
      // Invariant culture keeps '.' as the decimal point whatever the thread culture, which
      // ReadValueDouble relies on; e.g. 2.5 gives "2.5", not "2,5".
      Write(value.ToString(CultureInfo.InvariantCulture));
      return this;
    }

    public JsonWriterBase WriteValueDoubleNullable(double? value)
    {
      Write(value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : "null");
      return this;
    }

    public JsonWriterBase WriteValueDecimal(decimal value)
    {
      Write(value.ToString(CultureInfo.InvariantCulture));
      return this;
    }

    public JsonWriterBase WriteValueDecimalNullable(decimal? value)
    {
      Write(value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : "null");
      return this;
    }

    public JsonWriterBase WriteValueShort(short value)
    {
      Write(value.ToString());
      return this;
    }

    public JsonWriterBase WriteValueShortNullable(short? value)
    {
      Write(value.HasValue ? value.Value.ToString() : "null");
      return this;
    }

    /// <summary>
    /// Written with a space between date and time, the same layout ReadValueDate consumes.
    /// </summary>
    public JsonWriterBase WriteValueDate(DateTime date)
    {
      Write('"');
      // Milliseconds and Kind are not written, so a round trip keeps whole seconds only; fields
      // have a fixed width, e.g. year 5 gives 0005.
      WriteIntWithPadding(date.Year, 4);
      Write('-');
      WriteIntWithPadding(date.Month, 2);
      Write('-');
      WriteIntWithPadding(date.Day, 2);
      Write(' ');
      WriteIntWithPadding(date.Hour, 2);
      Write(':');
      WriteIntWithPadding(date.Minute, 2);
      Write(':');
      WriteIntWithPadding(date.Second, 2);
      Write('"');
      return this;
    }

    public JsonWriterBase WriteValueGuid(Guid guid)
    {
      // Going through WriteValueText puts the Guid in quotes, in the hyphenated default format
      // that Guid.TryParse in the reader accepts.
      WriteValueText(guid.ToString());
      return this;
    }

    public JsonWriterBase WriteValueGuidNullable(Guid? guid)
    {
      if (guid.HasValue)
        WriteValueText(guid.Value.ToString());
      else
        Write("null");

      return this;
    }

    /// <summary>
    /// Left-pads with zeros, e.g. month 3 with length 2 gives "03"; longer values are not
    /// truncated.
    /// </summary>
    public JsonWriterBase WriteIntWithPadding(int value, int length)
    {
      var digits = value.ToString();
      while (digits.Length < length)
        digits = "0" + digits;
      Write(digits);
      return this;
    }

    public JsonWriterBase WriteValueDateNullable(DateTime? value)
    {
      if (value.HasValue)
        WriteValueDate(value.Value);
      else
        Write("null");
      return this;
    }

    /// <summary>
    /// A null string is written as "" rather than JSON null.
    /// </summary>
    public JsonWriterBase WriteValueText(string value)
    {
      Write('"');
      if (value != null)
      {
        // Each char is looked up in the escape table and any other char is copied as is, e.g. a"b
        // is written as a\"b.
        foreach (var ch in value.ToCharArray())
        {
          string escaped;
          if (EscapedCharacters.TryGetValue(ch, out escaped))
            Write(escaped);
          else
            Write(ch);
        }
      }
      Write('"');
      return this;
    }

    public JsonWriterBase WriteValueBoolean(bool value)
    {
      // Lowercase literals, although the reader only checks whether the first letter is t or T.
      Write(value ? "true" : "false");
      return this;
    }

    public JsonWriterBase WriteValueBooleanNullable(bool? value)
    {
      if (value.HasValue)
        WriteValueBoolean(value.Value);
      else
        Write("null");
      return this;
    }

    void Write(char ch)
    {
      builder.Append(ch);
    }

    void Write(string text)
    {
      builder.Append(text);
    }

    /// <summary>
    /// Created once for each writer and cleared only by Start, so one instance builds one document
    /// at a time.
    /// </summary>
    private StringBuilder builder = new StringBuilder();
  }
}
