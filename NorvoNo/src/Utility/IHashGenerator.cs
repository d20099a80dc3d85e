namespace NorvoNo.Utility
{
    /// <summary>
    /// Turns a text into a fixed-length hash string.
    /// </summary>
    public interface IHashGenerator
    {
        string GenerateHash(string input);
    }
}
