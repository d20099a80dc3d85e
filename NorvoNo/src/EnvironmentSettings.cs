using System;
using System.Linq;

namespace NorvoNo
{
    public class EnvironmentSettings
    {
        // A host containing any of these strings will be considered a production host.
        static readonly string[] productionHosts =
        {
            "crmshort.example",
            "crmapp.example"
        };

        public string Name { get; set; }

        // The API URL that was entered
        public string OriginalBaseApiUrl { get; set; }

        // The URL to use for authentication
        public string AuthBaseUrl { get; set; }

        // If the API URL entered is a generic one this will get determined later on and the URL
        // will contain the pod number.  If the URL is not generic this will be null which means the base API URL will never change.
        public string PodSpecificBaseApiUrl { get; set; }

        /// <summary>
        /// The pod-specific URL, once known, always replaces the one the user entered.
        /// </summary>
        public string BaseApiUrl
        {
            get { return PodSpecificBaseApiUrl ?? OriginalBaseApiUrl; }
        }

        public string DigestAuthPassword { get; set; }

        /// <summary>
        /// Equality and hash code depend on Name alone, so two settings with the same name are
        /// equal even when their URLs differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            var objAsEnvSettings = obj as EnvironmentSettings;
            return objAsEnvSettings?.Name == this.Name;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        public bool IsProduction 
        {
            // Substring match ignoring case, so any host containing a listed string (a subdomain,
            // say) counts as production. An empty URL is never production.
            get { return !string.IsNullOrEmpty(BaseApiUrl) && productionHosts.Any(x => BaseApiUrl.Contains(x, StringComparison.OrdinalIgnoreCase));  }
        }
    }
}
