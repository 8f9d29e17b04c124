// Added: SPCMeasurement, one value the SPC charts and reports follow: an inspection and one of its RetroSpec
// parameters (RetroSpecID), and the InspectionManager members Lane_GUI's SPC code calls. No file of the first
// commit declares them; written from their callers (028 Lane_GUI_SPC, Lane_GUI_Reports, SPCCorrelationTable,
// frmLane.PartConfiguration) and the sensor part program's SPC slots that frmSelectMeasurementsForSPC edits.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Misc.Intellispec;
using ParameterLib.RetroSpec;
using RemoteClassLib;
using Selmerix.Localization;
using static RemoteClassLib.StatisticsCommands;

namespace InspectionManagerLib
{
    public class SPCMeasurement
    {
        /// <summary>The levels a measurement's name has, outermost first.</summary>
        public enum SPCHierarchyName { Sensor, Defects, Part, Measurement }

        [Flags]
        public enum SPCHierarchyNames { Sensor = 1, Defects = 2, Part = 4, Measurement = 8 }

        public static SPCHierarchyNames Convert(SPCHierarchyName name) { return (SPCHierarchyNames)(1 << (int)name); }

        /// <summary>A measurement's name and ID at each level.</summary>
        public class NameHierarchy
        {
            public readonly SPCMeasurement Measurement;
            public SPCHierarchyNames Names;
            readonly string[] m_names = new string[4];
            readonly int[] m_ids = new int[4];

            public NameHierarchy(SPCMeasurement measurement)
            {
                Measurement = measurement;
                Set(SPCHierarchyName.Sensor, (int)measurement.SensorID, "Sensor " + (int)measurement.SensorID);
                Set(SPCHierarchyName.Defects, (int)measurement.Inspection._InspectionClassType, measurement.Inspection.ObjectDisplayName);
                Set(SPCHierarchyName.Part, measurement.InspectionID.ID, measurement.Inspection._FullInspectionNameDisplay);
                Set(SPCHierarchyName.Measurement, measurement.MeasurementID.CombinedID(), measurement.Name);
            }

            void Set(SPCHierarchyName level, int id, string name)
            {
                m_ids[(int)level] = id;
                m_names[(int)level] = name;
                if (!string.IsNullOrEmpty(name)) Names |= Convert(level);
            }

            public int GetID(SPCHierarchyName level) { return m_ids[(int)level]; }
            public string GetName(SPCHierarchyName level) { return m_names[(int)level]; }

            /// <summary>The names of the levels it has, outermost first, e.g. "Sensor 1 - Blob [3] - #1".</summary>
            public string MakeFullName(string separator)
            {
                return string.Join(separator, Array.FindAll(m_names, name => !string.IsNullOrEmpty(name)));
            }
        }

        public static readonly SPCMeasurement Undefined = new SPCMeasurement(null, -1, "");

        public readonly InspectionBase Inspection;
        public readonly int RetroSpecID;
        readonly string m_name;

        public SPCMeasurement(InspectionBase inspection, int retroSpecID, string name)
        {
            Inspection = inspection;
            RetroSpecID = retroSpecID;
            m_name = name;
        }

        public bool IsDefined { get { return Inspection != null; } }
        public InspectionID InspectionID { get { return Inspection == null ? InspectionID.Undefined : Inspection._UniqueID; } }
        public SPCMeasurementID MeasurementID { get { return new SPCMeasurementID(InspectionID.ID, RetroSpecID); } }
        public SensorID SensorID { get { return InspectionManager.Instance().GetSensorIDByInspectionID(InspectionID); } }
        public string Name { get { return string.IsNullOrEmpty(m_name) ? "#" + (RetroSpecID + 1) : m_name; } }
        public string FullDisplayName { get { return IsDefined ? Inspection._FullInspectionNameDisplay + " - " + Name : ""; } }

        /// <summary>The inspection's RetroSpec parameter this measurement follows (null if it has none of that ID).</summary>
        IRetroSpecProvider GetProvider()
        {
            if (!IsDefined) return null;
            foreach (IRetroSpecProvider provider in RetroSpecController.getRetroSpecProperties(Inspection))
                if (provider.RetroSpecProviderID == RetroSpecID) return provider;
            return null;
        }

        public LimitsSettings GetRetroSpecLimits()
        {
            LimitsSettings limits = new LimitsSettings();
            IRetroSpecProvider provider = GetProvider();
            if (provider is IRetroSpecGenericRangeLimitsProvider range)
            {
                limits.UsageFlags = LimitsSettings.UsageFlagsType.RangeMode | LimitsSettings.UsageFlagsType.LowerDefined | LimitsSettings.UsageFlagsType.UpperDefined;
                limits.LowerError = (double)range.RejectMin;
                limits.UpperError = (double)range.RejectMax;
            }
            else if (provider is IRetroSpecGenericScalarLimitsProvider scalar)
            {
                bool lower = provider._RetroLimitMode == ParameterLib.RetroLimitsMode.AboveLimitGood;
                limits.UsageFlags = lower ? LimitsSettings.UsageFlagsType.LowerDefined : LimitsSettings.UsageFlagsType.UpperDefined;
                limits.LowerError = lower ? (double)scalar.Reject : 0;
                limits.UpperError = lower ? 0 : (double)scalar.Reject;
            }
            return limits;
        }

