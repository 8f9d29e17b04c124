using System;
using System.Collections.Generic;
using System.ComponentModel;
using Misc.GUI;
using Misc.Intellispec;
using PSerialization.Attributes;
using RemoteClassLib;
using TreeViewLib;

namespace InspectionManagerLib
{
    /// <summary>What the inspection tree shows of an inspection's state beyond enabled/disabled.</summary>
    public enum StateWarnings { NoState, Warning }

    /// <summary>What a failing inspection inside an if block does to the part.</summary>
    public enum FlowMode { None, Advance, Reject }

    /// <summary>The top node of a sensor's inspection tree (every inspection depends on it).</summary>
    public class RootInspection : PseudoInspection
    {
        readonly SensorID m_sensorID;

        RootInspection() : this(SensorID.Undefined) { }

        public RootInspection(SensorID sensorID)
        {
            m_sensorID = sensorID;
            _UniqueID = InspectionID.Root;
        }

        public SensorID _SensorID { get { return m_sensorID; } }
        public override InspectionClassType _InspectionClassType { get { return InspectionClassType.CLASS_INSPECTION_TREE_BASE; } }
        public override TreeDesignInfo _TreeDesignInfo { get { return TreeDesignInfo.ForDefaultConditions(); } }
        protected override InspectionBase NewInstance() { return new RootInspection(m_sensorID); }
    }

    /// <summary>Marks where an if block (the inspections after a logical operation) ends.</summary>
    public class EndIfMarker : PseudoInspection
    {
        public override InspectionClassType _InspectionClassType { get { return InspectionClassType.Any; } }
        public override TreeDesignInfo _TreeDesignInfo { get { return TreeDesignInfo.ForDefaultConditions(); } }
        protected override InspectionBase NewInstance() { return new EndIfMarker(); }
    }

    /// <summary>The state of an inspection that the part tree shows and toggles.</summary>
    public abstract partial class InspectionBase
    {
        [Browsable(false), PSerializable, PSerializedAs("IsSamplingInspection")]
        public bool _IsSamplingInspection { get; set; }

        [Browsable(false), PSerializable, PSerializedAs("RejectorDisabled")]
        public bool _RejectorDisabled { get; set; }

        [Browsable(false), PSerializable, PSerializedAs("IsEmptyPocket")]
        public bool _IsEmptyPocket { get; set; }

        [Browsable(false), PSerializable, PSerializedAs("FailureMode")]
        public InspectionEditCommands.FailureMode _FailureMode { get; set; }

        [Browsable(false), PSerializable, PSerializedAs("FlowMode")]
        public FlowMode _FlowMode { get; set; }

        /// <summary>How many if blocks the inspection stands in.</summary>
        [Browsable(false)]
        public int _IfNestingLevel { get; set; }

        [Browsable(false)]
        public virtual StateWarnings _StateWarnings { get { return StateWarnings.NoState; } }

        [Browsable(false)]
        public virtual bool _IsAutoLearnEnabled { get { return false; } }

        [Browsable(false)]
        public DateTime _LastModificationTime { get; set; }

        [Browsable(false)]
        public DateTime _LastEditSessionStartTime { get; set; }

        /// <summary>Parameters changed since the change log's context began.</summary>
        [Browsable(false)]
        public bool _HasLoggedChanges { get { var changed = GetChangedParameters(); return changed != null && changed.Count > 0; } }

        /// <summary>Whether a re-learn implied by a modification at that time is to be left out.</summary>
        public virtual bool SuppressAutoLearnOnModified(DateTime lastEditedWithInfluence) { return false; }
    }

    public partial class InspectionPartProgram
    {
        /// <summary>A name is valid when it is not empty and no other inspection of the program has it.</summary>
        public ValidationResult ValidateInspectionName(string name, InspectionID inspectionID)
        {
            string trimmed = (name ?? string.Empty).Trim();
            if (trimmed.Length == 0)
                return new ValidationResult(ValidationResult.Value.Error, Selmerix.Localization.Msg.L("@The name may not be empty.").ToString());
            if (_InspectionList.Exists(i => i._UniqueID != inspectionID && string.Equals(i._InspectionName, trimmed, StringComparison.OrdinalIgnoreCase)))
                return new ValidationResult(ValidationResult.Value.Error, Selmerix.Localization.Msg.L("@Another inspection has this name.").ToString());
            return new ValidationResult(ValidationResult.Value.OK, string.Empty);
        }

