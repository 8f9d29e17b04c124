using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Logging;

using Misc.Exceptions;

namespace DefectDB
{
    /// <summary>
    /// Instances come only from ReadContent, since the constructor is private. Its three fields
    /// hold the accumulated results, the reader that produced them, and the started file opener.
    /// </summary>
    public class DefectDBContent : IDisposable
    {
        public AccumulatedReadResults _AccumulatedReadResults;
        public FailedInspectionReader _FailedInspectionReader;
        public DefectDataFileOpener _DefectDataFileOpener;

        private DefectDBContent()
        {
        }

        /// <summary>
        /// Returns null when the user cancels or when a non-fatal exception is logged, so callers
        /// must check for null and dispose a non-null result.
        /// </summary>
        public static DefectDBContent ReadContent(SQLiteConnection dbConnection)
        {
            try
            {
                Startup.Instance().Progress.Notify();
                if (Startup.Instance().Progress.CheckCancelAndNotify()) return null;

                // this is big enough for all current classifications
                // if more are added, this needs to be increased.
                int maxClassifications = 4;
                DefectDBSQLDataContext ddcontext = new DefectDBSQLDataContext();

                ddcontext.dbConnection = dbConnection;

                DefectDBSchema.SchemaDecl schema = DefectDBSchema.SchemaDecl.ForReading();

                if (Startup.Instance().Progress.CheckCancelAndNotify()) return null;

                SQLite3PragmaReader pragmaReader = new SQLite3PragmaReader(ddcontext.dbConnection);
                pragmaReader.ReadPragmas();

                Startup.Instance().Progress.Notify();
                if (Startup.Instance().Progress._IsCancelled) return null;

                AccumulatedReadResults ar = new AccumulatedReadResults();

                // read info
                DBInfoTableReader dbInfoReader = new DBInfoTableReader(ddcontext, schema);
                string dbTarget;
                Int32 schemaVersion;
                Int32 laneID;
                Int64 timeBase;
                int laneNameID;
                // If GetInfo returns false, nothing is copied into ar, and the target and version
                // checks below decide from the fields' initial values.
                if (dbInfoReader.GetInfo(out dbTarget, out schemaVersion, out timeBase, out laneID, out laneNameID))
                {
                    ar._DBTarget = dbTarget;
                    ar._SchemaVersion = schemaVersion;
                    ar._TimeBase = timeBase;
                    ar._LaneInfo = new LaneInfo();
                    ar._LaneInfo.ID = laneID;
                    ar._LaneInfo.NameID = (NameID)laneNameID;
                }

                // see that we're target of this file
                if (ar._DBTarget != "Intellispec Series V") throw new FileContentException("Wrong target: '" + (ar._DBTarget ?? "(null)") + "'");
                // see if this is a file of the right version
                if (ar._SchemaVersion != 1) throw new FileContentException("Wrong schema version: " + ar._SchemaVersion);

                if (Startup.Instance().Progress.CheckCancelAndNotify()) return null;

                // read the record pointers
                RecordPointerReader recPtrReader = new RecordPointerReader(ddcontext, schema);
                ar._RecordPointer = recPtrReader.GetRecordPointer();

                if (Startup.Instance().Progress.CheckCancelAndNotify()) return null;

                // read the names.  needed by all the other reading
                NameTableReader nameReader = new NameTableReader(ddcontext, schema);
                DefectDBNameTable nameTable = nameReader.ReadNameTable();
                if (Startup.Instance().Progress.CheckCancelAndNotify()) return null;
                ar._NameTable = nameTable;
                // This must follow the name table read, because the lane's NameID from the info
                // row is resolved to text through that table.
                ar._LaneInfo.DisplayName = nameTable.GetName((int)ar._LaneInfo.NameID);

                // read the main entries
                FailedInspectionReader failedInspectionReader = new FailedInspectionReader(ddcontext, nameTable, schema);
                List<PartProgramInfo> partPrograms = new List<PartProgramInfo>();
                List<SensorInfo> sensors = new List<SensorInfo>();
                List<InspectionInfo> inspections = new List<InspectionInfo>();
                List<InspectionTypeInfo> inspectionTypes = new List<InspectionTypeInfo>();
                // FindSelectables fills these fixed slots, and a slot it does not use stays null.
                MachinePartInfo[] machineParts = new MachinePartInfo[maxClassifications];
                DateTime firstTime, lastTime;
                failedInspectionReader.FindSelectables(ar, partPrograms, sensors, inspections, inspectionTypes, machineParts, out firstTime, out lastTime, null);
                if (Startup.Instance().Progress.CheckCancelAndNotify()) return null;

                ar._FirstTime = firstTime;
                ar._LastTime = lastTime;
                ar._PartPrograms = partPrograms;
                ar._Sensors = sensors;
                ar._Inspections = inspections;
                ar._InspectionTypes = inspectionTypes;
                ar._MachineParts = machineParts;

                // This records the highest slot with a range or correlation names, not a count of
                // such slots. For example, if slots 0 and 2 have limits and slots 1 and 3 are
                // null, the result is 2. With no limits anywhere it stays -1.
                int maxMachinePart = -1;
                for (int ix = 0; ix < machineParts.Length; ix++)
                {
                    // see if there is a limit
                    bool hasLimits = machineParts[ix] != null 
                        && (machineParts[ix].RangeMin != 0 || machineParts[ix].RangeMax != 0 || machineParts[ix].CorrelationValueNames.Count > 0);
                    if (hasLimits)
                        maxMachinePart = ix;
                }
                ar._MachinePartMaxIndex = maxMachinePart;

                DefectDBContent content = new DefectDBContent();
                content._AccumulatedReadResults = ar;
                content._FailedInspectionReader = failedInspectionReader;

                Startup.Instance().Progress.Notify();
                // The opener's lifetime passes to content, and content's Dispose releases it.
                content._DefectDataFileOpener = new DefectDataFileOpener();
                content._DefectDataFileOpener.StartOpen();
                if (Startup.Instance().Progress.CheckCancelAndNotify()) return null;
                return content;
            }
            catch (Exception x)
            {
                // Every exception is logged first. Exceptions judged fatal are then rethrown,
                // while all others turn into a null result.
                Log.writeException(ISpecLog.Main, x);
                if (DefaultExceptionHandler.IsFatalException(x))
                    throw;
                return null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // The opener is released only on the explicit Dispose path. When called from the
                // finalizer, other managed objects may already have been finalized.
                if (disposing)
                    if (_DefectDataFileOpener != null)
                    {
                        _DefectDataFileOpener.Dispose();
                    }
                this.disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The finalizer is no longer needed once cleanup has run.
            GC.SuppressFinalize(this);
        }

        ~DefectDBContent()
        {
            Dispose(false);
        }

        /// <summary>
        /// This flag makes repeated Dispose calls and a later finalizer run do nothing.
        /// </summary>
        private bool disposed = false;
    }
}
