/*
 * Callback performing one file operation, returning a result code and the resulting path.
 */
namespace PopupDialogLib
{
    public delegate FileModificationCallbackResult FileModificationCallback(FileModification whichModification, string inFullPath, out string resultFullPath);
}
