/*
 * Drives a lane's mass sensor controllers. It sends trigger-lock, logging, acquisition-rate and
 * part-tracker setup messages through the RemoteCommands and PartTrackerCommands singletons, and
 * reads and writes each controller's non-volatile memory one typed value at a time. Calibration
 * tables live in that memory as a type byte, a point count, pairs of doubles, a calibrated flag, a
 * timestamp and an additive checksum. GetMassSensorCalibrationData chooses between reading the
 * controller and a per-sensor INI cache whose stored checksum must equal the controller's, and
 * falls back to CalibrationSupport default tables when neither is usable. The class holds no
 * instance state; sample rate and interval live in the current part program, and DIAG keys in the
 * lane's mass INI file switch on cache forcing and an INI-backed memory simulation.
 */
using System;
using System.Text;
using System.IO;
using RemoteClassLib;

namespace Lane_GUI
{
    public class MassCommands
    {
        /// <summary>
        /// Section name and key names of the per-sensor calibration cache INI file; CAL_POINT_X and
        /// CAL_POINT_Y get a zero-based point index appended, giving keys such as CAL_POINT_X_0.
        /// </summary>
        const string CAL_CACHE = "CAL_CACHE";
        const string STD_COUNT = "STD_COUNT";
        const string CAL_TYPE = "CAL_TYPE";   
        const string CAL_POINT_X = "CAL_POINT_X_";
        const string CAL_POINT_Y = "CAL_POINT_Y_";
        const string WHEN_CALIBRATED = "WHEN_CALIBRATED";
        const string CHECKSUM = "CHECKSUM";

        /// <summary>
        /// Direction of a MassNVRamIO transfer: toRAM writes the value into the controller's
        /// non-volatile memory, fromRAM reads it back into the ref argument.
        /// </summary>
        public enum toNotFromRAMtype
        {
            toRAM,
            fromRAM
        }

        /// <summary>
        /// Sent as TicksBetweenSamples in every SendSetupToTracker request.
        /// </summary>
        public const int MINIMUM_TICKS_BETWEEN_SAMPLES = 8;

        //***
        //*** BEGIN - BrinoRel Controller Support    
        //***

        public void SetMassControllerTriggerLock(int SensorIndex, bool value)
        {
            // Sets or clears the trigger lock of one sensor's controller;
            // GetMassSensorCalibrationDataFromEEPROM_Type_2 sets it before reading the table and
            // clears it just before returning.
            RemoteClassLib.RemoteCommands.MassTriggerLock massTriggerLock =
                new RemoteClassLib.RemoteCommands.MassTriggerLock();

            massTriggerLock.lockit = value;
            massTriggerLock.SensorIndex = SensorIndex;

            RemoteClassLib.RemoteCommands.Instance().SetMassControllerTriggerLock(massTriggerLock);
        }

        public void SetupLogging(int loggingVal)
        {
            RemoteClassLib.RemoteCommands.LoggingMsg logMsg = new RemoteClassLib.RemoteCommands.LoggingMsg();
            // loggingVal is passed through unchanged as WhatToLog; what each value selects is
            // decided by the receiving side.
            logMsg.WhatToLog = loggingVal;
            RemoteClassLib.RemoteCommands.Instance().SetupLogging(logMsg);
        }

        private void processValue(double NT, int sensorIndex, ref string msg)
        {
            string message = "";

            double nt = NT;

            LaneConfigurationLib.LaneConfiguration laneConfig =
                LaneConfigurationLib.LaneConfiguration.Instance();

            // Converts one NT value through the sensor's current calibration and then back again;
            // only the forward result reaches the output line, and both calls share message for
            // their diagnostics.
            double calibrated = laneConfig.SensorConfiguration[sensorIndex].massSensorCalibration.convertNTtoCalibrated(NT, ref message);

            double NT2 = laneConfig.SensorConfiguration[sensorIndex].massSensorCalibration.convertCalibratedToNT(calibrated, ref message);

            // Columns are tab-separated: the input NT to three places, the calibrated value to
            // four, and that value times 100 to three, matching the header TestConversion writes;
            // for example 0.5 calibrated to 0.1234 prints 0.500, 0.1234 and 12.340.
            msg = String.Format("{0:0.000}\t{1:0.0000}\t\t{2:0.000}  ", nt, calibrated, calibrated * 100.0);

            MassTrace.TraceLine("{0:0.000}\t{1:0.0000}\t\t{2:0.000}  ", nt, calibrated, calibrated * 100.0);
        }

        public void TestConversion(int sensorIndex)
        {
            string message = "";

            // Writes a conversion table for one sensor to a fixed text file, replacing it on each
            // run, and traces the same rows; the using block closes the file even if a conversion
            // throws.
            using (StreamWriter sw = File.CreateText(@"C:\Selmerix\cal.txt"))
            {
                // A controller address of 0 is only flagged in the trace as demo mode; the table
                // is still produced from the configured calibration.
                if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorIndex].SensorIPAddress == 0)
                {
                    MassTrace.TraceLine("\r\nDEMO MODE !!!!!!!!");
                }

                MassTrace.TraceLine("");

                // The three header columns correspond to the three numbers processValue puts on
                // each row.
                string header = "NT\t\t(0.1 * mm)\tum";
                MassTrace.TraceLine(header);
                sw.WriteLine(header);

                // Steps NT from 0.1 by 0.05 while below 1.1; because the step is added repeatedly
                // in floating point, the later values carry small rounding error, hidden by the
                // three-place formatting.
                for (double nt = .1; nt < 1.1; nt += .05)
                {
                    processValue(nt, sensorIndex, ref message);
                    sw.WriteLine(message);
                }

                // Three fixed NT points follow the sweep, each row tagged with its own letter
                // after a tab.
                processValue(.332, sensorIndex, ref message);
                sw.WriteLine(message + "\t(S)");

                processValue(.409, sensorIndex, ref message);
                sw.WriteLine(message + "\t(M)");

