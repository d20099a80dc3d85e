/*
 * Looks up Android resources by name in the given package, returning string text or view ids.
 */
using System;
using Android.Content;
using Android.App;

namespace NorvoNo.Shared.Droid
{
[Serializable]
public class AndroidResourceProvider : ResourceProvider
{
	protected override string GetPlatformString(string inputString)
	{
		var resid = context.Resources.GetIdentifier(inputString, "string", packageName);
		// GetIdentifier yields 0 when no resource of that name exists, and that case is returned
		// as null.
		if (resid == 0)
		{
			return null;
		}
		else
		{
			return context.Resources.GetText(resid, "STRING_NOT_FOUND");
		}
	}

	readonly Context context;
	readonly string packageName;
	public AndroidResourceProvider(Context context, string packageName)
	{
		this.context = context;
		this.packageName = packageName;
	}

	public int GetPlatformId(string resourceName)
	{
		if (string.IsNullOrEmpty(resourceName))
		{
			throw new ArgumentNullException(nameof(resourceName));
		}
		// Empty names are rejected too, and unknown names return 0.
		return context.Resources.GetIdentifier(resourceName, "id", packageName);
	}
}
}
