namespace PopupDialogLib
{
    /// <summary>
    /// Used to determine what the display should show when the folder is not accessible.
    /// </summary>
    public enum FolderAvailability
    {
        /// <summary>
        /// NoneSelected means no folder has been chosen, as distinct from a folder that is missing.
        /// </summary>
        NoneSelected,
        DoesNotExist,
        Exists,
        // Names the callers use.
        None = NoneSelected,
        Missing = DoesNotExist,
        Ok = Exists,
        Available = Exists,
        NotPresent = DoesNotExist,

    }
}
