using Misc;
using Misc.GDIPlus;
using Misc.GUI;

namespace PopupDialogLib
{
    public enum ButtonBehavior
    {
        /// <summary>
        /// Dumb is 0 and the default.
        /// </summary>
        Dumb,
        Click,
        Press,
        PressAndUnpress,
    }
}
