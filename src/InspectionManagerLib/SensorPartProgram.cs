/*
 * Holds the per-sensor settings of a part program: ID and name, calibration, lighting, trend chart
 * and SPC objects, camera and mass-sensor parameters, and the list of inspection IDs attached to
 * the sensor. Each public property carries PSerializable with a PSerializedAs key, which drops the
 * leading underscore of the property name. The default constructor fills in starting values. The
 * copy constructor rebuilds the lighting, chart and SPC objects through their own copy
 * constructors and gives the copy its own inspection list. InspectionExists, RemoveInspections and
 * ReplaceInspection read and edit that list in place, and ToString gives a one-line summary.
 */
using PSerialization.Attributes;
using Misc.Intellispec;
using static RemoteClassLib.InspectionUpdateCommands;
using System.Collections.Generic;
using System;

namespace InspectionManagerLib
{
    public class SensorPartProgram
    {
        SensorID m_sensorID;
        string m_sensorName;
        
        [PSerializable, PSerializedAs("SensorID")]
        public SensorID _SensorID { get { return m_sensorID; } set { m_sensorID = value; } }

        [PSerializedAs("SensorName"), PSerializable]
        public string _SensorName { get { return m_sensorName; } set { m_sensorName = value; } }
        
        /// <summary>
        /// Initialized at the field, so every instance, including one made by the copy constructor,
        /// starts with its own empty list.
        /// </summary>
        List<InspectionID>  m_sensorInspections = new List<InspectionID>();

        double m_CalibrationScale;
        CalibrationUnits m_CalibrationUnits;

        [PSerializable]
        [PSerializedAs("CalibrationScale")]
        public double _CalibrationScale
        {
            get
            {
                return this.m_CalibrationScale;
            }
            set
            {
                this.m_CalibrationScale = value;
            }
        }

        /// <summary>The length measured in the image when the scale was calibrated (in _CalibrationUnits).</summary>
        [PSerializable, PSerializedAs("CalibrationMeasuredDistance")]
        public double _CalibrationMeasuredDistance { get; set; }

        [PSerializedAs("CalibrationUnits")]
        [PSerializable]
        public CalibrationUnits _CalibrationUnits
        {
            get
            {
                return this.m_CalibrationUnits;
            }
            set
            {
                this.m_CalibrationUnits = value;
            }
        }

        /// <summary>
        /// The setter stores the given list object itself, so afterwards this program and the
        /// caller share one list.
        /// </summary>
        [PSerializedAs("SensorInspections"), PSerializable]
        public List<InspectionID> _SensorInspections { get { return m_sensorInspections; } set { m_sensorInspections = value; } }

        [PSerializable]
        [PSerializedAs("LightingIntensities")]
        public ChromaPulseLib.LightingIntensities _LightingIntensities { get; set; }

        [PSerializedAs("LightingDelays")]
        [PSerializable]
        public ChromaPulseLib.LightingDelays _LightingDelays { get; set; }

        [PSerializedAs("LightMeterEnables")]
        [PSerializable]
        public ChromaPulseLib.LightMeterEnables _LightMeterEnables { get; set; }

        [PSerializable]
        [PSerializedAs("TrendChartInspections")]
        public TrendChartInspections _TrendChartInspections { get; set; }

        [PSerializedAs("SPCMeasurementInspections")]
        [PSerializable]
        public SPCMeasurementInspections _SPCMeasurementInspections { get; set; }

        [PSerializedAs("SPCMeasurementResults")]
        [PSerializable]
        public SPCMeasurementResults _SPCMeasurementResults { get; set; }

        [PSerializedAs("OrientationInspectionID")]
        [PSerializable]
        public int _OrientationInspectionID { get; set; }

        [PSerializable]
        [PSerializedAs("SensorType")]
        public SensorTypes _SensorType { get; set; }

        [PSerializedAs("CameraImageType")]
        [PSerializable]
        public CameraImageType _CameraImageType { get; set; }

