/*
 * States in which text is drawn; undefined_ is 0, the default value.
 */
namespace PopupDialogLib
{
    public enum TextAppearanceState
    {
        undefined_,
        Normal,
        AlternateNormal,
        Selected,
        Hover,
        HoverSelected,
        Disabled,
        // Names the callers use.

    }
}
