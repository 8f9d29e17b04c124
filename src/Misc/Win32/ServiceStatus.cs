// SystemServices.cs. A general homebase for system services-style code.

namespace Misc.Win32
{
    /// <summary>
    /// Zero is _undefined, so a status that was never set is not read as NotInstalled.
    /// </summary>
    public enum ServiceStatus {
        _undefined = 0,
        NotInstalled = 1,
        Disabled = 2,
        Stopped = 3,
        Paused = 4,
        Running = 5,
        InTransition = 6
    }
}
