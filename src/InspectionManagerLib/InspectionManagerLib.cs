/*
 * Holds three serializable sets of settings: part widths for multi-zone part tracking, timings for
 * fallen-bottle sensors, and the identity of the system that produced a saved configuration. Each
 * class has a Copy, value-based ==, != and Equals, so two instances compare by content rather than
 * by reference. SystemInfo also builds a snapshot of the running system and compares it with a
 * stored one to tell whether the data came from somewhere else.
 */
using System;
using PSerialization;
using PSerialization.Attributes;
using Misc;
using Misc.Intellispec;

namespace InspectionManagerLib
{
    public class MultiZonePartTrackingPP
    {
        [PSerializable]
        public int[] CalibratedPartWidths;
        [PSerializable]
        public int[] PartPresentDisableLengths;
        [PSerializable]
        public ushort MeasuredPartWidth_mm;

        /// <summary>
        /// Builds a new instance whose arrays come from Misc.Array.Copy, so the caller gets fresh
        /// array objects rather than references to this instance's arrays.
        /// </summary>
        public MultiZonePartTrackingPP Copy()
        {
            return
                new MultiZonePartTrackingPP()
                    {
                        MeasuredPartWidth_mm = MeasuredPartWidth_mm,
                        CalibratedPartWidths = Misc.Array.Copy(CalibratedPartWidths),
                        PartPresentDisableLengths = Misc.Array.Copy(PartPresentDisableLengths)
                    };
        }
        /// <summary>
        /// Two nulls or the same reference are equal, and exactly one null is unequal. Otherwise
        /// the two arrays are compared with Misc.Array.ArraysEqual before the width, and the first
        /// difference returns false at once.
        /// </summary>
        public static bool operator ==(MultiZonePartTrackingPP lhs, MultiZonePartTrackingPP rhs)
        {
            bool equal;
            if (ReferenceEquals(lhs, rhs))
                equal = true;
            else if (ReferenceEquals(lhs, null))
                equal = false;
            else if (ReferenceEquals(null, rhs))
                equal = false;
            else
            {
                if (!Misc.Array.ArraysEqual(lhs.CalibratedPartWidths, rhs.CalibratedPartWidths))
                    return false;
                if (!Misc.Array.ArraysEqual(lhs.PartPresentDisableLengths, rhs.PartPresentDisableLengths))
                    return false;
                if (lhs.MeasuredPartWidth_mm!= rhs.MeasuredPartWidth_mm)
                    return false;
                equal = true;
            }

            return equal;
        }
        public static bool operator !=(MultiZonePartTrackingPP lhs, MultiZonePartTrackingPP rhs)
        {
            return !(lhs == rhs);
        }
        /// <summary>
        /// The as cast turns any object that is not this type into null, and a null right side
        /// never equals a non-null this.
        /// </summary>
        public override bool Equals(object oRhs)
        {
            return this == (oRhs as MultiZonePartTrackingPP);
        }
        public override int GetHashCode()
        {
            // ORs the width with the calibrated-array length shifted left by 8, so width 300 and
            // length 4 give 300 | 1024 = 1324. A null array adds nothing.
            return MeasuredPartWidth_mm|((CalibratedPartWidths==null)?(0):(CalibratedPartWidths.Length<<8));
        }
    }
    public class FallenBottlesPP
    {
        [PSerializable]
        public int Sensor2WidthUp;
        [PSerializable]
        public int Sensor2WidthDown;
        [PSerializable]
        public int Sensor2RisingEdgeToSensor1FallingEdge;
        /// <summary>
        /// MemberwiseClone is enough here because every field is an int, so the copy shares no
        /// state with the original.
        /// </summary>
        public FallenBottlesPP Copy()
        {
            return (FallenBottlesPP)MemberwiseClone();
        }
        public static bool operator ==(FallenBottlesPP lhs, FallenBottlesPP rhs)
        {
            bool equal;
            if (ReferenceEquals(lhs, rhs))
                equal = true;
            else if (ReferenceEquals(lhs, null))
                equal = false;
            else if (ReferenceEquals(null, rhs))
                equal = false;
            else
            {
                if (lhs.Sensor2WidthUp != rhs.Sensor2WidthUp)
                    return false;
                if (lhs.Sensor2WidthDown != rhs.Sensor2WidthDown)
                    return false;
                if (lhs.Sensor2RisingEdgeToSensor1FallingEdge != rhs.Sensor2RisingEdgeToSensor1FallingEdge)
                    return false;
                equal = true;
            }
            return equal;
        }
        public static bool operator !=(FallenBottlesPP lhs, FallenBottlesPP rhs)
        {
            return !(lhs == rhs);
        }
        public override bool Equals(object oRhs)
        {
            return this == (oRhs as FallenBottlesPP);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Prints the values as, for example, UpWidth=5, DownWidth=7, RisingToFallingEdge=12.
        /// </summary>
        public override string ToString()
        {
            return "UpWidth=" + Sensor2WidthUp
                 + ", DownWidth=" + Sensor2WidthDown
                 + ", RisingToFallingEdge=" + Sensor2RisingEdgeToSensor1FallingEdge;
        }
    }
    public class SystemInfo
    {
        [PSerializable]
        public RejectTriggerMode RejectMode { get; set; }

