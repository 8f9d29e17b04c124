/*
 * Finds running processes whose names match a fixed set of patterns and runs an external dump tool
 * on each one. Each run writes a numbered .dmp file and a matching .log into the dump directory.
 * The tool's console output is collected by asynchronous handlers into one shared list, which is
 * cleared before each process and read afterwards by both hangdump.log and the per-dump .log, so
 * dumps must run one at a time. Progress goes out through the Echo event, and CreateHangDump
 * returns true only when no dump failed and at least one was written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Misc.Exceptions;
using Misc.UtilityClasses;

namespace HangDump
{
    class HangDump
    {
        public event EventHandler<EchoArgs> Echo = null;
        
        private readonly string                             m_sDumpDir;
        /// <summary>
        /// Shared between the output handlers and both log writers; it is filled during one dumper
        /// run and cleared before the next process.
        /// </summary>
        private readonly List<ConsoleOutput>                m_processOutput = new List<ConsoleOutput>();

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="sWorkingDir">Directory in which to create dump files - must exist</param>
        public HangDump(string sWorkingDir)
        {
            m_sDumpDir = sWorkingDir;
        }
        /// <summary>
        /// Create dumps for all hung processes
        /// </summary>
        /// <returns></returns>
        public bool CreateHangDump(out int ctrWritten)
        {
            // Stays true unless a dump tool exits with a nonzero code or an exception reaches the
            // outer catch; the return value also needs at least one dump written.
            bool bSuccess = true;
            ctrWritten = 0;
            try
            {
                List<Process>   procs = new List<Process>();
                // All matching processes are collected first, so the dumps run only after the
                // whole process list has been scanned.
                Process []      ps = Process.GetProcesses();
                foreach (Process proc in ps)
                {
                    bool
                        bIsMatch = false;
                    string
                        sModuleName = "";
                    try
                    {
                        // Processes whose name can't be read (gone meanwhile) keep an empty name and
                        // never match.
                        sModuleName = ProcessUtility.GetProcessName(proc) + ".exe";
                    }
                    catch (Exception) 
                    {
                        Debug.WriteLine("Can't get module name for: " + proc.Id);
                    }

                    // The checks run in order and later ones are skipped once a match is found;
                    // the last check needs both a prefix and the "_RT.exe" ending.
                    if (sModuleName.EndsWith("Lane_GUI.exe"))
                    {
                        bIsMatch = true;
                    }

                    if (!bIsMatch)
                    {
                        if (sModuleName.EndsWith("System_Overview.exe"))
                        {
                            bIsMatch = true;
                        }
                    }

                    if (!bIsMatch)
                    {
                        if (sModuleName.StartsWith("DefectDB"))
                        {
                            bIsMatch = true;
                        }
                    }

                    if (!bIsMatch)
                    {
                        if (sModuleName.EndsWith("_RT.exe"))
                        {
                            if (sModuleName.StartsWith("Lane"))
                            {
                                bIsMatch = true;
                            }
                        }
                    }

                    if (bIsMatch)
                    {
                        procs.Add(proc);
                    }
                }

                foreach (Process proc in procs)
                {
                    string sDumpPath = CreateDumpPath(proc);
                    // Drops the output left from the previous process, so this process's logs hold
                    // only its own dumper output.
                    m_processOutput.Clear();

                    if (null != Echo)
                    {
                        Echo(this, new EchoArgs("----------------------------------------------------------"));
                        // The name is read again here; if it throws, the outer catch ends the
                        // whole run and the remaining processes get no dump.
                        Echo(this, new EchoArgs("Creating dump for: [" + proc.Id + "] " + proc.MainWindowTitle + " (" + ProcessUtility.GetProcessName(proc) + ".exe)"));
                    }

                    int nExitCode = CreateDumpForProcess(proc, sDumpPath);

                    // The success count and failure flag are updated whether or not anyone
                    // subscribes to Echo.
                    if (nExitCode != 0)
                    {
                        if (null != Echo)
                            Echo(this, new EchoArgs("FAILED!"));
                        bSuccess = false;
                    }
                    else
                    {
                        if (null != Echo)
                            Echo(this, new EchoArgs("SUCCESS"));
                        ++ctrWritten;
                    }
                    // The per-dump .log is written for failures too and records the exit code,
                    // which is -999 when it could not be read.
                    WriteProcInfo(proc, sDumpPath, nExitCode);
                }
                if (ctrWritten == 0 && null != Echo)
                {
                    Echo(this, new EchoArgs("No dumps were written.", true /* warning */));
                }
            }
            catch (System.Exception ex)
            {
                // Any exception raised during matching, dumping or log writing goes to the shared
                // handler and ends the loop; the handler's fatal/non-fatal result is ignored.
                DefaultExceptionHandler.Handle(ex);
                bSuccess = false;
            }
            // For example, if two processes match and one dump fails, ctrWritten is 1 but bSuccess
            // is false, so the result is false; if none match, ctrWritten is 0 and the result is
            // also false.
            return (bSuccess && (ctrWritten > 0));
        }

        /// <summary>
        /// Picks the first unused number: if name.exe.1.dmp and name.exe.2.dmp exist, i climbs to 3
        /// and name.exe.3.dmp is returned. The file is not created here, so the name is only known
        /// to be free at the moment of the check.
        /// </summary>
        private string CreateDumpPath(Process proc)
        {
            string sModuleName = ProcessUtility.GetProcessName(proc) + ".exe";
            string sLeaf = sModuleName + ".1.dmp";
            string sPath = Path.Combine(m_sDumpDir, sLeaf);

            int i = 1;
            while (File.Exists(sPath))
            {
                ++i;
                sLeaf = sModuleName + "." + i + ".dmp";
                sPath = Path.Combine(m_sDumpDir, sLeaf);
            }

            return sPath;
        }
        private void WriteProcInfo(Process proc, string sDumpPath, int exitCode)
        {
            // ChangeExtension replaces only the final ".dmp", so "x.exe.3.dmp" gets the log
            // "x.exe.3.log"; an existing file with that name is overwritten.
            string sLogPath = Path.ChangeExtension(sDumpPath, ".log");
            using (var writer = new StreamWriter(sLogPath))
            {
                writer.WriteLine("DumpFile: " + sDumpPath);
                writer.WriteLine("Process Title: " + proc.MainWindowTitle);
                writer.WriteLine("Process ID: " + proc.Id);
                writer.WriteLine();
                // Lines are written untrimmed, unlike in hangdump.log; a null Line from end of
                // stream is written as an empty line, or as "[ERR] " on stderr.
                foreach (var x in m_processOutput)
                {
                    string sLine = x.Line;
                    if (x.Type == OutputType.StdErr)
                    {
                        sLine = "[ERR] " + sLine;
                    }

                    writer.WriteLine(sLine);
                }
                writer.WriteLine("Exit Code = " + exitCode);
            }
        }

        private int CreateDumpForProcess(Process proc, string sDumpPath)
        {
            Process dumper = new Process();
            dumper.StartInfo.FileName = @"ProcDump.exe";

            // Start this guy with /accepteula to prevent dialog from blocking.
            int nProcId = proc.Id;
            // For example, id 1234 and path D:\d\a.exe.1.dmp give: /accepteula 1234
            // "D:\d\a.exe.1.dmp"; the quotes keep a path with spaces as one argument.
            dumper.StartInfo.Arguments = "/accepteula " + nProcId + " \"" + sDumpPath + "\"";
            // Shell execution must be off for standard output and error to be redirected.
            dumper.StartInfo.UseShellExecute = false;
            dumper.StartInfo.CreateNoWindow = true;

            dumper.StartInfo.RedirectStandardError = true;
            dumper.StartInfo.RedirectStandardOutput = true;

            dumper.ErrorDataReceived += new DataReceivedEventHandler(
               Event_Process_ErrorDataReceived);
            dumper.OutputDataReceived += new DataReceivedEventHandler(
                Event_Process_OutputDataReceived);

            dumper.Start();
            // The asynchronous reads can begin only after Start; the handlers then run on worker
            // threads and add to the shared list.
            dumper.BeginErrorReadLine();
            dumper.BeginOutputReadLine();

            // Need to timeout after N seconds.
            bool bExitedBeforeTimeout = dumper.WaitForExit(60 * 1000 /* 60 secs */);
            // Once a timed wait has returned true, the parameterless WaitForExit also waits for
            // the redirected streams to drain, so all output is in the list before it is read.
            if (bExitedBeforeTimeout)
                dumper.WaitForExit();
            // On timeout the handlers are detached; delegate removal matches on target and method,
            // so these new delegate objects remove the ones added earlier.
            if (!bExitedBeforeTimeout)
            {
                // kludgey way to ditch the event handlers.
                dumper.ErrorDataReceived -= new DataReceivedEventHandler(Event_Process_ErrorDataReceived);
                dumper.OutputDataReceived -= new DataReceivedEventHandler(Event_Process_OutputDataReceived);
            }

            // -999 remains when reading ExitCode throws, as it does while the process is still
            // running.
            int exitCode = -999;
            try
            {
                exitCode = dumper.ExitCode;
            }
            catch (System.Exception)
            {
            }

            // hangdump.log in the dump directory grows across runs, with one timestamped block
            // appended per dump.
            string sHangDumpLogFile = Path.Combine(m_sDumpDir, "hangdump.log");
            StreamWriter appender = new StreamWriter(sHangDumpLogFile, true);
            try
            {
                appender.WriteLine("[" + DateTime.Now.ToString("s") + "]");
                if (!bExitedBeforeTimeout)
                {
                    appender.WriteLine("Process did not exit after 60 seconds - some information may be missing.");
                    if (Echo != null)
                    {
                        Echo(this, new EchoArgs("Process did not exit after 60 seconds - some information may be missing.", true /* warning */));
                    }
                }

                // Put the captured output in the log file.
                int nCount = m_processOutput.Count;
                // Each line is trimmed and a null becomes empty; only nonblank stderr lines get
                // the "[ERR] " prefix, so blank stderr lines stay blank.
                for (int i = 0; i < nCount; ++i)
                {
                    var x = m_processOutput[i];
                    string sLine = (x.Line ?? "").Trim();
                    if (x.Type == OutputType.StdErr)
                    {
                        if (sLine != "")
                            sLine = "[ERR] " + sLine;
                    }

                    appender.WriteLine(sLine ?? "");
                }
            }
            finally
            {
                appender.Dispose();
            }
            return exitCode;
        }
        /// <summary>
        /// Data is null when the stream closes, so each stream ends with one entry whose Line is
        /// null.
        /// </summary>
        private void Event_Process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            m_processOutput.Add(new ConsoleOutput() { Type = OutputType.StdOut, Line = e.Data });
        }
        private void Event_Process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            m_processOutput.Add(new ConsoleOutput() { Type = OutputType.StdErr, Line = e.Data });
        }

        private class ConsoleOutput
        {
            public OutputType   Type;
            public string       Line;
        }
        private enum OutputType
        {
            StdOut,
            StdErr,
        }
    }
}
