/*
 * Names the keys of a numeric keypad; Digit0 is 1 because None is 0, so a digit key's value is its
 * number plus one.
 */
namespace PopupDialogLib
{
    public enum KeypadKey
    {
        None,
        Digit0,
        Digit1,
        Digit2,
        Digit3,
        Digit4,
        Digit5,
        Digit6,
        Digit7,
        Digit8,
        Digit9,
        Clear,
        Cancel,
        Enter,
        Backspace,
        Point,
        PlusMinus,
        Dash,
        Comma,
        // Names the callers use.
        _0 = Digit0,
        _9 = Digit9,
        CLR = Clear,

    }
}
