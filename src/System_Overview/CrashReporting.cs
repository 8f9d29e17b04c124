/*
 * Points Windows crash handling for the RT executables at a dump folder under the system log
 * directory, and keeps their crash reports from being sent to Microsoft. Configure is the only
 * public entry point. It picks one OS-specific routine by version, and each routine writes
 * registry values under HKEY_LOCAL_MACHINE and traces every step through TraceLine. The XP path
 * chooses an AeDebug debugger and writes Dr. Watson and PCHealth values; the Windows 7 path writes
 * Windows Error Reporting LocalDumps keys and calls wer.dll for each executable. Failures set
 * HasError, which Configure reads after dispatch to report the overall outcome.
 */
using System;
using System.IO;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Win32;
using Selmerix.Localization;
using Utility;

namespace System_Overview
{
	class CrashReporting
	{
		#region Configure Methods

		/// <summary>
		/// These numbers are written as the Dr. Watson CrashDumpType DWORD, so the cast in
		/// ConfigureXP depends on them.
		/// </summary>
		enum DRWatsonDumpType
		{
			NT4CompatibleFull = 0x00000000,
			Mini = 0x00000001,
			Full = 0x00000002
		}

		/// <summary>
		/// P/Invoke into wer.dll that returns an HRESULT; ConfigureWin7 treats 0 as success and any
		/// other value as a failure for that executable.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("Wer", CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "WerAddExcludedApplication")]
		public static extern int WerAddExcludedApplication(string exeName, bool allUsers);

		/// <summary>
		/// Set by the Windows 7 and Vista routines on failure and read at the end of Configure.
		/// Nothing in the class clears it, so it stays set for the life of the instance.
		/// </summary>
		bool HasError;

		private static readonly bool IsDebug = false;
		private static readonly bool IsInstall = true;

		#region UseVisualStudioAsDebuggerForXP
		/// <summary>
		/// Registers vsjitdebugger.exe from the system folder as the AeDebug debugger. Windows
		/// fills the two %ld placeholders with the crashing process id and an event handle when it
		/// starts the debugger.
		/// </summary>
		private void UseVisualStudioAsDebuggerForXP()
		{
			string VisualStudioReference = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System), "vsjitdebugger.exe");
			string debuggerValue = VisualStudioReference + " -p %ld -e %ld";
			using (var aeDebugKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\AeDebug"))
			{
				aeDebugKey.SetValue("Debugger",debuggerValue,Microsoft.Win32.RegistryValueKind.String);
				Logging.Log.writeDiagnostic(Msg.L("@Visual Studio handles RT crashes from unhandled RT exceptions."));
				TraceLine("Visual Studio handles RT crashes from unhandled RT exceptions.");
			}
		}
		#endregion

		#region UseDrWatsonAsDebuggerForXP
		/// <summary>
		/// Writes the same AeDebug Debugger value as the Visual Studio variant, but with drwtsn32
		/// and an extra -g argument, so a crash goes to Dr. Watson, which ConfigureXP sets up to
		/// write the dump.
		/// </summary>
		private void UseDrWatsonAsDebuggerForXP()
		{
			using (var aeDebugKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\AeDebug"))
			{
				string debuggerValue = "drwtsn32 -p %ld -e %ld -g";	
				aeDebugKey.SetValue("Debugger",debuggerValue, Microsoft.Win32.RegistryValueKind.String);
				Logging.Log.writeDiagnostic(Msg.L("@Dr. Watson handles RT crashes from unhandled RT exceptions."));
				TraceLine("Dr. Watson handles RT crashes from unhandled RT exceptions.");
			}
		}
		#endregion



		#region RestoreXP
		/// <summary>
		/// Puts Visual Studio back as the debugger and turns the error reporting dialog on again
		/// with ShowUI = 1.
		/// </summary>
		private void RestoreXP()
		{
			UseVisualStudioAsDebuggerForXP();
			using (var wer = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"\Software\Microsoft\PCHealth\ErrorReporting"))
			{
				wer.SetValue("ShowUI", 1, Microsoft.Win32.RegistryValueKind.DWord);
				TraceLine("ENABLED Windows Error Reporting dialog.");

			}
		}

