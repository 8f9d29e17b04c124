/*
 * Controls Windows services. It changes a service's start mode through the WMI Win32_Service
 * class, and starts, stops or restarts it through ServiceController with a timeout. StartService
 * and StopService return true only when the wait times out, and other exceptions reach the caller.
 * RestartService swallows all errors and spreads one timeout over the stop and start phases.
 */
using System;
using System.Management;
using System.ServiceProcess;

using Misc.Intellispec;

namespace Misc.UtilityClasses
{
	public static class ServiceHelpers
	{
        /// <summary>
		/// Specifies to what state the Windows service should be set to.
		/// </summary>
		public static bool ServiceStartModeUpdate(string serviceName, string startMode, out string errorMsg)
		{
			//Step 0 init.
            uint returnValue = 1;
			// returnValue starts nonzero, so a missing service or an exception yields false.
			// errorMsg is filled only by an exception and is prefixed directly with the service
			// name.
			errorMsg = string.Empty;

			//Step 1 query for the service.
            string safeName = serviceName == null ? null : serviceName.Replace("\\", "\\\\").Replace("'", "\\'");
            // Backslashes and single quotes in the name are escaped so the name stays inside the
            // quoted WQL string literal.
            string sQuery = string.Format("SELECT * FROM Win32_Service WHERE Name = '{0}'", safeName);
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(sQuery);
            if (searcher == null)
				return false;

			//Step 2 using the settings from the query, change the start mode.
            try
            {
                ManagementObjectCollection moCollection = searcher.Get();
                foreach (ManagementObject service in moCollection)
                {
                    ManagementBaseObject inParam = service.GetMethodParameters("ChangeStartMode");
                    inParam["startmode"] = startMode;

                    ManagementBaseObject outParam = service.InvokeMethod("ChangeStartMode", inParam, null);
                    // With several matches, the last call's return value decides the result;
                    // ChangeStartMode reports 0 on success.
                    returnValue = Convert.ToUInt16(outParam.Properties["ReturnValue"].Value);
                }
            }
            catch (Exception e)
            {
                errorMsg = serviceName + e.Message;
            }

			if (returnValue == 0)
                DebugOut.TraceLine(serviceName + "  mode set to " + startMode);

			return returnValue == 0;
        }


		public static bool StartService(string serviceName, int timeoutMilliseconds)
		{
            bool timedOut = false;
            ServiceController service = new ServiceController(serviceName);
			try
			{
				TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                // A service that is already running returns false without calling Start.
                if (service.Status == ServiceControllerStatus.Running)
                    return timedOut;
                service.Start();
				service.WaitForStatus(ServiceControllerStatus.Running, timeout);
			}
			catch (System.ServiceProcess.TimeoutException)
			{
				timedOut = true;
			}
            return timedOut;
		}

		public static bool StopService(string serviceName, int timeoutMilliseconds)
		{
            bool timedOut = false;

			ServiceController service = new ServiceController(serviceName);
			try
			{
				TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

				service.Stop();
				service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
			}
			catch (System.ServiceProcess.TimeoutException)
			{
                timedOut = true;
			}
            return timedOut;
		}

		public static void RestartService(string serviceName, int timeoutMilliseconds)
		{
            ServiceController service = new ServiceController(serviceName);
			try
			{
                int millisec1 = System.Environment.TickCount;
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

				try {
				    service.Stop();
				    service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
				} catch {} // service might be stopped already

                int millisec2 = System.Environment.TickCount;
				// The start wait gets what is left of the timeout after the stop phase. For 10000
				// ms with a stop taking 3000 ms, it waits up to 7000 ms.
				timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds - (millisec2 - millisec1));

				service.Start();
				service.WaitForStatus(ServiceControllerStatus.Running, timeout);
			}
			catch
			{
			}
		}
	} // public static class ServiceHelpers
} // namespace Misc.UtilityClasses
