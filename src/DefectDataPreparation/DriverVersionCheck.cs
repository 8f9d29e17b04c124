/*
 * Prepares SQLite3 ODBC data sources for per-lane defect databases and reports each problem as a
 * message in a Recorder. ValidateSQlite3Installation runs the driver check, turns the lane
 * argument into a list of lanes, and runs the per-lane data source step for each, combining every
 * result into one flag. The ODBC variant writes the lane's data source key under
 * HKEY_LOCAL_MACHINE ODBC.INI and, when a driver was found, also registers the driver under
 * ODBCINST.INI. Registry reads and writes go through two static helpers that catch exceptions,
 * record them and return false.
 */
using System;
using System.Collections.Generic;
using static Misc.Text.Message;

using Selmerix.Localization;

namespace DefectDataPreparation
{
    public class DriverVersionCheck
    {
        public DriverVersionCheck()
        {
        }

        /// <summary>
        /// Returns true only if the driver check and every lane step succeed. For laneID 0 the
        /// lanes are 1 to 8, so there are eight lane calls; for laneID 3 there is a single call for
        /// lane 3.
        /// </summary>
        public bool ValidateSQlite3Installation(int laneID, Recorder msgs)
        {
            bool ok = true;
            bool driverFound = false;

            ok &= CheckSQLite3Drivers(msgs);
            // ok is still true before the driver check, so driverFound ends up equal to that
            // check's result.
            if (ok)
                driverFound = true;

            // set up the data sources
            var lanes = new List<int>();
            if (laneID == 0)
            {
                // some functions work with all the lanes: In that case we assume all the lanes are created so that everything has valid data in it.
                for (int i = 0; i < 8; i++) lanes.Add(i + 1);
            }
            else
                lanes.Add(laneID);


            foreach (var id in lanes)
            {
                // The &= operator evaluates its right side every time, so the remaining lanes are
                // still processed after one lane fails.
                ok &= EnsureSQlite3DataSourceDefined(id, driverFound, msgs);
            }

            return ok;
        }


        /// <summary>
        /// Returns true without adding any message; the DLL presence test is done separately by
        /// CheckSQLite3ODBCDriver.
        /// </summary>
        public bool CheckSQLite3Drivers(Recorder msgs)
        {
            bool ok = true;
            return ok;
        }
        /// <summary>
        /// Looks for sqlite3odbc.dll for the operating system's bit count. CheckDLLPresent yields
        /// error text or null, and only a null result counts as success.
        /// </summary>
        public bool CheckSQLite3ODBCDriver(Recorder msgs)
        {
            string dllName = "sqlite3odbc.dll";
            int bitCount = Misc.Win32.OperatingSystemInfo.BitCount;

            var error = Misc.Win32.System32Helper.CheckDLLPresent(dllName, bitCount);
            if (error != null) msgs.add(Msg.L("@SQLLite3 Driver error: " + error));

            return (error == null);
        }

        /// <summary>
        /// Returns true for any lane and does not touch the registry.
        /// </summary>
        private bool EnsureSQlite3DataSourceDefined(int laneID, bool driverFound, Recorder msgs)
        {
            return true;
        }

