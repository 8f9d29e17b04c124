using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using Microsoft.Win32;

using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.Intellispec;

using Selmerix.Localization;

namespace Utility
{
	public static class GuiUtility
	{
		/// <summary>
		/// Reads the flag from HKLM. A String "1" or DWord 1 means true; any other kind, or a
		/// missing key or value, gives false. If the exception handler does not ask to rethrow,
		/// false is returned.
		/// </summary>
		public static bool IsIntellitrainer()
		{
		  try
		  {
		    bool bRet = false;
        using(RegistryKey machineRegKey = Registry.LocalMachine.OpenSubKey
          (@"SOFTWARE\Selmerix Technology Inc.\Intellispec"))
        {
          if(machineRegKey != null)
          {
            List<String> valueNames = new List<String>(machineRegKey.GetValueNames());
            const String sValueName = "IsIntellitrainer";
            if(valueNames.Contains(sValueName))
            {
              RegistryValueKind dataKind = machineRegKey.GetValueKind(sValueName);
              switch(dataKind)
              {
              case RegistryValueKind.String:
                Object value = machineRegKey.GetValue(sValueName);
                if (value != null)
                    bRet= (string) value == "1";
                break;
              case RegistryValueKind.DWord:
                bRet = (int) machineRegKey.GetValue(sValueName) == 1;
                break;
                
              }
            }
          }
        }
		    return(bRet);
		  }
		  catch(Exception ex)
		  {
		    if(DefaultExceptionHandler.Handle(ex))
          throw;
		  }
		  return false;
		} // Gui.IsIntellitrainer()

    public static bool IsUsingPylon()
    {
      try
      {
        bool bRet = false;
        // Only from series V5_6 on is the registry flag consulted; older series always report
        // false.
        if (Misc.Intellispec.SeriesVersion.Version >= Misc.Intellispec.SeriesVersion.V5_6)
        {
          using (RegistryKey machineRegKey = Registry.LocalMachine.OpenSubKey
            (@"SOFTWARE\Selmerix Technology Inc.\Intellispec"))
          {
            if (machineRegKey != null)
            {
              List<String> valueNames = new List<String>(machineRegKey.GetValueNames());
              const String sValueName = "IsUsingPylon";
              if (valueNames.Contains(sValueName))
              {
                RegistryValueKind dataKind = machineRegKey.GetValueKind(sValueName);
                switch (dataKind)
                {
                  case RegistryValueKind.String:
                    Object value = machineRegKey.GetValue(sValueName);
                    if (value != null)
                      bRet = (string)value == "1";
                    break;
                  case RegistryValueKind.DWord:
                    bRet = (int)machineRegKey.GetValue(sValueName) == 1;
                    break;
                }
              }
            }
          }
        }
        return (bRet);
      }
      catch (Exception ex)
      {
        if (DefaultExceptionHandler.Handle(ex))
          throw;
      }
      return false;
    }

		public static bool IsVirtualDesktop()
		{
		  bool bRet = false;
		  try
		  {
		    using(RegistryKey machineRegKey = Registry.LocalMachine.OpenSubKey
				  (@"SOFTWARE\Selmerix Technology Inc.\Intellispec"))
		    {
		      if(machineRegKey != null)
		      {
		        List<String> valueNames = new List<String>(machineRegKey.GetValueNames());
		        const String sValueName = "VirtualDesktop";
		        if(valueNames.Contains(sValueName))
		        {
		          RegistryValueKind dataKind = machineRegKey.GetValueKind(sValueName);
		          switch(dataKind)
		          {
		          case RegistryValueKind.String:
		            Object value = machineRegKey.GetValue(sValueName);
		            if (value != null)
		                bRet= (string) value == "1";
		            break;
		          case RegistryValueKind.DWord:
		            bRet = (int) machineRegKey.GetValue(sValueName) == 1;
		            break;
		            
		          }
		        }
		      }
		    }
		    // A virtual desktop is only reported on an Intellitrainer.
		    return(bRet && IsIntellitrainer());
		  }
		  catch(Exception ex)
		  {
		    if(DefaultExceptionHandler.Handle(ex))
          throw;
		  }
		  return false;
		} // Gui.IsVirtualDesktop()

    /// <summary>
    /// Automatic logon at Winlogon is taken as the embedded setup; only the string "1" counts.
    /// </summary>
    public static bool IsEmbedded()
    {
      bool isSet = false;
      RegistryKey machineRegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon");
      if (machineRegKey != null)
      {
        String value = (string)machineRegKey.GetValue("AutoAdminLogon");
        if (value != null)
          isSet = (value == "1");
      }

      return isSet;
    }

    /// <summary>
    /// ret true if windows is XP
    /// </summary>
    public static bool IsWinXP()
    {
      OperatingSystem os = System.Environment.OSVersion;
      // Major*10+Minor, e.g. 5.1 gives 51 and 6.1 gives 61.
      int nOSVer = os.Version.Major * 10 + os.Version.Minor;
      return nOSVer == 51; // WinXP
    }

