namespace PopupDialogLib
{
    public enum LayoutVisibility
    {
        /// <summary>
        /// Normal is 0 and the default.
        /// </summary>
        Normal,
        NormalEnabled,
        PlaceHolder
    }
}
