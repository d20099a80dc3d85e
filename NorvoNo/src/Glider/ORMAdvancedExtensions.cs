/*
 * Reflection helpers find master-key and foreign-key properties on record types and pair up
 * foreign keys between two table types for joins. A second group does full-text-style match
 * highlighting. FindFTSMatchIndexRange walks a lowercased input with a three-state loop and calls
 * HasFTSMatchAtIndex at each word start. ExtractAggregatedSearchMatchHighlight takes the range it
 * finds, cuts the surrounding '|'-separated value out of an aggregated string and moves the
 * indices onto that value. JoinCommaSeparated and AppendFast format long arrays as comma lists,
 * reusing one char buffer for the digits.
 */
using NorvoNo;
using NorvoNo.BL.Contracts;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Linq.Expressions;

namespace NorvoNo.Glider
{
  public static class ORMAdvancedExtensions
  {
    public const char ValuesSeparator = '|';
    const char LastSeparatorChar = (char)127;

    public static long GetMasterKey<T>(this T record)
    {
      // The value is unboxed straight to long, so the master key property must hold a boxed long;
      // a boxed int here throws InvalidCastException.
      return (long)GetMasterKeyProperty(record).GetValue(record);
    }
    public static void SetMasterKey<T>(this T record, long masterKey)
    {
      GetMasterKeyProperty(record).SetValue(record, masterKey);
    }
    public static PropertyInfo GetMasterKeyProperty<T>(this T record)
    {
      // Reflects over the runtime type rather than T, so a record passed as object or as a base
      // type still finds the key of its real type.
      return GetMasterKeyProperty(record.GetType());
    }

    public static PropertyInfo GetMasterKeyProperty(this Type type)
    {
      return type.GetProperty(ORMExtensions.GetMasterKeyAttribute(type));
    }

    public static long GetForeignKey<T, TForeign>(this T record)
    {
      return (long)GetForeignKeyProperty<T, TForeign>(record).GetValue(record);
    }
    public static void SetForeignKey<T, TForeign>(this T record, long foreignKey)
    {
      GetForeignKeyProperty<T, TForeign>(record).SetValue(record, foreignKey);
    }

    public static PropertyInfo GetForeignKeyProperty<T, TForeign>(this T record)
    {
      // Unlike the master-key lookup, this reflects over typeof(T), the compile-time type, and
      // returns the first property that IsForeignKeyProperty accepts for TForeign.
      var rs = typeof(T).GetProperties().FirstOrDefault(item => item.IsForeignKeyProperty<TForeign>());
      return rs ?? throw new ArgumentException($"Foreign key for {typeof(TForeign).Name} is not defined in {typeof(T).Name}");
    }

    /// <summary>
    /// Returns the names of the first table1 key and the table2 foreign key that point at the same
    /// TableType, or (null, null) if there is none. Example: A.X and B.Y both marked as foreign
    /// keys to C give ("X", "Y"). A named table1JoinColumn must itself carry ForeignKeyAttribute
    /// for HasEqualForeignKey to accept it.
    /// </summary>
    public static Tuple<string, string> GetJoinForeignKeys(this Type table1, Type table2, string table1JoinColumn = null)
    {
      List<PropertyInfo> table1Keys = null;
      if (!string.IsNullOrEmpty(table1JoinColumn))
      {
        table1Keys = new List<PropertyInfo>();
        table1Keys.Add(table1.GetProperty(table1JoinColumn));
      }
      else
      {
        table1Keys = table1.GetForeignKeyProperties();
      }
      var table2ForeignKeys = table2.GetForeignKeyProperties();
      PropertyInfo table2Key = null;
      var foreignKey1 =
        table1Keys.Where(key1 => {
          // This lambda has a side effect: it stores the matching table2 property in table2Key,
          // and FirstOrDefault stops at the first hit, so table2Key belongs to the returned
          // foreignKey1.
          table2Key = table2ForeignKeys.Find(key2 => HasEqualForeignKey(key1, key2));
          return table2Key != null;
        }).FirstOrDefault();
      if (foreignKey1 != null && table2Key != null)
      {
        return new Tuple<string, string>(foreignKey1.Name, table2Key.Name);
      }
      return new Tuple<string, string>(null, null);
    }

    public static List<PropertyInfo> GetForeignKeyProperties(this Type table)
    {
      return table.GetProperties().Where(property => property.GetCustomAttribute<ForeignKeyAttribute>() != null).ToList();
    }

    public static bool Implements<TInterface>(this Type type) where TInterface : class
    {
      var iType = typeof(TInterface);
      if (!iType.IsInterface)
      {
        throw new InvalidOperationException("Only interfaces can be implemented.");
      }
      // IsAssignableFrom also counts interfaces that a base class or another interface brings in.
      return iType.IsAssignableFrom(type) ; 
    }

    public static bool Inherits<TBase>(this Type type) where TBase : class
    {
      return typeof(TBase).IsAssignableFrom(type);
    }

    public static IEnumerable<Type> GetTableTypes(this Assembly assembly)
    {
      // The namespace must match exactly and ordinally, so types in sub-namespaces are left out.
      return assembly.GetTypes().Where(type => string.Equals(type.Namespace, ORMConstants.TablesNamespace, StringComparison.Ordinal));
    }

