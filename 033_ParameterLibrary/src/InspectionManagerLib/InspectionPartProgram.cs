using System.Collections.Generic;
using Misc.Intellispec;
using PSerialization.Attributes;

namespace InspectionManagerLib
{
    /// <summary>
    /// A part program: its ID and name, its settings per sensor, and the list of its inspections
    /// (a tree through each inspection's _DependsOn). It is what the part program file holds.
    /// </summary>
    public class InspectionPartProgram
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

        [PSerializable, PSerializedAs("Diverter")]
        public Diverter _Diverter { get; set; }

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

        public InspectionPartProgram()
        {
            _PartProgramName = string.Empty;
            _SensorPartProgram = new List<SensorPartProgram>();
            _InspectionList = new List<InspectionBase>();
            _Setpoints = new List<Setpoint>();
        }

        public int CountSensors() { return _SensorPartProgram.Count; }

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

        /// <summary>The inspections of each sensor, in the sensors' order.</summary>
        public List<List<InspectionBase>> GetInspectionsBySensor()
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
            return result;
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
