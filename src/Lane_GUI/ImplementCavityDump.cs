/*
 * Drives a mass cavity dump through the part tracker and remote command singletons.
 * InitializeCavityDump cancels any forced reject and sends the selected cavities as two bit masks.
 * StartCavityDump and StopCavityDump switch the remote enable flag around starting and stopping
 * the tracker's dump, while the status and results methods poll and fetch its outcome.
 * LogCavityDumpString appends lines to MassScaling.log, whose path buildScalingLogFilespec yields
 * only while a part program is loaded, and errors go to DefaultExceptionHandler, which decides
 * whether to rethrow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Logging;
using Lane_GUI;
using Misc;
using Misc.Exceptions;
using LaneConfigurationLib;
using RemoteClassLib;
namespace Lane_GUI
{
    public class ImplementCavityDump
    {
        public string buildScalingLogFilespec()
        {
            string scalingLogFilespec = "";

            // Without a current part program the path stays empty, and LogCavityDumpString then
            // fails when opening its writer, ending up in its catch block.
            if (InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgram != null)
            {
                string dirS = GUIElementsLib.ProjectFileLocations.BuildConfigurationPath();

                scalingLogFilespec = dirS + "\\MassScaling.log";
            }

            return scalingLogFilespec;
        }

        public void InitializeCavityDump(List<int> colCavitiesSelected, int whichMachinePartIsCavity)
        {
            // Make sure we are not in the middle of a forced reject - cancel if needed.
            RemoteCommands.Instance().StopForcedReject();

            // Have to pack cavity id's into 2 integers
                    
            PartTrackerCommands.MassCavityDumpSetup setupData = new PartTrackerCommands.MassCavityDumpSetup();
            // Cavities 0–29 map to bits 0–29 of CavitySelectA and cavities 30–59 to bits 0–29 of
            // CavitySelectB; any other ids in the list are ignored. Example: {0, 3, 31} gives A =
            // 1 + 8 = 9 and B = 2.
            setupData.CavitySelectA = 0;
            setupData.CavitySelectB = 0;
            int curBitValue = 1;
            for (int iCavity = 0; iCavity < 30; ++iCavity)
            {
                setupData.CavitySelectA |= (colCavitiesSelected.Contains(iCavity) ? curBitValue : 0);
                curBitValue *= 2;
            }
            curBitValue = 1;
            for (int iCavity = 30; iCavity < 60; ++iCavity)
            {
                setupData.CavitySelectB |= (colCavitiesSelected.Contains(iCavity) ? curBitValue : 0);
                curBitValue *= 2;
            }
            setupData.WhichMachinePartIsCavity = whichMachinePartIsCavity;
            MassTrace.TraceLine(" <><>     InitializeCavityDump whichMachinePartIsCavity = {0}", whichMachinePartIsCavity);

            PartTrackerCommands.Instance().InitializeMassCavityDump(setupData);
        }

        public void StartCavityDump()
        {
            // The enable flag is set before the tracker starts, and StopCavityDump clears it only
            // after the tracker stops, so the flag spans the whole dump.
            RemoteCommands.Instance().SetCavityDumpEnabled(true);
            PartTrackerCommands.Instance().StartMassCavityDump();
        }

        public void StopCavityDump()
        {
            PartTrackerCommands.Instance().StopMassCavityDump();
            RemoteCommands.Instance().SetCavityDumpEnabled(false);
        }

        public bool GetCavityDumpStatus()
        {
            return PartTrackerCommands.Instance().GetMassCavityDumpStatus();
        }

        public void GetMassCavityDumpResults(out double[] results, int cavityCount, int whichSensor, List<int> colCavitiesSelected)
        {

            // If the tracker call throws and the handler does not rethrow, the caller gets this
            // zero-filled array of cavityCount values, unless the callee assigned results before
            // failing.
            results = new double[cavityCount];
            try
            {
                PartTrackerCommands.Instance().GetMassCavityDumpResults(out results, cavityCount, whichSensor, colCavitiesSelected);
            }
            catch (Exception exc)
            {
                MassTrace.TraceLine_Forced("");
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        public void LogCavityDumpString(ref string msg, bool addDateEntry)
        {
            try
            {
                string fullMsg = msg;
                if(addDateEntry)  fullMsg += string.Format(" ({0})", System.DateTime.Now);

                // Log to magnet log file
                string scalingFilename = this.buildScalingLogFilespec();
                // Opened in append mode and disposed after one line, so each call adds one
                // CRLF-terminated entry.
                using (StreamWriter outputFile = new StreamWriter(scalingFilename, true))
                {
                    outputFile.NewLine = "\r\n";
                    outputFile.WriteLine(fullMsg);    // also adds "\r\n"
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

    } // end of class ImplementCavityDump
}
