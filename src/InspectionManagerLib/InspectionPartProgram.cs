using System.Collections.Generic;
using Misc.Intellispec;
using PSerialization.Attributes;

namespace InspectionManagerLib
{
    /// <summary>
    /// A part program: its ID and name, its settings per sensor, and the list of its inspections
    /// (a tree through each inspection's _DependsOn). It is what the part program file holds.
    /// </summary>
    public partial class InspectionPartProgram
    {
        [PSerializable, PSerializedAs("PartProgramID")]
        public PartProgramID _PartProgramID { get; set; }

        [PSerializable, PSerializedAs("PartProgramName")]
        public string _PartProgramName { get; set; }

        [PSerializable, PSerializedAs("SensorPartProgram")]
        public List<SensorPartProgram> _SensorPartProgram { get; set; }

        [PSerializable, PSerializedAs("InspectionList")]
        public List<InspectionBase> _InspectionList { get; set; }

        [PSerializable, PSerializedAs("SystemInfo")]
        public SystemInfo _SystemInfo { get; set; }

        /// <summary>The diverter's current product; a part program saved without one (null) gets a new one.</summary>
        [PSerializable, PSerializedAs("Diverter")]
        public Diverter _Diverter { get { return m_diverter ?? (m_diverter = new Diverter()); } set { m_diverter = value; } }
        private Diverter m_diverter;

        [PSerializable, PSerializedAs("Setpoints")]
        public List<Setpoint> _Setpoints { get; set; }

        [PSerializable, PSerializedAs("ConfiguredPartType")]
        public GroupPartTypeID _ConfiguredPartType { get; set; }

        [PSerializable, PSerializedAs("CostPerPart")]
        public double _CostPerPart { get; set; }

        [PSerializable, PSerializedAs("PartWidth")]
        public int _PartWidth { get; set; }

        [PSerializable, PSerializedAs("PartPresentDisable")]
        public int _PartPresentDisable { get; set; }

        /// <summary>The operator's notes on the part (Part setup, Part Notes).</summary>
        [PSerializable, PSerializedAs("PartNotes")]
        public string _PartNotes { get; set; }

        /// <summary>The part's widths in the zones of the multi-zone part tracking (null: not calibrated).</summary>
        [PSerializable, PSerializedAs("MultiZonePartTracking")]
        public MultiZonePartTrackingPP _MultiZonePartTracking { get; set; }

        public InspectionPartProgram()
        {
            _PartProgramName = string.Empty;
            _SensorPartProgram = new List<SensorPartProgram>();
            _InspectionList = new List<InspectionBase>();
            _Setpoints = new List<Setpoint>();
        }

        public int CountSensors() { return _SensorPartProgram.Count; }

        /// <summary>A new part program: a sensor part for each sensor the lane configures.</summary>
        public void CreatePart() { EnsuredAllConfiguredSensorsPresentInPartProgram(); }

        /// <summary>Adds a sensor part for each configured sensor the program lacks; those added.</summary>
        public List<SensorPartProgram> EnsuredAllConfiguredSensorsPresentInPartProgram()
        {
            var added = new List<SensorPartProgram>();
            LaneConfigurationLib.LaneConfiguration lc = LaneConfigurationLib.LaneConfiguration.Instance();
            for (int i = 0; i < lc.NumberOfSensors; ++i)
            {
                SensorID id = SensorID.FromIndex(i);
                if (_SensorPartProgram.Exists(s => s._SensorID == id)) continue;
                var sensor = new SensorPartProgram();
                sensor._SensorID = id;
                sensor._SensorType = lc.SensorConfiguration[i].SensorType;
                _SensorPartProgram.Add(sensor);
                added.Add(sensor);
            }
            return added;
        }

        /// <summary>
        /// Takes out the sensor parts of sensors the lane no longer configures; those taken out
        /// (null if none), their IDs and a record of what was done.
        /// </summary>
        public List<SensorPartProgram> RemoveSensorsNotConfiguredFromPartProgram(out List<SensorID> removedSensorIDs, out Misc.Text.Message.Recorder removedSensorRecorder)
        {
            int configured = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors;
            List<SensorPartProgram> removed = _SensorPartProgram.FindAll(s => s._SensorID.ToIndex() >= configured);
            removedSensorIDs = removed.ConvertAll(s => s._SensorID);
            removedSensorRecorder = new Misc.Text.Message.Recorder();
            if (removed.Count == 0) return null;
            foreach (SensorPartProgram sensor in removed)
            {
                _SensorPartProgram.Remove(sensor);
                removedSensorRecorder.add(Selmerix.Localization.Msg.L("@Sensor {0} '{1}' is not configured in this lane and was removed from part program {2}.", sensor._SensorID, sensor._SensorName, _PartProgramName));
            }
            return removed;
        }

        /// <summary>Makes this program hold copies of the sensors, inspections and settings of src (its own ID and name stay).</summary>
        public void CopyPart(InspectionPartProgram src)
        {
            _SensorPartProgram = src._SensorPartProgram.ConvertAll(s => new SensorPartProgram(s));
            _InspectionList = src._InspectionList.ConvertAll(i => i.Clone());
            _Setpoints = src._Setpoints.ConvertAll(sp => new Setpoint(sp));
            _SystemInfo = src._SystemInfo;
            _Diverter = src._Diverter;
            _ConfiguredPartType = src._ConfiguredPartType;
            _CostPerPart = src._CostPerPart;
            _PartWidth = src._PartWidth;
            _PartPresentDisable = src._PartPresentDisable;
            _PartNotes = src._PartNotes;
            _MultiZonePartTracking = src._MultiZonePartTracking == null ? null : src._MultiZonePartTracking.Copy();
        }

