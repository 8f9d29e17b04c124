/*
 * Lists the size modes a combo box can be given. Only None has its number fixed by position, as 0,
 * which is also what an unset field or default(ComboBoxSizeMode) holds. No value has an explicit
 * number, so inserting or reordering entries renumbers every later one; this matters wherever the
 * numbers are stored.
 */
using Misc.GUI;

namespace PopupDialogLib
{
    /// <summary>
    /// None is the first value, so it is 0 and the default.
    /// </summary>
    public enum ComboBoxSizeMode
    {
        //------------------------------------------------------
        // enumeration values
        //------------------------------------------------------

        None,
        SelectedItem,
        AllItems,
        // Names the callers use.
        RigidPanelSize,
        ShowAll,
        Width,
        VariableWidth,
        Smallest,
        DropDownHeight,
        AutoSizeToParent,
        Standard,
        Automatic,
        GrowAndShrink,
        Logarithmic,
        FitToDropDown,
        FitToLargestItem,
        Fixed,
        _DoNotResize,
        RESIZE_TO_FIT,
        GrowOnly,
        ShrinkAndGrowToFit,
        FitText,
        AutoSizeWidthForSelectedValue,
        ByFont,
        AutoExpandTransparentEditBoxHeight,
        Full,
        Off,
        SetToBegin,
        SetToEnd,
        UseFixedSize,
        ToMinimumSize,
        EqualizeToNeighbors,
        AutoSizeByItem,

    }
}
