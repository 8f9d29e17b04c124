using System;
using System.IO;
using System.Windows.Forms;
using Misc.Enumerations;
using Misc.GUI;
using Misc.File;
using PopupDialogLib;
using Misc.Intellispec;

namespace Lane_GUI
{
    public class massLogCleaner
    {
        string path = "C:\\Selmerix\\Logs\\";
        const int maxNumberOfDaysForMassLog = 200;
        const int maxNumberOfDaysForDataLog = 100;

        public void MassSensorLogCleaner(int laneNumber_0)
        {
            try
            {
                // The naming convention being used is SensorData-<LANE_NUMBER>-<SENSOR_INDEX>-99999.log
                // Each logging session starts with a "REM start log at " line holding its time stamp.
                // Sessions that started more than the maximum number of days ago are removed.
                // To clean the log file you will need to create a temp output file. Do not modify the existing log file with a new file handle.
                // Create the temp file removing log files older than the maximum number of days and then delete the original file moving the temp
                // file in place of the original deleted file. The temp file needs to be removed as well.
                for (int SensorIndex = 0; SensorIndex < 8; SensorIndex++)
                {
                    // The format string ends with a trailing space before the closing quote, so
                    // the file name built here includes that space.
                    string SensorLogFileName = string.Format("{0}SensorData-{1}-{2}-99999.log ",
                        path, laneNumber_0, SensorIndex);
                    if (File.Exists(SensorLogFileName) == false)
                    {
                        TraceLine(string.Format("File doesn't exist: {0}", SensorLogFileName));
                        continue;
                    }
                    TraceLine(string.Format("Processing: {0}", SensorLogFileName));

                    // Replace changes every ".log" in the whole path, not only the extension.
                    string OutputFile = SensorLogFileName.Replace(".log", ".trim");
                    if (File.Exists(OutputFile)) File.Delete(OutputFile);
                    // The original file is read while the trimmed copy is written to a separate
                    // .trim file. Only after both streams close is the original deleted and the
                    // copy renamed into its place.
                    using (System.IO.StreamReader LogRead = new StreamReader(SensorLogFileName))
                    using (System.IO.StreamWriter LogWrite = File.CreateText(OutputFile))
                    {
                        // Once a session header passes the age check, all later lines are kept
                        // without further checks, including any later headers that are older.
                        // Lines before the first header that passes are dropped.
                        bool recordValid = false;
                        while (LogRead.EndOfStream == false)
                        {
                            string nextLine = LogRead.ReadLine();              // Read the next line
                            nextLine = nextLine.Replace("\0", "");
                            // Lines of 16 characters or fewer are dropped. Stray NUL characters
                            // are removed first.
                            if (nextLine.Length > 16)
                            {
                                if (recordValid)
                                {
                                    LogWrite.WriteLine(nextLine);
                                }
                                else
                                {
                                    if (nextLine.Contains("REM start log at ") == true)
                                    {
                                        // The time stamp is the 20 characters after the
                                        // 17-character header text. A line shorter than 37
                                        // characters throws here and ends the whole loop.
                                        string timeStampString = nextLine.Substring(17, 20);
                                        TimeSpan timespan = DateTime.Now - Convert.ToDateTime(timeStampString);
                                        double days = timespan.TotalDays;
                                        // Sessions are kept under maxNumberOfDaysForDataLog (100
                                        // days), not the 200-day mass-log limit.
                                        recordValid = days < maxNumberOfDaysForDataLog ? true : false;
                                        if (recordValid) LogWrite.WriteLine(nextLine);
                                    }
                                }
                            }
                        }
                    }

                    File.Delete(SensorLogFileName);
                    File.Move(OutputFile, SensorLogFileName);   // Rename the temp file to the original with the unwanted portion removed
                }

            }
            catch (System.SystemException e)
            {
                TraceLine_Forced("Exception in MassSensorLogCleaner: {0}", e.Message);
                // In debug builds this stops with an assert after a file or parse error. Sensors
                // not yet processed are left untrimmed.
                System.Diagnostics.Trace.Assert(false);
            }
        }

        public void CleanFile(int laneNumber_0)
        {
            try
            {
                // The time stamp is held in the first 17 characters of each line
                string LogFileName = string.Format("{0}Mass_{1}.log ", path, laneNumber_0);
                if (File.Exists(LogFileName) == false)
                {
                    return; // The file is not available
                }

                bool fileNeedsTrimming = false;

                string OutputFile = LogFileName.Replace(".log", ".trim");
                if (File.Exists(OutputFile)) File.Delete(OutputFile);
                using (System.IO.StreamReader LogRead = new StreamReader(LogFileName))
                using (System.IO.StreamWriter LogWrite = File.CreateText(OutputFile))
                {
                    while (LogRead.EndOfStream == false)
                    {
                        string nextLine = LogRead.ReadLine();              // Read the next line
                        nextLine = nextLine.Replace("\0", "");
                        if (nextLine.Length > 16)
                        {
                            // Every line of 17 characters or more must begin with a parseable
                            // date. If one does not, Convert.ToDateTime throws and the method
                            // exits before the original file is replaced, leaving a partial .trim
                            // file behind.
                            string timeStamp = nextLine.Substring(0, 17);
                            TimeSpan timespan = DateTime.Now - Convert.ToDateTime(timeStamp);
                            double days = timespan.TotalDays;
                            if (days < maxNumberOfDaysForMassLog)                                       // Don't want to go any further back than 200 days
                            {
                                LogWrite.WriteLine(nextLine);                                           // Write the next line 
                            }
                            else
                            {
                                fileNeedsTrimming = true;
                            }
                        }
                    }
                }

                // The original is replaced even when no line was dropped. fileNeedsTrimming only
                // controls the trace message.
                File.Delete(LogFileName);
                File.Move(OutputFile, LogFileName);   // Rename the temp file to the original with the unwanted portion removed

                if (fileNeedsTrimming)
                {
                    TraceLine("massLogCleaner: trimmed: {0}", LogFileName);
                }
            }
            catch (System.SystemException e)
            {
                TraceLine_Forced(string.Format(" Exception in massLogCleaner: {0}", e.Message));
            }
        }

        static private void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.xLane, fmt, args);
        }

        static private void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.ALL, fmt, args);
        }

        static private void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // ALL is always traced, whatever tracing flags are set.
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.ALL)
            {
                DebugOut.TraceLine("MassLog", fmt, args);
            }
        }
    }

}
