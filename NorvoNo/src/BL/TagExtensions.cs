/*
 * Converts between tag records and plain lists of tag names. ToTagsText and ToTagsVersion both
 * build a sorted list of names. ToTagsVersion serializes that list to a JSON array string, so the
 * same names in any order give the same string. SetTagsFromTagsText goes the other way and
 * replaces the parent's TAGS with new records that point at the parent's ID.
 */
using NorvoNo.BL.Contracts;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo.BL
{
    public static class TagExtensions
    {
        public static List<string> ToTagsText<T>(this List<T> tags) where T : ITag
        {
            // A null list gives an empty list here, while ToTagsVersion has no such check.
            if (tags == null)
            {
                return new List<string>();
            }
            return tags.Select(tag => tag.TAG_NAME).OrderBy(tag => tag).ToList();
        }
        
        public static string ToTagsVersion<T>(this List<T> tags) where T : ITag
        {
            return JsonConvert.SerializeObject(tags.Select(tag => tag.TAG_NAME).OrderBy(tag => tag));
        }

        public static void SetTagsFromTagsText<TTagsParent, TTag>(this TTagsParent tagsParent, List<string> tagsText)
            where TTagsParent : ITagsParent<TTag>, IBusinessEntity
            where TTag : ITag, new()
        {
            // A null parent is ignored without error, and a null name list clears the tags to an
            // empty list.
            if (tagsParent == null)
            {
                return;
            }
            if (tagsText == null)
            {
                tagsParent.TAGS = new List<TTag>();
                return;
            }
            // Replaces the tags instead of merging them. Each name becomes one record and
            // duplicates are kept, so ["a","a"] gives two tags.
            tagsParent.TAGS = tagsText.ConvertAll<TTag>(tag => new TTag { FKEY_PARENT_ID = tagsParent.ID, TAG_NAME = tag });
        }
    }
    
}
