/*
 * Endpoint attribute fixed to the "Entities" resource. It builds three route templates whose {0}
 * placeholder is filled per entity.
 */
namespace NorvoNo.Glider
{
    public class EntitiesEndPointAttribute : EndPointAttribute
    {
        public EntitiesEndPointAttribute()
            : base("Entities")
        {
            // With Resource set to "Entities", this gives "Entities/{0}/FilterViewOptions". The
            // list and search templates are built the same way.
            FilterViewsResource = Resource + "/{0}/FilterViewOptions";
            ListResource = Resource + "/{0}/List";
            SearchResource = Resource + "/{0}/Search";
        }

        public string FilterViewsResource { get; }
        public string ListResource { get; }
        public string SearchResource { get; }
    }
}
