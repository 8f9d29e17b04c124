/*
 * Lists ways a layout item can be shown, hidden or kept as a placeholder; values follow
 * declaration order from 0.
 */
namespace PopupDialogLib
{
    public enum LayoutVisibility
    {
        Normal,
        NormalEnabled,
        PlaceHolder,
        // Names the callers use.
        Show,
        Auto,
        TextAndSlider,
        NotWhenEmpty,
        Hide,
        Hidden,
        Visible,
        LabelFill,
        Compact,
        Default,
        Invisible,
        All,
        Collapsed,

    }
}
