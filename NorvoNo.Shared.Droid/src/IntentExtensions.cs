/*
 * Recognizes authentication deep links that arrive as intents and turns them into a Uri that
 * carries the intent's extras as query parameters. The data string is matched case-insensitively
 * for password reset, completed login and failed external login, in that order. The first match
 * wins, and the data string keeps its original case in the Uri.
 */
using System;
using System.Collections.Generic;

namespace NorvoNo.Shared.Droid
{
	public static class IntentExtensions
	{
		private const string USER_API_GUID = "USER_API_GUID";
		private const string USER_ID = "USER_ID";
		private const string INSTANCE_ID = "INSTANCE_ID";
		private const string POD_HOST = "POD_HOST";

		/// <summary>
		/// Returns false with a null uri when no marker matches, which includes an intent with no
		/// data.
		/// </summary>
		public static bool TryParseAuthDeeplinkUri(this Android.Content.Intent intent, out Uri uri)
		{
			if (intent.IsPasswordReset())
			{
				uri = new Uri(intent.DataString);
				return true;
			}

			if (intent.IsAuthComplete())
			{
				uri = new Uri(intent.DataString + "?" + intent.ToAuthCompleteQueryString());
				return true;
			}

			if (intent.IsExternalAuthFailure())
			{
				uri = new Uri(intent.DataString + "?" + intent.ToExternalAuthFailedQueryString());
				return true;
			}

			uri = default(Uri);
			return false;
		}


		static bool IsPasswordReset(this Android.Content.Intent intent)
		{
			return intent.ToUrl().Contains("passwordreset");
		}

		private static bool IsAuthComplete(this Android.Content.Intent intent)
		{
			return intent.ToUrl().Contains("authcomplete");
		}

		private static bool IsExternalAuthFailure(this Android.Content.Intent intent)
		{
			var url = intent.ToUrl();
			return url.Contains("logingoogleappsfailed") || url.Contains("loginoffice365failed");
		}

		/// <summary>
		/// For example, USER_API_GUID "g", USER_ID 42 and no INSTANCE_ID give
		/// "USER_API_GUID=g&amp;USER_ID=42&amp;INSTANCE_ID=0". Missing int extras become 0, and
		/// POD_HOST is added only when it is not blank.
		/// </summary>
		private static string ToAuthCompleteQueryString(this Android.Content.Intent intent)
		{
			var queryParams = new List<string>();
			queryParams.Add(USER_API_GUID + "=" + intent.GetStringExtra(USER_API_GUID));
			queryParams.Add($"{USER_ID}={intent.GetIntExtra(USER_ID, 0)}");
			queryParams.Add($"{INSTANCE_ID}={intent.GetIntExtra(INSTANCE_ID, 0)}");

			string podHost = intent.GetStringExtra(POD_HOST);
			if (!string.IsNullOrWhiteSpace(podHost))
			{
				queryParams.Add(POD_HOST + "=" + podHost);
			}

			return string.Join("&", queryParams);
		}

		/// <summary>
		/// Missing extras give empty values, as in "Status=&amp;Data=&amp;AuthProvider=".
		/// </summary>
		private static string ToExternalAuthFailedQueryString(this Android.Content.Intent intent)
		{
			var queryParams = new List<string>();
			queryParams.Add("Status=" + intent.GetStringExtra("Status"));
			queryParams.Add("Data=" + intent.GetStringExtra("Data"));
			queryParams.Add("AuthProvider=" + intent.GetStringExtra("AuthProvider"));
			return string.Join("&", queryParams);
		}

		/// <summary>
		/// Lower-cases the data string for matching and turns a null data string into an empty one,
		/// so the marker checks never see null.
		/// </summary>
		private static string ToUrl(this Android.Content.Intent intent)
		{
			return intent.DataString?.ToLower() ?? string.Empty;
		}
	}
}