        [PSerializable]
        [PSerializedAs("MassSensorSampleRate")]
        public sensorSampleRate _MassSensorSampleRate { get; set; }

        [PSerializable]
        [PSerializedAs("MassSensorSampleInterval")]
        public int _MassSensorSampleInterval { get; set; }

        [PSerializedAs("FocusPosition")]
        [PSerializable]
        public int _FocusPosition { get; set; }

        [PSerializable]
        [PSerializedAs("AperturePosition")]
        public int _AperturePosition { get; set; }

        [PSerializedAs("ZaxisPosition")]
        [PSerializable]
        public int _ZaxisPosition { get; set; }

        [PSerializable]
        [PSerializedAs("Gain")]
        public int _Gain { get; set; }

        [PSerializable]
        [PSerializedAs("Offset")]
        public int _Offset { get; set; }

        [PSerializedAs("GainMux2")]
        [PSerializable]
        public int _GainMux2 { get; set; }

        [PSerializable]
        [PSerializedAs("OffsetMux2")]
        public int _OffsetMux2 { get; set; }

        [PSerializable]
        [PSerializedAs("RedGain")]
        public int _RedGain { get; set; }

        [PSerializable]
        [PSerializedAs("GreenGain")]
        public int _GreenGain { get; set; }

        [PSerializedAs("BlueGain")]
        [PSerializable]
        public int _BlueGain { get; set; }

        [PSerializable]
        [PSerializedAs("RedGainMux2")]
        public int _RedGainMux2 { get; set; }

        [PSerializedAs("GreenGainMux2")]
        [PSerializable]
        public int _GreenGainMux2 { get; set; }

        [PSerializedAs("BlueGainMux2")]
        [PSerializable]
        public int _BlueGainMux2 { get; set; }
        

        public SensorPartProgram()
        {
            // These six objects are created new for each instance, so two programs share them only
            // if a setter later assigns the same object to both.
            this._LightingIntensities = new ChromaPulseLib.LightingIntensities();
            this._LightingDelays = new ChromaPulseLib.LightingDelays();
            this._LightMeterEnables = new ChromaPulseLib.LightMeterEnables();
            this._TrendChartInspections = new TrendChartInspections();
            this._SPCMeasurementInspections = new SPCMeasurementInspections();
            this._SPCMeasurementResults = new SPCMeasurementResults();
            this._OrientationInspectionID = -1;
            this._SensorType = SensorTypes.Area_or_Line_Camera;
            this._CameraImageType = CameraImageType.BayerPattern;
            this._MassSensorSampleRate = sensorSampleRate.SampleRate_5_Hz;
            this._MassSensorSampleInterval = 0;
            this._FocusPosition = 0;
            this._AperturePosition = 0;
            this._ZaxisPosition = 0;
            // Gain/Offset and the Mux2 pair start from the same SensorConfiguration defaults,
            // while the six colour gains start at 0.
            this._Gain = LaneConfigurationLib.SensorConfiguration.GainDefault;
            this._Offset = LaneConfigurationLib.SensorConfiguration.OffsetDefault;
            this._GainMux2 = LaneConfigurationLib.SensorConfiguration.GainDefault;
            this._OffsetMux2 = LaneConfigurationLib.SensorConfiguration.OffsetDefault;
            this._RedGain = 0;
            this._GreenGain = 0;
            this._BlueGain = 0;
            this._RedGainMux2 = 0;
            this._GreenGainMux2 = 0;
            this._BlueGainMux2 = 0;
            // The float literal 1f widens to the double 1.0. _CalibrationMeasuredDistance is not
            // set here and keeps the double default of 0.
            this._CalibrationScale = 1f;
            this._CalibrationUnits = CalibrationUnits.Pixels;
        }
        /// <summary>
        /// Plain settings are assigned, and each of the six component objects is rebuilt through
        /// its copy constructor, so edits to those objects on the copy do not reach Copy. _SensorID
        /// and each InspectionID are assigned as they are, so if they are reference types both
        /// programs refer to the same ID objects.
        /// </summary>
        public SensorPartProgram(SensorPartProgram Copy)
        {
		    this._SensorID = Copy._SensorID;
		    this._SensorName = Copy._SensorName;
		    this._CalibrationScale = Copy._CalibrationScale;
		    this._CalibrationUnits = Copy._CalibrationUnits;
		    this._LightingIntensities = new ChromaPulseLib.LightingIntensities(Copy._LightingIntensities);
            this._LightingDelays = new ChromaPulseLib.LightingDelays(Copy._LightingDelays);
            this._LightMeterEnables = new ChromaPulseLib.LightMeterEnables(Copy._LightMeterEnables);
            this._TrendChartInspections = new TrendChartInspections(Copy._TrendChartInspections);
            this._SPCMeasurementInspections = new SPCMeasurementInspections(Copy._SPCMeasurementInspections);
            this._SPCMeasurementResults = new SPCMeasurementResults(Copy._SPCMeasurementResults);
		    this._OrientationInspectionID = Copy._OrientationInspectionID;
		    this._SensorType = Copy._SensorType;
		    this._CameraImageType = Copy._CameraImageType;
		    this._MassSensorSampleRate = Copy._MassSensorSampleRate;
		    this._MassSensorSampleInterval = Copy._MassSensorSampleInterval;
		    this._FocusPosition = Copy._FocusPosition;
		    this._AperturePosition = Copy._AperturePosition;
		    this._ZaxisPosition = Copy._ZaxisPosition;
		    this._Gain = Copy._Gain;
		    this._GainMux2 = Copy._GainMux2;
		    this._Offset = Copy._Offset;
		    this._OffsetMux2 = Copy._OffsetMux2;
		    this._RedGain = Copy._RedGain;
		    this._GreenGain = Copy._GreenGain;
		    this._BlueGain = Copy._BlueGain;
		    this._RedGainMux2 = Copy._RedGainMux2;
		    this._GreenGainMux2 = Copy._GreenGainMux2;
		    this._BlueGainMux2 = Copy._BlueGainMux2;
		    // IDs are appended to the list made by the field initializer instead of taking Copy's
		    // list, so adding or removing IDs on one program leaves the other's list unchanged.
		    foreach(InspectionID ID in Copy._SensorInspections)
                this._SensorInspections.Add(ID);
        }

