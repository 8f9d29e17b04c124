using System;
using System.Collections.Generic;
using Misc.Enumerations;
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

        /// <summary>
        /// Sends the setup of each new and modified inspection to the real-time process, forgets
        /// the registered changes and tells the tree views.
        /// </summary>
        void UpdateTreeState(EditLock editLock)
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
