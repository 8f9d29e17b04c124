namespace Misc.Intellispec
{
    /// <summary>
    /// Active is zero, so a default-initialised value reads Active, not NotActive.
    /// </summary>
    public enum ForcedRejectState{ Active, NotActive, ActivationDisabled,
        // The forced reject screen's names; Detached: a start is on its way (set before its remote calls).
        Detached, Started = Active, Inactive = NotActive, Disabled = ActivationDisabled,
        // the names Lane_GUI's main window sets while a hardware setup dialog is open and after it
        HardwareSetupChangeInProg = ActivationDisabled, ForcedInactive = NotActive }
}
