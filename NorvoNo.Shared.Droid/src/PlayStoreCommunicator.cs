/*
 * Scrapes the Play Store listing page for the package and extracts the published version string.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using NorvoNo.Shared;

namespace NorvoNo.Shared.Droid
{
	public class PlayStoreCommunicator : IAppStoreCommunicator
	{
		readonly string packageName;
		public PlayStoreCommunicator(string packageName)
		{
			this.packageName = packageName;
		}

		public async Task<string> GetAppStoreVersionString()
		{
			// hl=en requests the English page, which the "Current Version" label in the second
			// pattern relies on.
			var url = $"https://play.google.com/store/apps/details?id={packageName}&hl=en";
			string scrapedVersion = null;
			var regexStrings = new List<string>
			{
				@"<div class=""content"" itemprop=""softwareVersion"">([\ 0-9\.]*)</div>",
				@"<div class=""[\w-_ ]*"">Current Version<\/div><span class=""[\w-_ ]*""><div><span class=""[\w-_ ]*"">([\ 0-9\.]*)<\/span><\/div>",
			};

			using (var stream = new System.IO.StreamReader(await AlrivanServices.HttpClient.GetStreamAsync(url)))
			{
				var responseString = await stream.ReadToEndAsync();
				for (var i = 0; i < regexStrings.Count; i++)
				{
					// Patterns are tried in order, and group 1 of the first non-empty match wins.
					// For example, a softwareVersion div holding " 1.2.3 " yields "1.2.3", and
					// with no match the result is an empty string.
					scrapedVersion = new System.Text.RegularExpressions.Regex(regexStrings[i],
					  System.Text.RegularExpressions.RegexOptions.IgnoreCase).Match(responseString).Groups[1].Value.Trim();//first group match result:see regex definition

					if (!string.IsNullOrEmpty(scrapedVersion))
					{
						break;
					}
				}
			}
			return scrapedVersion;
		}
	}
}
