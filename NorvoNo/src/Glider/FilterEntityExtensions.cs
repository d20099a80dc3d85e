/*
 * Maps filter entities to a dictionary from Id to Title; when Ids repeat, the Title of the later
 * filter replaces the earlier one.
 */
using System.Collections.Generic;
using NorvoNo.BL.Contracts;

namespace NorvoNo.Glider
{
  public static class FilterEntityExtensions
  {
    public static Dictionary<string, string> ToStringDictionary(this List<IFilterEntity> filters)
    {
      var filterOptions = new Dictionary<string, string>();
      filters.ForEach(filter => filterOptions[filter.Id] = filter.Title);
      return filterOptions;
    }
  }
}
