using Misc.GUI;

namespace PopupDialogLib
{
    /// <summary>
    /// What auto-increment does at MinValue or MaxValue: it stops there or wraps to the other end.
    /// </summary>
    public enum AutoIncrementBoundaryBehavior
    {
        Stop,
        WrapAround,
        // Names the callers use.
        Undefined,
        None,
        Wrap = WrapAround,
        Limit,
        LimitAtBoundary,
        ClamptoBounds,
        ObeyMinAndMax,
        StopAtLimit,
        Clamp,
        MinAndMax,
        STOP,

    }
}
