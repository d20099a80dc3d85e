namespace NorvoNo.Glider
{
    /// <summary>
    /// Indicates that an entity can be queried via a lite-weight API
    /// </summary>
    public class LiteEndPointAttribute : EndPointAttribute
    {
        /// <summary>
        /// Provides info on available endpoint routes for specified resource
        /// </summary>
        /// <param name="resource">The resource name to add to the app</param>
        public LiteEndPointAttribute(string resource)
            : base(resource)
        {
            // Routes are built from the resource passed in, so "Tasks" gives "Tasks/Views",
            // "Tasks/Lite" and "Tasks/Search".
            FilterViewsResource = resource + "/Views";
            LiteResource = resource + "/Lite";
            SearchResource = resource + "/Search";
        }

        /// <summary>
        /// The setters are private, so the routes are fixed once the attribute is constructed.
        /// </summary>
        public string FilterViewsResource { private set; get; }

        public string LiteResource { private set; get; }

        public string SearchResource { private set; get; }
    }
}
