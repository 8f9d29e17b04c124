/*
 * Reports and changes the state of Windows services. Status comes from the service controller list
 * and is reduced to the program's own ServiceStatus values. Start types are read from each
 * service's Start value under the registry Services key. The start mode is changed through the
 * service control manager. Failures are either passed to the default exception handler or appended
 * to a caller-supplied error list rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using Misc.Math;
using Microsoft.Win32;

namespace Misc.Win32
{
    public static class ServiceHelper
    {
        public static ServiceStatus ConvertStatus(ServiceControllerStatus status)
        {
            // Paused, Running and Stopped map one to one, the four pending states collapse into
            // InTransition, and any other value falls through to _undefined.
            switch (status)
            {
                case ServiceControllerStatus.Paused: return ServiceStatus.Paused;
                case ServiceControllerStatus.Running: return ServiceStatus.Running;
                case ServiceControllerStatus.Stopped: return ServiceStatus.Stopped;
                case ServiceControllerStatus.StartPending:
                case ServiceControllerStatus.StopPending:
                case ServiceControllerStatus.ContinuePending:
                case ServiceControllerStatus.PausePending:
                    return ServiceStatus.InTransition;
            }
            return ServiceStatus._undefined;
        }

        public static ServiceStatus GetStatus(string serviceName)
        {
            List<ServiceController> services = new List<ServiceController>(ServiceController.GetServices());
            // The InvariantCulture comparison is case-sensitive, so a name that differs from the
            // installed service only in case is reported as NotInstalled.
            ServiceController windowsService = services.Find(service_ => string.Equals(service_.ServiceName, serviceName, StringComparison.InvariantCulture));
            if (windowsService == null)
            {
                return ServiceStatus.NotInstalled;
            }
            return ConvertStatus(windowsService.Status);
        }


        public static Dictionary<string, Advapi32Dll.ServiceStartType?> GetServiceStartTypes(List<string> sServiceNames)
        {
            // Duplicate names are removed first, because Dictionary.Add below would throw on a
            // repeated key.
            HashSet<string> serviceNames = new HashSet<string>(sServiceNames);
            var startTypes = new Dictionary<string, Advapi32Dll.ServiceStartType?>(serviceNames.Count);
            using (var servicesKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services"))
            {
                foreach (var serviceName in serviceNames)
                {
                    // This stays null when the service key or its Start value is absent, or when a
                    // caught exception is not rethrown.
                    Advapi32Dll.ServiceStartType? startType = null;
                    try
                    {
                        using (var typeKey = servicesKey.OpenSubKey(@"" + serviceName))
                        {
                            if (typeKey != null)
                            {
                                object i_val = typeKey.GetValue("Start");
                                if (i_val != null)
                                {
                                    // The registry value is converted to int and then
                                    // reinterpreted as uint before the enum cast.
                                    startType = (Advapi32Dll.ServiceStartType)(uint)NumberType.convertTo<int>(i_val);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // The handler decides the outcome: true rethrows with the original stack,
                        // and false records a null start type and moves on to the next name.
                        if (Misc.Exceptions.DefaultExceptionHandler.Handle(e))
                        {
                            throw;
                        }
                    }
                    startTypes.Add(serviceName, startType);
                }
            }
            return startTypes;
        }


        /// <summary>
        /// Failures are added to the caller's list instead of thrown, so errors must be non-null
        /// whenever an API call fails.
        /// </summary>
        public static void ChangeServiceStartupMode(string sServiceName, ServiceStartMode startMode, List<String> errors)
        {
            IntPtr p_scManager = IntPtr.Zero;
            IntPtr p_service = IntPtr.Zero;
            bool b_ret;

            // First Open the Service Control Manager (SC_MANAGER_CONNECT)
            p_scManager = Advapi32Dll.OpenSCManager(null, null, 1u);
            // Verify that the OpenSCManager call was successfull
            if (p_scManager == IntPtr.Zero)
            {
                errors.Add("OpenSCManager failed. Error = " + Kernel32Dll.GetLastErrorText());
            }

            if (p_scManager != IntPtr.Zero)
            {
                // Check that the service exists (SERVICE_CHANGE_CONFIG).
                p_service =
                    Advapi32Dll.OpenService(p_scManager, sServiceName, 2u);
                if (p_service == IntPtr.Zero)
                {
                    errors.Add("OpenService failed. Error = " + Kernel32Dll.GetLastErrorText());
                }
                else
                {

                    // Casting ServiceStartMode straight to the start type relies on both using the
                    // Windows start type numbers, for example Automatic is 2 and Disabled is 4,
                    // while SERVICE_NO_CHANGE leaves service type and error control untouched.
                    b_ret = Advapi32Dll.ChangeServiceConfig(p_service,
                        (uint)Advapi32Dll.ServiceType.SERVICE_NO_CHANGE,
                        (Advapi32Dll.ServiceStartType)startMode,
                        (uint)Advapi32Dll.ServiceError.SERVICE_NO_CHANGE, null, null,
                        IntPtr.Zero, null, null, null, null);
                    if (false == b_ret)
                    {
                        errors.Add("ChangeServiceConfig failed.  Error = "
                            + Kernel32Dll.GetLastErrorText());
                    }
                }

                // The service handle is closed before the manager handle it was opened from, and
                // the manager handle is released even when opening or configuring the service
                // failed.
                if (p_service != IntPtr.Zero)
                {
                    Advapi32Dll.CloseServiceHandle(p_service);
                    p_service = IntPtr.Zero;
                }

                Advapi32Dll.CloseServiceHandle(p_scManager);
                p_scManager = IntPtr.Zero;
            }
        }
    }
}
