using System;
using System.Collections.Generic;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.Intellispec;

namespace TreeDesignHandling
{
    /** <summary>
     *  Gets information about the condition.
     *  </summary>
     */
    public static class CanAddInspectionToUtils
    {
        /** <summary>
         *  Steps backwards, collecting conditions for the specified node.
         *  </summary>
         */
        public static List<CanAddInspectionTo> GetTreePath(CanAddInspectionTo node)
        {
            // The list starts with the condition itself and then follows its parents towards the
            // root.
            List<CanAddInspectionTo> result = new List<CanAddInspectionTo>();
            GetTreePath(result, node, 0);
            return result;
        }

        /** <summary>
         *  Implements above.
         *  </summary>
         */
        private static void GetTreePath(List<CanAddInspectionTo> result, CanAddInspectionTo node, int level)
        {
            // Guards against ParentAttribute cycles. A cycle would otherwise recurse until the
            // stack overflows. Paths deeper than 21 entries throw.
            if (level > 20)     // 20 just as a test to make sure we do not have something odd going on with the parenting.
            {
                throw new NestingLevelTooDeepException();
            }

            // A value with several ParentAttributes branches the walk. Each branch is appended in
            // turn, so the list can hold shared ancestors more than once.
            result.Add(node);
            var parentAttributes = EnumGUITools.EnumGetItemAttributes<ParentAttribute>(node);
            for (int k=0; k < parentAttributes.Length; ++k)
            {
                // Parents are visited depth-first, in attribute order.
                GetTreePath(result, parentAttributes[k]._Parent, level + 1);
            }
        }

        /** <summary>
         *  Gets whether the testion "can be added to" condition is after the named condition 
         *  in the path from the root to the condition.
         *  </summary>
         */
        public static bool IsAfterInPath(CanAddInspectionTo tested, CanAddInspectionTo condition)
        {
            // Any occurrence of tested anywhere in the path, including condition itself, counts as
            // a hit.
            List<CanAddInspectionTo> nodePath = GetTreePath(condition);
            int index = nodePath.IndexOf(tested);
            return index >= 0;
        }

        /** <summary>
         *  Gets the sensor type that the condition defines, if any.
         *  </summary>
         */
        public static SensorTypes? GetSensorType(CanAddInspectionTo condition)
        {
            // Conditions without a SensorTypeAttribute give null instead of a default sensor type.
            SensorTypeAttribute attribute = EnumGUITools.EnumGetItemAttribute<SensorTypeAttribute>(condition);
            if (attribute == null)
            {
                return null;
            }
            return attribute._SensorType;
        }
    }
}
