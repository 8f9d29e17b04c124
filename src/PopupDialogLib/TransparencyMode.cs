namespace PopupDialogLib
{
    /// <summary>
    /// Whether a control is drawn transparent.
    /// </summary>
    public enum TransparencyMode
    {
        False,
        True
    }
}
