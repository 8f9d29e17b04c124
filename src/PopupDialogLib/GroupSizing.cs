/*
 * Flags for sizing items in a group: the width bit 1 and the height bit 2 combine into
 * UniformWidthAndHeight, value 3, while Inpendent, 0, sets neither.
 */
using System;
using System.ComponentModel;

namespace PopupDialogLib
{
    [Flags]
    public enum GroupSizing
    {
        [Description("All items in the group are sized independently.")]
        Inpendent = 0,

        [Description("All items in the group have the same width.")]
        UniformWidth = 1,

        [Description("All items in the group have the same height.")]
        UniformHeight = 2,

        [Description("All items in the group have the same width and height.")]
        UniformWidthAndHeight = UniformWidth + UniformHeight,
        // Names the callers use.
        Fixed,
        Prefferred,

    }
}
