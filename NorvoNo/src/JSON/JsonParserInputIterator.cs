/*
 * Wraps a parser input and adds escape tracking. A backslash is swallowed, and the character after
 * it is returned with IsEscaped set; a double backslash yields one backslash that is marked
 * escaped. It also counts positions against the input length, so reading past the end gives '\0'.
 */
namespace NorvoNo.JSON
{
  public class JsonParserInputIterator
  {
    public const char Zero = '\0';

    IJsonParserInput input;
    int len;
    int index;
    bool isNextEscaped;

    public JsonParserInputIterator(IJsonParserInput input)
    {
      this.input = input;
      len = input.Length;
      isNextEscaped = false;
      index = 0;
    }

    public void Back()
    {
      input.Back();
      index--;
    }

    /// <summary>
    /// Trace for \n: the '\' arms isNextEscaped, and the recursive call returns 'n' with IsEscaped
    /// true. Trace for \\: the second '\' clears the flag and is returned as an escaped backslash.
    /// </summary>
    public char Next()
    {
      if (index >= len)
        return Zero;
      IsEscaped = isNextEscaped;
      index++;
      var ch = input.Next();
      if (ch == '\\')
      {
        isNextEscaped = !isNextEscaped;
        if (isNextEscaped)
          return Next();
      }
      else
        isNextEscaped = false;
      return ch;
    }

    public char Current
    {
      get { return input.Current; }
    }

    /// <summary>
    /// Refers to the character most recently returned by Next. Back does not restore it.
    /// </summary>
    public bool IsEscaped
    {
      get;
      private set;
    }

    public bool IsComplete
    {
      get { return index >= len; }
    }
  }

}
