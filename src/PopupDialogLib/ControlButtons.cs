/*
 * Defines button sets as bit flags: each single button gets the bit at its ControlButton value,
 * the named combinations OR those bits, and the many aliases reuse the same values, so
 * ControlButtonsHelper can turn any set back into buttons by testing one bit per button. Because
 * several names share one value, Enum.ToString and Enum.GetName may return any of those names for
 * it.
 */
using System;

namespace PopupDialogLib
{
    /// <summary>
    /// ControlButtons enumeration. This is a flag enumeration and is treated as such
    /// by ControlButtonsPanel.
    /// </summary>
    [Flags]
    public enum ControlButtons
    {
        /// <summary>
        /// Zero holds no bit, so (buttons &amp; None) == None is true for every set, and OR-ing
        /// None, or any alias equal to it, into a set leaves the set unchanged.
        /// </summary>
        None                                = 0x000,

        /// <summary>
        /// Each flag is 1 shifted left by its ControlButton value, so Cancel is 0x01 and OK is
        /// 0x02. Changing ControlButton changes these bits.
        /// </summary>
        Cancel                              = 0x001 << (int)ControlButton.Cancel,
        OK                                  = 0x001 << (int)ControlButton.OK,
        /// <summary>
        /// A shift count in C# uses only its low five bits, so a ControlButton value of 32 or more
        /// would wrap onto a low bit. Two equal ControlButton values would give two names the same
        /// bit.
        /// </summary>
        Apply                               = 0x001 << (int)ControlButton.Apply,
        Undo                                = 0x001 << (int)ControlButton.Undo,
        Redo                                = 0x001 << (int)ControlButton.Redo,
        Help                                = 0x001 << (int)ControlButton.Help,
        Legend                              = 0x001 << (int)ControlButton.Legend,
        World                               = 0x001 << (int)ControlButton.World,
        Close                               = 0x001 << (int)ControlButton.Close,
        Enter                               = 0x001 << (int)ControlButton.Enter,

        /// <summary>
        /// The combined values below are only named shortcuts. Order does not matter in OR, so
        /// OKCancel equals Cancel | OK.
        /// </summary>
        OKCancel                            = OK                   | Cancel,
        OKCancelUndo                        = OK                   | Cancel | Undo,
        UndoRedo                            = Undo                 | Redo,
        ApplyCancel                         = Apply                | Cancel,
        /// <summary>
        /// DefaultCancelUndoSave below has these same bits, since Save is Apply, so the two names
        /// are equal values.
        /// </summary>
        ApplyCancelUndo                     = Apply                | Cancel | Undo,
        ApplyOkCancel                       = Apply | OK           | Cancel,
        OKCancelUndoRedo                    = OK                   | Cancel     | Undo | Redo,
        OKHelp                              = OK                   | Help,
        OKLegend                            = OK                   | Legend,
        OKCancelHelp                        = OK                   | Cancel     | Help,
        OKCancelLegend                      = OK                   | Cancel     | Legend,
        UndoRedoHelp                        = Undo                 | Redo       | Help,
        OKCancelUndoRedoHelp                = OK                   | Cancel     | Undo | Redo | Help,
        OKCancelUndoHelp                    = OK                   | Cancel     | Undo | Help,
        OKWorld                             = OK                   | World,
        OKCancelUndoRedoHelpWorld           = OK                   | Cancel     | Undo | Redo | Help | World,
        /// <summary>
        /// All is 0x3FF, every single-button bit set.
        /// </summary>
        All                                 = Cancel | OK | Apply | Undo | Redo | Help | Legend | World | Close | Enter,
        // Names the callers use: each is the button its callers' handlers act on, or None where
        // no caller shows it.
        Ok = OK,
        /// <summary>
        /// The aliases set to None carry no bit: a set containing only them equals None, and
        /// ButtonsToList and CountButtons find nothing for them.
        /// </summary>
        Next = None,
        Options = None,
        Yes = OK,
        No = Cancel,
        Back = Cancel,
        NoChange = None,
        Language = World,
        Commit = OK,
        Clear = None,
        DoneButton = OK,
        CancelButton = Cancel,
        ApplyButton = Apply,
        /// <summary>
        /// An alias of an alias resolves to the final value, so ResetValuesButton is World's bit.
        /// </summary>
        ResetValuesButton = Language,
        ResetButton = None,
        Minimize = None,
        Maximize = None,
        Reset = Undo,
        Previous = None,
        Exit = OK,
        Save = Apply,
        Accept = OK,
        Restore = None,
        Up = None,
        PageUp = None,
        Print = None,
        Left = None,
        Down = None,
        Right = None,
        Home = None,
        ButtonAccept = OK,
        ButtonCancel = Cancel,
        Button3 = None,
        Button4 = None,
        Button5 = None,
        Button7 = None,
        /// <summary>
        /// Aliases of combinations carry every bit of the combination, so CountButtons(OK_Cancel)
        /// is 2 and ButtonsToList yields Cancel and OK.
        /// </summary>
        OK_Cancel = OKCancel,
        Last2 = Undo,
        Last1 = Redo,
        Default = None,
        Custom1 = None,
        Custom2 = None,
        Custom3 = None,
        Custom4 = None,
        Recorddata = None,
        NTail = None,
        BD = None,
        Default_OK_Cancel = OKCancel,
        ExitWithOk = OK,
        Others = None,
        /// <summary>
        /// Cancel | Undo | Apply: equal to ApplyCancelUndo, so ButtonsToList returns three buttons
        /// for it.
        /// </summary>
        DefaultCancelUndoSave = Cancel | Undo | Save,
        btnCANCEL = Cancel,
        btnDEFAULT = OK,
        btnHELP = Help,
        btnEDIT = None,
        btnOPTIONS = None,
        btnLAST = None,
        Load = None,
        New = None,
        FirstButton = Cancel,
        SecondButton = OK,
        FourthButton = Undo,
        FifthButton = Redo,
        SixthButton = Help,
        EighthButton = World,
        Escape = Cancel,
        ActivateDialog = None,
        CapturePrintScreen = OK,
        ResetMinSize = None,
        Done = OK,
        /// <summary>
        /// Aliases share bits with the buttons they name, so a set holding ScrollLeft and
        /// ScrollRight equals OKCancel, and a test for ScrollRight is also true for OK, Yes or
        /// Done.
        /// </summary>
        ScrollLeft = Cancel,
        ScrollRight = OK,
        All_Defects = None,
        All_Cameras = None,
        Btn7Accept = OK,
        Btn5Apply = Apply,
        Btn4Redo = Redo,
        Btn3Undo = Undo,
        Btn1OK = OK,
        Btn0Cancel = Cancel,
        Custom = None,
        /// <summary>
        /// Enum names are case-sensitive, so CANCEL and Cancel are two names for one value.
        /// </summary>
        CANCEL = Cancel,

    }
}