    private static bool HasEqualForeignKey(PropertyInfo property1, PropertyInfo property2)
    {
      var key1 = property1.GetCustomAttribute<ForeignKeyAttribute>();
      var key2 = property2.GetCustomAttribute<ForeignKeyAttribute>();
      // Two keys match when their attributes name the same TableType, whatever the property names
      // are.
      return key1 != null && key2 != null && key1.TableType == key2.TableType;
    }

    /// <summary>
    /// The query is trimmed first; an empty or blank query returns false with every out value at
    /// -1. Example: aggregated "red|blue shirt|green" with query "shirt" matches input indices 9 to
    /// 13. The value becomes "blue shirt", startIndex 5 and endIndex 9. Here endIndex is the
    /// inclusive index of the last matched character.
    /// </summary>
    public static bool ExtractAggregatedSearchMatchHighlight(this ISearchResult searchResult, string aggregatedValue, out string value, out int startIndex, out int endIndex)
    {
      var query = (searchResult.SearchQuery?.Text ?? string.Empty).Trim();
      if(query.Length == 0)
      {
        startIndex = -1;
        endIndex = -1;
        value = null;
        return false;
      }
      if (false == aggregatedValue.FindFTSMatchIndexRange(query, out startIndex, out endIndex))
      {
        endIndex = -1;
        value = null;
        return false;
      }

      // Searching back from the match start finds the separator that opens the value; with no
      // separator the value starts at 0.
      int valueStart = aggregatedValue.LastIndexOf(ValuesSeparator, startIndex);
      if (valueStart < 0)
      {
        valueStart = 0;
      }
      else
      {
        valueStart++; // should be first symbol after separator
      }

      int valueEnd = aggregatedValue.IndexOf(ValuesSeparator, startIndex);
      if(valueEnd < 0)
      {
        valueEnd = aggregatedValue.Length;
      }

      value = aggregatedValue.Substring(valueStart, valueEnd - valueStart);
      // Both indices are inclusive, so matchLength is one less than the number of matched
      // characters, and adding it back gives the inclusive end.
      int matchLength = endIndex - startIndex;
      startIndex = startIndex - valueStart;
      if (startIndex < 0)
      {
        startIndex = 0;
      }

      endIndex = startIndex + matchLength;
      // The clamp keeps endIndex a valid inclusive index inside value.
      if(endIndex >= value.Length)
      {
        endIndex = value.Length - 1;
      }

      return true;
    }

    /// <summary>
    /// Characters above 127 never separate words, so every non-ASCII character counts as part of a
    /// word. In ASCII, anything that is not a letter or digit is a separator.
    /// </summary>
    private static bool IsFTSWordSeparator(this char character)
    {
      if (character > (char)127)
      {
        return false;
      }
      return false == char.IsLetterOrDigit(character);
    }

    /// <summary>
    /// A match can start only at the first character of a word. On success startIndex is that
    /// character and endIndex is the inclusive index of the last matched input character. Both
    /// strings are lowercased with the current culture. A query with no letters or digits matches
    /// at the first word start and leaves endIndex at -1.
    /// </summary>
    public static bool FindFTSMatchIndexRange(this string input, string query, out int startIndex, out int endIndex)
    {
      startIndex = -1;
      endIndex = -1;
      
      input = input.ToLower();
      query = query.ToLower();

      var inputCharacters = input.ToCharArray();
      var queryCharacters = query.ToCharArray();

      // first, look for words with the same prefix
      // all other words in searched query do not matter
      // also all search words contain only letters and numbers
      // all other symbols are word separators

      // variables below are used to prevent allocations 
      int searchIndex = 0;
      // The states are 0 for outside a word, 1 for at a word start, and 2 for inside a word that
      // did not match.
      int state = 0;

      while (searchIndex < inputCharacters.Length)
      {
        switch(state)
        {
          case 0:
            // not in word
            if (IsFTSWordSeparator(inputCharacters[searchIndex]))
            {
              // state doesn't change
              searchIndex++;
              break;
            }
            // found first character of word, look for a match
            // state changes
            state = 1;
            break;

          case 1:
            // in word
            // compare strings
            if (HasFTSMatchAtIndex(inputCharacters, searchIndex, queryCharacters, out endIndex))
            {
              // found match, stop searching
              startIndex = searchIndex;                                
              return true;
            }
            // string doesn't fit, look for next match to the end of current word
            // state changes
            state = 2;
            break;

          case 2:
            // in current word, but don't fit
            if (IsFTSWordSeparator(inputCharacters[searchIndex]))
            {
              // found separator, move to "in-search" state
              // state changes
              // don't move forward
              state = 0;              
            }
            else
            {
              // state doesn't change
              searchIndex++;
            }
            break;
        }
      }

      // No matches, quit
      return false;
    }

