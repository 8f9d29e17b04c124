/*
 * Hidden form that, every 30 seconds, samples free physical memory through MemoryMonitor.PollOnce
 * and appends one line to a rotating set of log files. The form's own WinForms timer drives the
 * polling, and the monitor's internal timer is not started here. OnClosing stops and disposes the
 * monitor before Dispose runs. Files are numbered by m_fileCtr. The first tick seeds it from the
 * newest existing log, and later ticks advance it when the current file outgrows
 * m_maxFileSize_bytes, wrapping after m_maxFileCtr.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace MemoryMonitor
{
  public class FormMemoryMonitor : Form
  {
    /// <summary>
    /// Highest counter value before wrapping to 0, so with 2 the logs cycle through indices 0, 1
    /// and 2.
    /// </summary>
    private int m_maxFileCtr = 2;

    private int m_fileCtr;

    /// <summary>
    /// Size in bytes past which the next tick moves on to the following file.
    /// </summary>
    private int m_maxFileSize_bytes = 10485760;

    private MemoryMonitor m_memoryMonitor = new MemoryMonitor();

    private bool m_first = true;

    /// <summary>
    /// Re-entrancy guard: a tick that arrives while one is still writing returns at once. The
    /// finally block resets it even if logging throws.
    /// </summary>
    private bool m_insideTick;

    private bool disposed;

    private IContainer components;

    private System.Windows.Forms.Timer tmrPoll;

    public FormMemoryMonitor()
    {
      InitializeComponent();
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      if (m_memoryMonitor != null)
      {
        m_memoryMonitor.StopPolling();
        m_memoryMonitor.Dispose();
        m_memoryMonitor = null;
      }
      base.OnClosing(e);
    }

    private void Event_tmrPoll_Tick(object sender, EventArgs e)
    {
      if (m_insideTick)
      {
        return;
      }
      m_insideTick = true;
      try
      {
      m_memoryMonitor.PollOnce();
      ulong freeMemory_kb = m_memoryMonitor._CurrentFreePhysicalMemory_kb;
      // The cast truncates, so 2,097,151 kB gives 2047.999 and is logged as 2047.
      int freeMemory_mb = (int)((double)freeMemory_kb / 1024.0);
      string folder = @"C:\Selmerix\Logs";
      if (!Directory.Exists(folder))
      {
        Directory.CreateDirectory(folder);
      }
      string fileBaseName = "memory-usage";
      string extension = ".log";
      string filename = Path.Combine(folder, fileBaseName + m_fileCtr + extension);
      // First tick only: the position of the most recently written match becomes the counter. With
      // no matches, newestFileIndex stays -1 and the counter stays 0.
      if (m_first)
      {
        m_first = false;
        // The ? wildcard allows at most one character between the base name and the extension, so
        // only names such as memory-usage0.log are found.
        string[] files = Directory.GetFiles(folder, fileBaseName + "?" + extension);
        int newestFileIndex = files.Length - 1;
        DateTime newestWriteTime = DateTime.MinValue;
        for (int i = 0; i < files.Length; i++)
        {
          FileInfo fileInfo = new FileInfo(files[i]);
          DateTime lastWriteTime = fileInfo.LastWriteTime;
          if (lastWriteTime > newestWriteTime)
          {
            newestFileIndex = i;
            newestWriteTime = lastWriteTime;
          }
        }
        if (newestFileIndex >= 0)
        {
          m_fileCtr = newestFileIndex;
          filename = Path.Combine(folder, fileBaseName + m_fileCtr + extension);
        }
      }
      if (File.Exists(filename))
      {
        bool rolledOver = false;
        FileInfo currentFileInfo = new FileInfo(filename);
        // Rollover example: with the counter at 2 and file 2 over the limit, the counter becomes 3
        // and wraps to 0. memory-usage0.log is then deleted so the new sample starts a fresh file.
        if (currentFileInfo.Length > m_maxFileSize_bytes)
        {
          rolledOver = true;
          m_fileCtr++;
          if (m_fileCtr > m_maxFileCtr)
          {
            m_fileCtr = 0;
          }
          filename = Path.Combine(folder, fileBaseName + m_fileCtr + extension);
        }
        // Deleting only after a rollover keeps normal ticks appending to the existing file.
        if (rolledOver && File.Exists(filename))
        {
          File.Delete(filename);
        }
      }
      string freeMemoryText = freeMemory_mb.ToString();
      freeMemoryText = freeMemoryText.PadLeft(5, ' ');
      // Append mode creates the file if it is absent. Each sample is a sortable local timestamp,
      // two spaces, the MB value right-aligned to five columns, then " MB".
      using (StreamWriter streamWriter = new StreamWriter(filename, true))
      {
        streamWriter.WriteLine(DateTime.Now.ToString("s") + "  " + freeMemoryText + " MB");
      }
      }
      finally
      {
      m_insideTick = false;
      }
    }

    /// <summary>
    /// The disposed flag means a second call only reaches the base class. m_memoryMonitor is null
    /// here if OnClosing already disposed it. components owns tmrPoll, so disposing it also
    /// disposes the timer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!disposed)
      {
        if (disposing)
        {
          if (components != null)
          {
            components.Dispose();
          }
          if (m_memoryMonitor != null)
          {
            m_memoryMonitor.Dispose();
          }
        }
        disposed = true;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds an invisible window: zero size, no border or control box, minimized and absent from
    /// the taskbar. tmrPoll is enabled at a 30000 ms interval, so ticks start once the message loop
    /// runs.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tmrPoll = new System.Windows.Forms.Timer(components);
      this.SuspendLayout();
      this.tmrPoll.Enabled = true;
      this.tmrPoll.Interval = 30000;
      this.tmrPoll.Tick += new System.EventHandler(this.Event_tmrPoll_Tick);
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(0, 0);
      this.ControlBox = false;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormMemoryMonitor";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "ISpecMemoryMonitor";
      this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
      this.ResumeLayout(false);
    }
  }
}