    /// <summary>
    /// ret true if windows is Win7
    /// </summary>
    public static bool IsWin7()
    {
      OperatingSystem os = System.Environment.OSVersion;
      int nOSVer = os.Version.Major * 10 + os.Version.Minor;
      return nOSVer == 61; // Win7
    }

    public static bool is1080p()
    {
      return global::Screens.WindowSizes.Is1080pMonitor();
    } // Is1080p()

    /// <summary>
    /// UsingXpVisualStyle.
    /// NOTE: this should NOT be used if XP visual style can be enabled by defining
    /// in the application's app.config.
    /// Use this call ONLY if the application provides no app.config file,
    /// and hence can't use app.config.
    /// NOTE: If you use this call, you must first enable visual styles.
    /// </summary>
    public static bool IsXpVisualStyle()
    {
      // Unlike the flags above, only a string value "1" is read here.
      bool bRet = false;
      RegistryKey machineRegKey = Registry.LocalMachine.OpenSubKey
      (@"SOFTWARE\Selmerix Technology Inc.\Intellispec");
      if (machineRegKey != null)
      {
        String value = (string)machineRegKey.GetValue("IsXpVisualStyle");
        if (value != null)
          bRet = (value == "1");
      }

      return bRet;
    }

    private static string s_shutDownEventName = null;

    /// <summary>
    /// Modules interested in knowing if the process is shutting down
    /// should first call this to set the name of the shut down event.
    /// </summary>
    /// <param name="sEventName"></param>
    public static void SetShuttingDownEventName(string sEventName)
    {
      s_shutDownEventName = sEventName;
    }

    /// <summary>
    /// ret true if scanner process is shutting down
    /// </summary>
    public static bool? GetIsShuttingDown_()
    {
      // Null means no event name was set, so the shutdown state is unknown.
      bool? ret = null;
      if (s_shutDownEventName != null) // NOTE: this running in MiscLib isn't necessarily running inside the scanner
      {
        // Opens the named manual-reset event, creating it unsignaled if absent. WaitOne(0) polls
        // without blocking, and a set manual-reset event stays set, so every later poll sees it.
        using (EventWaitHandle shutdownEv = new EventWaitHandle(false, EventResetMode.ManualReset, s_shutDownEventName))
          ret = shutdownEv.WaitOne(0);
      }
      return ret;
    } // GetIsShuttingDown()

    /// <summary>
    /// ret true if form we're wired into should close
    /// </summary>
    public static bool CheckAllowFormClosing(Form caller, bool closeCalled, FormClosingEventArgs e)
    {
      ArgumentCheck.FailOnNullD(1, e);
      // With no event args nothing can be cancelled, so closing is allowed.
      if (e == null)
        return true;

      try
      {
        // A handler earlier in the chain already cancelled; keep that without logging.
        if (e.Cancel)
          return false;

        // okay -- but if process is shutting down this could be because
        // we realized another form wanted to close the app and this
        // form got an event from its owner; in this case 'closeCalled'
        // won't be true but .Owner of e will so CheckAllowFormClosing returns true;
        // a modal form whose DialogResult is set (its OK or Cancel button) closes from code too,
        // which Mono reports as UserClosing
        bool bCanClose = closeCalled ||
          caller != null && caller.Modal && caller.DialogResult != DialogResult.None ||
          e.CloseReason == CloseReason.FormOwnerClosing ||
          e.CloseReason == CloseReason.ApplicationExitCall ||
          e.CloseReason == CloseReason.WindowsShutDown;

        // also allow closing if the process is shutting down
        // or if no shut down event is known here
        if (!bCanClose)
        {
          // An unknown shutdown state is treated as permission to close.
          bool? shuttingDown = GetIsShuttingDown_();
          if (!shuttingDown.HasValue)
            bCanClose = true;
          else if (shuttingDown.Value)
            bCanClose = true;
        }

        if (!bCanClose)
        {
          string sReason = e.CloseReason.ToString();
          if (e.CloseReason == CloseReason.UserClosing)
            sReason += " (maybe Alt+F4 pressed)";
          if (caller != null)
            Logging.Log.writeIntWrn((NonLocalizableMsg)Msg.L(
              "@FormClosing request on Form {0} type {1} outside of Close() or process shut down; reason = {2}",
              caller.Name ?? "(null)", caller.GetType().Name, sReason));
          else
            Logging.Log.writeIntWrn((NonLocalizableMsg)Msg.L(
              "@FormClosing request outside of Close() or process shut down; reason = {0}",
              sReason));
          // Only user closing is cancelled; other unexpected reasons are logged but still allowed.
          if (e.CloseReason == CloseReason.UserClosing)
            e.Cancel = true;
        }
      }
      catch (Exception ex)
      {
        if (DefaultExceptionHandler.Handle(ex))
          throw;
      }
      // If the handler swallows an exception, the result reflects whatever Cancel was set to so
      // far.
      return !e.Cancel;
    } // GuiUtility.CheckAllowFormClosing()

	} // Gui class
} // Utility namespace
