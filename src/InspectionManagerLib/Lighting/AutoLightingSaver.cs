/*
 * Keeps per-sensor lighting intensity snapshots for part programs in memory, writes them to a text
 * file per lane and part program, and later reads that file back into a part program.
 * EnqueLightingToSave snapshots the current part program's per-sensor intensities into a
 * dictionary keyed by part program ID, replacing any earlier entry. SavePendingLighting empties
 * that dictionary under its lock and writes each entry afterwards. Every file access runs under a
 * named mutex built from the lane ID and part program ID. FixCurrentLighting applies the file's
 * "$Sensor N" sections to the matching sensors and then deletes the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Misc.Intellispec;
using ChromaPulseLib;
using Misc.Synchronization;
using System.Windows.Forms;
using GUIElementsLib;
using LaneConfigurationLib;
using static Misc.Text.Message;
using WelsaRia;

namespace InspectionManagerLib.Lighting
{
    public class AutoLightingSaver
    {
        /// <summary>
        /// Source of the current part program read by EnqueLightingToSave.
        /// </summary>
        private readonly InspectionManager m_owner;
        /// <summary>
        /// Pending snapshots, one list per part program with index s holding sensor s+1's
        /// intensities; the dictionary is also the lock object for every access to it.
        /// </summary>
        private readonly Dictionary<PartProgramID, List<LightingIntensities>> m_lightingBySensorByPartProgramToSave
            = new Dictionary<PartProgramID, List<LightingIntensities>>();

        public AutoLightingSaver(InspectionManager owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// The name combines the lane ID and the part program ID value, so only work on the same
        /// lane and part program contends. Callers treat a null result as a failure to acquire
        /// within timeout_ms and skip the file work.
        /// </summary>
        private static AutoMutex GetFileMutex(PartProgramID ppID, int timeout_ms)
        {
            string mutex_name = "Lane " + GlobalSettings.LaneID + "-[" + ppID.Value + "]" + "-auto-lighting";
            return AutoMutex.AcquireMutex(mutex_name, timeout_ms);
        }

        /// <summary>
        /// The pending snapshot is removed even when the mutex is not acquired, but the file is
        /// deleted only while the mutex is held.
        /// </summary>
        public void ResetStoredLightingAdjustment(InspectionPartProgram ipp)
        {
            if (ipp == null)
            {
                return;
            }

            string path = CreateAutoLightingFileName(ipp._PartProgramID);

            using (AutoMutex fileMutex = GetFileMutex(ipp._PartProgramID, 1000))
            {
                lock (m_lightingBySensorByPartProgramToSave)
                {
                    if (m_lightingBySensorByPartProgramToSave.ContainsKey(ipp._PartProgramID))
                    {
                        m_lightingBySensorByPartProgramToSave.Remove(ipp._PartProgramID);
                    }
                }

                if (fileMutex != null)
                {
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
            }
        }

        /// <summary>
        /// Each LightingIntensities is built through its copy constructor, so later edits to the
        /// part program do not change the queued values. sppList must have at least NumberOfSensors
        /// entries or the indexing throws.
        /// </summary>
        public void EnqueLightingToSave()
        {
            int numSensors = LaneConfiguration.Instance().NumberOfSensors;
            InspectionPartProgram ipp = m_owner._CurrentPartProgram;
            if (ipp == null)
            {
                return;
            }
            List<SensorPartProgram> sppList = ipp._SensorPartProgram;
            List<LightingIntensities> LIs = new List<LightingIntensities>();
            for (int s = 0; s < numSensors; s++)
            {
                SensorPartProgram spp = sppList[s];
                LightingIntensities li = new LightingIntensities(spp._LightingIntensities);
                LIs.Add(li);
            }

            // A later call for the same part program replaces the earlier list, so only the newest
            // snapshot is written.
            lock (m_lightingBySensorByPartProgramToSave)
            {
                if (!m_lightingBySensorByPartProgramToSave.ContainsKey(ipp._PartProgramID))
                {
                    m_lightingBySensorByPartProgramToSave.Add(ipp._PartProgramID, LIs);
                }
                else
                {
                    m_lightingBySensorByPartProgramToSave[ipp._PartProgramID] = LIs;
                }
            }
        }

        /// <summary>
        /// The ID's string form goes inside the parentheses, e.g.
        /// "id(&lt;ID&gt;)-AutoLighting.txt", in the part program folder.
        /// </summary>
        private static string CreateAutoLightingFileName(PartProgramID ppID)
        {
            string fn = "id(" + ppID + ")-AutoLighting.txt";
            return Path.Combine(ProjectFileLocations.BuildPartProgramPath(), fn);
        }

        /// <summary>
        /// Writes each list entry as a "$Sensor N" header (N one-based), the intensities and a
        /// blank line, with one extra blank line between sections. If the mutex is not acquired
        /// within 200 ms, nothing is written and the data is not requeued.
        /// </summary>
        private static void SaveLighting(PartProgramID ppID, List<LightingIntensities> LIs)
        {
            string path = CreateAutoLightingFileName(ppID);

            using (AutoMutex fileMutex = GetFileMutex(ppID, 200))
            {
                if (fileMutex != null)
                {
                    // FileMode.Create truncates an existing file, so the file holds only this
                    // snapshot.
                    using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                    {
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            for (int s = 0; s < LIs.Count; s++)
                            {
                                if (s > 0)
                                {
                                    writer.WriteLine();
                                }
                                writer.WriteLine("$Sensor " + (s + 1));
                                LIs[s].WriteIntensities(writer);
                                writer.WriteLine();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The entries are copied and the dictionary cleared inside the lock, so the slow file
        /// writes run without holding it and new enqueues are not blocked.
        /// </summary>
        public void SavePendingLighting()
        {
            Dictionary<PartProgramID, List<LightingIntensities>> localStorage = new Dictionary<PartProgramID, List<LightingIntensities>>();
            lock (m_lightingBySensorByPartProgramToSave)
            {
                foreach (KeyValuePair<PartProgramID, List<LightingIntensities>> kvp in m_lightingBySensorByPartProgramToSave)
                {
                    localStorage.Add(kvp.Key, new List<LightingIntensities>(kvp.Value));
                }

                m_lightingBySensorByPartProgramToSave.Clear();
            }

            foreach (KeyValuePair<PartProgramID, List<LightingIntensities>> kvp in localStorage)
            {
                SaveLighting(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Returns true only when at least one sensor's intensities were replaced with parsed
        /// values that differed.
        /// </summary>
        public static bool FixCurrentLighting(InspectionPartProgram ipp)
        {
            bool fixedErrors = false;
            string path = CreateAutoLightingFileName(ipp._PartProgramID);
            using (AutoMutex mutex = GetFileMutex(ipp._PartProgramID, 1000))
            {
                if (mutex != null)
                {
                    if (File.Exists(path))
                    {
                        StringBuilder intsText = new StringBuilder();
                        Recorder parseErrors = new Recorder();

                        using (StreamReader reader = new StreamReader(path))
                        {
                            string line = "";

                            // Skips any lines before the first "$Sensor " header.
                            while (!reader.EndOfStream)
                            {
                                line = reader.ReadLine();
                                if (line.StartsWith("$Sensor "))
                                {
                                    break;
                                }
                            }

                            while (!reader.EndOfStream)
                            {
                                if (line.StartsWith("$Sensor "))
                                {
                                    string ssn = line.Substring("$Sensor ".Length);

                                    // Clears the buffer so each section parses only its own lines;
                                    // the inner loop stops on the next header, which the outer
                                    // loop then processes.
                                    intsText.Length = 0;
                                    while (!reader.EndOfStream)
                                    {
                                        line = reader.ReadLine();
                                        if (line.StartsWith("$Sensor "))
                                        {
                                            break;
                                        }
                                        intsText.AppendLine(line);
                                    }

                                    int sensorNum;

                                    // Headers are one-based: "$Sensor 2" maps to index 1. A
                                    // non-numeric or out-of-range number leaves that section
                                    // unused.
                                    if (int.TryParse(ssn, out sensorNum))
                                    {
                                        int sensorIdx = sensorNum - 1;
                                        if (sensorIdx >= 0 && sensorIdx < ipp._SensorPartProgram.Count)
                                        {
                                            LightingIntensities intsForFix = ipp._SensorPartProgram[sensorIdx]._LightingIntensities;

                                            parseErrors.clear();
                                            LightingIntensities nuIntensities = LightingIntensities.ParseIntensities(intsText.ToString(), parseErrors);

                                            // A section is applied only if it parsed with no
                                            // errors and differs from what the sensor already has.
                                            if (parseErrors.Count == 0 && !LightingIntensities.Equal(intsForFix, nuIntensities, false))
                                            {
                                                fixedErrors = true;
                                                intsForFix.AssignIntensities(nuIntensities);
                                            }
                                        }

                                    }
                                }
                            }
                        }

                        // The file is deleted after reading whether or not any section was
                        // applied.
                        File.Delete(path);
                    }
                }
            }

            return fixedErrors;
        }
    }
}
