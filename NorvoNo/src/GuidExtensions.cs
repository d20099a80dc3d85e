using System;

namespace NorvoNo{
	public static class GuidExtensions{
		public static string ToBase64EncodedAuthString(this Guid guid, bool isMobileUser){
			// With the suffix, a mobile user's guid is encoded as "<guid>:FromNorvoNoApp" before
			// Base64.
			var endfix = isMobileUser ? ":FromNorvoNoApp" : string.Empty;
			return UtilityFunctions.EncodeTo64(guid.ToString() + endfix);
		}
	}

}
