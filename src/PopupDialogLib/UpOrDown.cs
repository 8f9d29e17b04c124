/*
 * Names one of two directions, Up (0) or Down (1).
 */
using Misc.GUI;

namespace PopupDialogLib
{
    public enum UpOrDown
    {
        Up,
        Down
    }
}
