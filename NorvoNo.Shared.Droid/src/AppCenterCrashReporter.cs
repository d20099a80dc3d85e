/*
 * Reports handled exceptions to App Center Crashes with user info added. Once Initialize has
 * subscribed the attachment callback, each crash report also carries the base's crash user info as
 * "UserInfo.txt".
 */
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;

namespace NorvoNo.Shared.Droid
{
	public class AppCenterCrashReporter : CrashReporterBase
	{
		Android.Content.Context context;
		public AppCenterCrashReporter(Android.Content.Context context)
		{
			this.context = context;
		}

		public override void Initialize()
		{
			Crashes.GetErrorAttachments += Crashes_GetErrorAttachments;
		}

		protected override void SetProactiveUserId(string proactiveUserId)
		{
			AppCenter.SetUserId(proactiveUserId);
		}

		ErrorAttachmentLog[] Crashes_GetErrorAttachments(ErrorReport report)
		{
			var attach = ErrorAttachmentLog.AttachmentWithText(CrashUserInfo, "UserInfo.txt");
			return new ErrorAttachmentLog[] { attach };
		}

		protected override void Report(Exception ex, Dictionary<string, string> extraData = null)
		{
			if (ex == null)
			{
				throw new ArgumentNullException(nameof(ex));
			}
			// An exception that was never thrown has no stack trace, so throwing and catching it
			// records one starting at this method before tracking.
			if (ex.StackTrace == null)
			{
				try { throw ex; }
				catch { }//to generate whole stack trace
			}
			Crashes.TrackError(ex, WithUserInfo(extraData));
		}
	}
}
