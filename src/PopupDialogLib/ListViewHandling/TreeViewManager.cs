/*
 * Callbacks whose handlers set, by ref, which delete and move directions are enabled.
 */
namespace PopupDialogLib.ListViewHandling
{
    public delegate void AskEnableDeleteButton(ref bool enableDeleteFromLeft, ref bool enableDeleteFromRight);

    public delegate void AskEnableMoveButton(ref bool enableMoveToLeft, ref bool enableMoveToRight);
}
