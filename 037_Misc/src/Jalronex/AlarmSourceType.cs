

namespace Misc.Intellispec
{
    /// <summary>
    /// Lane is the zero member, so it is the default value.
    /// </summary>
    public enum AlarmSourceType { Lane, Sensor, Rejector, MachinePart }
}
