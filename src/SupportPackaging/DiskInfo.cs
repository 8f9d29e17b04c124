using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

using Misc;
using Misc.Exceptions;

using GUIElementsLib;
using Environment;

namespace SupportPackaging
{
  class DiskInfo
  {
    #region INNER TYPES

    private enum OutputType
    {
      StdOut,
      StdErr,
    }

    private class ConsoleOutput
    {
      public OutputType Type;
      public String Line;
    }

    #endregion

    private readonly String m_sWorkingDir;
    private readonly String m_sScriptFullPath;

    private readonly List<ConsoleOutput> m_processOutput = new List<ConsoleOutput>();

    public DiskInfo(String sWorkingDir)
    {
      m_sWorkingDir = sWorkingDir;
      m_sScriptFullPath = System.IO.Path.Combine(sWorkingDir, "list-volumes.script");
    }

    public void CreateDiskInfo()
    {
      try
      {
        // The script is written, run, then removed; if running throws, the script file stays
        // behind.
        CreateScript();
        ExecuteScript();
        DeleteScript();
      }
      catch(Exception e)
      {
        // The handler decides whether the exception is rethrown or swallowed.
        if(DefaultExceptionHandler.Handle(e)) throw;
      }
    }

    private void CreateScript()
    {
      List<String> lines = new List<string>();

      // Physical perspective
      lines.Add("List Disk");
      lines.Add("List Volume");

      // Logical perspective
      // volume name must be 3 characters because disks are starting with letter C:
      // but we don't know how big a disk is and we don't know if we have disk with volume C:
      // so simple we are doing a loop trough the disks...
      for(int iDrive = 0; iDrive < 16; iDrive++)
      {
        lines.Add("Select Volume " + (char)('C' + iDrive) + ":");
        lines.Add("Detail Volume");
      }

      // writing the script contents line by line, its possible to write all the lines on one time...
      using(StreamWriter sw = new StreamWriter(m_sScriptFullPath))
        foreach(String line in lines)
          sw.WriteLine(line);
    }

    private void DeleteScript()
    {
      if(File.Exists(m_sScriptFullPath))
        File.Delete(m_sScriptFullPath);
    }

    private void ExecuteScript()
    {
      // executable must be enabled in the service for non-local operation
      Process diskPart = new Process();

      diskPart.StartInfo.FileName = "DiskPart.exe";
      // call the script
      diskPart.StartInfo.Arguments = "/s \"" + m_sScriptFullPath + "\"";
      diskPart.StartInfo.UseShellExecute = false;
      diskPart.StartInfo.CreateNoWindow = true;

      diskPart.StartInfo.RedirectStandardError = true;
      diskPart.StartInfo.RedirectStandardOutput = true;
      diskPart.ErrorDataReceived += Event_Process_ErrorDataReceived;
      diskPart.OutputDataReceived += Event_Process_OutputDataReceived;

      diskPart.Start();

      // Reading starts only after Start; the async readers require the process to be running.
      diskPart.BeginErrorReadLine();
      diskPart.BeginOutputReadLine();

      // Waits at most 10 seconds; on timeout the process is left running.
      bool processIsFinished = diskPart.WaitForExit(10000);
      if(processIsFinished)
        diskPart.WaitForExit();
      if(!processIsFinished)
      {
        // Unsubscribing stops late lines from changing the list while it is written out below.
        diskPart.ErrorDataReceived -= Event_Process_ErrorDataReceived;
        diskPart.OutputDataReceived -= Event_Process_OutputDataReceived;
      }

      // write console output to file
      String path = Path.Combine(m_sWorkingDir, "disk-info.txt");
      using(StreamWriter writer = new StreamWriter(path))
      {
        if(!processIsFinished)
          writer.WriteLine("Process did not exit after 10 seconds - some information may be missing.");
        // The count is taken once, so lines arriving during the write are not included.
        int n = m_processOutput.Count;
        for(int i = 0; i < n; i++)
        {
          ConsoleOutput item = m_processOutput[i];
          // e.Data is null at end of stream, so a null line may be stored and written as an empty
          // line.
          String appendix = item.Line;
          if(item.Type == OutputType.StdErr)
            appendix = "[ERR] " + appendix;
          writer.WriteLine(appendix);
        }
      }
    }

    void Event_Process_OutputDataReceived(object sender, DataReceivedEventArgs e)
    {
      // Handlers run on thread-pool threads, and the List is not synchronized.
      m_processOutput.Add(new ConsoleOutput { Type = OutputType.StdOut, Line = e.Data });
    }
    void Event_Process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
    {
      m_processOutput.Add(new ConsoleOutput { Type = OutputType.StdErr, Line = e.Data });
    }
  }
}