        /// <summary>
        /// Stored under the name Build rather than the property name.
        /// </summary>
        [PSerializable]
        [PSerializedAs("Build")]
        public string BuildString { get; set; }

        [PSerializable]
        public string SystemSerial { get; set; }

        [PSerializable]
        public int LaneID { get; set; }

        /// <summary>
        /// Compares only the serial and the lane with a fresh snapshot of this system, so a
        /// different RejectMode or BuildString alone never counts as an import.
        /// </summary>
        public bool IsImport()
        {
            var thisSystemInfo = CreateForThisSystem();
            if (thisSystemInfo.SystemSerial != SystemSerial)
                return true;
            if (thisSystemInfo.LaneID != LaneID)
                return true;
            
            return false;
        }
        /// <summary>
        /// A missing SystemInfo is treated as local data, not as an import.
        /// </summary>
        public static bool IsImport(SystemInfo sourceToCheck)
        {
            if (sourceToCheck == null)
                return false;
            return sourceToCheck.IsImport();
        }
        /// <summary>
        /// Reads the reject mode from the lane configuration singleton, along with the build
        /// string, serial and lane from global settings. A serial that is null, empty or only
        /// whitespace is replaced by the machine name, so IsImport then compares stored serials
        /// against that machine name.
        /// </summary>
        public static SystemInfo CreateForThisSystem()
        {
            var retValue =
                new SystemInfo()
                    {
                        RejectMode = LaneConfigurationLib.LaneConfiguration.Instance().RejectTriggerMode,
                        BuildString = SeriesVersion.BuildString,
                        SystemSerial = GlobalSettings._SerialNumber,
                        LaneID = GlobalSettings.LaneID,
                    };

            if (retValue.SystemSerial == null
                || retValue.SystemSerial.Trim() == "")
                retValue.SystemSerial = System.Environment.MachineName;

            return retValue;
        }
        public SystemInfo Copy()
        {
            // Every property is an enum, an int or an immutable string, so the shallow clone can
            // be changed without affecting the original.
            return (SystemInfo)MemberwiseClone();
        }
        /// <summary>
        /// Unlike IsImport, equality also requires the same RejectMode and BuildString.
        /// </summary>
        public static bool operator ==(SystemInfo lhs, SystemInfo rhs)
        {
            bool equal;
            if (ReferenceEquals(lhs, rhs))
                equal = true;
            else if (ReferenceEquals(lhs, null))
                equal = false;
            else if (ReferenceEquals(null, rhs))
                equal = false;
            else
            {
                if (lhs.RejectMode != rhs.RejectMode)
                    return false;
                if (lhs.BuildString != rhs.BuildString)
                    return false;
                if (lhs.SystemSerial != rhs.SystemSerial)
                    return false;
                if (lhs.LaneID != rhs.LaneID)
                    return false;


                equal = true;
            }

            return equal;
        }
        public static bool operator !=(SystemInfo lhs, SystemInfo rhs)
        {
            return !(lhs == rhs);
        }
        public override bool Equals(object oRhs)
        {
            return this == (oRhs as SystemInfo);
        }
        public override int GetHashCode()
        {
            // Hashes only BuildString, which equal instances always share, so objects that compare
            // equal also hash equally.
            return BuildString == null ? 0 : BuildString.GetHashCode();
        }
    }
}
