namespace Misc.Intellispec
{
    /// <summary>
    /// Active is zero, so a default-initialised value reads Active, not NotActive.
    /// </summary>
    public enum ForcedRejectState{ Active, NotActive, ActivationDisabled,
        // the names Lane_GUI's main window sets while a hardware setup dialog is open and after it
        HardwareSetupChangeInProg = ActivationDisabled, ForcedInactive = NotActive }
}
