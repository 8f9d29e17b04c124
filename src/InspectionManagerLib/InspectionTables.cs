// Added: InspectionPredicates and InspectionTables, which Lane_GUI uses and no file of the first
// commit declares, and InspectionBase.RunTests (Lane_GUI's start-up self tests); written from their callers.
using System;
using System.Collections.Generic;
using Misc.Intellispec;
using Selmerix.Localization;

namespace InspectionManagerLib
{
    /// <summary>Tests on inspections (InspectionManager.ContainsInspectionOnSensor and the like).</summary>
    public static class InspectionPredicates
    {
        public static readonly Predicate<InspectionBase> ContainsSPCInspection = inspection => inspection._InspectionNodeType == InspectionNodeType.GeneralSPC;
    }

    /// <summary>The inspection menus' table: an entry a class of inspection that has a node type.</summary>
    public class InspectionTables
    {
        static readonly InspectionTables s_instance = new InspectionTables();
        public static InspectionTables Instance() { return s_instance; }
        public readonly List<InspectionTableEntry> Entries = new List<InspectionTableEntry>();

        InspectionTables()
        {
            foreach (InspectionClassType ict in Enum.GetValues(typeof(InspectionClassType)))
            {
                InspectionNodeType? nodeType = InspectionClassTypeUtils.GetNodeType(ict);
                if (nodeType.HasValue) Entries.Add(new InspectionTableEntry(nodeType.Value, ict));
            }
        }

        /// <summary>Whether every entry has its display name.</summary>
        public bool EnsureAllEntriesValid() { return Entries.TrueForAll(e => !string.IsNullOrEmpty(e.GetDefaultInspectionName())); }
    }

    public abstract partial class InspectionBase
    {
        /// <summary>Self test of a class of inspection: a copy of its prototype is of the same class.</summary>
        public static bool RunTests(InspectionClassType ict, Msg.MsgList msgs)
        {
            bool ok = InspectionPrototype.For(ict).Clone()._InspectionClassType == ict;
            if (!ok) msgs.add(Msg.L("@A copy of the {0} inspection is of another class", ict.ToString()));
            return ok;
        }
    }
}
