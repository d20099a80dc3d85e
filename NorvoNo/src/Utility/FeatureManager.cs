/*
 * Keeps a per-feature expiration rule, a build number, a comparison kind and a UTC deadline, and
 * answers whether a feature has expired. Registering the same feature again replaces its rule;
 * features with no rule never expire.
 */
using System;
using System.Collections.Generic;

namespace NorvoNo.Utility
{
	public static class FeatureManager
	{
		struct FeatureExpiration
		{
			public int BuildNumber;
			public Feature Feature;
			public DateTime ExpirationDateUTC;
			public BuildNumberCheck Check;

			public FeatureExpiration(int buildNumber, Feature feature, BuildNumberCheck check, DateTime expirationDateUTC)
			{
				BuildNumber = buildNumber;
				Feature = feature;
				ExpirationDateUTC = expirationDateUTC;
				Check = check;
			}
		}

		static Dictionary<Feature, FeatureExpiration> features = new Dictionary<Feature, FeatureExpiration>();	

		/// <summary>
		/// The build number is read once on first use; if the platform lookup throws it stays 0
		/// from then on.
		/// </summary>
		private static Lazy<int> lazyCurrentBuildNumber = new Lazy<int>(TryGetNumericVersionCode);
		static int CurrentBuildNumber => lazyCurrentBuildNumber.Value;		

		static int TryGetNumericVersionCode()
		{
			try
            {
				return AlrivanServices.PlatformResolver.VersionInfo.ToNumericVersionCode();
			}
			catch
            {
				return 0;
			}
		}

		/// <summary>
		/// Expiration calculated from countFromDateUTC to number of days after that
		/// </summary>
		public static void SetFeatureExpiration(int buildNumber, Feature feature, BuildNumberCheck check, DateTime countFromDateUTC, int daysBeforeExpire)
		{
			SetFeatureExpiration(buildNumber, feature, check, countFromDateUTC.AddDays(daysBeforeExpire));
		}

		/// <summary>
		/// Expiration calculated from provided expirationDateUTC
		/// </summary>
		public static void SetFeatureExpiration(int buildNumber, Feature feature, BuildNumberCheck check, DateTime expirationDateUTC)
		{
			features[feature] = new FeatureExpiration(buildNumber, feature, check, expirationDateUTC);
		}

		public static bool IsFeatureExpired(Feature feature)
		{
			FeatureExpiration expiration;
			if (features.TryGetValue(feature, out expiration))
			{
				// Only LessThan and LessEqualThan rules can expire; any other check kind always
				// returns false.
				if (expiration.Check == BuildNumberCheck.LessThan || expiration.Check == BuildNumberCheck.LessEqualThan)
				{
					// With LessEqualThan a build newer than the stored one keeps the feature, e.g.
					// stored 120 and current 121 returns false; LessThan ignores the build and
					// goes by date alone.
					if (expiration.Check == BuildNumberCheck.LessEqualThan && CurrentBuildNumber > expiration.BuildNumber)
						return false;

					return DateTime.UtcNow > expiration.ExpirationDateUTC;
				}
			}

			return false;
		}		
	}
}
