/*
 * Locks down or restores the Windows session for an embedded install by writing policy values to
 * the registry, and opens Explorer at a path. DisableTaskManager writes the same 1 or 0 to each
 * value under three policy keys, creating any key that is missing.
 */
using Misc.Parsing;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using Utility;

namespace Misc.Win32
{
	public class WindowsUtilities
	{
		private static readonly bool IsInstall = true;
	
		public static void DisableTaskManager(bool disabled)
		{
			try
			{
			    // Nothing is written unless GuiUtility reports an embedded setup; with IsInstall
			    // fixed at true, that check alone decides.
			    if(!GuiUtility.IsEmbedded() || !IsInstall)
			        return;
			        
				long nVal = disabled ? 1 : 0;
				using(RegistryKey key =
						 Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
							 @"Software\Microsoft\Windows\CurrentVersion\Policies\System"))
				{
					key.SetValue("DisableLockWorkstation", nVal, RegistryValueKind.DWord);
					key.SetValue("DisableTaskMgr", nVal, RegistryValueKind.DWord);
					key.SetValue("DisableChangePassword", nVal, RegistryValueKind.DWord);
				}

				using(RegistryKey key =
						 Microsoft.Win32.Registry.LocalMachine.CreateSubKey(
							 @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System"))
				{
					key.SetValue("HideFastUserSwitching", nVal, RegistryValueKind.DWord);
				}

				using(RegistryKey key =
						 Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
							@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer"))
				{
					key.SetValue("NoLogoff", nVal, RegistryValueKind.DWord);
					key.SetValue("NoClose", nVal, RegistryValueKind.DWord);
					key.SetValue("StartMenuLogOff", nVal, RegistryValueKind.DWord);
				}
			}
			catch(Exception ex)
			{
				// Handle decides whether the exception is rethrown; when it returns false the
				// error is swallowed.
				if(Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		public static void OpenWindowsExplorerExpandToPath(string sFullPath)
		{
			ProcessStartInfo proc = new ProcessStartInfo("Explorer.exe");
			// The quotes keep a path that contains spaces as a single argument to Explorer.
			sFullPath = '\"' + sFullPath + '\"';
			proc.Arguments = "/e,"+sFullPath;
			Process.Start(proc);
		}

		public static void OpenWindowsExplorerSelect(string sFullPathFileOrDirectory)
		{
			ProcessStartInfo proc = new ProcessStartInfo("Explorer.exe");
			sFullPathFileOrDirectory = '\"' +sFullPathFileOrDirectory + '\"';
			proc.Arguments = "/select,"+sFullPathFileOrDirectory;
			Process.Start(proc);
		}
	}
}
