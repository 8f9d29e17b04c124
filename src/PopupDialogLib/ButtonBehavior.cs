/*
 * Lists the button behaviors, Dumb (0, the default), Click (1), Press (2) and PressAndUnpress (3);
 * every other name is an alias that shares one of the last three values.
 */
using Misc;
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
        // Names the callers use.
        Radio = PressAndUnpress,
        Push = Press,
        Toggle = PressAndUnpress,
        OneClicked = Click,
        PushAndRelease = Press,
        Momentary = Press,
        ActionButton = Click,
        MenuButton = Click,
        ToggleButton = PressAndUnpress,
        RadioButton = PressAndUnpress,
        FlatToggle = PressAndUnpress,
        HOLD = Press,
        LatchingControl = PressAndUnpress,
        Touch = Press,
        PressAndRelease = Press,
        Pulse_Down_With_Auto_Release = Press,
        MomentaryContactAction = Press,
        SingleUseButton = Click,
        AutoReset = Click,
        PushButton = Press,

    }
}