        /// <summary>The inspections of these IDs that the program holds (in the program's order when ordered).</summary>
        public List<InspectionBase> FindEach(IEnumerable<InspectionID> ids, bool ordered)
        {
            var set = new HashSet<InspectionID>(ids);
            return _InspectionList.FindAll(i => set.Contains(i._UniqueID));
        }
    }

    /// <summary>
    /// The if blocks of a sensor's inspection tree: a block starts at a logical operation and holds
    /// the siblings after it up to an EndIfMarker. The marks are left in the nodes' _Tag.
    /// </summary>
    public static partial class FlowControlManager
    {
        /// <summary>Marks the siblings after the node that a block started there could hold.</summary>
        public static void MarkBlockCandidateNodes(SimpleInspectionTreeNode start)
        {
            MarkBlock(start, IfElseBlockState.NotEvaluatedTrue);
        }

        /// <summary>Marks the block that starts at the node (its start when markStart).</summary>
        public static void MarkBlockNodes(SimpleInspectionTreeNode start, bool markStart)
        {
            MarkBlock(start, IfElseBlockState.Final);
            if (!markStart) start._Tag = null;
        }

        static void MarkBlock(SimpleInspectionTreeNode start, IfElseBlockState inBlock)
        {
            start._Tag = IfElseBlockState.NotEvaluatedCandidateIfTrue;
            if (start._Parent == null) return;
            List<SimpleInspectionTreeNode> siblings = start._Parent._Children;
            for (int i = siblings.IndexOf(start) + 1; i < siblings.Count; i++)
            {
                siblings[i]._Tag = inBlock;
                if (siblings[i]._Value is EndIfMarker) break;
            }
        }

        /// <summary>Takes the marks off the nodes (and off all nodes under them when recursive).</summary>
        public static void ClearVolatileTags(List<SimpleInspectionTreeNode> nodes, bool recursive)
        {
            foreach (SimpleInspectionTreeNode node in nodes)
            {
                if (node == null) continue;
                node._Tag = null;
                if (recursive) ClearVolatileTags(node._Children, true);
            }
        }
    }
}

namespace InspectionManagerLib
{
    public partial class InspectionManager
    {
        /// <summary>
        /// Adds the inspection to the current part program on the sensor; it is sent at the next Update.
        /// A new inspection without a name is named as the tree shows it (its kind), unique in the program.
        /// </summary>
        public void AddInspection(EditLock editLock, SensorID sensorID, InspectionBase inspection)
        {
            InspectionPartProgram ipp = _CurrentPartProgram;
            if (string.IsNullOrEmpty(inspection._InspectionName))
                inspection._InspectionName = Misc.Text.NamingHelpers.MakeUniqueNameUsingTrailingNumbers(
                    ipp._InspectionList.ConvertAll(i => i._InspectionName), inspection.ObjectDisplayName, true);
            ipp._InspectionList.Add(inspection);
            ipp.GetSensorPart(sensorID)._SensorInspections.Add(inspection._UniqueID);
            _RegisteredNewInspections[inspection._UniqueID] = new NewInspectionInfo(sensorID, false);
        }

        /// <summary>Takes the inspection and those that depend on it out of the current part program.</summary>
        public void DeleteInspection(EditLock editLock, SensorID sensorID, InspectionID inspectionID)
        {
            InspectionPartProgram ipp = _CurrentPartProgram;
            var deleted = new List<InspectionID>() { inspectionID };
            for (int i = 0; i < deleted.Count; i++)
                foreach (InspectionBase dependent in ipp._InspectionList.FindAll(insp => insp._DependsOn == deleted[i]))
                    deleted.Add(dependent._UniqueID);
            foreach (InspectionID id in deleted)
            {
                InspectionBase inspection = ipp.GetInspection(id);
                if (inspection != null) inspection.PrepareForDeletion(ipp._PartProgramID);
                _RegisteredNewInspections.Remove(id);
                _RegisteredDeletedInspections[id] = sensorID;
            }
            ipp._InspectionList.RemoveAll(insp => deleted.Contains(insp._UniqueID));
            ipp.GetSensorPart(sensorID).RemoveInspections(deleted);
        }
    }
}
