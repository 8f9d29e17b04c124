namespace PopupDialogLib
{
    /// <summary>
    /// Where a transparent image is anchored.
    /// </summary>
    public enum TransparencyAlignment
    {
        TopLeft
    }
}
