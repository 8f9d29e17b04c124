/*
 * Kinds of event a mark-range dialog reports: mark changed or closed.
 */
namespace TreeViewLib
{
    public enum MarkRangeDialogEventType
    {
        RangeMarkChanged,
        DialogClosed
    }
}
