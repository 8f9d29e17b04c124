using System;
using System.Collections.Generic;
using Misc.Intellispec;

namespace TreeDesignHandling
{
    /// <summary>What the tree design conditions of an inspection allow.</summary>
    public static class TreeDesignUtils
    {
        /// <summary>
        /// The sensor types an inspection with these conditions may be added to: the allowed
        /// cameras and scalar sensors (the cameras when no condition names one: the inspection is one
        /// of an image's tree), less the denied ones.
        /// </summary>
        public static List<SensorTypes> MatchingSensorTypes(List<TreeDesignConditionInfo> infos)
        {
            List<SensorTypes> all = SensorTypeUtils.ToList(true);
            bool anyAllowing = infos.Exists(i => !i._Inverted && IsSensorCondition(i));
            return all.FindAll(st => (anyAllowing ? infos.Exists(i => !i._Inverted && Matches(i, st)) : SensorTypeUtils.IsCamera(st))
                                     && !infos.Exists(i => i._Inverted && Matches(i, st)));
        }

        static bool IsSensorCondition(ConditionBase c)
        {
            return c._BaseCondition == CanAddInspectionTo.AnyCameraType
                || c._BaseCondition == CanAddInspectionTo.SpecificCameraType
                || c._BaseCondition == CanAddInspectionTo.SpecificScalarSensorType;
        }

        static bool Matches(ConditionBase c, SensorTypes st)
        {
            switch (c._BaseCondition)
            {
                case CanAddInspectionTo.AnyCameraType: return SensorTypeUtils.IsCamera(st);
                case CanAddInspectionTo.SpecificCameraType: return c._SpecificCameraType == st;
                case CanAddInspectionTo.SpecificScalarSensorType: return c._SpecificScalarSensorType == st;
                default: return false;
            }
        }
    }

    /// <summary>The inspection classes of a kind of tree node.</summary>
    public static class InspectionNodeTypeUtils
    {
        /// <summary>The classes shown as nodeType, and with withRoot also those shown as the tree's root.</summary>
        public static List<InspectionClassType> GetInspectionsForNodeTypeWithRoot(InspectionNodeType nodeType, bool withRoot)
        {
            var result = new List<InspectionClassType>();
            foreach (InspectionClassType ict in Enum.GetValues(typeof(InspectionClassType)))
            {
                InspectionNodeType? nt = InspectionClassTypeUtils.GetNodeType(ict);
                if (nt == nodeType || (withRoot && nt == InspectionNodeType.Root)) result.Add(ict);
            }
            return result;
        }
    }
}
