/*
 * Adds readers for the link id fields (contact, organisation, opportunity and project) to a
 * field-reader table. A lead id reader is added as well when the link type can be treated as
 * IRelatedItemLink. The result is a new dictionary, and the one passed in is left unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo.JSON
{
  public static class JsonParserExtensions
  {
    public static Dictionary<string, ReadObjectFieldDelegate<TLink>> AddILinkFields<TLink>(this Dictionary<string, ReadObjectFieldDelegate<TLink>> dictionary)
      where TLink : ILink
    {
      var fields = new Dictionary<string, ReadObjectFieldDelegate<TLink>>() {

          { "CONTACT_ID", (parser, x) => x.CONTACT_ID = parser.ReadValueLongNullable() },
          { "ORGANISATION_ID", (parser, x) => x.ORGANISATION_ID = parser.ReadValueLongNullable() },
          { "OPPORTUNITY_ID", (parser, x) => x.OPPORTUNITY_ID = parser.ReadValueLongNullable() },
          { "PROJECT_ID", (parser, x) => x.PROJECT_ID = parser.ReadValueLongNullable() }
       };

      if (typeof(TLink).CanBeTreatedAsType(typeof(IRelatedItemLink)))
      {
        fields = fields.Concat(new Dictionary<string, ReadObjectFieldDelegate<TLink>>() {

            { "LEAD_ID", (parser, x) => ((IRelatedItemLink)x).LEAD_ID = parser.ReadValueLongNullable() }
        }).ToDictionary(x => x.Key, x => x.Value);
      }

      // ToDictionary throws ArgumentException if the incoming table already has any of these field
      // names.
      return dictionary.Concat(fields).ToDictionary(x => x.Key, x => x.Value);
    }
  }
}
