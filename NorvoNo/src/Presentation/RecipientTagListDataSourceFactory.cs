/*
 * Creates recipient tag sources bound to the current ObjectName and marks itself as needing a
 * refresh whenever that name is set.
 */
namespace NorvoNo.Presentation
{
    public class RecipientTagListDataSourceFactory : ITagListDataSourceFactory
    {
        public bool NeedsRefresh { get; set; } = true;
        private string objectName;

        public RecipientTagListDataSourceFactory()
        {
        }

        public string ObjectName
        {
            get
            {
                return objectName;
            }
            set
            {
                objectName = value;
                // Set on every assignment, even when the new name equals the old one.
                NeedsRefresh = true;
            }
        }
        
        public IOptionListDataSource<string> Create()
        {
            return new RecipientTagListDataSource
            {
                ObjectName = ObjectName
            };
        }
    }
}
