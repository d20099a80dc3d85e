/*
 * Serves JSON characters from an in-memory string for the iterator. Next returns the current
 * character and then advances, and Current gives '\0' past the end.
 */
namespace NorvoNo.JSON
{
  public class JsonParserStringInput : IJsonParserInput
  {
    public JsonParserStringInput(string text)
    {
      this.text = text;
      index = 0;
      len = this.text.Length;
    }

    public void Back()
    {
      index--;
    }

    /// <summary>
    /// There is no bounds check here; callers rely on the iterator's length guard.
    /// </summary>
    public char Next()
    {
      return text[index++];
    }

    public char Current
    {
      get
      {
        if (index >= len)
          return Zero;
        return text[index];
      }
    }

    public int Length
    {
      get {return len;}
    }

    /// <summary>
    /// The unread remainder of the text, from the current position to the end.
    /// </summary>
    public string Reminder
    {
      get { return text.Substring(index); }
    }

    const char Zero = '\0';
    int index;
    int len;
    string text;
  }
}
