/*
 * Merges a sorted standard list with an extra list into one list of at most maxTotalCount entries.
 * A leading block of standard entries is always included, extra entries whose keys are not in the
 * standard data follow, and then the remaining standard entries fill whatever room is left.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace NorvoNo
{
	/// <summary>
	/// This class splices two sorted collections together, resulting in the use of standardData in case of duplicates.
	/// The returned dictionary may not have a count higher than maxTotalCount and has a minimum count of standardButImportantCount.
	/// </summary>
	public static class CollectionSplicer
	{
		/// <summary>
		/// Performs a splice of standardData and extraData.
		/// If extraData contains values for a key found within standardData, standardData is
		/// used. standardData countains all keys from extraData.
		/// Standard data must be in a sorted order without any assumption of the order of extraData.
		/// </summary>
		/// <param name="standardData">Standard data. Will always contain keys.</param>
		/// <param name="standardButImportantCount">Standard but important count which will be included first from standardData, regardless of maximum size.</param>
		/// <param name="extraData">Extra data which can be present or null.</param>
		/// <param name="maxTotalCount">Max total count of elements in returned dictionary.</param>
		public static List<KeyValuePair<string, string>> CustomKvpSplice(List<KeyValuePair<string, string>> standardData, int standardButImportantCount, List<KeyValuePair<string, string>> extraData, int maxTotalCount)
		{
			// With a null standardData, only a standardButImportantCount of 0 passes these checks.
			if (standardButImportantCount > maxTotalCount)
				throw new ArgumentException("standardButImportantCount cannot be greater than maxTotalCount");
			if (standardButImportantCount > (standardData?.Count ?? 0))
				throw new ArgumentException("standardButImportantCount cannot be greater than standardData's count");
			
			var dict = new List<KeyValuePair<string,string>>();
			var currentCount = 0;
			if (standardData != null && standardData.Any() && standardButImportantCount > 0)
			{
				// we must add the first standardButImportantCount entries in, because the point of
				// standardButImportantCount is to guarantee these values are always added.
				// User is supposed to bring their own standardData sorted in a way to guaranteee status will always be added.
				for (var i = 0; i < standardButImportantCount; i++)
					dict.Add(new KeyValuePair<string, string>(standardData[i].Key, standardData[i].Value));
				// Marks the index in standardData where the later fill step resumes.
				currentCount = dict.Count;
			}
			if (extraData != null)
			{
				var extraDataList = extraData.ToList();
				// Example: standard [a,b,c,d], important 2, extra [x,b,y], max 5. Here the limit
				// is min(3, 5-2)=3; b is skipped because standard has it, so x and y are added,
				// giving [a,b,x,y].
				var totalCountExtraWillBeAdded = Math.Min(extraDataList.Count, maxTotalCount - currentCount);
				var count = 0;
				for (var i = 0; i < extraDataList.Count && count < totalCountExtraWillBeAdded; i++)
				{
					// Standard keys win: an extra entry with a key in any position of standardData
					// is dropped and does not use up the limit.
					if (standardData == null || !standardData.Any(x => x.Key == extraDataList[i].Key)) {
						dict.Add(new KeyValuePair<string, string>(extraDataList[i].Key, extraDataList[i].Value));
						count++;
					}
				}
			}
			if (standardData != null && standardData.Count > currentCount)
			{
				// currentCount plus the free slots gives the end index. Continuing the example:
				// min(4, 2+5-4)=3, so only c is added, giving [a,b,x,y,c].
				var end = Math.Min(standardData.Count, currentCount + maxTotalCount - dict.Count);
				for (var i = currentCount; i < end; i++) {
					dict.Add(new KeyValuePair<string, string>(standardData[i].Key, standardData[i].Value));
				}
			}
			
			return dict;
		}

		public static Dictionary<string, string> CustomKvpSpliceToDictionary(List<KeyValuePair<string, string>> standardData, int standardButImportantCount, List<KeyValuePair<string, string>> extraData, int maxTotalCount)
		{
			// ToDictionary throws if the spliced list holds a key twice, for example when
			// extraData repeats a key.
			return CustomKvpSplice (standardData, standardButImportantCount, extraData, maxTotalCount).ToDictionary (x => x.Key, x => x.Value);
		}
	}
}
