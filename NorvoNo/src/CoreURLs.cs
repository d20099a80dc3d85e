/*
 * Builds the feedback help-article link by passing a base URL through AddMarketingQueryString with
 * a campaign tag.
 */
namespace NorvoNo
{
    public static class CoreURLs
    {
        private const string HelpAndFeedbackCampaign = "helpfeedback";

        public static string FeedbackSearchHelpArticles => "https://support.crmvendor.example/".AddMarketingQueryString(HelpAndFeedbackCampaign, "product");
    }
}
