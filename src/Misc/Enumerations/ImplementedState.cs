namespace Misc.Enumerations
{
    /// <summary>Whether an enum item is implemented (EnumGUITools.GetImplementedState).</summary>
    public enum ImplementedState
    {
        Fully = 0,
        Implemented = Fully,
        NotImplemented,
        NotImplementedNoEnvironmentOverride,
    }
}