		#endregion
		#region ConfigureXP
		/// <summary>
		/// Configures XP in four steps: it builds the dump folder and dump file path, chooses Dr.
		/// Watson or Visual Studio, then writes the AeDebug, Dr. Watson and PCHealth values. An
		/// exception goes to DefaultExceptionHandler and is rethrown only when Handle returns true;
		/// otherwise the remaining writes are skipped and HasError is not set.
		/// </summary>
		private void ConfigureXP()
		{
			try
			{
				TraceLine("Configuring crash reporting (Windows 7)");
				string dumpTargetFolder = Path.Combine(GUIElementsLib.ProjectFileLocations.SystemLogDirectory, "RTDumps");
				if (!Directory.Exists(dumpTargetFolder))
				{
					Directory.CreateDirectory(dumpTargetFolder);
					TraceLine("Created crash dump directory: {0}", dumpTargetFolder);
				}
				string RTExeFileName = Path.GetFileName(GUIElementsLib.ProjectFileLocations.LaneRTApp);
				if (!Directory.Exists(dumpTargetFolder))
				{
					Directory.CreateDirectory(dumpTargetFolder);
				}
				// When FindNext yields null or empty, a fixed name is used instead. For example,
				// with the exe file name RT.exe the dump file becomes RT.exe.Watson.dmp in the
				// RTDumps folder.
				string dumpFileName = Misc.File.NumberedFileName.FindNext(dumpTargetFolder, RTExeFileName + ".Watson####.dmp");
				if (string.IsNullOrEmpty(dumpFileName))
				{
					dumpFileName = RTExeFileName + ".Watson.dmp";
				}
				string dumpFilePath = Path.Combine(dumpTargetFolder, dumpFileName);

				DRWatsonDumpType dumpType = DRWatsonDumpType.Mini;

				// This flag and enableDrWatson are both true on an embedded system, because
				// IsInstall is a constant true. Both are forced true when the simulate-RT-crash
				// setting is on.
				bool isConfiguredForProduction = Utility.GuiUtility.IsEmbedded() && IsInstall;
				if (Environment.SeriesV.Debugging.AllowSimulateRTCrash.On)
				{
					TraceLine("Allow Simulate RT Crash is ON");
					isConfiguredForProduction = true;
				}
				bool enableDrWatson = Utility.GuiUtility.IsEmbedded() && IsInstall;
				if (Environment.SeriesV.Debugging.AllowSimulateRTCrash.On)
				{
					enableDrWatson = true;
				}
				string VisualStudioReference = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System), "vsjitdebugger.exe");
				// If vsjitdebugger.exe is not in the system folder, Dr. Watson is chosen
				// regardless of the checks above, so the Debugger value never names a missing
				// Visual Studio debugger.
				if (!File.Exists(VisualStudioReference))
				{
					enableDrWatson = true;
				}

