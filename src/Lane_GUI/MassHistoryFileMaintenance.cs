using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Misc;
using Misc.Exceptions;
using Misc.Intellispec;
using LaneConfigurationLib;
using GUIElementsLib;

namespace Lane_GUI
{
    public class MassHistoryFileMaintenance
    {
        #region Rename History File SensorName
        // ... Renaming the sensor in the Lane's Setup area doesn't change what is in the history file. 
        // ... This is a result of having duplicate data - one is the Magnet configuration, and the
        // ...  other is in the GUI's history files. 
        // ... I think the proper way to handle the issue is to interrogate the history files
        // ... for the sensorName upon loading the config which affected the file names. 
        // ... But essentially done, let's be proactive and update the history files when the
        // ... user changes a sensor name. 
        // ... Side effect is that during Classify mode, the graph's name is as rather than our
        // ... current sensorName. Not an important issue, though.
        public void RenameHistoryFileSensorName(int SensorIndex, string newName)
        {
            try
            {
                // Only sensors of type GravelySensor have their history files rewritten; other
                // types return without touching any file.
                if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].SensorType == Misc.Intellispec.SensorTypes.GravelySensor)
                {
                    // Read from the configuration, so this must run while it still holds the old
                    // name, or nothing is replaced.
                    string existingName = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].Name;
                    string configurationDir = ProjectFileLocations.BuildConfigurationPath();

                    // Redone to read the directory...
                    DirectoryInfo di = new DirectoryInfo(configurationDir);
                    // Every .history file in the configuration folder is rewritten, even one with
                    // no matching line.
                    FileInfo[] rgFiles = di.GetFiles("*.history");
                    Misc.Brinorel.ScalingSupport clsScalingSupport = new Misc.Brinorel.ScalingSupport();

                    foreach (FileInfo fi in rgFiles)
                    {
                        List<string> rgLines= new List<string> ();

                        // Read the record from the file.
                        StreamReader sr = new StreamReader(configurationDir + "\\" +  fi.Name) ;
                        try
                        {
                            while (sr.EndOfStream == false)
                            {
                                string current = sr.ReadLine();
                                // Only lines carrying the sensor-name tag change. Replace swaps
                                // every occurrence on such a line, including where the old name
                                // sits inside a longer value. An empty existing name makes Replace
                                // throw into the outer handler.
                                if (current.Contains(clsScalingSupport.Scale_XML_SensorName))
                                {
                                    if (current.Contains(existingName))
                                    {
                                        current = current.Replace(existingName, newName);
                                    }
                                }
                                rgLines.Add(current);

                            }
                        }
                        finally
                        {
                            if (sr != null)
                                sr.Dispose();
                        }

                        // Write the entire structure out, with updates. 
                        StreamWriter histWriter ;
                        // The whole file is held in memory first because CreateText truncates it
                        // before writing.
                        histWriter = System.IO.File.CreateText(configurationDir + "\\" + fi.Name);
                        try
                        {
                            for (int index = 0; index < rgLines.Count; index++)
                            {
                                histWriter.WriteLine(rgLines[index]);
                            }
                        }
                        finally
                    {
                        if (histWriter != null)
                            histWriter.Dispose() ;
                    }

                    }
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }
        #endregion
    } // end of MassHistoryFileMaintenance class
} // end of Lane_GUI namespace