        /// <summary>The error limits, and the warning limits the provider has (else the error limits).</summary>
        public LimitsSettingsF GetRetroSpecLimitsF()
        {
            LimitsSettings limits = GetRetroSpecLimits();
            LimitsSettingsF limitsF = new LimitsSettingsF { UsageFlags = limits.UsageFlags, LowerError = (float)limits.LowerError, UpperError = (float)limits.UpperError };
            limitsF.LowerWarning = limitsF.LowerError;
            limitsF.UpperWarning = limitsF.UpperError;
            IRetroSpecProvider provider = GetProvider();
            if (provider is IRetroSpecGenericRangeLimitsProvider range)
            {
                limitsF.LowerWarning = (float)range.WarningMin;
                limitsF.UpperWarning = (float)range.WarningMax;
            }
            else if (provider is IRetroSpecGenericScalarLimitsProvider scalar)
            {
                if (limits.HasLower) limitsF.LowerWarning = (float)scalar.Warning;
                else limitsF.UpperWarning = (float)scalar.Warning;
            }
            return limitsF;
        }

        /// <summary>The units of the inspection's measured dimension, else unity.</summary>
        public Units GetUnits()
        {
            PropertyDescriptor units = IsDefined ? TypeDescriptor.GetProperties(Inspection)["_Units"] : null;
            return units != null && units.GetValue(Inspection) is InspectionUpdateCommands.DimensionUnits dimension ? UnitsHelper.DimensionToUniversalUnits(dimension) : Units.Unity;
        }

        /// <summary>The RT process sends retro values in the units the limits are set in: no scale mapping applies.</summary>
        public double ConvertRetroValueToScaleValueF(float retroValue) { return retroValue; }

        public NameHierarchy GetNameHierarchy() { return new NameHierarchy(this); }

        /// <summary>The measurements' order by sensor, inspection and RetroSpec ID.</summary>
        public static void Sort(List<SPCMeasurement> measurements, out int[] sorted)
        {
            sorted = new int[measurements.Count];
            for (int i = 0; i < sorted.Length; i++) sorted[i] = i;
            Array.Sort(sorted, (a, b) => measurements[a].MeasurementID.CombinedID().CompareTo(measurements[b].MeasurementID.CombinedID()));
        }

        public override bool Equals(object o) { return o is SPCMeasurement m && m.MeasurementID == MeasurementID; }
        public override int GetHashCode() { return MeasurementID.GetHashCode(); }
        public override string ToString() { return FullDisplayName; }
    }

    public partial class InspectionManager
    {
        /// <summary>
        /// The SPC measurements of the current part program (of one sensor, if given): the slots chosen for the
        /// sensor's SPC charts, or with allRetroSpecValues every RetroSpec parameter of its inspections.
        /// </summary>
        public List<SPCMeasurement> GetSPCMeasurements(bool allRetroSpecValues, LanguageTarget language = LanguageTarget.User, SensorID? sensor = null)
        {
            List<SPCMeasurement> result = new List<SPCMeasurement>();
            if (_CurrentPartProgram == null) return result;
            foreach (SensorPartProgram spp in _CurrentPartProgram._SensorPartProgram)
            {
                if (sensor.HasValue && spp._SensorID != sensor.Value) continue;
                if (allRetroSpecValues)
                {
                    foreach (InspectionID id in spp._SensorInspections)
                    {
                        InspectionBase inspection = _CurrentPartProgram.GetInspection(id);
                        if (inspection != null)
                            foreach (IRetroSpecProvider provider in RetroSpecController.getRetroSpecProperties(inspection))
                                result.Add(new SPCMeasurement(inspection, provider.RetroSpecProviderID, ""));
                    }
                    continue;
                }
                for (int i = 0; i < SPCMeasurementInspections.MaximumMeasurements; i++)
                {
                    InspectionBase inspection = spp._SPCMeasurementInspections[i] < 0 ? null : _CurrentPartProgram.GetInspection((InspectionID)spp._SPCMeasurementInspections[i]);
                    if (inspection != null)
                        result.Add(new SPCMeasurement(inspection, System.Math.Max(0, spp._SPCMeasurementResults[i]), ""));
                }
            }
            return result;
        }

        /// <summary>Whether the measurement's inspection is still in the current part program.</summary>
        public bool IsValidMeasurement(SPCMeasurement measurement)
        {
            return measurement != null && measurement.IsDefined && GetInspection(measurement.InspectionID) != null;
        }

        public InspectionBase GetInspection(InspectionID id)
        {
            return _CurrentPartProgram == null ? null : _CurrentPartProgram.GetInspection(id);
        }
    }
}
