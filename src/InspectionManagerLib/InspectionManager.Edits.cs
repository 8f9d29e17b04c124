using System;
using System.Collections.Generic;
using Misc.Enumerations;
using Misc.EventHandling;
using Misc.Intellispec;
using InspectionManagerLib.Lighting;
using RemoteClassLib;

namespace InspectionManagerLib
{
    /// <summary>An inspection registered as new: the sensor it runs on, and whether it came with a loaded part program.</summary>
    public class NewInspectionInfo
    {
        public readonly SensorID SensorID;
        public readonly bool FromPartProgramLoad;

        public NewInspectionInfo(SensorID sensorID, bool fromPartProgramLoad)
        {
            SensorID = sensorID;
            FromPartProgramLoad = fromPartProgramLoad;
        }
    }

    /// <summary>
    /// The changes of the current part program's inspections that wait for Update: they are sent
    /// to the real-time process (each inspection's setup message) by UpdateTreeState, which then
    /// tells the tree views (TreeStateChanged).
    /// </summary>
    public partial class InspectionManager
    {
        #region The one manager of the process

        static readonly object s_lockInstance = new object();
        static InspectionManager s_instance;

        public static InspectionManager Instance()
        {
            lock (s_lockInstance)
            {
                if (s_instance == null) s_instance = new InspectionManager();
                return s_instance;
            }
        }

        AutoLightingSaver m_autoLightingSaver;

        /// <summary>Keeps the lighting adjustments of the current part program.</summary>
        public AutoLightingSaver _AutoLightingSaver
        {
            get { if (m_autoLightingSaver == null) m_autoLightingSaver = new AutoLightingSaver(this); return m_autoLightingSaver; }
        }

        void TraceLine(string fmt, params object[] args) { DebugOut.TraceLine("InspectionManager", fmt, args); }

        #endregion

        #region Listeners: a part program rolled back, the list of part programs changed

        /// <summary>A rollback of a part program; Selected: the rolled back program is the current one.</summary>
        public class RollbackEventArgs : EventArgs
        {
            public readonly bool Selected;
            public RollbackEventArgs(bool selected) { Selected = selected; }
        }

        /// <summary>Tells of each rollback of a part program (RollbackEventArgs).</summary>
        public class RollbackListener : WeakReferenceListener
        {
            public event EventHandler Rollback;
            public RollbackListener() { Instance().m_rollbackListeners.Add(this); }
            protected override Delegate[] GetHandlers() { return new Delegate[] { Rollback }; }
        }

        /// <summary>Tells of each change of the list of part programs.</summary>
        public class PartProgramListListener : WeakReferenceListener
        {
            public event EventHandler PartProgramListChanged;
            public PartProgramListListener() { Instance().m_partProgramListListeners.Add(this); }
            protected override Delegate[] GetHandlers() { return new Delegate[] { PartProgramListChanged }; }
        }

        readonly WeakReferenceListeners m_rollbackListeners = new WeakReferenceListeners();
        readonly WeakReferenceListeners m_partProgramListListeners = new WeakReferenceListeners();

        #endregion

        #region The loaded part programs

        /// <summary>The ID of the known part program of that name; false if there is none.</summary>
        bool FindPartProgram(string name, out PartProgramID id)
        {
            PartProgramDescriptor ppd = FindDiscoveredPartProgram(name);
            id = ppd == null ? default(PartProgramID) : ppd._ID;
            return ppd != null;
        }

        /// <summary>Adds the part program to the loaded ones (and the known ones); its descriptor.</summary>
        PartProgramDescriptor AddLoadedPartProgram(InspectionPartProgram ipp)
        {
            _LoadedPartPrograms.Add(ipp);
            PartProgramDescriptor ppd = FindDiscoveredPartProgram(ipp._PartProgramID);
            if (ppd == null)
            {
                ppd = new PartProgramDescriptor(ipp._PartProgramName, ipp._PartProgramID);
                _AvailablePartPrograms.Add(ppd);
            }
            UpdateDiscoveredPartProgramStates();
            m_partProgramListListeners.NotifyAll(this, EventArgs.Empty);
            return ppd;
        }

        void RemoveLoadedPartProgram(InspectionPartProgram ipp)
        {
            _LoadedPartPrograms.Remove(ipp);
            // A program no longer loaded under its ID (a deleted or dropped one) leaves the list of part programs.
            if (!_LoadedPartPrograms.Exists(ipp_ => ipp_._PartProgramID == ipp._PartProgramID) &&
                _AvailablePartPrograms.RemoveAll(ppd_ => ppd_._ID == ipp._PartProgramID) > 0)
                m_partProgramListListeners.NotifyAll(this, EventArgs.Empty);
            UpdateDiscoveredPartProgramStates();
        }