    /// <summary>
    /// Walks input from start and query from 0 together, skipping separators on each side on their
    /// own and counting the word boundaries each side crosses. Two aligned letters must be equal
    /// and must sit in the same word number. As a result, every query word except the last must
    /// match a whole input word, and the last query word only needs to match a prefix. Example:
    /// "blue sh" matches "blue shirt", but "bl sh" fails, because after "bl" the input is still in
    /// "blue" while the query has moved to word 1.
    /// </summary>
    private static bool HasFTSMatchAtIndex(this char[] inputCharacters, int start, char[] queryCharacters, out int endIndex)
    {
      int searchIndex = start;
      int queryIndex = 0;
      int outputIndex = -1;
      endIndex = -1;
      int inputWordLength = 0;
      int queryWordLength = 0;

      bool inInputWord = true;
      bool inQueryWord = true;

      while (searchIndex < inputCharacters.Length && queryIndex < queryCharacters.Length)
      {
        // skip all word separators in front of element
        if (IsFTSWordSeparator(inputCharacters[searchIndex]))
        {
          searchIndex++;
          inInputWord = false;
        }
        else
        {
          if (false == inInputWord)
          {
            inputWordLength++;
          }
          inInputWord = true;
        }

        if (IsFTSWordSeparator(queryCharacters[queryIndex]))
        {
          queryIndex++;
          inQueryWord = false;
        }
        else
        {
          if (false == inQueryWord)
          {
            queryWordLength++;
          }
          inQueryWord = true;
        }

        if (inInputWord && inQueryWord)
        {
          // Comparing word counts rejects a query word that ends before the input word does: the
          // query has already moved on to its next word while the input has not.
          if (inputCharacters[searchIndex] == queryCharacters[queryIndex] && inputWordLength == queryWordLength)
          {
            outputIndex = searchIndex;
            searchIndex++;
            queryIndex++;
          }
          else
          {
            // quit, no match
            return false;
          }
        }
      }

      // If end of input is reached, but input contains more words
      // (this is case for example, if we want to find "JE" in "JEWELRY EXC", without this
      // additional check it will result in successful match)
      if (searchIndex == inputCharacters.Length && queryIndex < queryCharacters.Length)
      {
        // Trailing separators in the query don't count, so a query that only has spaces left still
        // matches when the input is used up.
        while(queryIndex < queryCharacters.Length && IsFTSWordSeparator(queryCharacters[queryIndex]))
        {
          queryIndex++;
        }
        if(queryIndex < queryCharacters.Length)
        { 
          return false;
        }
      }
      // outputIndex stays -1 if no letter was compared, for example when the query has only
      // separators.
      endIndex = outputIndex;
      return true;
    }

    /// <summary>
    /// Example: "a|b" gives "a", text without '|' is returned whole, and null or empty input gives
    /// an empty string.
    /// </summary>
    public static string ExtractFirstValueFromAggregated(this string aggregatedValue)
    {
      if (string.IsNullOrEmpty(aggregatedValue))
      {
        return string.Empty;
      }
      int separator = aggregatedValue.IndexOf(ValuesSeparator);
      if (separator < 0)
      {
        return aggregatedValue;
      }
      return aggregatedValue.Substring(0, separator);
    }

    /// <summary>
    /// Returns the first non-empty value that the query matches, or null when there is no query or
    /// no value matches. The matched range is thrown away.
    /// </summary>
    public static string FindMatchedValue(this ISearchResult item, params string[] valueList)
    {
      string query = item.SearchQuery?.Text;
      if(string.IsNullOrEmpty(query))
      {
        return null;
      }

      int startIndex = -1;
      int endIndex = -1;

      return valueList.FirstOrDefault(value => !string.IsNullOrEmpty(value) && value.FindFTSMatchIndexRange(query, out startIndex, out endIndex));
    }

    /// <summary>
    /// Indexed by a remainder from 0 to 9 in AppendFast.
    /// </summary>
    static readonly char[] Base10Digits = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

    /// <summary>
    /// Example: {12, -3, 0} gives "12,-3,0", and an empty array gives an empty string. The 20-char
    /// buffer covers the 19 digits of any positive long, and it is shared by every AppendFast call.
    /// </summary>
    public static string JoinCommaSeparated(this long[] ids)
    {
      var sb = new StringBuilder(ids.Length * 9);
      int enumerationLength = ids.Length;
      var buffer = new char[20];
      int i = 0;
      for(; i < enumerationLength; i ++)
      {
        sb.AppendFast(ids[i], buffer);
        if(i < enumerationLength - 1)
        {
          sb.Append(',');
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// Digits come out least significant first into numberBuffer and are then appended in reverse.
    /// Example: 305 yields remainders 5, 0, 3 and is appended as "305". numberBuffer must have room
    /// for every digit.
    /// </summary>
    public static void AppendFast(this StringBuilder buffer, long number, char[] numberBuffer)
    {
      if(number == 0)
      {
        buffer.Append('0');
        return;
      }

      if(number < 0)
      {
        buffer.Append('-');
        number = -number;
      }

      int i = 0;
      while(number > 0)
      {
        long remainder = number % 10;
        number /= 10;
        numberBuffer[i++] = Base10Digits[remainder];
      }
      for(int j = i - 1; j >= 0; j --)
      {
        buffer.Append(numberBuffer[j]);
      }
    }
  }
}
