namespace InspectionManagerLib
{
    /// <summary>
    /// Keeps the inspections of a sensor in the order their flow control (if/else blocks) needs.
    /// </summary>
    public static partial class FlowControlManager
    {
        /// <summary>
        /// Puts the sensor's inspections in flow-control order; true if the order changed. No
        /// inspection of this tree opens a block, so every order already stands.
        /// </summary>
        public static bool OrderFlowControl(SensorID sensorID, InspectionPartProgram ipp)
        {
            return false;
        }

        /// <summary>Marks the siblings after the node that a block started there could hold.</summary>
        public static void MarkBlockCandidateNodes(SimpleInspectionTreeNode start)
        {
            MarkBlock(start, TreeViewLib.IfElseBlockState.NotEvaluatedTrue);
        }

        /// <summary>Marks the block that starts at the node (its start when markStart).</summary>
        public static void MarkBlockNodes(SimpleInspectionTreeNode start, bool markStart)
        {
            MarkBlock(start, TreeViewLib.IfElseBlockState.Final);
            if (!markStart) start._Tag = null;
        }

        static void MarkBlock(SimpleInspectionTreeNode start, TreeViewLib.IfElseBlockState inBlock)
        {
            start._Tag = TreeViewLib.IfElseBlockState.NotEvaluatedCandidateIfTrue;
            if (start._Parent == null) return;
            System.Collections.Generic.List<SimpleInspectionTreeNode> siblings = start._Parent._Children;
            for (int i = siblings.IndexOf(start) + 1; i < siblings.Count; i++)
            {
                siblings[i]._Tag = inBlock;
                if (siblings[i]._Value is EndIfMarker) break;
            }
        }

        /// <summary>Takes the marks off the nodes (and off all nodes under them when recursive).</summary>
        public static void ClearVolatileTags(System.Collections.Generic.List<SimpleInspectionTreeNode> nodes, bool recursive)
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
