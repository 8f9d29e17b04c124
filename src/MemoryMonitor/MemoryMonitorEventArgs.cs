using System;

namespace MemoryMonitor
{
  /// <summary>
  /// The memory figures of the poll that raised or cleared the free-memory alert.
  /// </summary>
  public class MemoryMonitorEventArgs : EventArgs
  {
    public MemoryMonitorEventArgs(ulong totalMemory_kb, ulong freeMemory_kb)
    {
      _TotalMemory_kb = totalMemory_kb;
      _FreeMemory_kb = freeMemory_kb;
    }

    public ulong _TotalMemory_kb { get; private set; }

    public ulong _FreeMemory_kb { get; private set; }
  }
}
