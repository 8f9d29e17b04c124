/*
 * Selects what an auto-increment does at a bound; the extra names get their own values from 100
 * up, except Wrap, which equals WrapAround.
 */
using Misc.GUI;

namespace PopupDialogLib
{
    public enum AutoIncrementBoundaryBehavior
    {
        Stop,
        WrapAround,
        // Names the callers use.
        Undefined = 100,
        None = 101,
        Wrap = WrapAround,
        Limit = 102,
        LimitAtBoundary = 103,
        ClamptoBounds = 104,
        ObeyMinAndMax = 105,
        StopAtLimit = 106,
        Clamp = 107,
        MinAndMax = 108,
        STOP = 109,

    }
}
