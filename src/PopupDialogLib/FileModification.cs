/*
 * Defines file operations twice: FileModification numbers each operation from 1, and
 * FileModifications turns those numbers into bit flags so several operations can be allowed at
 * once. FileModificationCallbackResult lists the outcomes a callback reports.
 */
using System;
using System.ComponentModel;

namespace PopupDialogLib
{
    [Flags]
    public enum FileModifications
    {
        [Description("No modifications allowed.")]
        None = 0,

        [Description("Create a new intance of a file.")]
        New = (0x0001 << ((int)FileModification.New - 1)),

        [Description("Rename a file.")]
        Rename = (0x0001 << ((int)FileModification.Rename - 1)),

        [Description("Edit a file.")]
        Edit = (0x0001 << ((int)FileModification.Edit - 1)),

        [Description("Deleting a file.")]
        Delete = (0x0001 << ((int)FileModification.Delete - 1)),

        [Description("Import a file into the designated working directory.")]
        Import = (0x0001 << ((int)FileModification.Import - 1))
    }

    public enum FileModification
    {
        None = 0,

        [Description("Create a new intance of a file.")]
        New = 1,

        [Description("Rename a file.")]
        Rename = 2,

        [Description("Edit a file.")]
        Edit = 3,

        [Description("Deleting a file.")]
        Delete = 4,

        [Description("Import a file into the designated working directory.")]
        Import = 5,

        // The name a caller uses for New.
        Create = New
    }

    public enum FileModificationCallbackResult
    {
        Completed,
        NotHandled,
        NotCompleted,
        CompletedCloseDialogOK
    }

}