        /// <summary>
        /// Checks that the inspection tree holds together: each inspection depends on the root or on
        /// an inspection of the program, and each sensor lists only inspections of the program.
        /// </summary>
        public void Verify(ref Misc.Text.Message.Recorder msgs)
        {
            foreach (InspectionBase inspection in _InspectionList)
            {
                if (inspection._DependsOn != InspectionID.Root && GetInspection(inspection._DependsOn) == null)
                    msgs.add(Selmerix.Localization.Msg.L("@Inspection {0} depends on {1}, which is not in the part program.", inspection._UniqueID, inspection._DependsOn));
            }
            foreach (SensorPartProgram sensor in _SensorPartProgram)
            {
                foreach (InspectionID id in sensor._SensorInspections)
                    if (GetInspection(id) == null)
                        msgs.add(Selmerix.Localization.Msg.L("@Sensor {0} lists inspection {1}, which is not in the part program.", sensor._SensorID, id));
            }
        }

        /// <summary>
        /// Warns of each inspection whose tree design conditions do not allow its sensor's type.
        /// </summary>
        public void CheckSensorTypes(ref Misc.Text.Message.Recorder msgs)
        {
            foreach (SensorPartProgram sensor in _SensorPartProgram)
            {
                if (sensor._SensorType == SensorTypes.Undefined) continue;
                foreach (InspectionID id in sensor._SensorInspections)
                {
                    InspectionBase inspection = GetInspection(id);
                    if (inspection != null && !TreeDesignHandling.TreeDesignUtils.MatchingSensorTypes(inspection._TreeDesignInfo._Infos).Contains(sensor._SensorType))
                        msgs.add(Misc.Text.MsgType.Warning, 0, Selmerix.Localization.Msg.L("@Inspection {0} cannot run on sensor {1} of type {2}.", inspection._UniqueID, sensor._SensorID, sensor._SensorType));
                }
            }
        }

        public SensorPartProgram GetSensorPart(int sensorIndex) { return _SensorPartProgram[sensorIndex]; }

        public SensorPartProgram GetSensorPart(SensorID sensorID)
        {
            return _SensorPartProgram.Find(s => s._SensorID == sensorID);
        }

        /// <summary>Finds the inspection with this ID; false (and null) when there is none of type T.</summary>
        public bool GetInspection<T>(InspectionID id, out T inspection) where T : InspectionBase
        {
            inspection = _InspectionList.Find(i => i._UniqueID == id) as T;
            return inspection != null;
        }

        public InspectionBase GetInspection(InspectionID id) { return _InspectionList.Find(i => i._UniqueID == id); }

        /// <summary>Marks in rejecters each rejecter (0-based, within its length) that the inspections of the sensor (its index) reject with.</summary>
        public void GetListOfRejectersBySensor(ref bool[] rejecters, int sensorIndex)
        {
            SensorPartProgram spp = _SensorPartProgram.Find(spp_ => spp_._SensorID == SensorID.FromIndex(sensorIndex));
            if (spp == null) return;
            foreach (InspectionID id in spp._SensorInspections)
            {
                InspectionBase inspection = GetInspection(id);
                if ((inspection != null) && (inspection._RejectorSelection >= 0) && (inspection._RejectorSelection < rejecters.Length))
                    rejecters[inspection._RejectorSelection] = true;
            }
        }
        public InspectionBase Find(InspectionID id) { return GetInspection(id); }
        public bool Contains(InspectionBase inspection) { return _InspectionList.Contains(inspection); }

        /// <summary>The inspection's place in the list; -1 when it is not in it.</summary>
        public int IndexOf(InspectionID id) { return _InspectionList.FindIndex(i => i._UniqueID == id); }

        static bool IsDisabled(InspectionBase inspection) { return inspection._InspectionDisabled || inspection._InspectionImpliedDisabled; }

        public int CountDisabledInspections() { return _InspectionList.FindAll(IsDisabled).Count; }

        public int CountDisabledInspections(SensorID sensorID)
        {
            SensorPartProgram sensor = _SensorPartProgram.Find(s => s._SensorID == sensorID);
            if (sensor == null) return 0;
            return sensor._SensorInspections.FindAll(id => { InspectionBase i = GetInspection(id); return i != null && IsDisabled(i); }).Count;
        }

        /// <summary>The inspections of each sensor, in the sensors' order.</summary>
        public List<InspectionBase>[] GetInspectionsBySensor()
        {
            var result = new List<List<InspectionBase>>();
            foreach (SensorPartProgram sensor in _SensorPartProgram)
            {
                var inspections = new List<InspectionBase>();
                foreach (InspectionID id in sensor._SensorInspections)
                {
                    InspectionBase insp = GetInspection(id);
                    if (insp != null) inspections.Add(insp);
                }
                result.Add(inspections);
            }
            return result.ToArray();
        }

        /// <summary>The inspections that depend on the same inspection and stand before it in the list.</summary>
        public List<InspectionBase> FindSiblingsBefore(InspectionBase insp)
        {
            var siblings = new List<InspectionBase>();
            foreach (InspectionBase other in _InspectionList)
            {
                if (other == insp) break;
                if (other._DependsOn == insp._DependsOn) siblings.Add(other);
            }
            return siblings;
        }
    }
}
