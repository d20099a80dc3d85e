/*
 * Provides the tags of one object type as options in which each tag is both key and display text.
 * The public constructor starts empty; Load fetches the tags through the API and replaces the list
 * with one ungrouped group. The private constructors carry the object type into filtered copies,
 * which are built from existing items and are not loaded again.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoNo.Glider;

namespace NorvoNo.Presentation
{
    public class TagListDataSource : ElementListDataSource<string, string>
    {
        private FullObjectType fullObjectType;

        public TagListDataSource(FullObjectType fullObjectType) : base()
        {
            this.fullObjectType = fullObjectType;
        }

        private TagListDataSource(FullObjectType fullObjectType, IEnumerable<KeyValuePair<string, string>> items) : base(items)
        {
            this.fullObjectType = fullObjectType;
        }

        private TagListDataSource(FullObjectType fullObjectType, List<List<KeyValuePair<string, string>>> groupedItems,
            List<string> groupTitles) : base(groupedItems, groupTitles)
        {
            this.fullObjectType = fullObjectType;
        }

        public override void Load()
        {
            base.Load();
            // Reads the current API key from user settings each time Load runs.
            var tags = API.GetTags(AlrivanServices.UserSettings.ApiKey, fullObjectType).TAGS;
            groupedItems = new List<List<KeyValuePair<string, string>>> {
                tags.Select(x => new KeyValuePair<string, string>(x, x)).ToList()
            };
            // Forces flat behaviour, so GroupCount reports -1 after loading.
            groupItems = false;
        }

        protected override IOptionListDataSource<string> CreateFiltered(List<KeyValuePair<string, string>> filteredItems)
        {
            return new TagListDataSource(fullObjectType, filteredItems);
        }

        protected override IOptionListDataSource<string> CreateFiltered(List<List<KeyValuePair<string, string>>> filteredGroupItems, List<string> filteredGroupTitles)
        {
            return new TagListDataSource(fullObjectType, filteredGroupItems, filteredGroupTitles);
        }
    }
}