        /// <summary>
        /// The next inspection (in order) on the sensor of the current part program, after the one
        /// at cursor (-1: the first); false when there is none.
        /// </summary>
        public bool GetNextInspectionName(int sensorIndex, ref int cursor, out InspectionBase inspection)
        {
            inspection = null;
            InspectionPartProgram ipp = _CurrentPartProgram;
            if (ipp == null || sensorIndex < 0 || sensorIndex >= ipp._SensorPartProgram.Count) return false;
            List<InspectionID> ids = ipp._SensorPartProgram[sensorIndex]._SensorInspections;
            while (++cursor < ids.Count)
            {
                inspection = ipp.GetInspection(ids[cursor]);
                if (inspection != null) return true;
            }
            return false;
        }

        /// <summary>The current part program's sensors take the names the lane configuration gives them.</summary>
        void UpdateSensorNames()
        {
            InspectionPartProgram ipp = _CurrentPartProgram;
            if (ipp == null) return;
            LaneConfigurationLib.LaneConfiguration lc = LaneConfigurationLib.LaneConfiguration.Instance();
            foreach (SensorPartProgram sensor in ipp._SensorPartProgram)
            {
                int index = sensor._SensorID.ToIndex();
                if (index >= 0 && index < lc.NumberOfSensors) sensor._SensorName = lc.SensorConfiguration[index].Name;
            }
        }

        /// <summary>Gives the inspection's region the search direction and sends its setup to the camera.</summary>
        public void SetRegionSearchDirection(InspectionID inspectionID, InspectionUpdateCommands.RegionSearchDirection direction, int regionIndex)
        {
            InspectionBase inspection = _CurrentPartProgram == null ? null : _CurrentPartProgram.GetInspection(inspectionID);
            if (inspection == null) return;
            inspection.SetRegionSearchDirection(direction, regionIndex);
            inspection.TransmitSetup(GetSensorIDByInspectionID(inspectionID), InspectionUpdateCommands.InspectionMessageModifiers.Edit);
        }

        /// <summary>The extractions that the inspections under the region need from it.</summary>
        public RegionExtractions GetExtractionsNeeded(InspectionID regionID)
        {
            return GetExtractionsNeededAfter(regionID, InspectionID.Undefined);
        }

        readonly CorrelationLabelUseMapping m_correlationLabelUseMapping = new CorrelationLabelUseMapping();

        /// <summary>The labels of the correlation values of the lane's machine parts.</summary>
        public CorrelationLabelUseMapping GetCorrelationLabelUseMapping() { return m_correlationLabelUseMapping; }

        /// <summary>The part program (loaded if it is not yet); null if it can't be loaded.</summary>
        public InspectionPartProgram GetPartProgram(PartProgramID id)
        {
            if (!EnsurePartProgramIsLoaded(id)) return null;
            return _LoadedPartPrograms.Find(ipp_ => ipp_._PartProgramID == id);
        }

        /// <summary>The part programs known to this lane (loaded or not).</summary>
        public List<PartProgramDescriptor> GetAvailablePartPrograms() { return new List<PartProgramDescriptor>(_AvailablePartPrograms); }

        /// <summary>The current part program's inspections on the sensor, in their order.</summary>
        public List<InspectionBase> GetInspectionsOnSensor(SensorID sensorID)
        {
            List<InspectionBase> result = new List<InspectionBase>();
            InspectionPartProgram ipp = _CurrentPartProgram;
            if (ipp == null) return result;
            SensorPartProgram spp = ipp._SensorPartProgram.Find(spp_ => spp_._SensorID == sensorID);
            if (spp == null) return result;
            foreach (InspectionID id in spp._SensorInspections)
            {
                InspectionBase inspection = ipp.GetInspection(id);
                if (inspection != null) result.Add(inspection);
            }
            return result;
        }

        /// <summary>A part program that failed to load is forgotten, so a later selection loads it anew.</summary>
        public void ClearOnFailLoad(PartProgramID idFailed)
        {
            _LoadedPartPrograms.RemoveAll(ipp_ => ipp_._PartProgramID == idFailed);
        }

        /// <summary>Whether one of the current part program's inspections on the sensor matches.</summary>
        public bool ContainsInspectionOnSensor(SensorID sensorID, Predicate<InspectionBase> match)
        {
            return GetInspectionsOnSensor(sensorID).Exists(match);
        }

        /// <summary>The current part program's inspections of one kind on the sensor, in their order.</summary>
        public List<T> FindInspectionsOnSensor<T>(SensorID sensorID) where T : InspectionBase
        {
            return GetInspectionsOnSensor(sensorID).FindAll(inspection => inspection is T).ConvertAll(inspection => (T)inspection);
        }

        #endregion

