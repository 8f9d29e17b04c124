using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Misc.UtilityClasses
{
	public class ProcessUtility
	{
		/// <summary>
		/// Blocks with no timeout, so the result is true once the process has exited. Start
		/// failures propagate as exceptions.
		/// </summary>
		public static bool RunProcessWait(string process, string args)
		{
			Process p = new Process();
			p.StartInfo.FileName = process;
			p.StartInfo.Arguments = args;
			p.StartInfo.CreateNoWindow = true; 
			p.Start();
			return p.WaitForExit(-1);
		}

		/// <summary>
		/// The name of the program that the process runs, as Process.ProcessName gives it on Windows
		/// (Lane_GUI for Lane_GUI.exe). Mono names every other mono process after itself (mono-sgen):
		/// there a program run as "mono [options] Name.exe" is named by that assembly.
		/// </summary>
		public static string GetProcessName(Process process)
		{
			string[] commandLine = GetProgramCommandLine(process);
			return commandLine != null ? Path.GetFileNameWithoutExtension(commandLine[0].Replace('\\', '/')) : process.ProcessName;
		}

		/// <summary>
		/// Under Mono, the command line (/proc/&lt;pid&gt;/cmdline) of a program run as
		/// "mono [options] Name.exe args", from its assembly on: { "Name.exe", args… }. Null for
		/// other processes, and where the runtime is not Mono.
		/// </summary>
		public static string[] GetProgramCommandLine(Process process)
		{
			if (Type.GetType("Mono.Runtime") == null)
				return null;
			string[] args = System.IO.File.ReadAllText("/proc/" + process.Id + "/cmdline").TrimEnd('\0').Split('\0');
			string[] program = args.Skip(1).SkipWhile(a_ => a_.StartsWith("-")).ToArray();
			return Path.GetFileName(args[0]).StartsWith("mono") && program.Length > 0 ? program : null;
		}

		/// <summary>Process.GetProcessesByName, each process named by GetProcessName.</summary>
		public static Process[] GetProcessesByName(string processName)
		{
			return Process.GetProcesses().Where(p_ =>
			{
				try { return string.Equals(GetProcessName(p_), processName, StringComparison.OrdinalIgnoreCase); }
				catch (Exception) { return false; }   // it ended meanwhile
			}).ToArray();
		}
	}
}
