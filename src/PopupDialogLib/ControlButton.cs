namespace PopupDialogLib
{
    //----------------------------------------------------------------
    // ControlButton enumeration
    //----------------------------------------------------------------
    public enum ControlButton
    {
        /// <summary>
        /// The value is used as a bit position in ControlButtons, so the order here sets those
        /// bits.
        /// </summary>
        Cancel,     // When pressed, the user cancels the operation.
        OK,         // When pressed, the user confirms their input.
        Apply,      // When pressed, what's on the screen (should) take immediate effect.
        Undo,       // When pressed, what's on the screen is restored.
        Redo,       // When pressed, what used to be on the screen before Undo was pressed is restored.
        Help,       // When pressed, the screen's help is (should be) displayed.
        Legend,     // When pressed, the symbols legend is (should be) displayed.
        World,       // When pressed, to switch back to normal WAVEView :)
        Close,      // When pressed, the dialog is done with and closes (0x100 in ControlButtons).
        Enter,      // When pressed, what was entered is taken (0x200, the highest bit in ControlButtons).
        // Names the callers use.
        Ok = OK,
        Back = Cancel,
        Options = 100,
        Language = World,
        Save = Apply,
        Commit = OK,
        Clear = 101,
        Copy = 102,
        Data = 103,
        None = 104,
        Unknown = 105,
        BtnCancel = Cancel,
        BtnOk = OK,
        Case = 106,
        ForceChassisTrigger = 107,
        ForceHeadTrigger = 108,
        No = 113,
        Yes = 114,
        Exit = 116,
        Cancel_AntiClockwiseArrow = Cancel,
        eCancel = Cancel,
        eOk = OK,
        eNone = 109,
        ePageDown = 110,
        ePageUp = 111,
        eReset = 112,
        eScrollDown = 113,
        eScrollUp = 114,
        Configure = 115,
        Revert = Undo,
        Aux_4 = 116,
        Accept = 143,
        Default = 117,
        Delete = 118,
        NTail = 119,
        PartReview = 120,
        Recorddata = 121,
        ButtonDefault = 122,
        ButtonAccept = OK,
        Button1 = 123,
        Button3 = 124,
        Button4 = 125,
        Button5 = 126,
        Button6 = 127,
        ExitWithOk = OK,
        All = 128,
        Load = 129,
        New = 130,
        Preview = 131,
        Print = 132,
        PreviousPage = 133,
        NextPage = 134,
        btnCANCEL = Cancel,
        btnDEFAULT = OK,
        btnMODE = 136,
        btnEDIT = 137,
        btnOPTIONS = 138,
        btnFIRST = 139,
        btnLAST = 140,
        Next = 141,
        Done = OK,
        Btn1_OK = OK,
        Btn0_Cancel = Cancel,
        Btn3_Undo = Undo,
        eCB_OK = OK,
        eCB_Cancel = Cancel,
        CANCEL = Cancel,
        Reset = Undo,
        Custom = 142,

    }
}
