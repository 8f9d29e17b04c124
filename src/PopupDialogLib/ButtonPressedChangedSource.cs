using Misc;
using Misc.GUI;

namespace PopupDialogLib
{
    public enum ButtonPressedChangedSource
    {
        MouseDown,      // The BMID button has been pressed.
        /// <summary>
        /// MouseLeave is reported as a source, separate from MouseUp.
        /// </summary>
        MouseUp,
        MouseLeave,
        PropertySet,         // The BMID's Pressed property has been set by some mechanism other than the user.
        // Names the callers use.
        AsSymbol,

    }
}
