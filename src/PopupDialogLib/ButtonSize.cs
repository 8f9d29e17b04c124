namespace PopupDialogLib
{
    /// <summary>
    /// Small is 0 and the default.
    /// </summary>
    public enum ButtonSize
    {
        Small,
        Medium,
        Large,
        // Names the callers use.
        XSmall,

    }
}
