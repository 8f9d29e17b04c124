/*
 * Reads total and free physical memory in kilobytes, from the WMI Win32_OperatingSystem class on
 * Windows or from /proc/meminfo on Unix, and tracks a low-memory alert with hysteresis. PollOnce
 * does both the reading and the alert logic. It runs on demand, from the property getters while
 * their cached value is still zero, or from a System.Timers.Timer once StartPolling enables it.
 * With the timer, handlers run on a thread-pool thread. The WMI searcher is built on the first
 * Windows poll and reused until Dispose releases it.
 */
using System;
using System.Management;
using System.Runtime.CompilerServices;
using System.Timers;

namespace MemoryMonitor
{
  public class MemoryMonitor : IDisposable
  {
    /// <summary>
    /// Backing delegates for the two events. The Synchronized accessors lock the instance while
    /// handlers are added or removed.
    /// </summary>
    private EventHandler<MemoryMonitorEventArgs> m_freeMemoryBelowThreshold;
    private EventHandler<MemoryMonitorEventArgs> m_freeMemoryBelowThresholdCleared;
    private ulong m_lastPoll_freePhysicalMemory_kb = 0x0;

    private ulong m_totalVisibleMemorySize_kb = 0x0;

    /// <summary>
    /// True between a raise and the matching clear; PollOnce uses it to choose which threshold to
    /// test.
    /// </summary>
    private bool m_thresholdAlertIsRaised;

    private ManagementScope m_scope;

    private ObjectQuery m_oQuery;

    private ManagementObjectSearcher m_searcher;

    private bool disposed;

