/*
 * Numbers previous and next navigation buttons, and NavigationButtons turns Prev and Next into
 * bits 1 and 2, with PrevNext 3.
 */
using System;

namespace PopupDialogLib
{
    public enum NavigationButton
    {
        Prev,
        Next,
        // Names the callers use.
        PageUp,
        PageDown,

    }

    [Flags]
    public enum NavigationButtons
    {
        None     = 0x00,
        Prev     = 0x01 << (int)NavigationButton.Prev,
        Next     = 0x01 << (int)NavigationButton.Next,
        PrevNext = Prev | Next
    }
}
