/*
 * Reads the file version of Lane_GUI.exe from the current directory and stores it as
 * LaneGui\Version in the registry. Main returns 0 on success, 1 when the file is missing and 2 on
 * any exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace ReadVersion
{
	class Program
	{
		static int Main( string[] args )
		{
			int iReturn = 0;
			try
			{
				string sFileName = "Lane_GUI.exe";
				Console.ForegroundColor = ConsoleColor.Yellow;
				if (!File.Exists(sFileName))
				{
					Console.ForegroundColor = ConsoleColor.Red;
					Console.WriteLine("Can't locate file " + sFileName);
					Thread.Sleep(10000);
					return 1;
				}
				Assembly laneGuiAssembly = Assembly.LoadFrom(sFileName);
				// The version comes from the file's version resource, not from the assembly's own
				// version number.
				var myFileVersionInfo = FileVersionInfo.GetVersionInfo(laneGuiAssembly.Location);
				string sVersion = myFileVersionInfo.FileVersion;
				Console.WriteLine(string.Format("version of {0} = {1}", sFileName, sVersion));
				RegistryHelper.SaveSetting("LaneGui", "Version", sVersion);
				Console.WriteLine("Saved to registry");
			}
			catch (Exception e)
			{
				// Errors go to Trace listeners rather than the console, followed by the same ten
				// second pause.
				Trace.WriteLine("Error: " + e.Message);
				Thread.Sleep(10000);
				iReturn = 2;
			}
			return iReturn;
		}
	}
}
