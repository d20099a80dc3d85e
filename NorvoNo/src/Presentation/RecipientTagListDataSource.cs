/*
 * Supplies email recipients as tag options, each keyed by the recipient's JSON form. Unlike the
 * base class, text filtering does not search the items already held: it calls the search API with
 * the stored key and ObjectName and takes up to 10 results. Get writes the JSON key onto each
 * recipient it returns. The CreateFiltered overrides make filtered results of this same type.
 */
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Reference;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo.Presentation
{
    public class RecipientTagListDataSource : ElementListDataSource<string, EmailRecipient>
    {
        /// <summary>
        /// Read from user settings in the parameterless constructor and passed to the recipient
        /// search.
        /// </summary>
        Guid apiKey;

        public RecipientTagListDataSource()
            :base()
        {
            apiKey = AlrivanServices.UserSettings.ApiKey;
        }

        public RecipientTagListDataSource(IEnumerable<KeyValuePair<string, EmailRecipient>> items)
        {
            groupItems = false;
            groupedItems = new List<List<KeyValuePair<string, EmailRecipient>>>{items.ToList()};
        }

        public RecipientTagListDataSource(List<List<KeyValuePair<string, EmailRecipient>>> groupedItems,
            List<string> groupTitles)
        {
            this.groupItems = true;
            this.groupTitles = groupTitles;
            this.groupedItems = groupedItems;
        }

        public string ObjectName { get; set; }

        public override object Get(int groupIndex, int index)
        {
            var value = base.Get(groupIndex, index);
            if (value is EmailRecipient barcodeData)
            {
                // Fills the recipient's Key with its JSON form before returning it.
                barcodeData.Key = CreateKey(barcodeData);
            }
            return value;
        }

        public override int GetItemCount(int groupIndex)
        {
            return base.GetItemCount(groupIndex);
        }

        /// <summary>
        /// Ignores the items already held and asks the API for at most 10 recipients that match
        /// query within ObjectName. The result is always a flat source, and it is empty when
        /// nothing is found.
        /// </summary>
        public override IOptionListDataSource<string> Filter(string query)
        {
            var filteringItems = new List<KeyValuePair<string, EmailRecipient>>();
            var records = API.GetEmailRecipientsSearch(
                apiKey, query, ObjectName, 10);
            if (!records.Any())
            {
                return CreateFiltered(filteringItems);
            }
            foreach (var record in records)
            {
                filteringItems.Add(new KeyValuePair<string, EmailRecipient>(CreateKey(record), record));
            }
            return CreateFiltered(filteringItems);
        }

        private string CreateKey(EmailRecipient emailRecipient)
        {
            // The key is the recipient serialized to JSON, so two recipients share a key only when
            // they serialize identically.
            return Serializer.ObjectToJson(emailRecipient);
        }
        protected override IOptionListDataSource<string> CreateFiltered(List<KeyValuePair<string, EmailRecipient>> filteredItems)
        {
            return new RecipientTagListDataSource(filteredItems);
        }

        protected override IOptionListDataSource<string> CreateFiltered(List<List<KeyValuePair<string, EmailRecipient>>> filteredGroupItems, List<string> filteredGroupTitles)
        {
            return new RecipientTagListDataSource(filteredGroupItems, filteredGroupTitles);
        }
    }
}
