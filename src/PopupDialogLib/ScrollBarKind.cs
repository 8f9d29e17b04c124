/*
 * Names the two scroll bar orientations and their flag bits: Vertical 1, Horizontal 2, Both 3.
 */
using System;

namespace PopupDialogLib
{
    public enum ScrollBarKind
    {
        Vertical,
        Horizontal
    }

    [Flags]
    public enum ScrollBarKinds
    {
        None = 0x00,
        Vertical = 0x01 << (int)ScrollBarKind.Vertical,
        Horizontal = 0x01 << (int)ScrollBarKind.Horizontal,
        Both = Vertical + Horizontal
    }
}
