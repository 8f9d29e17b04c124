namespace SupportPackaging
{
    /// <summary>
    /// State of a packing run, raised by ucSupportWizardPanels and read by FormSupportWizard.
    /// The panels report a finished run as PackedOk, the wizard waits for Completed: one state.
    /// </summary>
    public enum PackingState
    {
        NotStarted,
        Started,
        Cancelled,
        Failed,
        PackedOk,
        Completed = PackedOk,
    }

    /// <summary>
    /// The panels of ucTMP_SupportWizard, in the order the designer adds them.
    /// </summary>
    public enum SupportWizardStep
    {
        NotSelected = -1,
        ContactInfo,
        UserEntersInfo,
        Configure,
        Pack,
        Export,
    }
}
