/*
 * Small UI enums covering name order and display, toast length, dialog IDs and results,
 * per-platform email action contexts, and grouped list item kinds, where Unknown is -1 so Section
 * starts at zero.
 */
namespace NorvoNo
{
    public enum ContactOrder
    {
        FirstLast,
        LastFirst
    }

    public enum CustomToastDuration
    {
        Long,
        Short
    }

    public enum DialogId
    {
		None,
		ActivitySet
    }

    public enum EmailActionContext
    {
        AndroidDialogPicker,
        ElementDialog,
        IosActionSheet
    }
    
    public enum FullNameDisplay
    {
        FirstLast,
        LastFirst
    }
        
    public enum DialogResult
    {
        Unknown,
        Ok,
        Cancel
    }

    public enum GroupedListItemKind
    {
        Unknown = -1,
        Section,
        LoadAll,
        Placeholder,
        LoadMore,
        Item
    }
}
