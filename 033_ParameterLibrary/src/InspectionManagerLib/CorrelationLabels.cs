// Added: CorrelationLabels, InspectionPredicates and InspectionTables, which Lane_GUI uses and no file of the first
// commit declares, and InspectionBase.RunTests (Lane_GUI's start-up self tests); written from their callers.
using System;
using System.Collections.Generic;
using Misc.Intellispec;
using Selmerix.Localization;

namespace InspectionManagerLib
{
    /// <summary>The labels of the machine parts' correlation values, as the part program's correlation inspections give them
    /// (InspectionManager's correlation label mapping).</summary>
    public class CorrelationLabels
    {
        static readonly CorrelationLabels s_instance = new CorrelationLabels();
        public static CorrelationLabels Instance() { return s_instance; }

        static CorrelationLabelUseMapping.SingleMapping Mapping(MPIndex ndxMP) { return InspectionManager.Instance().GetCorrelationLabelUseMapping(ndxMP.JoseIndex); }

        public bool HasCorrelationLabelMapping(MPIndex ndxMP) { var m = Mapping(ndxMP); return m != null && !m.IsEmpty; }
        public Dictionary<int, string> GetCorrelationLabelMapping(MPIndex ndxMP) { return GetCorrelationLabelMapping(ndxMP, LanguageTarget.User); }
        public Dictionary<int, string> GetCorrelationLabelMapping(MPIndex ndxMP, LanguageTarget target)
        {
            var m = Mapping(ndxMP);
            return m == null ? new Dictionary<int, string>() : new Dictionary<int, string>(m.LabelByIndex);
        }
        /// <summary>The correlation value that stands for "unknown"; -1 if none.</summary>
        public int GetIndexForUnknown(MPIndex ndxMP) { var m = Mapping(ndxMP); return m == null ? -1 : m.SuggestIndexForUnknown(m.UnknownMode); }
        /// <summary>The label of a correlation value (the value itself where it has none).</summary>
        public string GetLabelForCorrelationIndex(MPIndex ndxMP, int index) { var m = Mapping(ndxMP); return m == null ? index.ToString() : m.GetLabel(index); }
    }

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
