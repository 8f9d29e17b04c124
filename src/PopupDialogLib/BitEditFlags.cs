/*
 * Flag set describing how a bit field can be edited; the first four named flags each take one bit,
 * 1, 2, 4 and 8, so they combine with bitwise OR.
 */
using System;

namespace PopupDialogLib
{
    //-------------------------------------------------------------
    // enum BitEditFlags definition
    //-------------------------------------------------------------
    [Flags]
    public enum BitEditFlags
    {
        None            = 0x00,
        FixedBits       = 0x01 << 0,
        SingleBit       = 0x01 << 1,
        Maskable        = 0x01 << 2,
        NotEditable     = 0x01 << 3,
        // Names the callers use.
        ChangeableWhenEmLearnEnabled,
        AllowChanges,
        Visible,
        FixedBitMask,

    }
}
