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
        World       // When pressed, to switch back to normal WAVEView :)
    }
}