                processValue(.630, sensorIndex, ref message);
                sw.WriteLine(message + "\t(B)");
            }
        }

        //***
        //***                      CALIBRATION FIRMWARE SUPPORT
        //***

        private int sumLong(long value)
        {
            // Adds the eight bytes of the value's binary form, giving a result from 0 to 2040;
            // byte order does not change the sum. Used for the timestamp term of the calibration
            // checksum.
            byte[] bytes = BitConverter.GetBytes(value);

            int sum = 0;
            for (int i = 0; i < 8; i++)
            {
                sum += bytes[i];
            }
            return sum;
        }

        private int sumDouble(double value)
        {
            // Same byte sum over a double's IEEE 754 bits: 1.0 is 0x3FF0000000000000, whose
            // nonzero bytes 0xF0 and 0x3F give 240 + 63 = 303.
            byte[] bytes = BitConverter.GetBytes(value);

            int sum = 0;
            for (int i = 0; i < 8; i++)
            {
                sum += bytes[i];
            }
            return sum;
        }

        public byte GetMassSensorCalibrationTypeFromEEPROM(int SensorIndex)
        {
            // Reads only address 0, the calibration type byte; 0xBC is the value the load paths
            // treat as a type 2 table.
            byte massCalibrationType = 0;

            int pos = 0;
            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.fromRAM, ref massCalibrationType);  //  ram address 0

            return massCalibrationType;
        }

        private string buildMassCalibrationCachePath(int SensorIndex)
        {
            // The cache is MassCalCache_<SensorIndex>.ini in the configuration directory, for
            // example MassCalCache_3.ini for sensor index 3; every cache reader and writer builds
            // the name here.
            string configFileDir = GUIElementsLib.ProjectFileLocations.BuildConfigurationPath();

            string massCalFilename = configFileDir + @"\" + @"MassCalCache_" + SensorIndex.ToString() + ".ini";
            MassTrace.TraceLine("buildMassCalibrationCachePath = {0}", massCalFilename);

            return massCalFilename;
        }

        private string buildRenamedMassCalibrationCachePath(int SensorIndex, int nextNumber)
        {
            string curPath = buildMassCalibrationCachePath(SensorIndex);
            // Inserts the number before the extension, so MassCalCache_3.ini with nextNumber 2
            // becomes MassCalCache_3.2.ini.
            return curPath.Replace(".ini", String.Format(".{0}.ini", nextNumber));
        }

        private void RenameCacheFile(int SensorIndex)
        {
            try
            {
                // Moves the current cache aside to the first free numbered name, so a fresh cache
                // can then be written from the controller's table.
                string origPath = buildMassCalibrationCachePath(SensorIndex);
    
                int curNum = 0;
                string newPath = buildRenamedMassCalibrationCachePath(SensorIndex, curNum);

                int dex = 0;
                // Tries .0 up to .20: dex is compared before it is incremented, so after twenty
                // taken names the loop stops on .20 whether or not it exists.
                while ((File.Exists(newPath)) && (dex++ < 20))
                {
                    newPath = buildRenamedMassCalibrationCachePath(SensorIndex, ++curNum);
                }

                // Only true when .0 through .20 all exist; the .20 copy is then deleted so that
                // MoveTo, which fails when the target exists, can take its name.
                if (File.Exists(newPath))
                {
                    File.Delete(newPath);
                }

                System.IO.FileInfo fileInfo = new FileInfo(origPath);
                // MoveTo throws if origPath is missing; the only caller reaches here after
                // CacheFileExists returned true.
                fileInfo.MoveTo(newPath);
            }
            catch (System.Exception Exc)
            {
                // Failures are always traced and passed to the shared handler, whose return value
                // alone decides whether the exception propagates; otherwise the caller carries on,
                // since no result is returned.
                MassTrace.TraceLine_Forced("RenameCacheFile " + Exc.Message);
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(Exc))
                    throw;  // the handling managed to allow this to be rethrown
            }

        }

        public void CacheMassCalibrationToDisk(int SensorIndex, ref LaneConfigurationLib.MassSensorCalibration msc, int checksum)
        {
            try
            {
                string massCalFilename = buildMassCalibrationCachePath(SensorIndex);

                MassTrace.TraceLine("Saving cal data to {0}", massCalFilename);

                Misc.File.iniFileIO file = new Misc.File.iniFileIO(massCalFilename);

                // Writes numberOfCalibrationPoints pairs; the msc arrays are read from index 1, so
                // point i in the file is element i + 1 of xNTtoCalibrated and yNTtoCalibrated.
                int stdCount = msc.numberOfCalibrationPoints;
                file.writeValue(CAL_CACHE, STD_COUNT, stdCount.ToString());

                for (int i = 0; i < stdCount; i++)
                {
                    double x = msc.xNTtoCalibrated[i + 1];
                    // Y is written multiplied by 100, so a table value of 0.125 is stored as 12.5;
                    // GetMassSensorCalibrationDataFromCache passes the stored number to
                    // setCalibrationData without rescaling.
                    double y = 100.0 * msc.yNTtoCalibrated[i + 1];

                    file.writeValue(CAL_CACHE, CAL_POINT_X + i.ToString(), x.ToString());
                    file.writeValue(CAL_CACHE, CAL_POINT_Y + i.ToString(), y.ToString());

                    MassTrace.TraceLine("MassSensorCalib - writing to cache - ({0:#0.000}, {1:#.00}) Sensor {2}", x, y, SensorIndex);
                }

                // The checksum written last is the one computed while reading the controller, so
                // the next GetMassSensorCalibrationData can compare it with the value at address
                // 190 without rereading the whole table.
                file.writeValue(CAL_CACHE, WHEN_CALIBRATED, msc.whenCalibrated.ToString());

                file.writeValue(CAL_CACHE, CHECKSUM, checksum.ToString());
            }
            catch (System.Exception Exc)
            {
                // Failures are traced as an empty line and routed to the shared handler, which
                // decides whether to rethrow; the keys written before the failure stay in the
                // file.
                MassTrace.TraceLine_Forced("");
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(Exc))
                    throw;  // the handling managed to allow this to be rethrown
            }
        }

        private bool CacheFileExists(int SensorIndex)
        {
            string massCalFilename = buildMassCalibrationCachePath(SensorIndex);

            return File.Exists(massCalFilename);
        }

        public bool GetMassSensorCalibrationDataFromCache(int SensorIndex, ref LaneConfigurationLib.MassSensorCalibration msc)
        {
            bool OK = false;

            Misc.Brinorel.CalibrationSupport cs = new Misc.Brinorel.CalibrationSupport();

            massCommon.MassSensorEEPROM_Data_2 values = new massCommon.MassSensorEEPROM_Data_2();
            values.massCalibrationType = 0xBC;

            // Inspection module configuration number 10 selects massNtBase as the default X table;
            // any other number uses massNtSidewall. Both are paired with CalUnits and sized by
            // massNtBase.Length.
            bool OutOfTheBox = (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].InspectionModuleConfigurationNumber
                == 10);

            string massCalFilename = buildMassCalibrationCachePath(SensorIndex);

            MassTrace.TraceLine("Reading cached cal data from {0}", massCalFilename);

            // With no cache file the default table is loaded and a warning is logged, but the
            // method still reports success.
            if (!System.IO.File.Exists(massCalFilename))
            {
                if (OutOfTheBox)
                {
                    msc.setCalibrationData(cs.massNtBase.Length, cs.massNtBase, cs.CalUnits);
                }
                else
                {
                    msc.setCalibrationData(cs.massNtBase.Length, cs.massNtSidewall, cs.CalUnits);
                }

                string sensorName = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].Name;

                Selmerix.Localization.MsgF list = Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Error_in_Mass_Cache_minus_File_R0_for_Sensor_R1_,
                    (Selmerix.Localization.Name)massCalFilename,
                    (Selmerix.Localization.Name)sensorName);

                Logging.Log.writeWarning(list);
                MassTrace.TraceLine(list.ToEnglishString());
            }
            else
            {
                Misc.File.iniFileIO file = new Misc.File.iniFileIO(massCalFilename);

                // The number of points read is the default table length, not the STD_COUNT stored
                // by CacheMassCalibrationToDisk; an absent key reads as 0 through the default
                // argument.
                int numberOfStandards = cs.massNtBase.Length;
                values.pnt = new System.Drawing.PointF[numberOfStandards];

                double[] pre = new double[numberOfStandards];
                double[] post = new double[numberOfStandards];                

                for (int i = 0; i < numberOfStandards; i++)
                {
                    pre[i] = file.readDouble(CAL_CACHE, CAL_POINT_X + i.ToString(),0);
                    post[i] = file.readDouble(CAL_CACHE, CAL_POINT_Y + i.ToString(),0);

                    MassTrace.TraceLine("MassSensorCalib - read from cache - ({0:#0.000}, {1:#.#}) SensorIndex {2}", pre[i], post[i], SensorIndex);
                }

                MassTrace.TraceLine("----- -----");

                values.calibrated = true;
                values.whenCalibrated = file.readInt(CAL_CACHE, WHEN_CALIBRATED);
                
                OK = true;

                //***
                //***               let's check the values, sort if required
                //***

                 double sortpre = 0;
                double sortpost = 0;

                // Exchange sort by X ascending that swaps Y along with X, so each pair stays
                // together; X 0.5, 0.2, 0.9 with Y 50, 20, 90 ends as 0.2, 0.5, 0.9 with 20, 50,
                // 90. setCalibrationData receives the table in this order.
                for (int i = 0; i < pre.Length; i++)
                {
                    for (int j = i + 1; j < pre.Length; j++)
                    {
                        if (pre[i] > pre[j])
                        {
                            //***
                            //***   switch them
                            //***
                            sortpre = pre[i];
                            sortpost = post[i];

                            pre[i] = pre[j];
                            post[i] = post[j];

                            pre[j] = sortpre;
                            post[j] = sortpost;
                        }
                    }
                }

                msc.setCalibrationData(pre.Length, pre, post);
            }

            // Both the default branch and the file branch end here, so the conversion is rebuilt
            // from whatever setCalibrationData last received before the data is shown.
            msc.prepareConvertNTtoCalibrated();

            msc.ShowData();
            // OK is true on every path, including the default-table path, so the result does not
            // tell a caller whether the cache was actually read.
            OK = true;

            return OK;
        }

        public bool GetMassSensorCalibrationData(int SensorIndex, int laneNumber, ref LaneConfigurationLib.MassSensorCalibration msc)
        {
            bool OK = false;

            MassTrace.TraceLine("Getting mass cal data for lane_1 {0}; sensor_0 {1}", laneNumber, SensorIndex);

            Misc.Brinorel.CalibrationSupport cs = new Misc.Brinorel.CalibrationSupport();

            massCommon.MassSensorEEPROM_Data_2 values = new massCommon.MassSensorEEPROM_Data_2();           // read the first byte

            // Reads only the type byte at address 0 to choose the path; the table itself is read
            // later if it is needed.
            MassNVRamIO(SensorIndex, 0, toNotFromRAMtype.fromRAM, ref values.massCalibrationType);

            Misc.File.iniFileIO laneIni = new Misc.File.iniFileIO(massCommon.massIniFilespec(LaneConfigurationLib.LaneConfiguration.Instance().LaneNumber_0));
            // DIAG/forceToUseCalDataCacheFile in the lane's mass INI file makes an existing cache
            // win without any checksum comparison; if the file is absent the normal path below
            // runs.
            bool forceToUseCalDataCacheFile = laneIni.readBool("DIAG", "forceToUseCalDataCacheFile", false);

            if (forceToUseCalDataCacheFile)
            {
                string massCalFilename = buildMassCalibrationCachePath(SensorIndex);
                MassTrace.TraceLine("Reading cal data from {0}", massCalFilename);
                Misc.File.iniFileIO file = new Misc.File.iniFileIO(massCalFilename);

                if (File.Exists(massCalFilename))
                {
                    MassTrace.TraceLine("Cache file Present, reading file");

                    OK = GetMassSensorCalibrationDataFromCache(SensorIndex, ref msc);
                    return OK;     // no need to consider the cached data
                }
            }

            // Any type byte other than 0xBC loads the default table for this sensor, and the
            // method returns false because OK is never set on this branch.
            if (values.massCalibrationType != 0xBC)
            {
                //***                 PROPAGATE DEFAULT VALUES TO LANE CALIBRATION
                bool OutOfTheBox = (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].InspectionModuleConfigurationNumber
                    == 10);

                if (OutOfTheBox)
                {
                    msc.setCalibrationData(cs.massNtBase.Length, cs.massNtBase, cs.CalUnits);
                }
                else
                {
                    msc.setCalibrationData(cs.massNtBase.Length, cs.massNtSidewall, cs.CalUnits);
                }

                string sensorName = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].Name;

                // 0x55 is treated as a lost controller: for an enabled sensor a modal error box
                // tells the operator to unload, power-cycle and restart, and a warning is logged;
                // a disabled sensor gets the defaults without any message.
                if (values.massCalibrationType == 0x55)
                {
                    if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].Enabled)
                    {
                        Selmerix.Localization.MsgSList list = new Selmerix.Localization.MsgSList();
                        list.AddLine(Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Timeout_Waiting_for_Mass_Controller));
                        list.AddLine(Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Lane_R0.Dflt,
                                                                 (Selmerix.Localization.Name)LaneConfigurationLib.LaneConfiguration.Instance().Name));
                        list.AddLine(Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Sensor_R0_Number_R1_.Dflt,
                                                                 (Selmerix.Localization.Name)sensorName, SensorIndex + 1));
                        list.AddLine(Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Unload_the_application_), true);
                        list.AddLine(Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Cycle_power_to_the_hardware_));
                        list.AddLine(Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Restart_the_application_));

                        PopupDialogLib.PMessageBox.Show(list, Selmerix.Localization.Msg.F_Caps(Selmerix.Localization.Str.Mass_Controller_Exception.Dflt),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1);

                        Selmerix.Localization.MsgS error = Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Lost_communication_to_the_Mass_Controller_for_Sensor_R0_on_Lane_R1_,
                            (Selmerix.Localization.Name)sensorName,
                            (Selmerix.Localization.Name)LaneConfigurationLib.LaneConfiguration.Instance().Name);

                        Logging.Log.writeWarning(error);
                    }
                }
                else
                {
                    // Other type bytes only raise a warning, and none is raised for nylon sensors,
                    // while part simulation is on, or when the GuiUtility trainer check is true.
                    CurrentMassData cmd = new CurrentMassData(SensorIndex);

                    if (!cmd.IsNylonSensor() && Environment.SeriesV.Debugging.ForcePartSimulation.Off && !Utility.GuiUtility.IsIntellitrainer())
                    {
                        Selmerix.Localization.MsgS warning = Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Obsolete_mass_sensor_calibration_type_R0_0xR0_using_default_values_for_sensor_R1_, (int)values.massCalibrationType, (Selmerix.Localization.Name)sensorName);
                        MassTrace.TraceLine(warning.ToEnglishString());
                        Logging.Log.writeWarning(warning);
                    }
                }
            }
            else
            {
                // A type 2 table with no cache is read from the controller, and a successful read
                // also writes a new cache.
                if (CacheFileExists(SensorIndex) == false)              
                {
                    MassTrace.TraceLine("No cache file, reading EEPROM; Lane_1 {0} Sensor_0 {1}", laneNumber, SensorIndex);
                    OK = GetMassSensorCalibrationDataFromEEPROM_Type_2(SensorIndex, ref msc);
                }
                else
                {
                    //***
                    //***  now check if the cachefile's checksum of the calibration data matches the EEPROM checksum
                    //***

                    int checksumOfEEPROMCalibrationData = 0;
                    // Address 190 is where SaveMassSensorCalibrationDataToEEPROM_CalibrationType_2
                    // puts the checksum for an 11-point table: 1 type byte + 4 count bytes + 11 ×
                    // 16 point bytes + 1 flag byte + 8 timestamp bytes = 190. Only the int
                    // checksums are compared, not the tables.
                    long checksumAddress = 190;
                    MassNVRamIO(SensorIndex, (int)checksumAddress, toNotFromRAMtype.fromRAM, ref checksumOfEEPROMCalibrationData);

                    string massCalFilename = buildMassCalibrationCachePath(SensorIndex);

                    MassTrace.TraceLine("Reading cached checksum from {0}; Sensor_0 {1}", massCalFilename, SensorIndex);
                    Misc.File.iniFileIO file = new Misc.File.iniFileIO(massCalFilename);

                    int cachedChecksum = file.readInt(CAL_CACHE, CHECKSUM);

                    MassTrace.TraceLine("EEPROM[{0}] checksum = {1}, cachedChecksum = {2} ", checksumAddress,
                        checksumOfEEPROMCalibrationData, cachedChecksum);

                    // Equal checksums let the cache stand in for the controller table; on a
                    // mismatch the old cache is kept under a numbered name and the controller is
                    // read, and a successful read writes the new cache.
                    if (checksumOfEEPROMCalibrationData == cachedChecksum)
                    {
                        MassTrace.TraceLine("Cache file OK, reading file for lane_1 {0}; sensor_0 {1}", laneNumber, SensorIndex);
                        OK = GetMassSensorCalibrationDataFromCache(SensorIndex, ref msc);
                    }
                    else
                    {
                        MassTrace.TraceLine("Cache file out of date, reading EEPROM for lane_1 {0}; sensor_0 {1}", laneNumber, SensorIndex);

                        RenameCacheFile(SensorIndex);

                        OK = GetMassSensorCalibrationDataFromEEPROM_Type_2(SensorIndex, ref msc);
                    }
                }
            }

            return OK;
        }

        public bool GetMassSensorCalibrationDataFromEEPROM_Type_2(int SensorIndex, ref LaneConfigurationLib.MassSensorCalibration msc)
        {
            bool OK = false;

            Misc.Brinorel.CalibrationSupport cs = new Misc.Brinorel.CalibrationSupport();

            // The trigger stays locked for all the memory reads and is released just before
            // returning.
            SetMassControllerTriggerLock(SensorIndex, true);

            int checksum = 0;

            massCommon.MassSensorEEPROM_Data_2 values = new massCommon.MassSensorEEPROM_Data_2();

            //***
            //*** start reading from the first location of NV_RAM
            //***
            int pos = 0;
            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.fromRAM, ref values.massCalibrationType);
            // The checksum adds the same terms in the same order as the save routine: type byte,
            // point count, byte sums of each X and Y, the flag byte, and the byte sum of the
            // timestamp.
            checksum += values.massCalibrationType;
            pos++;

            // A type other than 0xBC means there is no type 2 table; defaults are loaded, a
            // warning is logged, and the method returns false.
            if (values.massCalibrationType != 0xBC)
            {
                //***                 PROPAGATE DEFAULT VALUES TO LANE CALIBRATION
                bool OutOfTheBox = (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].InspectionModuleConfigurationNumber == 10);

                if (OutOfTheBox)
                {
                    msc.setCalibrationData(cs.massNtBase.Length, cs.massNtBase, cs.CalUnits);
                }
                else
                {
                    msc.setCalibrationData(cs.massNtBase.Length, cs.massNtSidewall, cs.CalUnits);
                }

                string sensorName = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].Name;
                Selmerix.Localization.MsgF message = Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Mass_Calibration_Type_eq_R0_0xR0_using_default_values_for_sensor_R1_, (int)values.massCalibrationType, (Selmerix.Localization.Name)sensorName);
                MassTrace.TraceLine(message.ToEnglishString());
                Logging.Log.writeWarning(message);
            }
            else
            {
                //***
                //***                 FIGURE OUT THE NUMBER OF POINTS IN THE CAL TABLE
                //***

                int numberOfEEPROMPoints = 0;
                // The count is a 4-byte int at address 1, so the first point starts at address 5.
                MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.fromRAM, ref numberOfEEPROMPoints);

                // A stored count that differs from the default table length is rejected and the
                // defaults are used, so an accepted table always has exactly massNtBase.Length
                // points.
                if (numberOfEEPROMPoints != cs.massNtBase.Length)
                {
                    string sensorName = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].Name;

                    bool OutOfTheBox = (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].InspectionModuleConfigurationNumber == 10);

                    if (OutOfTheBox)
                    {
                        msc.setCalibrationData(cs.massNtBase.Length, cs.massNtBase, cs.CalUnits);
                    }
                    else
                    {
                        msc.setCalibrationData(cs.massNtBase.Length, cs.massNtSidewall, cs.CalUnits);
                    }

                    Selmerix.Localization.MsgS message = Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Obsolete_calibration_standards_count_R0_using_default_for_sensor_R1_, numberOfEEPROMPoints, (Selmerix.Localization.Name)sensorName);
                    MassTrace.TraceLine(message.ToEnglishString());
                    Logging.Log.writeWarning(message);
                }
                else
                {
                    checksum += numberOfEEPROMPoints;
                    // Position is now 5; each point then takes 16 bytes, X first and then Y.
                    pos += 4;

                    values.pnt = new System.Drawing.PointF[numberOfEEPROMPoints];       // calloc the points

                    double[] preRaw  = new double[numberOfEEPROMPoints];                 // used to sort
                    double[] postRaw = new double[numberOfEEPROMPoints];                 // used to sort

                    for (int i = 0; i < numberOfEEPROMPoints; i++)
                    {
                        //***
                        //***        Read preRaw value and add to checksum
                        //***
                        double x = 0.0;
                        MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.fromRAM, ref x); ;
                        checksum += sumDouble(x);
                        pos += 8;

                        //***
                        //***        Read postRaw value and add to checksum
                        //***
                        double y = 0.0;
                        MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.fromRAM, ref y); ;
                        checksum += sumDouble(y);
                        pos += 8;

                        preRaw[i] = x;
                        postRaw[i] = y;

                        MassTrace.TraceLine(String.Format("MassSensorCal - read EEPROM - ({0:#0.000}, {1:#.#}) Sensor {2}", x, y, SensorIndex));
                    }

                    MassTrace.TraceLine("----- -----");

                    // After the points come one flag byte, where 0xAA means calibrated, and the
                    // 8-byte timestamp; with 11 points they sit at 181 and 182 to 189, which
                    // leaves the checksum at 190.
                    byte calibrated = 0;

                    MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.fromRAM, ref calibrated);
                    values.calibrated = calibrated == 0xAA;             // boolean, but stored as byte
                    checksum += calibrated;

                    pos++;

                    MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.fromRAM, ref values.whenCalibrated);
                    checksum += sumLong(values.whenCalibrated);
                    pos += 8;

                    //***
                    //***        checksum 
                    //***
                    int calculatedChecksum = 0;

                    MassTrace.TraceLine("-----   reading checksum: ------");
                    MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.fromRAM, ref calculatedChecksum);
                    MassTrace.TraceLine(String.Format("checksum from EEPROM[{0}] = {1};  calc'd = {2}", pos, calculatedChecksum, checksum));

                    // On a mismatch an error is logged and the default table is loaded; OK stays
                    // false and no cache is written.
                    if (calculatedChecksum != checksum)
                    {
                        Selmerix.Localization.MsgS error = Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Mass_sensor_R0_checksum_error_reading_EEPROM_using_default_calibration_coefficients_, (Selmerix.Localization.Name)LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].Name);
                        Logging.Log.writeError(error);

                        bool OutOfTheBox = (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].InspectionModuleConfigurationNumber == 10);

                        if (OutOfTheBox)
                        {
                            msc.setCalibrationData(cs.massNtBase.Length, cs.massNtBase, cs.CalUnits);
                        }
                        else
                        {
                            msc.setCalibrationData(cs.massNtBase.Length, cs.massNtSidewall, cs.CalUnits);
                        }

                        MassTrace.TraceLine(error.ToEnglishString());
                        values.calibrated = true;
                    }
                    else
                    {
                        // Only a matching checksum yields true, a sorted table, and a refreshed
                        // cache file carrying this checksum.
                        OK = true;

                        //***
                        //***               let's check the values, sort if required
                        //***
                        double swapX = 0;
                        double swapY = 0;

                        for (int i = 0; i < preRaw.Length; i++)
                        {
                            for (int j = i + 1; j < preRaw.Length; j++)
                            {
                                if (preRaw[i] > preRaw[j])
                                {
                                    //***
                                    //***   switch them
                                    //***
                                    swapX = preRaw[i];
                                    swapY = postRaw[i];

                                    preRaw[i] = preRaw[j];
                                    postRaw[i] = postRaw[j];

                                    preRaw[j] = swapX;
                                    postRaw[j] = swapY;
                                }
                            }
                        }

                        msc.setCalibrationData(preRaw.Length, preRaw, postRaw);

                        // The cache receives the sorted table, so later cache reads see the same
                        // point order.
                        CacheMassCalibrationToDisk(SensorIndex, ref msc, checksum);
                    }
                }
            }

            // Runs on every path, including the default tables, so the NT conversion is prepared
            // before the trigger lock is released.
            msc.prepareConvertNTtoCalibrated();

            msc.ShowData();

            SetMassControllerTriggerLock(SensorIndex, false);

            return OK;
        }

        public void SaveMassSensorCalibrationDataToEEPROM_CalibrationType_2(int SensorIndex, ref massCommon.MassSensorEEPROM_Data_2 values)
        {
            // Writes the type 2 layout from address 0: type byte, int count at 1, count pairs of
            // doubles from 5, flag byte, 8-byte timestamp, and finally the int checksum.
            int checksum = 0;           // used to crudely check the Calibration Data

            int pos = 0;
            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref values.massCalibrationType);
            checksum += values.massCalibrationType;
            pos++;

            int count = values.pnt.Length;

            MassTrace.TraceLine(String.Format("SaveMassSensorCalibrationDataToEEPROM_CalibrationType _2 pointCount = {0} ", count));

            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref count);
            checksum += values.pointCount;
            pos += 4;

            for (int i = 0; i < count; i++)
            {
                double x = values.pnt[i].X;
                MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref x);
                checksum += sumDouble(x);
                pos += 8;

                double y = values.pnt[i].Y;
                MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref y);
                checksum += sumDouble(y);
                pos += 8;

                MassTrace.TraceLine(String.Format("SaveMassSensorCalibrationDataToEEPROM_CalibrationType _2 saving ({0}, {1})", x, y));
            }

            // The flag is always written as 0xAA, and values.calibrated is set from it, so the
            // caller's struct always ends with calibrated true.
            byte calibrated = 0xAA;         // boolean, but stored as byte
            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref calibrated);
            values.calibrated = (calibrated == 0xAA);
            checksum += calibrated;

            pos++;

            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref values.whenCalibrated);
            checksum += sumLong(values.whenCalibrated);
            pos += 8;

            // The final pos is 14 + 16 × count; with 11 points the checksum lands at 190, the
            // address GetMassSensorCalibrationData reads.
            MassTrace.TraceLine(String.Format("writing checksum {0} to location {1}", checksum, pos));

            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref checksum);
        }

        /*******************************************************  Calibration Type 1 - Unused old Mass Hardware *************************************************/
        public void SaveMassSensorCalibrationDataToEEPROM(int SensorIndex, ref massCommon.MassSensorEEPROM_Data values)
        {
            // Older layout: type byte, six doubles, flag byte, 8-byte timestamp, then the int
            // checksum at 1 + 48 + 1 + 8 = 58, using the same byte-sum scheme as type 2.
            int checksum = 0;           // used to crudely check the Calibration Data

            int pos = 0;
            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref values.massCalibrationType);
            checksum += values.massCalibrationType;
            pos++;

            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref values.a);
            checksum += sumDouble(values.a);
            pos += 8;

            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref values.b);
            checksum += sumDouble(values.b);
            pos += 8;

            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref values.c);
            checksum += sumDouble(values.c);
            pos += 8;

            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref values.aThick2LnT);
            checksum += sumDouble(values.aThick2LnT);
            pos += 8;

            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref values.bThick2LnT);
            checksum += sumDouble(values.bThick2LnT);
            pos += 8;

            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref values.cThick2LnT);
            checksum += sumDouble(values.cThick2LnT);
            pos += 8;

            byte calibrated = 0xAA;         // boolean, but stored as byte

            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref calibrated);
            values.calibrated = (calibrated == 0xaa);

            checksum += calibrated;
            pos++;

            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref values.whenCalibrated);
            checksum += sumLong(values.whenCalibrated);
            pos += 8;

            MassNVRamIO(SensorIndex, pos, toNotFromRAMtype.toRAM, ref checksum);
        }

        private byte CalculateSum(int _SensorIndex, byte start, byte end)
        {
            byte retVal = 0;
            byte sumTotal = 0;

            // Runs from start to end inclusive with one controller read per byte; the byte total
            // wraps modulo 256 in C#'s default unchecked context, so 200 + 100 gives 44.
            for (int i = start; i < end + 1; i++)
            {
                MassNVRamIO(_SensorIndex, i, toNotFromRAMtype.fromRAM, ref retVal);
                MassTrace.TraceLine("{0} ", retVal);
                sumTotal += retVal;
            }

            MassTrace.TraceLine("\r\n sum ={0} \r\n", sumTotal);
            return sumTotal;
        }

        public void WriteChecksum(int _SensorIndex)
        {
            MassTrace.TraceLine("WriteChecksum start");

            // Sums addresses 0 to 253 and stores the one-byte result at 254; CheckEepromSum
            // recomputes the same range and compares it with that byte.
            byte sumTotal = CalculateSum(_SensorIndex, 0, 253);
            MassNVRamIO(_SensorIndex, 254, toNotFromRAMtype.toRAM, ref sumTotal);

            MassTrace.TraceLine("WriteChecksum end");
        }

        public bool CheckEepromSum(int _SensorIndex)
        {
            byte sumTotal = CalculateSum(_SensorIndex, 0, 253);
            byte checksum = 0;

            MassNVRamIO(_SensorIndex, 254, toNotFromRAMtype.fromRAM, ref checksum);

            return (sumTotal == checksum);
        }

        public void TestRamRoutines(int _SensorIndex)
        {
            // Diagnostic that overwrites controller memory: an int at 0 and a double at 4, then
            // every address from 0 to 254 with its own number, so any calibration bytes there are
            // replaced. It can also change the part program's sample rate and address 255.
            int addr1 = 0;              // write int at location 0
            int addr2 = addr1 + 4;      // write double at location 4

            int i = 0x12345678;

            double x = 123.4567;

            string msg = String.Format("data =        {0}", i);
            MassTrace.TraceLine(msg);

            byte[] bytes = BitConverter.GetBytes(i);

            MassNVRamIO(_SensorIndex, addr1, toNotFromRAMtype.toRAM, ref i);

            MassNVRamIO(_SensorIndex, addr2, toNotFromRAMtype.toRAM, ref x);

            msg = String.Format("sizeof(double) = {0}", sizeof(double));
            MassTrace.TraceLine(msg);

            int i2 = 0;
            double x2 = 0;

            MassNVRamIO(_SensorIndex, addr1, toNotFromRAMtype.fromRAM, ref i2);

            MassNVRamIO(_SensorIndex, addr2, toNotFromRAMtype.fromRAM, ref x2);

            if (i2 != i)
            {
                msg = String.Format("returned int failed. {0} s.b. {1}", i2, i);
                MassTrace.TraceLine(msg);
            }
            else
            {
                msg = String.Format("returned int OK");
                MassTrace.TraceLine(msg);
            }

            // An exact comparison is fitting here because the double makes a full byte-for-byte
            // round trip.
            if (x2 != x)
            {
                msg = String.Format("returned double failed. {0} s.b. {1}", x2, x);
                MassTrace.TraceLine(msg);
            }
            else
            {
                msg = String.Format("returned double OK");
                MassTrace.TraceLine(msg);
            }

            msg = String.Format(" --------------------- EEPROM VALUES --------------------- ");
            MassTrace.TraceLine(msg);

            msg = String.Format(@"2500 ");
            MassTrace.TraceLine(msg);

            SetSamplingRate(_SensorIndex, Misc.Intellispec.sensorSampleRate.sensorSampleRate_2500Hz);

            // GetSamplingRate reads the part program, not address 255, so this confirms the saved
            // setting rather than the controller byte.
            Misc.Intellispec.sensorSampleRate sr = GetSamplingRate(InspectionManagerLib.SensorID.FromIndex(_SensorIndex));

            msg = String.Format("returned = {0}", sr);
            MassTrace.TraceLine(msg);

            msg = String.Format(@"5000 ");
            MassTrace.TraceLine(msg);

            SetSamplingRate(_SensorIndex, Misc.Intellispec.sensorSampleRate.sensorSampleRate_5000Hz);

            sr = GetSamplingRate(InspectionManagerLib.SensorID.FromIndex(_SensorIndex));

            msg = String.Format("returned = {0}", sr);
            MassTrace.TraceLine(msg);

            //***
            //*********                    Full EEPROM Test
            //***

            msg = String.Format(" --------------------- FULL EEPROM TEST --------------------- ");
            MassTrace.TraceLine(msg);
            msg = String.Format("                      Writing addresses to data               ");
            MassTrace.TraceLine(msg);

            // Address 255 is outside the write-and-check range, so the sample-rate byte written
            // above survives the test.
            for (int loc = 0; loc < 255; loc++)
            {
                byte val = (byte)loc;
                MassNVRamIO(_SensorIndex, loc, toNotFromRAMtype.toRAM, ref val);
            }

            msg = String.Format("                      Checking addresses in data               ");
            MassTrace.TraceLine(msg);

            bool allGood = true;
            for (int loc = 0; loc < 255; loc++)
            {
                byte val = 0;
                MassNVRamIO(_SensorIndex, loc, toNotFromRAMtype.fromRAM, ref val);

                if (val != (byte)loc)
                {
                    msg = String.Format("   Failed location {0} = {1}", loc, val);
                    MassTrace.TraceLine(msg);
                    allGood = false;
                }
            }
            if (allGood)
            {
                msg = String.Format("   All locations passed :)");
                MassTrace.TraceLine(msg);
            }

            msg = String.Format(" --------------------- END FULL EEPROM TEST ----------------- ");
            MassTrace.TraceLine(msg);
        }

        /**
         * get/put data in the mass sensor controllers NV ram
         */

        public void MassNVRamIO(int whichSensor, int memoryLocation, toNotFromRAMtype toNotFromRAM, ref byte val)
        {
            // The byte overload copies the array back in both directions, so after a write val
            // holds whatever MassNVRamIORT left in data.
            byte[] data = new byte[1];
            data[0] = val;
            MassNVRamIORT(whichSensor, memoryLocation, sizeof(byte), toNotFromRAM, ref data);
            val = data[0];      // return assignment
        }


        public void MassNVRamIO(int whichSensor, int memoryLocation, toNotFromRAMtype toNotFromRAM, ref int val)
        {
            // Multi-byte values travel as their BitConverter bytes in the machine's byte order; a
            // write leaves val unchanged, while a read rebuilds it from the returned bytes.
            byte[] data = BitConverter.GetBytes(val);
            MassNVRamIORT(whichSensor, memoryLocation, sizeof(int), toNotFromRAM, ref data);

            if (toNotFromRAM == toNotFromRAMtype.fromRAM)
                val = BitConverter.ToInt32(data, 0);
        }

        public void MassNVRamIO(int whichSensor, int memoryLocation, toNotFromRAMtype toNotFromRAM, ref long val)
        {
            byte[] data = BitConverter.GetBytes(val);
            MassNVRamIORT(whichSensor, memoryLocation, sizeof(long), toNotFromRAM, ref data);

            if (toNotFromRAM == toNotFromRAMtype.fromRAM)
                val = BitConverter.ToInt64(data, 0);
        }

        public void MassNVRamIO(int whichSensor, int memoryLocation, toNotFromRAMtype toNotFromRAM, ref bool val)
        {
            // A bool occupies one byte in controller memory.
            byte[] data = BitConverter.GetBytes(val);
            MassNVRamIORT(whichSensor, memoryLocation, sizeof(bool), toNotFromRAM, ref data);

            if (toNotFromRAM == toNotFromRAMtype.fromRAM)
                val = BitConverter.ToBoolean(data, 0);
        }

        public void MassNVRamIO(int whichSensor, int memoryLocation, toNotFromRAMtype toNotFromRAM, ref double val)
        {
            byte[] data = BitConverter.GetBytes(val);
            MassNVRamIORT(whichSensor, memoryLocation, sizeof(double), toNotFromRAM, ref data);

            if (toNotFromRAM == toNotFromRAMtype.fromRAM)
                val = BitConverter.ToDouble(data, 0);
        }

        private void MassNVRamIORT(int whichSensor, int memoryLocation, int byteCount, toNotFromRAMtype toNotFromRAM, ref byte[] data)
        {
            // The controller request is always sent; when simulation is enabled the block below
            // then mirrors written bytes to an INI file or replaces the bytes just read.
            RemoteCommands.Instance().MassNVRam(whichSensor, memoryLocation, byteCount,
                (toNotFromRAM == toNotFromRAMtype.toRAM) ? true : false, ref data);

            // The lane's mass INI file is reopened and DIAG/EnableEepromSimulation reread on every
            // transfer, so changing it takes effect on the next call.
            Misc.File.iniFileIO file = new Misc.File.iniFileIO(massCommon.massIniFilespec(LaneConfigurationLib.LaneConfiguration.Instance().LaneNumber_0));

            bool enableEepromSim = file.readBool("DIAG", "EnableEepromSimulation", false);

            if (enableEepromSim)
            {
                string msg = String.Format(" ================  USING INI FILE FOR EEPROM SENSOR {0} ", whichSensor);
                //***
                //***   Simulate EEPROM so we can test the calibration restoration when the mass and/or cal changes
                //***
                byte val = 0;

                string txtVal = "";
                int loc = memoryLocation;

                string eepromSimFile = BuildEepromSimIniFilespec(whichSensor);
                Misc.File.iniFileIO eepromFile = new Misc.File.iniFileIO(eepromSimFile);

                msg += (toNotFromRAM == toNotFromRAMtype.toRAM) ? " writing " : " reading ";

                // Each byte maps to the key location<address> in section eepromSection of a
                // per-sensor INI file; reads default to "0", and an unparsable value becomes 0
                // because byte.TryParse sets its output to 0 on failure.
                for (int i = 0; i < byteCount; i++)
                {
                    string entry = "location" + loc.ToString();
                    loc++;

                    if (toNotFromRAM == toNotFromRAMtype.toRAM)
                    {
                        eepromFile.writeValue("eepromSection", entry, data[i].ToString());
                    }
                    else
                    {
                        txtVal = eepromFile.readString("eepromSection", entry, "0");
                        byte.TryParse(txtVal, out val);
                        data[i] = val;
                    }

                    msg += String.Format("{0}d = {1:X}h; ", loc, data[i]);
                } // for (int i = 0; i < byteCount; i++ )

                MassTrace.TraceLine(msg);
            } // if (enableEepromSim)
        } // 	MassNVRamIORT()

        private string BuildEepromSimIniFilespec(int whichSensor)
        {
            string retStr = "";

            string path = massCommon.massEepromIniFilespec;
            // Adds the sensor index before .ini, so a base name X.ini becomes X_2.ini for sensor
            // 2.
            retStr = path.Replace(".ini", String.Format("_{0}.ini", whichSensor));

            return retStr;
        }

         public void SetSamplingRate(int whichSensor, Misc.Intellispec.sensorSampleRate sampleRate)
        {
            InspectionManagerLib.InspectionPartProgram pp = InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgram;

            // Without a current part program nothing is stored and the controller byte at 255 is
            // left as it was.
            if (pp == null)
                return;

            InspectionManagerLib.SensorPartProgram sensorPart = pp.GetSensorPart(InspectionManagerLib.SensorID.FromIndex(whichSensor));
            sensorPart._MassSensorSampleRate = sampleRate;
            InspectionManagerLib.InspectionManager.Instance().SaveCurrentPart();

            // Address 255 holds the rate flag: 0 for 2500 Hz and 1 for any other rate.
            byte val = (byte)((sampleRate == Misc.Intellispec.sensorSampleRate.sensorSampleRate_2500Hz) ? 0 : 1);
            MassNVRamIO(whichSensor, 255, toNotFromRAMtype.toRAM, ref val);
        }

        public Misc.Intellispec.sensorSampleRate GetSamplingRate(InspectionManagerLib.SensorID sensorID)
        {
            InspectionManagerLib.InspectionPartProgram pp = InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgram;

            // With no part program the rate is reported as 2500 Hz.
            if (pp == null)
                return Misc.Intellispec.sensorSampleRate.sensorSampleRate_2500Hz;

            InspectionManagerLib.SensorPartProgram sensorPart = pp.GetSensorPart(sensorID);
            return sensorPart._MassSensorSampleRate;
        }

        /**
         * manage the sample interval    MASS
         */
        public void SetSamplingInterval(int whichSensor, int sampleInterval)
        {
            InspectionManagerLib.InspectionPartProgram pp = InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgram;

            if (pp == null)
                return;

            InspectionManagerLib.SensorPartProgram sensorPart = pp.GetSensorPart(InspectionManagerLib.SensorID.FromIndex(whichSensor));
            sensorPart._MassSensorSampleInterval = sampleInterval;
            // Only the part program changes here; the controller gets the interval when
            // LoadMassAcqTiming next runs.
            InspectionManagerLib.InspectionManager.Instance().SaveCurrentPart();   
        }

        public int GetSamplingInterval(int whichSensor)
        {
            InspectionManagerLib.InspectionPartProgram pp = InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgram;

            // Returns 0 when there is no part program.
            if (pp == null)
                return 0;

            InspectionManagerLib.SensorPartProgram sensorPart = pp.GetSensorPart(InspectionManagerLib.SensorID.FromIndex(whichSensor));
            return sensorPart._MassSensorSampleInterval;
        }

        /**
         * format and send the sample interval
         */
        public void LoadMassAcqTiming()
        {
            // A separate instance serves the interval lookups; the class has no fields, so it
            // reads the same part program this instance would.
            MassCommands mc = new MassCommands();

            for (int whichSensor = 0; whichSensor < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; whichSensor++)
            {
                if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[whichSensor].SensorType ==
                    Misc.Intellispec.SensorTypes.MassSensor)
                {
                    int msTimingTicks = mc.GetSamplingInterval(whichSensor);

                    // Only the upper limit is applied: 250 becomes 100, while 0 or any other value
                    // below 8 passes through unchanged.
                    if (msTimingTicks > 100)
                        msTimingTicks = 100;                             // mass timing should be from 8 to 100

                    RemoteClassLib.RemoteCommands.MassAcqSampleRateData var;
                    var = new RemoteClassLib.RemoteCommands.MassAcqSampleRateData();

                    var.AcqClockConst = msTimingTicks;
                    var.SensorIndex = whichSensor;

                    RemoteClassLib.RemoteCommands.Instance().SetMassAcquisitionRate(var);

                    InspectionManagerLib.SensorID sensorID = InspectionManagerLib.SensorID.FromIndex(whichSensor);
                    Misc.Intellispec.sensorSampleRate sampleRate = GetSamplingRate(sensorID);
                    byte val = (byte)((sampleRate == Misc.Intellispec.sensorSampleRate.sensorSampleRate_2500Hz) ? 0 : 1);
                    // Rewrites the controller's rate flag at address 255 from the part program, in
                    // the same way SetSamplingRate does.
                    MassNVRamIO(whichSensor, 255, toNotFromRAMtype.toRAM, ref val);
                }
            }
        }

        public void SetSensorTypes()
        {
            SetSensorTypesEX(false);
        }

        public void SetSensorTypesEX(bool skipMass)
        {
            // Lanes using the sensor reject strobe mux logic hand the choice to
            // PartTrackerCommandsHelpers, where skipMass maps to FirstPPOnly, and the bit packing
            // below is skipped.
            if (LaneConfigurationLib.LaneConfiguration.Instance().IsSensorRejectStrobeMuxLogic())
            {
                PartTrackerCommandsHelpers.SensorSkipType skipType = skipMass ? PartTrackerCommandsHelpers.SensorSkipType.FirstPPOnly :
                    PartTrackerCommandsHelpers.SensorSkipType.NoSkip;

                PartTrackerCommandsHelpers.SetSensorsInformation(skipType);
                return;
            }

            int delays = 0;
            int offset = 0;

            // Packs two bits per sensor in configuration order: mass sensors get 2, or 0 when
            // skipMass is set, and every other type gets 1. For a mass, other, mass lane without
            // skipping this gives 2 | 1<<2 | 2<<4 = 38; an int holds sixteen such fields.
            for (int i = 0; i < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; i++)
            {
                if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].SensorType ==
                    Misc.Intellispec.SensorTypes.MassSensor)
                {
                    delays |= (skipMass ? 0 : 2) << offset;
                }
                else
                {
                    delays |= 1 << offset;
                }

                offset += 2;
            }

            RemoteClassLib.PartTrackerCommands.Instance().SetSensorsTypes(delays);
        }

        public void SendSetupToTracker(int firstPPdelay, int backlightDelay, int sensorIndex)
        {
            RemoteClassLib.PartTrackerCommands.MassPartPresentSetup setup;

            setup = new RemoteClassLib.PartTrackerCommands.MassPartPresentSetup();

            // Only the first part-present delay, backlight offset and sensor index come from the
            // caller; the sample count 0x200, guard band 0x17 and control flag 0 are fixed.
            setup.GearClockStart = firstPPdelay;
            setup.TicksBetweenSamples = MINIMUM_TICKS_BETWEEN_SAMPLES;
            setup.WhichSensor = sensorIndex;
            setup.NumberOfSamples = 0x200;
            setup.GuardBand = 0x17;
            setup.ControlFlag = 0;
            setup.BacklightOffset = backlightDelay;

            RemoteClassLib.PartTrackerCommands.Instance().InitiateBrinorelPartPresentCalibration(setup);
        }

        public void SendThesePPvalues(int[] Values)
        {
            RemoteClassLib.PartTrackerCommands.EncoderDelays delay;

            // Needs at least eight values or an IndexOutOfRangeException is thrown, and any
            // further values are ignored; all eight fields are assigned before the struct is sent.
            delay.Delay1 = Values[0];
            delay.Delay2 = Values[1];
            delay.Delay3 = Values[2];
            delay.Delay4 = Values[3];
            delay.Delay5 = Values[4];
            delay.Delay6 = Values[5];
            delay.Delay7 = Values[6];
            delay.Delay8 = Values[7];

            RemoteClassLib.PartTrackerCommands.Instance().SetPartPresentDelays(delay);
        }

        public void SendUpdatedPPvalues()
        {
            InspectionManagerLib.InspectionManager.Instance().UpdatePartTracker();
        }
    }
}
