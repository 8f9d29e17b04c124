using Misc.ValueManagement;

namespace LimitsLib.Constraints
{
    /// <summary>
    /// A value holder whose value can be read and set untyped.
    /// </summary>
    interface IHasValue : ICanGetValue, ICanSetValue
    {
    }
}
