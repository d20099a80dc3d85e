/*
 * Starts App Center analytics and crash reporting with the given key and sends tracked events.
 * Both do nothing at all when the base class reports the feature disabled.
 */
using Microsoft.AppCenter.Analytics;
using System;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;

namespace NorvoNo.Shared.Droid
{
	public class AndroidAppCenter : AppCenterBase
	{
		private readonly string apiKey;

		public AndroidAppCenter(string apiKey)
		{
			this.apiKey = apiKey;
		}


		public override void Initialize()
		{
			if (IsEnabled)
			{
				Type[] services = { typeof(Analytics), typeof(Crashes) };
				AppCenter.Start(apiKey, services);
			}
		}

		public override void TrackEvent(string name, IDictionary<string, string> properties = null)
		{
			if (IsEnabled)
			{
				// Default properties are added to the caller's dictionary before it is sent.
				SetDefaultProperties(properties);
				Microsoft.AppCenter.Analytics.Analytics.TrackEvent(name, properties);
			}
		}
	}
}
