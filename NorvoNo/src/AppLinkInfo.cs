namespace NorvoNo
{
    /// <summary>
    /// For use in platform services
    /// </summary>
    public class AppLinkInfo 
    {
        /// <summary>
        /// Localized resource for the prompt text that offers to open the link in the app.
        /// </summary>
        public ResourceName OpenInAppPrompt { get; set; }
        public string DeepLinkUrl { get; set; }
    }
}
