/*
 * Flag set of button draw states; Normal aliases Empty, so zero means no flag set.
 */
using System;

namespace SmartPropertyGridExtendedLib.Drawing
    {
    [Flags]
    public enum CommandButtonDrawState
        {
        Empty = 0,
        Normal = 0, //an alias
        Focused = 1,
        Pushed = Focused << 1,
        Disabled = Pushed << 1
        }
    }
