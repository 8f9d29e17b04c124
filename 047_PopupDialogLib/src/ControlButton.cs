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
        /// <summary>
        /// World is 7, the highest bit in ControlButtons (0x80).
        /// </summary>
        World,       // When pressed, to switch back to normal WAVEView :)
        // Names the callers use.
        Ok = OK,
        Back = Cancel,
        Options,
        Language = World,
        Save = Apply,
        Commit = OK,
        Clear,
        Copy,
        Data,
        None,
        Unknown,
        BtnCancel = Cancel,
        BtnOk = OK,
        Case,
        ForceChassisTrigger,
        ForceHeadTrigger,
        No = Cancel,
        Yes = OK,
        Enter = OK,
        Exit = Cancel,
        Cancel_AntiClockwiseArrow = Cancel,
        eCancel = Cancel,
        eOk = OK,
        eNone,
        ePageDown,
        ePageUp,
        eReset,
        eScrollDown,
        eScrollUp,
        Configure,
        Revert = Undo,
        Aux_4,
        Accept = OK,
        Default,
        Close = Cancel,
        Delete,
        NTail,
        PartReview,
        Recorddata,
        ButtonDefault,
        ButtonAccept = OK,
        Button1,
        Button3,
        Button4,
        Button5,
        Button6,
        ExitWithOk = OK,
        All,
        Load,
        New,
        Preview,
        Print,
        PreviousPage,
        NextPage,
        btnCANCEL = Cancel,
        btnDEFAULT,
        btnMODE,
        btnEDIT,
        btnOPTIONS,
        btnFIRST,
        btnLAST,
        Next,
        Done = OK,
        Btn1_OK = OK,
        Btn0_Cancel = Cancel,
        Btn3_Undo = Undo,
        eCB_OK = OK,
        eCB_Cancel = Cancel,
        CANCEL = Cancel,
        Reset = Undo,
        Custom,

    }
}
