/*
 * Expanded or collapsed state; Expanded is zero, the default value.
 */
namespace NorvoNo
{
	public enum ToggleState
	{
		Expanded,
		Collapsed
	}
}
