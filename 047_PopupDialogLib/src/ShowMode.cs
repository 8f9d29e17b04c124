namespace PopupDialogLib
{
    /// <summary>
    /// Says in which contexts something is shown: never, at design time, at runtime, or both.
    /// </summary>
    public enum ShowMode
    {
        DontShow,
        DesignerOnly,
        RuntimeOnly,
        DesignerAndRuntime
    }
}
