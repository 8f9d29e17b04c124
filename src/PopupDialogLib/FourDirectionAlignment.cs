namespace PopupDialogLib
{
    /// <summary>
    /// The side text is aligned to.
    /// </summary>
    public enum FourDirectionAlignment
    {
        Left,
        Top,
        Right,
        Bottom
    }
}