    public event EventHandler<MemoryMonitorEventArgs> FreeMemoryBelowThreshold
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        m_freeMemoryBelowThreshold += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        m_freeMemoryBelowThreshold -= value;
      }
    }

    public event EventHandler<MemoryMonitorEventArgs> FreeMemoryBelowThresholdCleared
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        m_freeMemoryBelowThresholdCleared += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        m_freeMemoryBelowThresholdCleared -= value;
      }
    }

    private System.Timers.Timer m_timer = new System.Timers.Timer();

    public bool _ThresholdAlertIsRaised
    {
      get
      {
        return m_thresholdAlertIsRaised;
      }
    }

    public ulong _TotalVisibleMemorySize_kb
    {
      get
      {
        // Zero means not yet read, so the first access polls. If a poll leaves the value at zero,
        // every access polls again.
        if (m_totalVisibleMemorySize_kb == 0x0)
        {
          PollOnce();
        }
        return m_totalVisibleMemorySize_kb;
      }
    }

    public ulong _CurrentFreePhysicalMemory_kb
    {
      get
      {
        if (m_lastPoll_freePhysicalMemory_kb == 0x0)
        {
          PollOnce();
        }
        return m_lastPoll_freePhysicalMemory_kb;
      }
    }

    /// <summary>
    /// Both thresholds default to 0. Free memory is unsigned and so never below 0, which means no
    /// alert is raised until this is set.
    /// </summary>
    public ulong _ThresholdForRaisingFreeMemoryTooLow_kb
    {
      get;
      set;
    }

    /// <summary>
    /// Set this above the raising threshold to get hysteresis. With 100000 to raise and 200000 to
    /// clear, a reading of 90000 raises, 150000 changes nothing and 250000 clears.
    /// </summary>
    public ulong _ThresholdForClearingFreeMemoryTooLow_kb
    {
      get;
      set;
    }

    public MemoryMonitor()
    {
      m_timer.Enabled = false;
      m_timer.Elapsed += Event_timer_Elapsed;
    }

    private void Event_timer_Elapsed(object sender, ElapsedEventArgs e)
    {
      PollOnce();
    }

    /// <summary>
    /// Interval is in milliseconds. Enabling the timer makes Elapsed call PollOnce repeatedly until
    /// StopPolling or Dispose.
    /// </summary>
    public void StartPolling(int interval_ms)
    {
      m_timer.Interval = interval_ms;
      m_timer.Enabled = true;
    }

    public void StopPolling()
    {
      m_timer.Enabled = false;
    }

    public void PollOnce()
    {
      // On Unix the searcher is never created, so this stays true on every poll there.
      bool firstPoll = m_searcher == null;
      if (System.Environment.OSVersion.Platform == PlatformID.Unix)
      {
        // No WMI under Mono: /proc/meminfo holds the same two figures in kB.
        foreach (string line in System.IO.File.ReadAllLines("/proc/meminfo"))
        {
          // A line like "MemTotal:  16384 kB" splits into MemTotal, 16384 and kB. MemAvailable is
          // used as the free figure.
          string[] f = line.Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
          if (f[0] == "MemAvailable") m_lastPoll_freePhysicalMemory_kb = ulong.Parse(f[1]);
          if (f[0] == "MemTotal") m_totalVisibleMemorySize_kb = ulong.Parse(f[1]);
        }
      }
      else if (firstPoll)
      {
        m_scope = new ManagementScope();
        m_scope.Options.EnablePrivileges = false;
        m_oQuery = new ObjectQuery(@"Select * From Win32_OperatingSystem");
        m_searcher = new ManagementObjectSearcher(m_scope, m_oQuery);
      }
      // The searcher is null on Unix, which skips the WMI read there.
      if (m_searcher != null)
      using (ManagementObjectCollection managementObjectCollection = m_searcher.Get())
      {
        foreach (ManagementObject managementObject in managementObjectCollection)
        {
          m_lastPoll_freePhysicalMemory_kb = (ulong)managementObject[@"FreePhysicalMemory"];
          // On Windows the total is read only on the first poll; later polls refresh just the free
          // figure.
          if (firstPoll)
          {
            m_totalVisibleMemorySize_kb = (ulong)managementObject[@"TotalVisibleMemorySize"];
          }
        }
      }
      // At most one transition happens per poll: a raised alert can only clear, and an unraised
      // one can only be raised. Each transition fires its event synchronously on the polling
      // thread.
      if (m_thresholdAlertIsRaised)
      {
        if (m_lastPoll_freePhysicalMemory_kb > _ThresholdForClearingFreeMemoryTooLow_kb)
        {
          m_thresholdAlertIsRaised = false;
          if (m_freeMemoryBelowThresholdCleared != null)
          {
            EventHandler<MemoryMonitorEventArgs> eventHandler = m_freeMemoryBelowThresholdCleared;
            object sender = this;
            MemoryMonitorEventArgs e = new MemoryMonitorEventArgs(m_totalVisibleMemorySize_kb, m_lastPoll_freePhysicalMemory_kb);
            eventHandler(sender, e);
          }
        }
      }
      else if (m_lastPoll_freePhysicalMemory_kb < _ThresholdForRaisingFreeMemoryTooLow_kb)
      {
        m_thresholdAlertIsRaised = true;
        if (m_freeMemoryBelowThreshold != null)
        {
          EventHandler<MemoryMonitorEventArgs> eventHandler = m_freeMemoryBelowThreshold;
          object sender = this;
          MemoryMonitorEventArgs e = new MemoryMonitorEventArgs(m_totalVisibleMemorySize_kb, m_lastPoll_freePhysicalMemory_kb);
          eventHandler(sender, e);
        }
      }
    }

    /// <summary>
    /// Only the disposing path releases anything; from the finalizer the method just marks the
    /// object disposed. Any later call does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposed)
      {
        if (disposing)
        {
          if (m_searcher != null)
          {
            m_scope = null;
            m_oQuery = null;
            m_searcher.Dispose();
            m_searcher = null;
          }
          if (m_timer != null)
          {
            StopPolling();
            m_timer.Elapsed -= Event_timer_Elapsed;
            m_timer.Dispose();
            m_timer = null;
          }
        }
        disposed = true;
      }
    }

    /// <summary>
    /// Suppressing finalization after full disposal means the finalizer does not run for a monitor
    /// that was disposed explicitly.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    ~MemoryMonitor()
    {
      Dispose(false);
    }
  }
}
