/*
 * None and Unspecified are aliases with Default's value of zero, so all three compare equal.
 */
namespace NorvoNo.Reference
{
	public enum SortOrder
	{
		Default,
		Ascending,
		Descending,
		None = Default,
		Unspecified = Default
	}
}
