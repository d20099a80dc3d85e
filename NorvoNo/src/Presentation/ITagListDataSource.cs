/*
 * Defines a factory for tag option sources, plus one implementation that creates a
 * TagListDataSource for a single object type.
 */
using System.Security;

namespace NorvoNo.Presentation
{
    public interface ITagListDataSourceFactory
    {
        bool NeedsRefresh { get; set; }
        IOptionListDataSource<string> Create();
    }

    public class EntityTagListDataSourceFactory : ITagListDataSourceFactory
    {
        /// <summary>
        /// Starts as true so that the first use builds a source; nothing in this class sets it
        /// back.
        /// </summary>
        public bool NeedsRefresh { get; set; } = true;
        private FullObjectType fullObjectType;
        public EntityTagListDataSourceFactory(FullObjectType fullObjectType)
        {
            this.fullObjectType = fullObjectType;
        }

        public IOptionListDataSource<string> Create()
        {
            return new TagListDataSource(fullObjectType);
        }
    }
}
