// Added: the check of the current part program's inspections for setup problems before the lane goes online
// (Lane_GUI's go online), which no file of the first commit declares: each inspection that reports problems
// (CheckForSetupProblems) is listed with their descriptions and fixes (DescribeSetupProblems).
using Logging;
using Selmerix.Localization;

namespace InspectionManagerLib
{
    public static class InspectionSetupProblemHelpers
    {
        /// <summary>problemMsg: a table of the problems for the user, null when there are none; logEntry: the same for the log.</summary>
        public static void CheckForSetupProblemBeforeOnLine(out TableMsg problemMsg, out Log.LogEntryList logEntry)
        {
            problemMsg = null;
            logEntry = new Log.LogEntryList(Log.LogType.Warning);
            InspectionPartProgram ipp = InspectionManager.Instance()._CurrentPartProgram;
            if (ipp == null) return;
            foreach (InspectionBase inspection in ipp._InspectionList)
            {
                RemoteClassLib.RemoteCommands.ProblemTypesT problems = inspection.CheckForSetupProblems();
                if (problems.ProblemTypes == 0) continue;
                SetupProblemDescriptions descriptions = inspection.DescribeSetupProblems(problems);
                if (problemMsg == null) problemMsg = new TableMsg();
                Msg name = Msg.L("@" + inspection._FullInspectionNameDisplay);
                problemMsg.AddRow(name);
                logEntry.add(0, name);
                if (descriptions == null) continue;
                foreach (LocalizableMsg description in descriptions.Descriptions)
                {
                    problemMsg.AddRow(description);
                    logEntry.add(1, description);
                }
                foreach (LocalizableMsg resolution in descriptions.Resolutions)
                {
                    problemMsg.AddRow(resolution);
                    logEntry.add(1, resolution);
                }
            }
        }

        /// <summary>The setup problems as above; hasEmptyPocketInspections: each sensor of the part program has an empty pocket inspection.</summary>
        public static void CheckForEmptyPocketProblemsBeforeOnline(out TableMsg problemMsg, out Log.LogEntryList logEntry, out bool hasEmptyPocketInspections)
        {
            CheckForSetupProblemBeforeOnLine(out problemMsg, out logEntry);
            InspectionPartProgram ipp = InspectionManager.Instance()._CurrentPartProgram;
            var sensors = new System.Collections.Generic.HashSet<SensorID>();
            if (ipp != null)
                foreach (InspectionBase inspection in ipp._InspectionList)
                    if (inspection._IsEmptyPocket) sensors.Add(InspectionManager.Instance().GetSensorIDByInspectionID(inspection._UniqueID));
            hasEmptyPocketInspections = ipp != null && ipp.CountSensors() > 0 && sensors.Count >= ipp.CountSensors();
        }
    }
}