				using (var aeDebugKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\AeDebug"))
				{
					// Auto set to the string "1" makes Windows start the registered debugger on a
					// crash without asking the user. UserDebuggerHotKey 0 switches the hot key
					// off.
					aeDebugKey.SetValue("Auto"						, 1							, Microsoft.Win32.RegistryValueKind.String);
					aeDebugKey.SetValue("UserDebuggerHotKey"	, 0							, Microsoft.Win32.RegistryValueKind.DWord);
				}
				
				if (enableDrWatson)
				{	
					UseDrWatsonAsDebuggerForXP();
				}
				else
				{
					UseVisualStudioAsDebuggerForXP();
				}

				using (var drWatson = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\DrWatson"))
				{
					drWatson.SetValue("WaveFile"					, ""						, Microsoft.Win32.RegistryValueKind.String);
					drWatson.SetValue("DumpSymbols"				, 1							, Microsoft.Win32.RegistryValueKind.DWord);
					drWatson.SetValue("DumpAllThreads"			, 1							, Microsoft.Win32.RegistryValueKind.DWord);
					drWatson.SetValue("AppendToLogFile"			, 1							, Microsoft.Win32.RegistryValueKind.DWord);
					drWatson.SetValue("VisualNotification"		, 0							, Microsoft.Win32.RegistryValueKind.DWord);
					drWatson.SetValue("SoundNotification"		, 0							, Microsoft.Win32.RegistryValueKind.DWord);
					drWatson.SetValue("CreateCrashDump"			, 1							, Microsoft.Win32.RegistryValueKind.DWord);
					// Mini is cast to 1. LogFilePath and CrashDumpFile point Dr. Watson at the
					// folder and file worked out above.
					drWatson.SetValue("CrashDumpType"			, (int)dumpType		, Microsoft.Win32.RegistryValueKind.DWord);
					drWatson.SetValue("Instructions"				, 0x0000000A		, Microsoft.Win32.RegistryValueKind.DWord);
					drWatson.SetValue("MaximumCrashes"			, 0x00000064		, Microsoft.Win32.RegistryValueKind.DWord);
					drWatson.SetValue("NumberOfCrashes"			, 0x00000000		, Microsoft.Win32.RegistryValueKind.DWord);
					drWatson.SetValue("LogFilePath"				, dumpTargetFolder, Microsoft.Win32.RegistryValueKind.String);
					drWatson.SetValue("CrashDumpFile"			, dumpFilePath		, Microsoft.Win32.RegistryValueKind.String);
				}
				using (var wer = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\PCHealth\ErrorReporting"))
				{
					using (var exclusions = wer.CreateSubKey("ExclusionList"))
					{
						// Runs nine times: count -1 takes the unnumbered LaneRTApp, and counts 0
						// to 7 take GetNumberedLaneRTApp(0) through GetNumberedLaneRTApp(7). Only
						// the file name becomes the exclusion value name.
						for(int count = -1; count < 8; count++)
						{
							string exeName = GUIElementsLib.ProjectFileLocations.LaneRTApp;
							if (count >= 0)
							{
								exeName = GUIElementsLib.ProjectFileLocations.GetNumberedLaneRTApp(count);
							}
							string exeFileName = Path.GetFileName(exeName);
							exclusions.SetValue(exeFileName,1,Microsoft.Win32.RegistryValueKind.String);
							TraceLine("Don't send crash report to Microsoft for: " + exeFileName);
						}
					}
					wer.SetValue("DoReport", 1);
					// ShowUI is 0 (no dialog) on a production setup and 1 otherwise, so a crash on
					// an embedded install does not wait on a user prompt.
					wer.SetValue("ShowUI",(isConfiguredForProduction ? 0 : 1),Microsoft.Win32.RegistryValueKind.DWord);
					if (isConfiguredForProduction)
					{
						TraceLine("DISABLED Windows Error Reporting dialog.");
					}
					else
					{
						TraceLine("ENABLED Windows Error Reporting dialog.");
					}
				}

			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
		}

		#endregion

		#region ConfigureWin7
		enum WERDumpType
		{
			Custom	= 0,
			Mini		= 1,
			Full		= 2
		}

		/// <summary>
		/// Configures Windows 7 and later through Windows Error Reporting. It hides or shows the
		/// dialog, sets consent and queuing, then writes a LocalDumps key for each RT executable
		/// and excludes it from sending. An exception sets HasError before DefaultExceptionHandler
		/// decides whether to rethrow it.
		/// </summary>
		private void ConfigureWin7()
		{
			try
			{
				TraceLine("Configuring crash reporting (Windows 7)");
				WERDumpType dumpType = WERDumpType.Mini;

				bool disableErrorReporting = Utility.GuiUtility.IsEmbedded() && IsInstall;
				if (Environment.SeriesV.Debugging.AllowSimulateRTCrash.On)
				{
					TraceLine("Allow Simulate RT Crash is ON");
					disableErrorReporting = true;
				}

				string dumpTargetFolder = Path.Combine(GUIElementsLib.ProjectFileLocations.SystemLogDirectory, "RTDumps");
				if (!Directory.Exists(dumpTargetFolder))
				{
					Directory.CreateDirectory(dumpTargetFolder);
					TraceLine("Created crash dump directory: {0}", dumpTargetFolder);
				}

				using (var windowsErrorReporting = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\Windows Error Reporting"))
				{
					windowsErrorReporting.SetValue("DontShowUI"	, (disableErrorReporting ? 1 : 0)	, Microsoft.Win32.RegistryValueKind.DWord);
					if (disableErrorReporting)
					{
						TraceLine("DISABLED Windows Error Reporting dialog");
					}
					else
					{
						TraceLine("ENABLED Windows Error Reporting dialog");
					}

					using (var consent = windowsErrorReporting.CreateSubKey("Consent"))
					{
						// DefaultConsent 1 makes Windows ask before sending; the trace text gives
						// the reason, which is that this keeps the dump from being cleared out of
						// the report cache.
						consent.SetValue("DefaultConsent",		1	, Microsoft.Win32.RegistryValueKind.DWord);
						TraceLine("Set DefaultConsent to Always Ask (prevents clearing dump from cache)");
					}

					windowsErrorReporting.SetValue("ForceQueue"	,1	, Microsoft.Win32.RegistryValueKind.DWord);	// Queue instead of ignore local report data
					TraceLine("Force Queue (dump all crashes)");

					for(int count = -1; count < 8; count++)
					{
						string exeName = GUIElementsLib.ProjectFileLocations.LaneRTApp;
						if (count >= 0)
						{
							exeName = GUIElementsLib.ProjectFileLocations.GetNumberedLaneRTApp(count);
						}
						string exeFileName = Path.GetFileName(exeName);
						string localDumpsKeyName = System.IO.Path.Combine("LocalDumps",exeFileName);
						using (var aDumpKey = windowsErrorReporting.CreateSubKey(localDumpsKeyName))
						{
							aDumpKey.SetValue("DumpCount"	, 0x00000010					, Microsoft.Win32.RegistryValueKind.DWord);
							// ExpandString lets Windows expand environment variables in the folder
							// path when it reads the value.
							aDumpKey.SetValue("DumpFolder"	, dumpTargetFolder			, Microsoft.Win32.RegistryValueKind.ExpandString);
							aDumpKey.SetValue("DumpType"	, (int)dumpType				, Microsoft.Win32.RegistryValueKind.DWord);
						}
						TraceLine("Windows dumps (type {0}) to dump folder crashes of: {1}", dumpType, exeName);

						// Here the full path is passed, while the LocalDumps key uses only the
						// file name. A failure marks HasError but the loop goes on to the rest.
						// Mono on Linux has no Windows Error Reporting (wer.dll): nothing is sent there.
						long hresult = System.Environment.OSVersion.Platform == PlatformID.Unix ? 0 : WerAddExcludedApplication(exeName, allUsers: false);
						if (0 == hresult)
						{
							TraceLine("Don't send crash report to Microsoft for: " + exeName);
						}
						else
						{
							HasError = true;
							TraceLine("Disable send crash report to Microsoft FAILED for {0}; HRESULT = 0x{1:x}", exeName, hresult);
						}
					}
				}
			}
			catch (Exception exc)
			{
				HasError = true;
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
		}

		#endregion

		#region ConfigureVista
		private void ConfigureVista()
		{
			// Both branches only trace the service pack number and set HasError, so Configure
			// reports failure on Vista.
			int spNumber = OperatingSystemInfo.GetServicePackNumber();
			if (1 <= spNumber)
			{
				TraceLine("Not implemented: Vista, SP: {0}", spNumber);
				HasError = true;
				return;
			}
			else
			{
				TraceLine("Not implemented: Vista, SP: {0}", spNumber);
				HasError = true;
			}
		}
		#endregion

		/// <summary>
		/// Calls exactly one OS routine, checking Windows 7 or later first, then Vista, then XP.
		/// Any other OS gets a localized warning in the log and no registry changes. The final
		/// trace reports failure if HasError was set by this call or an earlier one.
		/// </summary>
		public void Configure()
		{
			if (OperatingSystemInfo.IsWindows7OrLater())
			{
				this.ConfigureWin7();
			}
			else if (OperatingSystemInfo.IsVista())
			{
				ConfigureVista();
			}
			else if (OperatingSystemInfo.IsXP())
			{
				this.ConfigureXP();
			}
			else
			{
				MsgL warningMsg = Msg.L("@Crash reporting is not supported for the operating system: {0}", System.Environment.OSVersion.VersionString);
				Logging.Log.writeIntWrn(warningMsg);
				TraceLine(warningMsg.ToEnglishString());
			}

			if (HasError)
			{
				TraceLine("Configuration of Windows Crash Reporting FAILED");
			}
			else
			{
				TraceLine("Configuration of Windows Crash Reporting SUCCEEDED");
			}
		}

		#endregion

		#region TraceLine
		/// <summary>
		/// Sends every trace line to DebugOut under the CrashReporting category, passing the format
		/// string and its arguments through.
		/// </summary>
		private static void TraceLine(string fmt, params object[] args)
		{
			DebugOut.TraceLine("CrashReporting",fmt,args);
		}

		#endregion
	}
}
