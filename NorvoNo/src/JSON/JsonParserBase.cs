/*
 * Hand-written pull parser that reads JSON straight off a character iterator, which walks either a
 * string or a swap file. Callers pull values in the order they appear in the JSON by calling the
 * typed Read methods. Objects are read by looking each field name up in a table of reader
 * delegates, or by passing it to a callback, and unknown fields are skipped. Every method moves
 * one shared iterator position. Number readers stop at the first non-digit and step back one
 * character, so the caller can still read the separator that follows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NorvoNo.JSON
{
  public class JsonParserBase
  {
    /// <summary>
    /// An input that starts with the file prefix is read from the named swap file; any other string
    /// is parsed as JSON text itself.
    /// </summary>
    public JsonParserBase(string json)
      : this()
    {
      IJsonParserInput input;
      if (JsonParserFileInput.IsFileInput(json))
        input = new JsonParserFileInput(json);
      else
        input = new JsonParserStringInput(json);

      data = new JsonParserInputIterator(input);
    }

    /// <summary>
    /// Shares the other parser's iterator, so both parsers move the same read position; only the
    /// text buffer is new.
    /// </summary>
    public JsonParserBase(JsonParserBase parser)
      : this()
    {
      this.data = parser.data;
    }

    JsonParserBase()
    {
      buffer = new StringBuilder();
    }

    /// <summary>
    /// Returns null when the next non-blank character is not '['. Each item must begin with '{'.
    /// The delegate reads the item's fields, up to and including its closing '}'. After each item,
    /// Next must return ',' to go on; any other character, such as the closing ']', is consumed and
    /// ends the list.
    /// </summary>
    public List<T> ReadList<T>(ReadObjectDelegate<T> readItemDelegate) where T : class, new()
    {
      SkipWhitespace();
      if (data.Current != '[')
        return null;

      data.Next();

      var list = new List<T>();

      while (!data.IsComplete)
      {

        SkipWhitespace();
        if (data.Current != '{')
          return list;

        var item = new T();
        readItemDelegate(this, item);
        list.Add(item);

        SkipWhitespace();
        // Next both returns and consumes the separator, so a ']' is already used up when the loop
        // ends here.
        if (data.Next() != ',')
          break;

      }
      return list;
    }

    public List<string> ReadListText()
    {
      return ReadList(ReadValueText);
    }

    public List<long> ReadListLong()
    {
      return ReadList(ReadValueLong);
    }

    public List<int> ReadListInt()
    {
      return ReadList(ReadValueInt);
    }

    /// <summary>
    /// Unlike the object version, this one accepts an empty array: a ']' right after '[' (or after
    /// a comma) is consumed and ends the list.
    /// </summary>
    protected List<T> ReadList<T>(Func<T> valueReader)
    {
      SkipWhitespace();
      if (data.Current != '[')
        return null;

      data.Next();

      var list = new List<T>();

      while (!data.IsComplete)
      {
        SkipWhitespace();
        if (data.Current == ']')
        {
          data.Next();
          break;
        }

        list.Add(valueReader());

        SkipWhitespace();
        if (data.Next() != ',')
          break;
      }
      return list;
    }

    /// <summary>
    /// Scans forward to the next quote, then reads the name and consumes the ':' after it. Reaching
    /// '}' or the end of input first returns null, which ReadAllFields takes as the end of the
    /// object.
    /// </summary>
    protected string ReadFieldName()
    {
      char ch;
      do
      {
        ch = data.Next();
      } while (ch != '\0' && ch != '"' && ch != '}');
      if (ch == '\0' || ch == '}')
        return null;

      // Un-reads the quote so ReadValueText sees the opening '"' it expects.
      data.Back();
      var name = ReadValueText();
      if (!ReadUntil(':'))
        return null;
      SkipWhitespace();
      return name;
    }

    /// <summary>
    /// Consumes characters up to and including the first unescaped stopChar; returns false if the
    /// input runs out first.
    /// </summary>
    protected bool ReadUntil(char stopChar)
    {
      char ch;
      do
      {
        ch = data.Next();
      } while (ch != '\0' && (ch != stopChar || data.IsEscaped));

      return ch != '\0';
    }

    /// <summary>
    /// Consumes nothing when the current character is not whitespace; otherwise it calls Next until
    /// Next returns a character other than space, tab, CR or LF.
    /// </summary>
    protected void SkipWhitespace()
    {
      var ch = data.Current;
      while (ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n')
        ch = data.Next();
    }

    /// <summary>
    /// Reads a quoted string and consumes its closing quote; escape sequences are translated by
    /// GetEscaped. Example: the input "a\"b" gives a"b.
    /// </summary>
    public string ReadValueText()
    {
      var iterator = data;
      var sb = buffer;
      // The buffer is shared by all calls, so it is cleared before each string is built.
      buffer.Clear();
      var ch = iterator.Next();
      if (ch != '"')
      {
        // An unquoted number is read as a long and returned as its decimal text. Any other
        // unquoted token, such as null, gives null after its first character has been consumed.
        if (ch >= '0' && ch <= '9')
        {
          iterator.Back();
          return ReadValueLong().ToString();
        }
        return null;
      }
      ch = iterator.Next();
      while (ch != '\0' && (ch != '"' || iterator.IsEscaped))
      {
        if (iterator.IsEscaped)
          ch = GetEscaped(ch);

        sb.Append(ch);
        ch = iterator.Next();
      }
      return sb.ToString();
    }

    private delegate T ReadValueDelegate<T>();

    public bool ReadValueBoolean()
    {
      var first = data.Current;

      return first == 'T' || first == 't';
    }

    public bool? ReadValueBooleanNullable()
    {
      return ReadValueNullable(ReadValueBoolean);
    }

    /// <summary>
    /// Reads an optional '-' and then digits. Example: "-42," gives -42, and the ',' is left to be
    /// read next.
    /// </summary>
    public long ReadValueLong()
    {
      bool isNegative = false;
      long value = 0;
      var ch = data.Next();
      if (ch == '-')
      {
        isNegative = true;
        ch = data.Next();
      }
      while (ch >= '0' && ch <= '9')
      {
        value = value * 10 + (ch - '0');
        ch = data.Next();
      }
      data.Back();
      if (!isNegative)
        return value;
      else
        return -value;

    }

    public long? ReadValueLongNullable()
    {
      return ReadValueNullable(ReadValueLong);
    }

    public decimal ReadValueDecimal()
    {
      double value = ReadValueDouble();
      return (decimal)value;
    }

    /// <summary>
    /// Reads the digits before the point into the value. Each digit after the point adds digit ×
    /// place, with the place starting at 0.1 and shrinking tenfold. Example: "3.25" → 3 + 0.2 +
    /// 0.05.
    /// </summary>
    public double ReadValueDouble()
    {
      bool isNegative = false;
      double value = 0;
      var ch = data.Next();
      if (ch == '-')
      {
        isNegative = true;
        ch = data.Next();
      }
      while (ch >= '0' && ch <= '9')
      {
        value = value * 10 + (ch - '0');
        ch = data.Next();
      }

      if (ch == '.')
      {
        ch = data.Next();
        double placeValue = 1d / 10d;
        while (ch >= '0' && ch <= '9')
        {
          value += (ch - '0') * placeValue;
          placeValue *= 0.1;
          ch = data.Next();
        }
      }

      data.Back();
      if (!isNegative)
        return value;
      else
        return -value;

    }

    public double? ReadValueDoubleNullable()
    {
      return ReadValueNullable(ReadValueDouble);
    }

    public decimal? ReadValueDecimalNullable()
    {
      return ReadValueNullable(ReadValueDecimal);
    }

    /// <summary>
    /// Expects a quoted year-month-day hour:minute:second value. Each separator is consumed by a
    /// plain Next without checking which character it is. If the value does not start with a quote,
    /// it returns the current local time.
    /// </summary>
    public DateTime ReadValueDate()
    {
      if (data.Next() != '"')
        return DateTime.Now;

      var year = ReadValueInt();

      var ch = data.Next(); // -
      var month = ReadValueInt();

      ch = data.Next(); // -
      var day = ReadValueInt();

      ch = data.Next(); // _
      var hour = ReadValueInt();

      ch = data.Next(); // :
      var minute = ReadValueInt();

      ch = data.Next(); // :
      var second = ReadValueInt();

      ch = data.Next(); // "

      // The DateTime constructor throws ArgumentOutOfRangeException if any parsed part is out of
      // range, for example month 0.
      return new DateTime(year, month, day, hour, minute, second);
    }

    /// <summary>
    /// Text that does not parse as a Guid gives Guid.Empty; the nullable variant below gives null
    /// instead.
    /// </summary>
    public Guid ReadValueGuid()
    {
      Guid result;
      if (Guid.TryParse(ReadValueText(), out result))
        return result;
      return Guid.Empty;
    }

    public Guid? ReadValueGuidNullable()
    {
      Guid result;
      if (Guid.TryParse(ReadValueText(), out result))
        return result;
      return null;
    }

    /// <summary>
    /// Checks only the current character without consuming it: 'n' or 'N' is taken as a null
    /// literal. Anything else is handed to fieldsReader.
    /// </summary>
    public T ReadValueObject<T>(Func<T> fieldsReader) where T : class
    {
      SkipWhitespace();
      var ch = data.Current;
      if (ch == 'n' || ch == 'N')
      {
        return null;
      }

      return fieldsReader();
    }

    int ReadDateTimeValue(string text, char separator, ref int position)
    {
      if (position >= text.Length)
        return 0;

      var nextPosition = separator != '\0' ? text.IndexOf(separator, position) : text.Length;

      var compositeToken = text.Substring(position, nextPosition - position);

      int value = 0;

      if (!int.TryParse(compositeToken, out value))
        value = 0;

      position = nextPosition;
      return value;
    }

    public DateTime? ReadValueDateNullable()
    {
      return ReadValueNullable(ReadValueDate);
    }

    public short ReadValueShort()
    {
      return (short)ReadValueLong();
    }

    public short? ReadValueShortNullable()
    {
      return ReadValueNullable(ReadValueShort);
    }

    public int ReadValueInt()
    {
      return (int)(ReadValueLong());
    }

    public int? ReadValueIntNullable()
    {
      return ReadValueNullable(ReadValueInt);
    }

    /// <summary>
    /// Shared by all the nullable readers: an 'n' or 'N' at the current position means null, and
    /// the characters of that literal are not consumed.
    /// </summary>
    private T? ReadValueNullable<T>(ReadValueDelegate<T> readValueNormal) where T : struct
    {
      var ch = data.Current;
      if (ch == 'n' || ch == 'N')
      {
        return null;
      }

      return readValueNormal();
    }

    /// <summary>
    /// Turns a field-name-to-reader table into the per-item delegate that the object ReadList
    /// expects.
    /// </summary>
    protected List<T> ReadList<T>(Dictionary<string, ReadObjectFieldDelegate<T>> readers) where T : class, new()
    {
      return ReadList<T>((parser, item) => parser.ReadAllFields(item, readers));
    }

    protected List<T> ReadList<T>(ReadObjectNamedFieldDelegate<T> reader) where T : class, new()
    {
      return ReadList<T>((parser, item) => ReadAllFields(item, reader));
    }

    /// <summary>
    /// Reads fields until ReadFieldName reports the end of the object. Names that are not in the
    /// table have their values skipped, so the next name is found in the right place.
    /// </summary>
    public void ReadAllFields<T>(T item, Dictionary<string, ReadObjectFieldDelegate<T>> readers)
    {
      ReadObjectFieldDelegate<T> reader;

      var fieldName = ReadFieldName();
      while (fieldName != null)
      {
        if (readers.TryGetValue(fieldName, out reader))
          reader(this, item);
        else
          SkipFieldValue();

        fieldName = ReadFieldName();
      }
    }

    /// <summary>
    /// The callback returns false when it did not read the value, and the value is then skipped.
    /// </summary>
    public void ReadAllFields<T>(T item, ReadObjectNamedFieldDelegate<T> fieldReader)
    {
      var fieldName = ReadFieldName();
      while (fieldName != null)
      {
        if (!fieldReader(fieldName, item))                
          SkipFieldValue();

        fieldName = ReadFieldName();
      }
    }

    /// <summary>
    /// Consumes one field value of any shape. Unescaped quotes switch string mode on and off, and
    /// brackets outside strings count nesting. Example: for {"a":[1,2]}, the nesting goes 1, 2, 1,
    /// 0, and the ',' that follows at depth 0 ends the skip.
    /// </summary>
    void SkipFieldValue()
    {
      var ch = data.Next();
      int nesting = 0;
      bool isString = false;
      while (ch != '\0')
      {
        if (!data.IsEscaped)
        {
          if (ch == '"')
            isString = !isString;

          if (!isString)
          {
            if (ch == '{' || ch == '[')
              nesting++;

            if (ch == '}' || ch == ']')
            {
              nesting--;
              if (nesting < 0)
              {
                // скипнули закрывающую скобку и вышли из нашего парсинга
                data.Back();
                return;
              }
            }

            // The comma is consumed here, so the next ReadFieldName starts just after it.
            if (ch == ',' && nesting == 0)
              break;
          }
        }
        ch = data.Next();
      }
    }

    /// <summary>
    /// Maps r, n, t, b and f to control characters, and reads four hex digits after u. Any other
    /// escaped character, such as a quote, backslash or slash, stands for itself.
    /// </summary>
    char GetEscaped(char ch)
    {
      switch (ch)
      {
        case 'r': return '\r';
        case 'n': return '\n';
        case 't': return '\t';
        case 'b': return '\b';
        case 'f': return '\f';
        case 'u': return (char)ReadValueIntHex(4);
        default: return ch;
      }
    }

    /// <summary>
    /// Any character that is not a hex digit counts as 0. Example: "00e9" → 0, 0, 14, 9 → 233.
    /// </summary>
    int ReadValueIntHex(int symbols)
    {
      int value = 0;
      int res = 0;
      for (int i = 0; i < symbols; i++)
      {
        var ch = data.Next();
        value = 0;
        if (ch >= '0' && ch <= '9')
          value = ch - '0';
        else if (ch >= 'a' && ch <= 'f')
          value = ch - 'a' + 10;
        else if (ch >= 'A' && ch <= 'F')
          value = ch - 'A' + 10;

        res = res * 16 + value;
      }
      return res;
    }

    /// <summary>
    /// Reused by ReadValueText for every string it builds.
    /// </summary>
    StringBuilder buffer;
    /// <summary>
    /// The one read position; it may be shared with parsers built through the copy constructor.
    /// </summary>
    JsonParserInputIterator data;

  }
}
