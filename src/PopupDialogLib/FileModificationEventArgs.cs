/*
 * Event data that carries a set of file modifications with an input path and a result path, all
 * fixed at construction in public readonly fields.
 */
using System;

namespace PopupDialogLib
{
    public class FileModificationEventArgs:
        EventArgs
    {
        public readonly FileModifications _WhichModifications;
        public readonly string _InputFullPath;
        public readonly string _ResultFullPath;

        public FileModificationEventArgs(FileModifications fms,
            string inFullPath, string resultFullPath)
        {
            _WhichModifications = fms;
            _InputFullPath = inFullPath;
            _ResultFullPath = resultFullPath;
        }
    } //class FileModificationEventArgs
} //namespace PopupDialogLib