        /// <summary>
        /// For lane 2 this writes key "SQLite3 Datasource2", with Database set to
        /// BuildDefectDatabaseFilePath(2). A failed step records its messages and clears ok, but
        /// the later steps still run.
        /// </summary>
        private bool EnsureSQlite3DataSourceDefined_odbc(int laneID, bool driverFound, Recorder msgs)
        {
            // The expanded system32 path is written both as this data source's Driver and as the
            // driver's Driver and Setup values.
            string driverName = System.Environment.ExpandEnvironmentVariables(@"%SystemRoot%\system32\sqlite3odbc.dll");

            Microsoft.Win32.RegistryKey key = null;
            bool ok = true;

            // If creating the key throws, key stays null and all the data source values below are
            // skipped.
            try { key = Misc.Registry.Application.createSubKeyTree(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE", "ODBC", "ODBC.INI", ("SQLite3 Datasource" + laneID)); }
            catch (Exception ex)
            {
                msgs.add(Msg.L("@Failed to open registry key: '[HKEY_LOCAL_MACHINE]\\SOFTWARE\\ODBC\\ODBC.INI\\SQLite3 Datasource" + laneID + "'."));
                msgs.add(Msg.L("@Message: " + ex.Message));
                ok = false;
            }
            if (key != null)
            {
                // The using block disposes the key once the last value is written.
                using (key)
                {
                    ok &= TrySetRegistryValue(key, "Driver", driverName, msgs);

                    string dbName = GUIElementsLib.ProjectFileLocations.BuildDefectDatabaseFilePath(laneID);
                    ok &= TrySetRegistryValue(key, "Database", dbName, msgs);

                    ok &= TrySetRegistryValue(key, "Timeout", "1000", msgs);
                    ok &= TrySetRegistryValue(key, "StepAPI", "0", msgs);
                    ok &= TrySetRegistryValue(key, "SyncPragma", "OFF", msgs);
                    ok &= TrySetRegistryValue(key, "NoTXN", "0", msgs);
                    ok &= TrySetRegistryValue(key, "ShortNames", "0", msgs);
                    ok &= TrySetRegistryValue(key, "LongNames", "0", msgs);
                    ok &= TrySetRegistryValue(key, "NoCreat", "1", msgs);
                    ok &= TrySetRegistryValue(key, "NoWCHAR", "0", msgs);
                    ok &= TrySetRegistryValue(key, "FKSupport", "0", msgs);
                    ok &= TrySetRegistryValue(key, "LoadExt", "", msgs);
                }
            }

            // The driver-wide registration under ODBCINST.INI is written only when the driver
            // check succeeded.
            if (driverFound)
            {
                // HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBC.INI\SQLite3 Datasources
                try { key = null; key = Misc.Registry.Application.createSubKeyTree(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE", "ODBC", "ODBC.INI", "SQLite3 Datasources"); }
                catch (Exception ex)
                {
                    msgs.add(Msg.L("@Failed to open registry key: '[HKEY_LOCAL_MACHINE]\\SOFTWARE\\ODBC\\ODBC.INI\\SQLite3 Datasources'."));
                    msgs.add(Msg.L("@Message: " + ex.Message));
                    ok = false;
                }
                // key is set to null before each create, so a throw leaves it null and the block
                // is skipped rather than reusing the key that was already disposed.
                if (key != null)
                {
                    using (key)
                    {
                        // Lists this lane's data source name, mapped to the driver name "SQLite3
                        // ODBC Driver".
                        ok &= TrySetRegistryValue(key, "SQLite3 Datasource" + laneID, "SQLite3 ODBC Driver", msgs);
                    }
                }

                // HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBCINST.INI\SQLite3 ODBC Driver
                try { key = null; key = Misc.Registry.Application.createSubKeyTree(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE", "ODBC", "ODBCINST.INI", "SQLite3 ODBC Driver"); }
                catch (Exception ex)
                {
                    msgs.add(Msg.L(@"@Failed to open registry key: '[HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBCINST.INI\SQLite3 ODBC Driver'."));
                    msgs.add(Msg.L("@Message: " + ex.Message));
                    ok = false;
                }
                if (key != null)
                {
                    using (key)
                    {
                        // An int passed to RegistryKey.SetValue is stored as a DWORD value.
                        ok &= TrySetRegistryValue(key, "UsageCount", 1, msgs);
                        ok &= TrySetRegistryValue(key, "Driver", driverName, msgs);
                        ok &= TrySetRegistryValue(key, "Setup", driverName, msgs);
                    }
                }

                // HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBCINST.INI\ODBC Drivers
                try { key = null; key = Misc.Registry.Application.createSubKeyTree(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE", "ODBC", "ODBCINST.INI", "ODBC Drivers"); }
                catch (Exception ex)
                {
                    msgs.add(Msg.L("@Failed to open registry key: '[HKEY_LOCAL_MACHINE]\\SOFTWARE\\ODBC\\ODBCINST.INI\\ODBC Drivers'."));
                    msgs.add(Msg.L("@Message: " + ex.Message));
                    ok = false;
                }
                if (key != null)
                {
                    using (key)
                    {
                        ok &= TrySetRegistryValue(key, "SQLite3 ODBC Driver", "Installed", msgs);
                    }
                }

                // HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBCINST.INI\ODBC Core
                try { key = null; key = Misc.Registry.Application.createSubKeyTree(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE", "ODBC", "ODBCINST.INI", "ODBC Core"); }
                catch (Exception ex)
                {
                    msgs.add(Msg.L("@Failed to open registry key: '[HKEY_LOCAL_MACHINE]\\SOFTWARE\\ODBC\\ODBCINST.INI\\ODBC Core'."));
                    msgs.add(Msg.L("@Message: " + ex.Message));
                    ok = false;
                }
                if (key != null)
                {
                    using (key)
                    {
                        object v;

                        // Reads UsageCount with a default of 0, so a missing value is treated as 0
                        // and then set to 1. An existing non-zero count is left unchanged, and a
                        // failed read clears ok.
                        if (TryGetRegistryValue(key, "UsageCount", out v, 0, msgs))
                        {
                            if ((int)v == 0) ok &= TrySetRegistryValue(key, "UsageCount", 1, msgs); // Set to installed
                        }
                        else
                            ok = false;
                    }
                }


            }

            return ok;
        }


        /// <summary>
        /// Catches any exception thrown while setting the value. It records the key, the name, the
        /// value text ("(null)" when value is null) and the exception message, then returns false.
        /// </summary>
        static bool TrySetRegistryValue(Microsoft.Win32.RegistryKey key, string name, object value, Recorder msgs)
        {
            try
            {
                var foo = key.GetValue("name");
                key.SetValue(name, value);
                return true;
            }
            catch (Exception ex)
            {
                var valueString = (value != null) ? value.ToString() : "(null)";
                msgs.add(Msg.L("@Failed to set registry value at [" + key + "]; name = '" + name + "' value = '" + valueString));
                msgs.add(Msg.L("@Message: " + ex.Message));
                return false;
            }
        }
        /// <summary>
        /// On success, value holds the stored data or dflt when the name is absent. On failure,
        /// value stays null, the error is recorded and the method returns false.
        /// </summary>
        static bool TryGetRegistryValue(Microsoft.Win32.RegistryKey key, string name, out object value, object dflt, Recorder msgs)
        {
            value = null;
            try
            {
                value = key.GetValue(name, dflt);
                return true;
            }
            catch (Exception ex)
            {
                msgs.add(Msg.L("@Failed to get registry value at [" + key + "]; name = '" + name + "'."));
                msgs.add(Msg.L("@Message: " + ex.Message));
                return false;
            }
        }
    }
}