        /// <summary>
        /// Scans front to back and stops at the first ID equal under InspectionID's == operator; an
        /// empty list gives false.
        /// </summary>
        public bool InspectionExists(InspectionID inspectionID)
        {
            bool result = false;

            foreach (InspectionID ID in this._SensorInspections)
            {
                if (inspectionID == ID)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        public void RemoveInspections(List<InspectionID> inspectionIDs)
        {
            // Removes every stored ID that inspectionIDs.Contains matches, duplicates included, so
            // removing [A] from [A, B, A] leaves [B]. IDs in inspectionIDs that are not stored are
            // ignored.
            this._SensorInspections.RemoveAll(id => inspectionIDs.Contains(id));
        }

        public void ReplaceInspection(InspectionID inspectionToReplace, InspectionID inspectionToReplaceWith)
        {
            // IndexOf finds only the first match, so replacing A with C in [A, B, A] gives [C, B,
            // A].
            int index = this._SensorInspections.IndexOf(inspectionToReplace);

            // If inspectionToReplace is absent, index is -1 and the list indexer throws
            // ArgumentOutOfRangeException, so callers must pass a stored ID.
            this._SensorInspections[index] = inspectionToReplaceWith;
        }

        public override string ToString()
        {
            // PadRight(16) lines up names shorter than 16 characters and leaves longer ones whole.
            // For example, "Cam1" with ID 3 and two inspections gives "Cam1", 12 spaces, " [3] ;",
            // the sensor type text, then "; 2 inspections". _SensorName must be set first; the
            // default constructor leaves it null.
            return _SensorName.PadRight(16) + " [" + _SensorID.ID + "] ;" + _SensorType + "; " + _SensorInspections.Count + " inspections";
        }
    }
}
