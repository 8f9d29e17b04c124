/*
 * Turns recorded mass-sensor history files for the current part into readable .output reports.
 * ProcessHistoryFilesFromOrlando finds the matching files in the configuration folder and passes
 * each one, with one shared MassScalingPersistence object, to ProcessHistoryFile.
 * ProcessHistoryFile reads the file line by line and echoes each recognised tag. It uses
 * systemSensorIndexFromHarkIndex to turn the recorded sensor number into a lane sensor, whose
 * calibration and scaling file convert NT values into grams. The file also holds a simulated
 * calibration data source that returns scaled samples from fixed tables by chart position, and a
 * small wrapper that fetches a mass profile for one sensor index.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Misc.File;
using Misc.Intellispec;
using Misc.Exceptions;
using LaneConfigurationLib;
using RemoteClassLib;
using GUIElementsLib;

namespace Lane_GUI
{
    /// <summary>
    /// Keeps no fields. Each call reads the lane configuration, the ini files and the history files
    /// afresh.
    /// </summary>
    public class ProcessHistoryFiles
    {
        /// <summary>
        /// Converts every history file for the current part found in the configuration folder into
        /// a matching .output report. An error in one file is handled inside ProcessHistoryFile and
        /// does not stop the others.
        /// </summary>
        public void ProcessHistoryFilesFromOrlando()
        {
            string sConfigurationPath = ProjectFileLocations.BuildConfigurationPath();

            // DirectoryInfo does not touch the disk until GetFiles below. A missing folder only
            // fails there, inside the try, and is then traced.
            DirectoryInfo di = new DirectoryInfo(sConfigurationPath);

            // The object is built and readScalingCoefficients is called outside the try, so an
            // exception here is not caught by this method.
            MassScalingPersistence msp = new MassScalingPersistence();
            msp.readScalingCoefficients();

            try
            {

                // When the DIAG section or key is missing, the default of false is used, so the
                // warning below is shown.
                iniFileIO aFile = new iniFileIO(massCommon.massIniFilespec(0));
                bool UseCacheFile = aFile.readBool("DIAG", "forceToUseCalDataCacheFile", false); // Default to false

                // The dialog's OK or Cancel result is ignored, and processing carries on either
                // way.
                if (UseCacheFile == false)
                {
                    // Recording sessions cannot work with out the pressure sensor cache file.
                    MessageBox.Show(" Remember to use forceToUseCalDataCacheFile", "Warning",
                           MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                }

                // The pattern needs the part name in parentheses at the start and .history at the
                // end. A part name of X matches "(X)*.history". The files come back in no
                // guaranteed order.
                System.IO.FileInfo[] fi = di.GetFiles("(" + msp.GetSafePartfileName() + ")" + "*.history");

                foreach (System.IO.FileInfo file in fi)
                {
                    // If DefaultExceptionHandler.Handle asks ProcessHistoryFile to rethrow, the
                    // exception reaches the catch below and the files not yet processed are
                    // skipped.
                    ProcessHistoryFile(file, msp);
                }
            }
            catch (Exception e)
            {
                // Any exception is only traced, and the method returns normally.
                MassTrace.TraceLine_Forced(" exception = {0}", e.Message);
            }
        }

        /// <summary>
        /// Turns a 0-based index counted among HARK sensors only into an index over all sensors. If
        /// the lane has sensor types [other, HARK, HARK], harkIndex 1 maps to 2. Returns 0 when
        /// there is no match, which then reads sensor 0's data.
        /// </summary>
        int systemSensorIndexFromHarkIndex(int harkIndex)
        {
            try
            {
                // Sensors are walked in configuration order. harkIndex is used as a countdown of
                // the mass sensors still to pass.
                for (int SensorIndex = 0; SensorIndex < LaneConfiguration.Instance().NumberOfSensors; SensorIndex++)
                {
                    // The harkIndex is only counted down for HARK sensors
                    if (LaneConfiguration.Instance().SensorConfiguration[SensorIndex].SensorType == SensorTypes.MassSensor)
                    {
                        // Reaching zero means this sensor is the one at the requested position
                        // among the mass sensors. A negative harkIndex never reaches zero, so it
                        // also ends at the fallback of 0.
                        if (harkIndex == 0)
                        {
                            MassTrace.TraceLine("system index {0} for harkIndex {1}", SensorIndex, harkIndex);
                            return SensorIndex;
                        }
                        harkIndex--;
                    }
                }
            }
            catch(Exception e)
            {
                // If the handler does not ask for a rethrow, execution falls through to the
                // fallback return of 0.
                if (DefaultExceptionHandler.Handle(e)) throw;
            }

            // This should not happen. It really means something bad went wrong.
            return 0;
        }

        /// <summary>
        /// The output holds the recognised tags, each followed by calculated values, and then a
        /// notes block and CSV table. One CSV row is added per weight tag, using the most recent
        /// sensor, cavity and value seen before it.
        /// </summary>
        private void ProcessHistoryFile(System.IO.FileInfo file, MassScalingPersistence msp)
        {
            try
            {
                // Replace changes every ".history" in the full path, directory names included, not
                // only the extension.
                string outputFile = file.FullName;
                outputFile = outputFile.Replace(".history", ".output");
                MassTrace.TraceLine(" Processing history file {0} to {1}", file.FullName, outputFile);
                if (File.Exists(outputFile))
                {
                    File.Delete(outputFile);
                }
                // The output is created before the history file is opened. If opening the history
                // file fails, an empty .output file is left behind.
                using (System.IO.StreamWriter outputWriter = File.CreateText(outputFile))
                {
                    using (System.IO.StreamReader fileRead = new StreamReader(file.FullName))
                    {

                        // These values carry over from line to line until the next tag of the same
                        // kind replaces them. A weight tag seen before any NT tag writes zeros for
                        // NT, calUnits and grams. An NT tag seen before any sensor tag uses slope
                        // 0 and intercept 0, which gives 0 grams.
                        double slope = 0.0;
                        double intercept = 0.0;
                        int sensNo = 0; // hark index
                        int cavityNumber = 0;
                        double currentValue = 0;
                        double calibratedValue = 0;
                        double massValue = 0;
                        double scaleWeight = 0;

                        // The notes and CSV rows are kept in memory and written only after every
                        // tag line, so they form the end of the report.
                        List<string> strList = new List<string>();
                        strList.Add(string.Format(" "));
                        strList.Add(string.Format("Notes"));
                        strList.Add(string.Format("sensor - 0 = first mass sensor (base 0)"));
                        strList.Add(string.Format("NT - value measured by the Intellispec system"));
                        strList.Add(string.Format("calUnits - NT value processed by the sensor calibration coefficients (which are saved in the cache files)"));
                        strList.Add(string.Format("calculated Grams - calUnits processed by the scaling coefficients listed in the scaling files"));
                        strList.Add(string.Format("operator entry - value from the scale entered by the operator during the recorder session."));

                        string csv = string.Format("sensor, cavity, NT, calUnits, calculated Grams, operator entry");
                        strList.Add(csv);

                        // Lines are read until the end of the stream. A history file with no
                        // recognised tags still produces the notes block and the CSV header.
                        while (fileRead.EndOfStream == false)
                        {
                            string nextLine = fileRead.ReadLine();    // Read the next line from the current file
                            // Only truly empty lines are skipped. A line holding only spaces goes
                            // on to the tag checks and matches none of them.
                            if (nextLine != "")
                            {
                                // The tag checks are separate ifs, not else-ifs, and each one
                                // rewrites nextLine. After a sensor tag is handled, nextLine holds
                                // just the number, so none of the later checks match it.
                                if (nextLine.Contains("<sensor_number>"))
                                {
                                    // For example, "<sensor_number>1</sensor_number>" is written
                                    // as "<sensor_number>  1", and then "1" is left for parsing.
                                    nextLine = nextLine.Replace("</sensor_number>", "");
                                    nextLine = nextLine.Replace("<sensor_number>", "<sensor_number>  ");
                                    nextLine = nextLine.Trim();
                                    outputWriter.WriteLine(nextLine);
                                    nextLine = nextLine.Replace("<sensor_number>  ", "");
                                    // If parsing fails, TryParse sets sensNo to 0, so the first
                                    // HARK sensor is used.
                                    Int32.TryParse(nextLine, out sensNo);

                                    // The mapped index picks the scaling file. With sensor types
                                    // [other, HARK, HARK] and a part named X, sensNo 1 maps to 2
                                    // and reads "(X)MassScaling_2.ini".
                                    int systemIndex = systemSensorIndexFromHarkIndex(sensNo);

                                    // The scaling file is read from the configuration folder of
                                    // the lane being processed.
                                    string fileSpec = System.IO.Path.Combine(ProjectFileLocations.BuildConfigurationPath(), "(" + msp.GetSafePartfileName() + ")" + string.Format("MassScaling_{0}.ini", systemIndex));

                                    // A new reader is opened for every sensor tag, so the slope
                                    // and intercept always follow the most recent sensor tag.
                                    iniFileIO aFile2 = new iniFileIO(fileSpec);

                                    // A missing file or key falls back to slope 1 and intercept 0,
                                    // which passes calibrated units through unchanged.
                                    slope = aFile2.readDouble("COEFFICIENTS", "SLOPE", 1.0);
                                    intercept = aFile2.readDouble("COEFFICIENTS", "INTERCEPTY", 0.0);
                                    MassTrace.TraceLine("  reading slope = {0},  intercapt = {1}", slope, intercept);
                                }
                                // The bottles-per-cavity value is only echoed. It is never parsed
                                // or used in any calculation.
                                if (nextLine.Contains("<bottles_per_cavity>"))
                                {
                                    nextLine = nextLine.Replace("</bottles_per_cavity>", "");
                                    nextLine = nextLine.Replace("<bottles_per_cavity>", "<bottles_per_cavity> ");
                                    nextLine = nextLine.Trim();
                                    outputWriter.WriteLine(nextLine);
                                }
                                if (nextLine.Contains("<cavity_number>"))
                                {
                                    nextLine = nextLine.Replace("</cavity_number>", "");
                                    nextLine = nextLine.Replace("<cavity_number>", "<cavity_number> ");
                                    nextLine = nextLine.Trim();
                                    outputWriter.WriteLine(nextLine);
                                    nextLine = nextLine.Replace("<cavity_number> ", "");
                                    // An unparseable cavity number leaves cavityNumber at 0 for
                                    // the following rows.
                                    Int32.TryParse(nextLine, out cavityNumber);
                                }
                                if (nextLine.Contains("<NT_value>"))
                                {
                                    nextLine = nextLine.Replace("<NT_value>", "<NT_value> ");
                                    nextLine = nextLine.Replace("</NT_value>", "");
                                    nextLine = nextLine.Trim();
                                    outputWriter.WriteLine(nextLine);
                                    nextLine = nextLine.Replace("<NT_value> ", "");
                                    Double dval = 0.0;
                                    // An unparseable NT value becomes 0.0, and that 0.0 is still
                                    // passed through calibration and scaling.
                                    Double.TryParse(nextLine, out dval);
                                    currentValue = dval;

                                    // This is the value processed with the calibration coefficients
                                    string info = "";
                                    // The mapping is done again for every NT line using the latest
                                    // sensNo. An NT line is therefore calibrated with whichever
                                    // sensor tag came last before it.
                                    int si = systemSensorIndexFromHarkIndex(sensNo);
                                    // The sensor index comes from the mapping above. When no mass
                                    // sensor matches, sensor 0's calibration is used.
                                    double massCurrentValue = LaneConfiguration.Instance().SensorConfiguration[si].massSensorCalibration.convertNTtoCalibrated(dval, ref info);
                                    calibratedValue = massCurrentValue;
                                    outputWriter.WriteLine(string.Format(" Calculated cal units = {0}", massCurrentValue));

                                    // Grams = calUnits × slope + intercept. For example, 100 × 2 +
                                    // 5 = 205.
                                    massValue = ((massCurrentValue * slope) + intercept);
                                    // Using the example above, a calibrated value of 100 with
                                    // slope 2 and intercept 5 is written as " calculated grams =
                                    // 205".
                                    outputWriter.WriteLine(string.Format(" calculated grams = {0}", massValue));

                                }
                                if (nextLine.Contains("<weight_in_grams>"))
                                {
                                    nextLine = nextLine.Replace("</weight_in_grams>", "");
                                    nextLine = nextLine.Replace("<weight_in_grams>", "<weight_in_grams> ");
                                    nextLine = nextLine.Trim();
                                    // The tag text stays in the echoed line, so the report shows "
                                    // Operator entry: <weight_in_grams> 250" for an entry of 250.
                                    outputWriter.WriteLine(string.Format(" Operator entry: {0}", nextLine));
                                    outputWriter.WriteLine(string.Format(" "));
                                    nextLine = nextLine.Replace("<weight_in_grams> ", "");
                                    Double dval = 0.0;
                                    Double.TryParse(nextLine, out dval);
                                    scaleWeight = dval;
                                    // The row records sensNo, the position among mass sensors, not
                                    // the lane-wide index, to match the note that 0 is the first
                                    // mass sensor. For example, sensor 1, cavity 3, NT 1000,
                                    // calUnits 100, grams 205 and entry 250 give "1, 3, 1000, 100,
                                    // 205, 250".
                                    string csvLine = string.Format("{0}, {1}, {2}, {3}, {4}, {5}", sensNo, cavityNumber, currentValue, calibratedValue, massValue, scaleWeight);
                                    strList.Add(csvLine);
                                }
                            }

                        }
                        // A blank line separates the echoed tags from the notes block. The CSV
                        // header and its rows follow the notes.
                        outputWriter.WriteLine(" ");
                        for (int ndx = 0; ndx < strList.Count; ndx++)
                        {
                            outputWriter.WriteLine(strList[ndx]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Both streams have already been closed by the using blocks. A partly written
                // report stays on disk unless the handler asks for a rethrow.
                if (DefaultExceptionHandler.Handle(e)) throw;
            }
        }
    }

    //*********************************************************************************************
    public class PartPresentCalibrationSimulatedData
    {
        /// <summary>
        /// This value sets the size of the repeating window in GetBottleReadingForIndex. It can be
        /// changed through _taCount.
        /// </summary>
        int taCount = 12;

        #region Mock data

        /// <summary>
        /// These samples are read when _IsBase is true.
        /// </summary>
        double[] baseData = new double[] {
            750.8333, 754.25, 754.75, 754.0833, 753.9167, 751.5, 749.3333, 749.9167, 746.9167, 
            744.1667, 743.25, 741.4167, 740.5833, 738.75, 735.3333, 733.3333, 729.3333, 729.3333, 
            724.8333, 722.3333, 716.5833, 712.8333, 709.8333, 706.3333, 702.4167, 701.4167, 
            694.4167, 688.5833, 684.0833, 680.75, 674.3333, 669.1667, 665.6667, 659.8333, 650.75,
            647.1667, 641.6667, 635.6667, 625.8333, 624.1667, 616.1667, 605.8333, 601.25, 598.1667,
            585.3333, 580.25, 569.8333, 564.8333, 554.5833, 545.25, 543.3333, 529.8333, 514.25, 
            512.1667, 500.5, 492.1667, 479.75, 472.5833, 460.0833, 446.8333, 437.4167, 426.1667, 
            417.5, 398.8333, 392.25, 383.25, 366.4167, 351.3333, 338.4167, 326.5, 311.9167, 297.6667,
            288.5, 270.25, 253.0833, 233.6667, 223.3333, 180.0833, 162, 142.25, 109.9167, 
            89.08334, 59, 42.5, 24.83333, 14.16667, 9.166667, 5.333333, 3.25, 1.833333, 2.166667, 
            3.666667, 5.666667, 3.25, 3.333333, 5.25, 3.666667, 3.416667, 8.416667, 10.33333, 
            16.25, 19.5, 26.16667, 35.66667, 42, 55, 70.58334, 82.5, 90.58334, 113.6667, 122.3333, 
            138.0833, 154, 170.6667, 178.25, 198.8333, 213.8333, 222.5833, 230.1667, 241.25, 250, 
            251.3333, 258.5, 268.0833, 271.1667, 277.5, 280.25, 281.6667, 285, 286.5, 285, 285.5833, 
            285.9167, 287, 282.1667, 274.5833, 273.3333, 267.25, 261.1667, 251, 247.1667, 237.75,
            226.3333, 221.0833, 207.8333, 192.6667, 173.5833, 162.5833, 139.5, 122.25, 112.5, 
            95.16666, 83.41666, 70.41666, 59.75, 44.91667, 37.75, 34.08333, 19.66667, 19.58333, 
            12.58333, 11.41667, 5.75, 7, 5, 6.166667, 5.166667, 4.833333, 3.75, 6.166667, 2, 3.666667,
            3.75, 6.833333, 11.58333, 22, 39.58333, 61, 86.91666, 111.8333, 136.1667, 165.25,
            191.8333, 211.4167, 217.4167, 237.0833, 260, 269.3333, 290.3333, 305.5833, 321.5, 
            332.5, 345.1667, 354.5833, 371.0833, 381.9167, 400, 401.9167, 411.8333, 428.8333, 441,
            446.4167, 459.25, 467.4167, 478.5, 488.8333, 498.9167, 505.8333, 518.1667, 525.6667,
            536.0833, 541.6667, 552.75, 561.5, 567.8333, 577.9167, 585.5, 585.8333, 599.6667, 601.8333,
            611.5, 618.25, 625.25, 630.5, 634.9167, 639.0833, 645.9167, 654.4167, 659, 662.25, 667.1667, 
            669.5833, 676.75, 682.0833, 684.6667, 690.6667, 694.1667, 697, 700.4167, 706, 706.9167, 
            710.5833, 713.0833, 719.3333, 721.6667, 725.5833, 726.6667, 730.5, 731.9167, 736.3333};

        /// <summary>
        /// These samples are read when _IsBase is false, which is the default.
        /// </summary>
        double[] sidewallData = new double[] {
            831.4167, 831.6667, 831.8333, 831.75, 832, 832.1667, 832.3333, 832.25, 
            832.5833, 832.5833, 832.75, 832.8333, 833.0833, 833.25, 833.4167, 833.4167, 833.5833, 
            833.75, 834, 834.4167, 834.4167, 834.9167, 834.8333, 835.3333, 835.6667, 836.0833, 
            836.4167, 835.8333, 834.9167, 833.5, 831.3333, 828.5833, 825.25, 821.8333, 817.75,
            812.5833, 809.5, 804.9167, 799.75, 794.75, 790.4167, 784.9167, 779.5, 774.6667, 769,
            764.5833, 758.8333, 752.75, 748.4167, 742, 736.8333, 732.25, 725.4167, 720.5833, 713.75, 
            710, 703.3333, 696.75, 692.0833, 687.4167, 681.5, 675.6667, 670.5833, 663.25, 658.5, 
            652.25, 648, 642.5833, 635.75, 631.0833, 625.1667, 620.5, 615.75, 610.5, 603.8333, 
            597.6667, 594.25, 587.75, 582.5, 576.8333, 571.5, 566, 560.6667, 555.9167, 550.1667, 
            544.6667, 539.5833, 534.0833, 529.4167, 524.4167, 520, 514.5833, 508.5, 504.3333,
            499, 493.1667, 488.75, 483.25, 478.3333, 472.3333, 467.9167, 463, 457.8333, 452.6667,
            447.9167, 442.8333, 439.0833, 434.1667, 428.0833, 424.25, 420.5, 415.6667, 410.0833,
            406.4167, 402.6667, 398.5833, 393.8333, 390.0833, 385, 381.9167, 380, 378.5, 378, 
            378.4167, 379.3333, 380.0833, 381.6667, 382.75, 383.9167, 385.0833, 386.4167, 387.25, 
            388.25, 389.6667, 391, 391.75, 392.9167, 393.75, 394.6667, 395.1667, 396, 396.3333, 
            397, 397.5, 397.8333, 398.1667, 398.1667, 398.0833, 397.9167, 397.9167, 397.8333, 397.6667, 
            397.4167, 397.0833, 396.3333, 395.9167, 395, 394.5833, 393.75, 393.25, 392.1667, 391.5833, 
            390.6667, 390.3333, 390.1667, 390.75, 392.3333, 393.6667, 395.8333, 398.25, 401, 404.6667, 
            407.4167, 410.25, 413.9167, 416.5, 419.5, 423.6667, 427.5833, 431.5833, 436.1667, 438.8333,
            443.0833, 447.3333, 450.9167, 455.5833, 458.75, 463.5833, 467.5, 472, 475.5833, 479.9167, 
            484.5, 489.1667, 493.0833, 497.8333, 501.9167, 507.3333, 510.5833, 515.1667, 519.5, 523.0833,
            528.25, 532.3333, 537.5, 542, 545.9167, 549.8333, 555.4167, 559.4167, 564.6667, 568.5, 574,
            577.75, 582.75, 586.75, 591.8333, 596.8333, 601.0833, 604.3333, 609.5, 614.0833, 618.8333,
            623.5, 627.6667, 632.5, 636.9167, 641.5833, 646.1667, 650.4167, 654.9167, 659.8333, 663.9167,
            668.5, 673.3333, 677.4167, 682.1667, 687.4167, 689.8333, 696, 700.0833, 704, 709.5833, 714.5, 
            718.6667, 722.5833, 728.4167, 731.5, 736.9167, 741.0833
        };


        /// <summary>
        /// This defaults to false, so the sidewall table is used until _IsBase is set.
        /// </summary>
        bool isBase;
        public bool _IsBase
        {
            get { return isBase; }
            set { isBase = value; }
        }


        /// <summary>
        /// A larger value shortens the window. With 24, the window is 8192 / 24 = 341 positions.
        /// </summary>
        public int _taCount
        {
            get { return taCount; }
            set { taCount = value; }
        }

        public int GetBottleReadingForIndex(int indexIntoChartValues)
        {
            try
            {
                // Samples repeat every 8192 / taCount positions. With taCount 12 the window is
                // 682, so index 700 reads sample 18. Positions past the end of the table repeat
                // the last sample, and the result is scaled by 2.5 after truncating to int. A
                // taCount of 0 throws DivideByZeroException.
                double multiplier = 2.5;
                int bottleValue = 0;
                int calWindowsize = 8192 / taCount;
                // In C# a negative index gives a negative remainder. That remainder passes the
                // length check and then throws IndexOutOfRangeException, which the catch below
                // handles.
                int indexWithinCalWindow = indexIntoChartValues % calWindowsize;
                if (isBase)
                {
                    if (indexWithinCalWindow >= baseData.Length)
                    {
                        bottleValue = (int)baseData[baseData.Length - 1];
                    }
                    else
                    {
                        bottleValue = (int)baseData[indexWithinCalWindow];
                    }
                }
                else
                {
                    if (indexWithinCalWindow >= sidewallData.Length)
                    {
                        bottleValue = (int)sidewallData[sidewallData.Length - 1];
                    }
                    else
                    {
                        bottleValue = (int)sidewallData[indexWithinCalWindow];
                    }
                }
                // For example, a sample of 754.75 truncates to 754, and 754 × 2.5 = 1885.
                return (int)(multiplier * bottleValue);
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }
                // The result is 0 when the handler does not ask for a rethrow, for example after a
                // taCount of 0.
                return 0;
            }
        }

        #endregion Mock data
    }

    /// <summary>
    /// Wraps the sensor index fixed at construction, so callers pass only a part ID.
    /// </summary>
    public class CurrentMassData2
    {
        int sensorIndex;

        public CurrentMassData2(int SensorIndex)
        {
            sensorIndex = SensorIndex;
        }

        /// <summary>
        /// The out parameter is filled by InspectionEditCommands, and this method adds no checks of
        /// its own.
        /// </summary>
        public void GetMassProfileForPartId_(int PartID, out InspectionEditCommands.MassProfile massProfile)
        {
            // Gets the profile for the sensor index given when this object was constructed.
            InspectionEditCommands.Instance().GetMassProfileForPartID(sensorIndex, PartID, out massProfile);
            return;
        }
    }

}
