/*
 * Lists selection modes for a file list, from none to several items.
 */
namespace PopupDialogLib
{
    public enum FileSelectionMode
    {
        FSM_NoSelection,
        FSM_SelectOne,
        FSM_SelectMultiple,
        // Names the callers use.
        FSM_OnlyAllowDirectories,
        OnlyFiles,
        FilesAndFolders,

    }
}
