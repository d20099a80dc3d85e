/*
 * Treats ListScreenFeature as a set of bit flags and returns new values. Add sets a flag with
 * bitwise OR, Remove clears it with AND NOT, and AddFilterFeature adds Filter only when its bool
 * is true.
 */
namespace NorvoNo.Screens
{
	public static class ListScreenFeatureExtensions
	{
        public static ListScreenFeature Add(this ListScreenFeature features, ListScreenFeature featureToAdd)
        {
			if (!features.HasFlag(featureToAdd))
			{
				return features | featureToAdd;
			}
			return features;
        }

		public static ListScreenFeature Remove(this ListScreenFeature features, ListScreenFeature featureToRemove)
		{
			if (features.HasFlag(featureToRemove))
			{
				return features & ~featureToRemove;
			}
			return features;
		}

        public static ListScreenFeature AddFilterFeature(this ListScreenFeature features, bool canFilter)
        {
			if (!canFilter)
			{
				return features;
			}
            return features.Add(ListScreenFeature.Filter);
        }

    }
}
