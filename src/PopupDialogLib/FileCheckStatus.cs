namespace PopupDialogLib
{
    /// <summary>
    /// The user must provide some code to check the name of thile being
    /// renamed. This is the status after the code has checked the name.
    /// </summary>
    public enum FileCheckStatus
    {
        /// <summary>
        /// NotChecked is 0 and the default until a FileChecker has run.
        /// </summary>
        NotChecked,
        Passed,
        Failed,
        Warning,
        // Names the callers use.
        Invalid = Failed,
        Valid = Passed,
        Normal = NotChecked,

    }
}
