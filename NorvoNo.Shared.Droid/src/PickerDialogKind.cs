/*
 * Two picker dialog variants; Regular comes first, so it is 0 and the enum's default value.
 */
namespace NorvoNo.Shared.Droid
{
    public enum PickerDialogKind
    {
        Regular,
        SingleChoice
    }
}
