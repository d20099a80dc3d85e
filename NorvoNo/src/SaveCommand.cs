/*
 * SaveMode picks brief or full saving, and SaveKind the save kind, where Insert aliases New.
 */
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;

namespace NorvoNo
{
    public enum SaveMode
    {
        Brief,
        FullWithDelete,
        FullInitialSave,
    }

	public enum SaveKind
	{
		New,
		Update,
        BulkObjectOnly,
        Insert = New,
	}
}
