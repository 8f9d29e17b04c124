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
        AllItems
    }
}
