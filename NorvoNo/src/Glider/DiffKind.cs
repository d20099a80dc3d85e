/*
 * Kind of a difference: Change is zero, then Add and Remove.
 */
namespace NorvoNo.Glider
{
	public enum DiffKind
	{
		Change,
		Add,
		Remove
	}
}