        readonly Dictionary<InspectionID, NewInspectionInfo> _RegisteredNewInspections = new Dictionary<InspectionID, NewInspectionInfo>();
        readonly Dictionary<InspectionID, SensorID> _RegisteredDeletedInspections = new Dictionary<InspectionID, SensorID>();
        readonly List<InspectionID> _RegisteredModifiedInspections = new List<InspectionID>();
        readonly List<SensorID> _InspectionListReordered = new List<SensorID>();
        readonly List<InspectionID> _RegisteredInspectionListUpdateParameter = new List<InspectionID>();
        readonly object m_lockSavePartProgram = new object();
        InspectionBase m_editedInspection;

        /// <summary>The inspection tree's state changed (inspections sent, added, removed).</summary>
        public event EventHandler TreeStateChanged;

        /// <summary>The inspections are to be sent again at the next Update (their setup changed).</summary>
        public void MarkInspectionsModified(List<InspectionID> inspectionIDs)
        {
            foreach (InspectionID id in inspectionIDs)
                if (!_RegisteredModifiedInspections.Contains(id)) _RegisteredModifiedInspections.Add(id);
        }

        /// <summary>The current program's sensors (their types came from the lane) are sent anew at the next Update.</summary>
        void RegisterSensorTypesForUpdate()
        {
            if (_CurrentPartProgram == null) return;
            foreach (SensorPartProgram sensor in _CurrentPartProgram._SensorPartProgram)
                if (!_InspectionListReordered.Contains(sensor._SensorID)) _InspectionListReordered.Add(sensor._SensorID);
        }

        /// <summary>Nothing to do: an inspection finds its region when asked (InspectionBase._ParentRegion).</summary>
        void UpdateRegionParents(InspectionPartProgram partProgram) { }

        /// <summary>Starts editing the inspection (the master of the edit session).</summary>
        public void OpenEditSession(EditLock editLock, SensorID sensorID, InspectionID inspectionID)
        {
            m_editedInspection = _CurrentPartProgram == null ? null : _CurrentPartProgram.GetInspection(inspectionID);
            if (m_editedInspection != null) m_editedInspection.StartEditSession(true);
        }

        /// <summary>Ends the edit; an applied edit marks the inspection modified.</summary>
        public void CloseEditSession(EditLock editLock, ApplyOrDiscard applyOrDiscard)
        {
            InspectionBase edited = m_editedInspection;
            m_editedInspection = null;
            if (edited == null) return;
            edited.EndEditSession(applyOrDiscard);
            if (applyOrDiscard == ApplyOrDiscard.Apply)
                MarkInspectionsModified(new List<InspectionID>() { edited._UniqueID });
        }

        /// <summary>Deleted inspections leave the trend charts of their sensors.</summary>
        void UpdateChartInspections(Dictionary<InspectionID, NewInspectionInfo> newInspections, Dictionary<InspectionID, SensorID> deletedInspections)
        {
            InspectionPartProgram ipp = _CurrentPartProgram;
            if (ipp == null) return;
            foreach (KeyValuePair<InspectionID, SensorID> deleted in deletedInspections)
            {
                SensorPartProgram sensor = ipp._SensorPartProgram.Find(s => s._SensorID == deleted.Value);
                if (sensor != null && sensor._TrendChartInspections != null) sensor._TrendChartInspections.Unselect(deleted.Key);
            }
        }

        /// <summary>
        /// Sends the setup of each new and modified inspection to the real-time process, forgets
        /// the registered changes and tells the tree views.
        /// </summary>
        public void UpdateTreeState(EditLock editLock)
        {
            if (_CurrentPartProgram != null)
            {
                foreach (KeyValuePair<InspectionID, NewInspectionInfo> entry in _RegisteredNewInspections)
                {
                    InspectionBase inspection = _CurrentPartProgram.GetInspection(entry.Key);
                    if (inspection != null)
                        inspection.TransmitSetup(entry.Value.SensorID, InspectionUpdateCommands.InspectionMessageModifiers.New);
                }
                foreach (InspectionID id in _RegisteredModifiedInspections)
                {
                    InspectionBase inspection = _CurrentPartProgram.GetInspection(id);
                    if (inspection != null && !_RegisteredNewInspections.ContainsKey(id))
                        inspection.TransmitSetup(GetSensorIDByInspectionID(id), InspectionUpdateCommands.InspectionMessageModifiers.Edit);
                }
            }
            _RegisteredNewInspections.Clear();
            _RegisteredDeletedInspections.Clear();
            _RegisteredModifiedInspections.Clear();
            _InspectionListReordered.Clear();
            _RegisteredInspectionListUpdateParameter.Clear();
            if (TreeStateChanged != null) TreeStateChanged(this, EventArgs.Empty);
        }
    }
}
