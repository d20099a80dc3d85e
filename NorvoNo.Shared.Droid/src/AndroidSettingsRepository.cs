/*
 * Stores string settings in the app's default shared preferences, with every read, write and
 * removal serialized on one lock.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Util;
using AndroidX.Preference;
using NorvoNo.Repositories;

namespace NorvoNo.Shared.Droid
{
	public class AndroidSettingsRepository : SettingsRepositoryBase
	{
		readonly Context application;

		public AndroidSettingsRepository(Context application)
		{
			this.application = application;
		}

		object locker = new object();
		public override string Get(string key)
		{
			lock (locker)
			{
                try
                {
					using (var preference = PreferenceManager.GetDefaultSharedPreferences(application))
					{
						// Missing keys read as an empty string; any failure is reported as a
						// warning and also yields an empty string.
						return preference.GetString(key, string.Empty);
					}
				}
				catch (Exception ex)
				{
					AlrivanServices.CrashReporter.ReportWarning(ex);
					return string.Empty;
                }
			}
		}

		public override void Put(string key, string value)
		{
			lock (locker)
			{
				using (var pref = PreferenceManager.GetDefaultSharedPreferences(application))
				{
					using (var editor = pref.Edit())
					{
						editor.PutString(key, value);
						// Commit writes synchronously, so the value is persisted when Put returns.
						editor.Commit();
					}
				}
			}
		}

		protected override void RemoveKeysInternal(HashSet<string> keys)
		{
			lock (locker)
			{
				using (var pref = PreferenceManager.GetDefaultSharedPreferences(application))
				{
					using (var editor = pref.Edit())
					{
						// All keys are removed in one edit and committed together; an empty set
						// commits no change.
						foreach (var key in keys)
						{
							editor.Remove(key);
						}

						editor.Commit();
					}
				}
			}
		}
	}
}
