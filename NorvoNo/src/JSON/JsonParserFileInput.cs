/*
 * Serves JSON characters from a swap file, whose name follows a "file:" prefix in the input
 * string. It reads the file in blocks of up to four million characters. The last ten characters of
 * the block before are kept, so Back can step across a block boundary. The file is closed and
 * deleted once the end of the stream has been read.
 */
using System;
using System.IO;
using System.Linq;

namespace NorvoNo.JSON
{
  public class JsonParserFileInput : IJsonParserInput
  {
    public JsonParserFileInput(string inputString)
    {
      index = 0;
      this.fileName = GetFileNameFromInputString(inputString);

      try
      {
        this.stream = File.OpenText(this.fileName);
        // This starts as the file's byte length. ReadBuffer replaces it with the real character
        // count once the end of the stream is reached.
        this.len = (int)this.stream.BaseStream.Length;
        this.input = new Char[Math.Min(this.len, BufferSize)];
        this.inputOffset = 0;
        this.inputLength = 0;
        ReadBuffer();
      }
      catch (Exception e)
      {
        // If the file cannot be opened or read, the error is printed and the input acts as empty:
        // Length becomes 0.
        Console.WriteLine("Failed to read the response from swap file: {0}", e.Message);
        this.len = 0;
        this.input = new Char[1];
      }
    }

    void ReadBuffer()
    {
      if (this.stream == null)
        return;

      if (this.inputLength > 0)
      {
        // Copies the tail of the block about to be replaced into the end of behind. Example: with
        // a full block, the last ten characters fill slots 0–9; with a 3-character block, they go
        // into slots 7–9.
        int start = Math.Max(this.inputLength - this.behind.Length, 0);
        int j = this.behind.Length - (this.inputLength - start);
        for (int i = start; i < this.inputLength; ++i)
          this.behind[j++] = input[i];
      }

      this.inputOffset += this.inputLength;
      this.inputLength = this.stream.ReadBlock(this.input, 0, this.input.Length);

      // When this block reaches the end of the file, the stream is released and the file is
      // deleted. A failed delete is ignored.
      if (this.stream.EndOfStream)
      {
        this.len = this.inputOffset + this.inputLength;
        this.stream.Close();
        this.stream.Dispose();
        this.stream = null;
        try
        {
          File.Delete(this.fileName);
        }
        catch
        {
          ;
        }
      }
    }

    public static string CreateInputString(string fileName)
    {
      return Prefix + fileName;
    }

    public static string GetFileNameFromInputString(string inputString)
    {
      return inputString.Substring(Prefix.Length);
    }

    public static bool IsFileInput(string inputString)
    {
      return inputString.StartsWith(Prefix);
    }

    public static string ReadAll(string inputString)
    {
      try
      {
        using (var stream = File.OpenText(GetFileNameFromInputString(inputString)))
          return stream.ReadToEnd();
      }
      catch (Exception e)
      {
        Console.WriteLine("Failed to read the response from swap file: {0}", e.Message);
        return "";
      }
    }
    #region IJsonParserInput interface

    public void Back()
    {
      index--;
    }

    public char Next()
    {
      var ch = Current;
      index++;
      return ch;
    }

    /// <summary>
    /// Positions are absolute, so they are turned into offsets within the current block. Reading
    /// past the block loads the next one, and running past the end of the file gives '\0'.
    /// </summary>
    public char Current
    {
      get
      {
        var pos = index - this.inputOffset;

        if (pos < this.inputLength && pos >= 0)
          return input[pos];

        if (pos >= this.inputLength)
        {
          ReadBuffer();
          pos = index - this.inputOffset;
          if (pos >= this.inputLength)
            return Zero;
        }
        else if (pos < 0 && (this.behind.Length + pos) >= 0)
          return this.behind[this.behind.Length + pos];

        // A negative offset more than ten back from the block start falls outside behind and
        // reaches this indexing.
        return input[pos];
      }
    }

    public int Length
    {
      get { return len; }
    }

    #endregion

    const char Zero = '\0';
    private const string Prefix = "file:";
    /// <summary>
    /// Back can reach across a block boundary by at most this many characters.
    /// </summary>
    const int BehindSize = 10;
    const int BufferSize = 4000000;
    char[] input;
    int inputOffset;
    int inputLength;
    int index;
    int len;
    StreamReader stream;
    char[] behind = new char[BehindSize];
    string fileName = "";
  }
}
