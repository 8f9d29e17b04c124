namespace Misc.Intellispec
{
    /// <summary>
    /// Active is zero, so a default-initialised value reads Active, not NotActive.
    /// </summary>
    public enum ForcedRejectState{ Active, NotActive, ActivationDisabled }
}
