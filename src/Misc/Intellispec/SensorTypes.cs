/*
 * Attributes on SensorTypes values mark proper sensors and attach a SensorTypeNode, and
 * SensorTypeUtils reads them through EnumGUITools to filter and classify sensor types.
 * ConvertToSet maps each sensor type onto its SensorTypeSet counterpart, and ToList optionally
 * keeps only proper sensors. IsCamera, IsScalar, GetCameras and GetScalarSensors select by the
 * attached node, treating a value without SensorTypeInfoAttribute as neither camera nor scalar.
 */
using System;
using System.Collections.Generic;
using Misc.Enumerations;
using Selmerix.Localization;
using Misc.Intellispec;

namespace Misc.Intellispec
{
    public class IsProperSensorAttribute : Attribute
    {
        public IsProperSensorAttribute()
        {
        }
    }

    public class SensorTypeAttribute : Attribute
    {
        public readonly SensorTypes _SensorType;

        /// <summary>
        /// used to place attribute on Enum value
        /// </summary>
        /// <param name="sensorType"></param>
        public SensorTypeAttribute(SensorTypes sensorType)
        {
            _SensorType = sensorType;
        }
    }

    public class SensorTypeInfoAttribute : Attribute
    {
        public readonly SensorTypeNode _TypeNode;

        public SensorTypeInfoAttribute(SensorTypeNode typeNode)
        {
            _TypeNode = typeNode;
        }
    }

    public static class SensorTypeUtils
    {
        /// <summary>
        /// Unspecified and any value without a listed case yield SensorTypeSet.None, so a newly
        /// added sensor type maps to None until a case is written for it.
        /// </summary>
        public static SensorTypeSet ConvertToSet(SensorTypes type)
        {
            switch (type) {
                case SensorTypes.SIM:                   return SensorTypeSet.SIM;
                case SensorTypes.FHCPHF:                return SensorTypeSet.FHCPHF;
                case SensorTypes.FHXRay:                return SensorTypeSet.FHXRay;
                case SensorTypes.GrayscaleCamera:       return SensorTypeSet.GrayscaleCamera;
                case SensorTypes.ColorCamera:           return SensorTypeSet.ColorCamera;
                case SensorTypes.MassSensor:            return SensorTypeSet.MassSensor;
                case SensorTypes.GateLeakDetector:      return SensorTypeSet.GateLeakDetector;
                case SensorTypes.Unspecified:
                default:
                    break;
            }
            return SensorTypeSet.None;
        }

        public static MsgF GetDisplayName(SensorTypes st)
        {
            return EnumGUITools.GetDisplayName(st);
        }

        public static bool IsCamera(SensorTypes sensorType)
        {
            SensorTypeInfoAttribute info = EnumGUITools.EnumGetItemAttribute<SensorTypeInfoAttribute>(sensorType);
            // A value with no SensorTypeInfoAttribute gives false instead of failing on the null
            // lookup result.
            return (info != null) && info._TypeNode == SensorTypeNode.Camera;
        }

        public static bool IsScalar(SensorTypes sensorType)
        {
            SensorTypeInfoAttribute info = EnumGUITools.EnumGetItemAttribute<SensorTypeInfoAttribute>(sensorType);
            return (info != null) && info._TypeNode == SensorTypeNode.Scalar;
        }

        public static List<SensorTypes> ToList(bool properSensorsOnly)
        {
            System.Array values = Enum.GetValues(typeof(SensorTypes));
            // Capacity is the total value count, the most the filter can return.
            List<SensorTypes> list = new List<SensorTypes>(values.Length);

            foreach (Object o in Enum.GetValues(typeof(SensorTypes))) {
                SensorTypes st = (SensorTypes)o;

                bool useSensorType = true;
                // The attribute lookup happens only when filtering; otherwise each value is kept.
                if (properSensorsOnly) {
                    IsProperSensorAttribute properTypeAttribute = EnumGUITools.EnumGetItemAttribute<IsProperSensorAttribute>(st);
                    useSensorType = (null != properTypeAttribute);
                }

                if (useSensorType) {
                    list.Add(st);
                }
            }
            return list;
        }

        public static List<SensorTypes> GetCameras()
        {
            List<SensorTypes> list = new List<SensorTypes>();
            // Results follow Enum.GetValues order, which sorts by the underlying value.
            foreach (SensorTypes st in Enum.GetValues(typeof(SensorTypes))) {
                if (IsCamera(st)) {
                    list.Add(st);
                }
            }
            return list;
        }
        /// <summary>
        /// Repeats the IsScalar test inline, so values without SensorTypeInfoAttribute are left
        /// out.
        /// </summary>
        public static List<SensorTypes> GetScalarSensors()
        {
            List<SensorTypes> list = new List<SensorTypes>();
            foreach (SensorTypes st in Enum.GetValues(typeof(SensorTypes))) {
                SensorTypeInfoAttribute info = EnumGUITools.EnumGetItemAttribute<SensorTypeInfoAttribute>(st);
                if (info != null && info._TypeNode == SensorTypeNode.Scalar) {
                    list.Add(st);
                }
            }
            return list;
        }
    }
}
