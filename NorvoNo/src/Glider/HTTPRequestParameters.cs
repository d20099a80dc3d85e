/*
 * Carries per-request options. The constructor always turns on protocol buffers and can preset
 * DigestAuthHeader to a fixed default that HasDefaultDigestAuthHeader then detects; IsMobileUser
 * starts out true.
 */
namespace NorvoNo.Glider
{
  public class HTTPRequestParameters
  {
    private const string DEFAULT_DIGEST_AUTH_HEADER = "unauthorized";
    public bool IsMobileUser { get; set; } = true;

    public HTTPRequestParameters(bool setDefaultDigestAuthHeader = false, bool omitAPIKey = false)
    {
      this.UseProtocolBuffers = true;
      this.OmitAPIKey = omitAPIKey;
      if (setDefaultDigestAuthHeader)
      {
        DigestAuthHeader = DEFAULT_DIGEST_AUTH_HEADER;
      }
    }
    public int? Timeout { set; get; }
    public bool UseProtocolBuffers { set; get; }
    public string DigestAuthHeader { set; get; }
    public bool OmitAPIKey { set; get; }

    public bool HasDefaultDigestAuthHeader
    {
      get
      {
        // This is an ordinal comparison, so a null header or any other text gives false.
        return string.Equals(DigestAuthHeader, DEFAULT_DIGEST_AUTH_HEADER);
      }
    }
  }
}
