using Xamarin.Forms;

namespace NorvoNo
{
    /// <summary>
    /// One page of the what's new carousel; Variant picks its template.
    /// </summary>
    public class WhatsNewSummary
    {
        public WhatsNewVariant Variant { get; set; }
        public ImageSource ImageSource { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public string LearnMoreUrl { get; set; }
    }
}
