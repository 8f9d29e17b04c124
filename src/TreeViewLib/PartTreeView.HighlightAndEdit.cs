/*
 * Colors inspection tree nodes to show highlights, if/else block states and combinator inputs, and
 * starts the inspection editor or switches it to another inspection. Each highlight method
 * suspends painting, walks the control's flat node list, changes node styles, then calls Update
 * and resumes painting. PaintIfBlockNodes colors nodes from IfElseBlockState tags on their backing
 * nodes, so FlowControlManager marking must run first; the volatile tags are then cleared. The
 * edit entry points (double click, menu click, external request) check whether editing is allowed
 * and ask Editing() whether to open a new editor or switch the open one. They then run
 * OnEditorOpening, the edit event, and OnEditorOpen or OnEditorClosed in that order, sharing
 * m_bStartUpEditing, _EditInspection and the editor forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GUIElementsLib;
using InspectionManagerLib;
using InspectionManagerLib.Inspection;
using LaneConfigurationLib;
using Misc.ErrorReporting;
using Misc.Exceptions;
using PopupDialogLib;
using Selmerix.Localization;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;

namespace TreeViewLib
{
    using Cursor = System.Windows.Forms.Cursor;

    using TreeNode = LidorSystems.IntegralUI.Lists.TreeNode;

    public partial class PartTreeView : IInspectionTreeView, IDisposable
    {
        /// <summary>
        /// Gives every node a clone of each of the control's default format, normal, hover,
        /// selected and focused styles, then reapplies text color through SetNodeTextColor. This
        /// undoes both back colors and text colors set by the other highlight methods.
        /// </summary>
        public void HighlightsReset()
        {
            // Painting is held off for the whole loop and resumed only after Update at the end;
            // every method here that suspends painting pairs it with ResumePaint.
            this.m_TreeControl.SuspendPaint();

            //reset the style of each node in the list
            foreach (InspectionTreeNode node in this.m_TreeControl.FlatNodes)
            {
                node.FormatStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemFormatStyle)this.m_TreeControl.NodeFormatStyle.Clone();
                node.NormalStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)this.m_TreeControl.NormalNodeStyle.Clone();
                node.HoverStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)this.m_TreeControl.HoverNodeStyle.Clone();
                node.SelectedStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)this.m_TreeControl.SelectedNodeStyle.Clone();
                node.FocusedStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)this.m_TreeControl.FocusedNodeStyle.Clone();

                // Runs after NormalStyle has been replaced, since the new style carries only the
                // control's default text color.
                SetNodeTextColor(node);
            }

            this.m_TreeControl.Update();
            this.m_TreeControl.ResumePaint();
        }

        /// <summary>
        /// For each requested ID, takes the first node in flat order with that ID and, if visible,
        /// gives it a fresh clone of the normal style with the given back color. IDs with no node
        /// are skipped. The cost is the number of IDs times the number of nodes.
        /// </summary>
        private void HighLightInspectionNodes(Color highLightBackColor, params InspectionID[] inspectionIDs)
        {
            this.m_TreeControl.SuspendPaint();

            for (int inspIndex = 0; inspIndex < inspectionIDs.Length; inspIndex++)
            {
                InspectionID inspectionID = inspectionIDs[inspIndex];
                foreach (InspectionTreeNode node in this.m_TreeControl.FlatNodes)
                {
                    if (inspectionID == node._InspectionID)
                    {
                        if (!node.Visible)
                        {
                            // A hidden match ends the search for this ID, so later nodes with the
                            // same ID are never checked or highlighted.
                            break;
                        }
                        node.NormalStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)this.m_TreeControl.NormalNodeStyle.Clone();
                        // Hover, selected and focused all point at the same style object, so the
                        // back color set below shows in every state, including when the node is
                        // selected.
                        node.HoverStyle = node.NormalStyle;
                        node.SelectedStyle = node.NormalStyle;
                        node.FocusedStyle = node.NormalStyle;
                        node.NormalStyle.BackColor = highLightBackColor;
                        break;
                    }
                }
            }

            this.m_TreeControl.Update();
            this.m_TreeControl.ResumePaint();
        }

        /// <summary>
        /// Reverts the highlight coloring of every node except the given inspections,
        /// restoring the disabled, implied disabled, empty pocket or normal colors.
        /// </summary>
        internal void HighlightsClear(params InspectionID[] except)
        {
            this.m_TreeControl.SuspendPaint();

            //reset the colors of each node in the list
            foreach (InspectionTreeNode node in this.m_TreeControl.FlatNodes)
            {
                // A true value means the node's ID matches an entry in except and the node is left
                // untouched. With an empty except array, as HighlightCombinatorInput and
                // PaintIfBlockNodes pass, every node is reset.
                bool doClear = false;
                for (int inspIndex = 0; inspIndex < except.Length; inspIndex++)
                {
                    doClear |= node._InspectionID == except[inspIndex];
                }
                if (!doClear)
                {
                    // Precedence is disabled, then implied disabled, then empty pocket. A node
                    // that is both disabled and an empty pocket gets the disabled colors.
                    if (node._InspectionDisabled)
                    {
                        node.NormalStyle.BackColor = this._InspectionDisabledBackColor;
                        node.NormalStyle.TextColor = this._InspectionDisabledForeColor;
                    }
                    else if (node._ImpliedDisabled)
                    {
                        node.NormalStyle.BackColor = this._InspectionImpliedDisabledBackColor;
                        node.NormalStyle.TextColor = this._InspectionImpliedDisabledForeColor;
                    }
                    else if (node._IsEmptyPocket)
                    {
                        node.NormalStyle.BackColor = this._EmptyPocketBackColor;
                        node.NormalStyle.TextColor = this._EmptyPocketForeColor;
                    }
                    else
                    {
                        // Plain nodes get only their back color reset. TextColor is left as is, so
                        // text color set elsewhere, such as the LightPink from
                        // ExpandInspectionNode, survives here but not HighlightsReset.
                        node.NormalStyle.BackColor = this.m_TreeControl.NormalNodeStyle.BackColor;
                    }
                }
            }

            this.m_TreeControl.Update();
            this.m_TreeControl.ResumePaint();
        }

        /// <summary>
        /// Compute and highlights all inspections that can be conditioned by adding a block to the selected inspection node.
        /// </summary>
        private void HighlightIfBlockCandiateInspections(bool clearTagsWhenDone)
        {
            // With no selection, a selection that is not an InspectionTreeNode, or a node without
            // a backing node, nothing is marked or painted.
            InspectionTreeNode node = this.m_TreeControl.SelectedNode as InspectionTreeNode;
            SimpleInspectionTreeNode stn = node == null ? null : node._BackingTreeNode;
            if (stn == null)
            {
                return;
            }

            // PaintIfBlockNodes colors nodes from the tags on their backing nodes, so it must run
            // after this marking step.
            InspectionManagerLib.FlowControlManager.MarkBlockCandidateNodes(stn);

            this.PaintIfBlockNodes();

            // When the caller passes false, the tags stay on the nodes for later use. Otherwise
            // clearing starts from a one-item list holding the selected node's parent.
            if (clearTagsWhenDone)
            {
                InspectionManagerLib.FlowControlManager.ClearVolatileTags(new List<SimpleInspectionTreeNode>() { stn._Parent }, true);
            }

            return;
        }

        /// <summary>
        /// If else block is selected this routine highlights all nodes that will be ran
        /// for the given input state (true or false).
        /// </summary>
        private void HighlightSelectedIfElseBlock()
        {
            // Same guard as the candidate highlight: no usable selection or backing node means
            // nothing is done.
            InspectionTreeNode nodeSelected = this.m_TreeControl.SelectedNode as InspectionTreeNode;
            SimpleInspectionTreeNode selectedBackingNode = nodeSelected == null ? null : nodeSelected._BackingTreeNode;
            if (selectedBackingNode == null)
            {
                return;
            }

            // Building the tags on each node between begin and end which will be used to drive emphasis.
            InspectionManagerLib.FlowControlManager.MarkBlockNodes(selectedBackingNode, true);

            // Painting must come before the clearing below, which reads the selected backing
            // node's parent's children. That parent must therefore exist.
            this.PaintIfBlockNodes();

            // since this tagging is free form it may cocfuse the if block parser if it is left on the nodes.  Its more efficient to just clear it after than to enumerate everything before each parse.
            InspectionManagerLib.FlowControlManager.ClearVolatileTags(selectedBackingNode._Parent._Children, true);
        }

        /// <summary>
        /// Highlights the inspections that drive combinator if combinator is selected.
        /// </summary>
        internal void HighlightCombinatorInput()
        {
            this.m_TreeControl.SuspendPaint();

            // Resets every node's back color before coloring the inputs. HighlightsClear's own
            // suspend and resume of painting nest inside this method's pair.
            this.HighlightsClear();

            // The direct cast requires the selected node to be an InspectionTreeNode; a selection
            // that is not a combinator leaves only the cleared colors.
            InspectionTreeNode node = (InspectionTreeNode)this.m_TreeControl.SelectedNode;
            if (node._Inspection is CombinatorBase)
            {
                CombinatorBase sel = (CombinatorBase)node._Inspection;
                List<InspectionID> ci = sel._CombinatorInput;
                // Turns true once the loop reaches the combinator's own node and stays true.
                // Inputs before it in flat order get InspectionValidAssociate and inputs after it
                // get red. Example: flat order A, C (the combinator), B with inputs A and B paints
                // A with the associate color and B red.
                bool self = false;
                foreach (InspectionTreeNode item in this.m_TreeControl.FlatNodes)
                {
                    if (item._InspectionID == sel._UniqueID)
                    {
                        self = true;
                    }
                    if (ci.Contains(item._InspectionID))
                    {
                        item.NormalStyle.BackColor = (self == true ? Color.Red : ProjectColors.InspectionValidAssociate);
                    }
                }
            }
            this.m_TreeControl.Update();
            this.m_TreeControl.ResumePaint();
        }

        /// <summary>
        /// Maps each tag state to a fixed back color; candidate and irrelevant states share
        /// LightSteelBlue. None, and any state not listed such as CandidateNotUsed, fall through to
        /// olive.
        /// </summary>
        private Color GetIfBlockBackColor(IfElseBlockState state)
        {
            switch (state)
            {
                case IfElseBlockState.NotEvaluatedCandidateIfTrue:
                case IfElseBlockState.EvaluatedIrrelevant:
                    return Color.LightSteelBlue;
                case IfElseBlockState.EvaluatedTrueAdvance:
                    return Color.MediumSpringGreen;
                case IfElseBlockState.EvaluatedTrueReject:
                    return Color.Pink;
                case IfElseBlockState.NotEvaluatedTrue:
                    return Color.FromArgb(206, 255, 215);
                case IfElseBlockState.NotEvaluatedTrueAdvance:
                    return Color.FromArgb(255, 230, 234);
                case IfElseBlockState.Final:
                    return Color.Gray;
                case IfElseBlockState.None:
                default:
                    return Color.Olive;
            }
        }

        /// <summary>
        /// Returns the tree control's fore color for every state.
        /// </summary>
        private Color GetIfBlockForeColor(IfElseBlockState state)
        {
            return this.m_TreeControl.ForeColor;
        }

        /// <summary>
        /// Clears highlights, colors each node whose backing node carries an IfElseBlockState tag,
        /// then paints the inputs of the last candidate combinator orange.
        /// </summary>
        private void PaintIfBlockNodes()
        {
            this.m_TreeControl.SuspendPaint();
            this.HighlightsClear();


            // -1 means no candidate seen yet. The first candidate in flat order sets blockLevel to
            // its nesting level plus one, and only Final nodes at exactly that level are recolored
            // by flow mode. Example: a first candidate at level 0 gives blockLevel 1. A later
            // Final node at level 1 with FlowMode.Advance paints MediumSpringGreen, with Reject
            // Pink, while a Final at level 2 stays gray.
            int blockLevel = -1;
            InspectionTreeNode IfBlockNode = null;

            // Show nested if else block emphasis based on tags.
            foreach (InspectionTreeNode node in this.m_TreeControl.FlatNodes)
            {
                SimpleInspectionTreeNode stn = node._BackingTreeNode;
                // Nodes without a backing node or without a state tag keep the colors
                // HighlightsClear gave them.
                if (stn == null || !(stn._Tag is IfElseBlockState))
                {
                    continue;
                }

                IfElseBlockState state = (IfElseBlockState)stn._Tag;
                // These two states are skipped, so such nodes keep their cleared colors rather
                // than the olive default color.
                if (state == IfElseBlockState.None || state == IfElseBlockState.CandidateNotUsed)
                {
                    continue;
                }

                if (state == IfElseBlockState.NotEvaluatedCandidateIfTrue)
                {
                    // IfBlockNode follows the latest candidate in flat order, while blockLevel
                    // keeps the value from the first one.
                    IfBlockNode = node;
                    if (blockLevel < 0)
                    {
                        blockLevel = stn._Value._IfNestingLevel + 1;
                    }
                }
                else if (state == IfElseBlockState.Final && stn._Value._IfNestingLevel == blockLevel)
                {
                    // Final nodes with any other flow mode keep the Final state and are painted
                    // gray.
                    if (stn._Value._FlowMode == FlowMode.Advance)
                    {
                        state = IfElseBlockState.EvaluatedTrueAdvance;
                    }
                    else if (stn._Value._FlowMode == FlowMode.Reject)
                    {
                        state = IfElseBlockState.EvaluatedTrueReject;
                    }
                }

                // Both the fade color and the back color get the same value, so the node shows one
                // solid color.
                Color backcolor = this.GetIfBlockBackColor(state);

                // Only the normal style back color is set since the node computes the rest of its style itself.
                node.NormalStyle.BackFadeColor = backcolor;
                node.NormalStyle.BackColor = backcolor;
            }

            // Orange is applied after the state pass, so it overrides any state color on the input
            // nodes. A candidate that is not a combinator adds nothing.
            if (IfBlockNode != null)
            {
                CombinatorBase cb = IfBlockNode._Inspection as CombinatorBase;
                if (cb != null)
                {
                    foreach (InspectionTreeNode node in this.m_TreeControl.FlatNodes)
                    {
                        if (cb._CombinatorInput.Contains(node._InspectionID))
                        {
                            node.NormalStyle.BackColor = Color.Orange;
                            node.NormalStyle.BackFadeColor = Color.Orange;
                        }
                    }
                }

            }

            this.m_TreeControl.Update();
            this.m_TreeControl.ResumePaint();
        }

        /// <summary>
        /// Finds and ensures that all available combinator inputs are visible
        /// </summary>
        internal void ExpandCombinatorInput()
        {
            // Requires a selected InspectionTreeNode. Calls EnsureVisible on every node whose ID
            // is among the combinator's inputs without changing colors; a selection that is not a
            // combinator does nothing.
            InspectionTreeNode node = (InspectionTreeNode)this.m_TreeControl.SelectedNode;
            if (node._Inspection is CombinatorBase)
            {
                CombinatorBase sel = (CombinatorBase)node._Inspection;
                List<InspectionID> ci = sel._CombinatorInput;
                foreach (InspectionTreeNode item in this.m_TreeControl.FlatNodes)
                {
                    if (ci.Contains(item._InspectionID))
                    {
                        item.EnsureVisible();
                    }
                }
            }
            return;
        }

        internal void ExpandInspectionNode(InspectionID id, bool highlight)
        {
            // An ID with no node in the tree leaves the tree unchanged.
            InspectionTreeNode n = this.FindNode(id);

            if (n != null)
            {
                n.EnsureVisible();
            }

            if (highlight && n != null)
            {
                // A null NormalStyle is replaced by a new default style so the text color can be
                // set. HighlightsReset later replaces it again.
                if (n.NormalStyle == null) n.NormalStyle = new LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle();
                n.NormalStyle.TextColor = Color.LightPink;
            }
        }

        private bool GetInspectionNode(SensorID sensorID, InspectionID DependentOn, out TreeNode InspectNode)
        {
            // Starts from the root node. When DependentOn is defined, it searches the tree by the
            // ID's string form and returns the matching node instead. It returns false when there
            // is no root or a defined ID is not found; in the second case InspectNode still holds
            // the root.
            TreeNode DependentNode = null;
            bool bRetVal = GetRootNode(out InspectNode);
            bool bFound = false;

            if (bRetVal && DependentOn.isDefined())
            {
                String inspectionName = DependentOn.ToString();
                FindNodeRecurse(InspectNode, inspectionName, ref bFound, ref DependentNode);

                if (bFound)
                {
                    InspectNode = DependentNode;
                }
                else
                {
                    bRetVal = false;
                }
            }
            return bRetVal;
        }

        private bool GetRootNode(out TreeNode RootNode)
        {
            // Scans only top-level nodes for the TagString "Root". The loop does not stop at a
            // match, so the last match wins; with none it returns false and a null node.
            bool bRetVal = false;
            RootNode = null;

            foreach (TreeNode node in this.m_TreeControl.Nodes)
            {
                if (node.TagString == "Root")
                {
                    RootNode = node;
                    bRetVal = true;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Gets true if currently editing the inspection
        /// </summary>
        public bool Editing()
        {
            // True while the editor is starting up, is open, or any of three edit dialogs is
            // visible. The start methods use this to choose between opening the editor and
            // switching its inspection.
            if (m_bStartUpEditing)
            {
                return true;
            }

            if (m_bEditorOpen)
            {
                return true;
            }
            if (m_FormRetroSpec != null && m_FormRetroSpec.Visible)
            {
                return true;
            }
            if (m_FormEditLogicalOperation != null && m_FormEditLogicalOperation.Visible)
            {
                return true;
            }
            if (m_FormIfBlockSetupManager != null && m_FormIfBlockSetupManager.DialogVisible)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if the editor is available and has unsaved changes.
        /// </summary>
        public bool UnsavedChanges()
        {
            // The enabled state of m_FormRetroSpec's OK button is the signal for unsaved changes.
            // Without that form the answer is false.
            if (m_FormRetroSpec != null && m_FormRetroSpec.OKButtonEnabled())
            {
                return true;
            }

            return false;
        }

        /// <remarks>
        /// Main entry point for starting the inspection editor.
        /// </remarks>
        private bool StartEditInspection(object sender, EventArgs e)
        {
            // Edits the selected node's inspection. Pseudo inspections, a missing selection or a
            // failed permission check return false. With the editor closed it opens it; while
            // start-up is in progress it shows a message; otherwise it switches the open editor to
            // this inspection.
            Cursor oldCursor = this.m_TreeControl.Cursor;
            bool result = true;

            try
            {
                InspectionTreeNode selectedNode = this.m_TreeControl.SelectedNode as InspectionTreeNode;

                if (selectedNode == null || selectedNode._IsPsedoInspection)
                {
                    return false;
                }

                //ensure that the node being edited is visible
                selectedNode.Expand();
                // Refresh runs after Expand so the expanded node is drawn before the editor is
                // started.
                m_TreeControl.Refresh();

                if (!CheckIfEditInspectionAllowed(true))
                {
                    return false;
                }

                if (OpenInspectionEditorEnabled())
                {
                    if (!Editing())
                    {
                        // Check mass mode.  If it is mass sensor then check the part sim mode ... 
                        if (IsMassSensor())
                        {
                            // Declining the simulation warning restores the cursor and clears the
                            // start-up flag before returning false.
                            if (!ValidMassSimulationMode())
                            {
                                this.m_TreeControl.Cursor = oldCursor;
                                m_bStartUpEditing = false;
                                return false;
                            }
                            // For mass sensors the edit event fires before OnEditorOpening and
                            // without the wait cursor. The check at the next step keeps it from
                            // firing a second time.
                            result &= this.Event_EditInspection(sender, e);
                        }

                        OnEditorOpening();

                        this.m_TreeControl.Cursor = Cursors.WaitCursor;
                        if (!IsMassSensor()) // since EditInspection is already called (once!)  We should only do this once per inspection editor open.
                        {
                            result &= this.Event_EditInspection(sender, e);
                        }

                        // result is ANDed with the event's return, so it stays true only if the
                        // edit event reported success.
                        if (result)
                        {
                            OnEditorOpen();
                        }
                        else
                        {
                            OnEditorClosed();
                        }
                        this.m_TreeControl.Cursor = oldCursor;
                    }
                    else if (m_bStartUpEditing)
                    {
                        PopupDialogLib.PMessageBox.Show(Msg.S("`The editor has already been started but is not finished loading."), Msg.F("`Editor Started"), MessageBoxIcon.Information);
                    }
                    else
                    {
                        // insure that the current edit inspectin is listed properly
                        OnEditorSwitchingInspections();

                        try
                        {
                            // Switch errors are handled here so
                            // OnEditorSwitchingInspectionsComplete still runs whenever the handler
                            // does not rethrow.
                            this.m_TreeControl.Cursor = Cursors.WaitCursor;
                            InspectionBase editor = selectedNode._Inspection;
                            Event_SwitchEditInspectionWithDesignOp(null, new SwitchEditEventArgs(SwitchEditMode.JustSwitch, editor));
                        }
                        catch (Exception exe)
                        {
                            if (DefaultExceptionHandler.Handle(exe))
                            {
                                throw;
                            }
                        }

                        OnEditorSwitchingInspectionsComplete();

                        m_FormRetroSpec.RefreshChart();
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure marks the result false and clears the start-up flag. The exception
                // is rethrown when DefaultExceptionHandler.Handle returns true; otherwise the
                // generic internal error message is shown.
                result = false;
                m_bStartUpEditing = false;

                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }

                CommonErrorReports.showInternalErrorMessage();
            }



            // Runs after normal completion and after handled exceptions. The early returns inside
            // the try skip both the refresh and this cursor restore.
            this.Refresh();
            this.m_TreeControl.Cursor = oldCursor;

            return result;
        }

        private bool StartEditInspectionTemplate()
        {
            // Runs the same opening sequence for the template editor. It does not check
            // OpenInspectionEditorEnabled or Editing and does not change the cursor.
            bool result = true;

            try
            {
                if (!CheckIfEditInspectionAllowed(true))
                {
                    return false;
                }

                OnEditorOpening();

                result &= this.Event_EditInspectionTemplate(this, EventArgs.Empty);

                if (result)
                {
                    OnEditorOpen();
                }
                else
                {
                    OnEditorClosed();
                }
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }

                CommonErrorReports.showInternalErrorMessage();

                m_bStartUpEditing = false;

                result = false;
            }
            this.Refresh();
            return result;
        }

        private void Event_EditInspectionTemplate_Click(object sender, EventArgs e)
        {
            // The click handler discards the success result.
            this.StartEditInspectionTemplate();
        }

        /// <summary>
        /// Check if simulation mode of part tracker is ok to use when in mass mode.  If not alert the user.
        /// </summary>
        /// <returns>True if the mass sensor part tracker simulation mode setting is compatible with operation.</returns>
        private bool ValidMassSimulationMode()
        {
            // Any part tracker simulation type other than NO_SIMULATION triggers a Yes/No warning
            // with No as the default button. Only Yes lets editing continue; with simulation off
            // there is no prompt.
            bool goodSimMode = true;
            if (LaneConfiguration.Instance().PartTrackerSimulationType != PartTrackerCommands.PartTrackerHWSimulationTypes.NO_SIMULATION)
            {
                RecursiveMsgList msg = new RecursiveMsgList();
                msg.Add(SpacingMsg.NewLine);
                msg.Add(Msg.S(Str.Mass_readings_collected_in_part_tracker_simulation_mode_are_not_valid_.Dflt));
                msg.Add(SpacingMsg.NewLine);
                msg.Add(SpacingMsg.NewLine);
                msg.Add(Msg.S(Str.Continue_to_the_editor_anyway_.Dflt));
                DialogResult response =
                    PMessageBox.Show(
                    msg,
                    Msg.F_Caps(Str.Invalid_Mass_Mode.Intellimass),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2);
                goodSimMode = response == DialogResult.Yes;
            }
            return goodSimMode;
        }

        private bool StartEditInspection(InspectionID ID)
        {
            // Resolves the ID through the current part program and returns false when there is no
            // program, the ID is unknown, or editing it is not allowed. Unlike the selection
            // overload, it has no mass-sensor check and no wait cursor. It ends with one memory
            // monitor poll.
            Cursor oldCursor = this.m_TreeControl.Cursor;
            bool result = true;

            try
            {
                InspectionPartProgram pp = InspectionManager.Instance()._CurrentPartProgram;

                if (pp == null)
                {
                    return false;
                }

                InspectionBase inspection;
                if (!pp.GetInspection(ID, out inspection))
                {
                    return false;
                }

                if (!CheckIfEditInspectionAllowed(inspection, true))
                {
                    return false;
                }

                if (OpenInspectionEditorEnabled())
                {
                    if (!Editing())
                    {
                        OnEditorOpening();

                        // _EditInspection is assigned before FindEditNode is called and before the
                        // edit event fires. When it differs from the selected inspection, the tree
                        // selection is moved first.
                        _EditInspection = ID;

                        if (_EditInspection != this._SelectedInspection)
                        {
                            this.m_TreeControl.SelectedNode = FindEditNode();
                        }

                        result &= Event_EditInspection(this, EventArgs.Empty);

                        if (result)
                        {
                            OnEditorOpen();
                        }
                        else
                        {
                            OnEditorClosed();
                        }
                    }
                    else if (m_bStartUpEditing)
                    {
                        PopupDialogLib.PMessageBox.Show(Msg.S("`The editor has already been started but is not finished loading."), Msg.F("`Editor Started"), MessageBoxIcon.Information);
                    }
                    else
                    {
                        OnEditorSwitchingInspections();

                        try
                        {
                            Event_SwitchEditInspectionWithDesignOp(null, new SwitchEditEventArgs(SwitchEditMode.JustSwitch, inspection));
                        }
                        catch (Exception exe)
                        {
                            if (DefaultExceptionHandler.Handle(exe))
                            {
                                throw;
                            }
                        }

                        OnEditorSwitchingInspectionsComplete();

                        m_FormRetroSpec.RefreshChart();
                    }
                }
            }
            catch (Exception exception)
            {
                result = false;
                m_bStartUpEditing = false;

                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }

                CommonErrorReports.showInternalErrorMessage();
            }

            this.Refresh();
            // The memory monitor is polled after every attempt that reaches this point, whether it
            // succeeded or failed.
            SystemRemoteProxy.PollMemoryMonitorOnce();
            this.m_TreeControl.Cursor = oldCursor;

            return result;
        }

        private void Event_TreeControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Most exceptions are handled inside StartEditInspection. The ones that get here
                // are handled below, with a special case only when a debugger is attached.
                StartEditInspection(sender, e);
            }
            catch (Exception exception)
            {
                bool hybridDebug = false;
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        System.ComponentModel.Win32Exception w32e = exception as System.ComponentModel.Win32Exception;
                        // When a debugger is attached, a Win32Exception with this native code is
                        // only passed to the handler. It is never rethrown and shows no message.
                        hybridDebug = w32e != null && w32e.NativeErrorCode == 0x486;
                    }
                }

                if (!hybridDebug)
                {
                    if (DefaultExceptionHandler.Handle(exception))
                    {
                        throw;
                    }

                    CommonErrorReports.showInternalErrorMessage();
                }
                else
                {
                    DefaultExceptionHandler.Handle(exception);
                }

            }
        }

        /// <remarks>
        ///  Main entry point when called from other programs.
        /// </remarks>
        public bool EditInspectionRequest(InspectionID id)
        {
            bool result = true;

            // The lookup below uses _EditInspection after ChangeEditInspection(id), not id itself.
            // If the node is found and selected, the selection path with its mass-sensor checks is
            // used; otherwise the ID path is used.
            ChangeEditInspection(id);

            bool found = SelectNode(_EditInspection);

            if (found)
            {
                result &= StartEditInspection(this, EventArgs.Empty);
            }
            else
            {
                result &= StartEditInspection(id);
            }

            return result;
        }

        private void Event_EditInspection_Click(object sender, EventArgs e)
        {
            StartEditInspection(sender, e);
        }

        private bool enableMassAdd()
        {
            // Nylon sensors allow adding only while at most one node is visible, and mass sensors
            // while at most two are; other sensors always allow it. Example: a nylon sensor with 2
            // visible nodes returns false.
            bool value = true;

            if (this.IsNylonSensor() && m_TreeControl.VisibleCount > 1)
            {
                value = false;
            }
            else if (IsMassSensor() && m_TreeControl.VisibleCount > 2)
            {
                value = false;
            }

            return value;
        }

        private bool enableMassInsert()
        {
            // Nylon and mass sensors both allow insertion only while at most two nodes are
            // visible; other sensors always allow it.
            bool value = true;

            if (IsNylonSensor() && m_TreeControl.VisibleCount > 2)
            {
                value = false;
            }
            else if (IsMassSensor() && m_TreeControl.VisibleCount > 2)
            {
                value = false;
            }

            return value;
        }

        private void ForwardClickOnDisabledNode(TreeNode node)
        {
            // Acts only while the if-block setup dialog is visible. The backing node of an
            // InspectionTreeNode is handed to the dialog as is, even when it is null; other node
            // types are ignored.
            if (this.m_FormIfBlockSetupManager != null && this.m_FormIfBlockSetupManager.DialogVisible)
            {
                InspectionTreeNode n = node as InspectionTreeNode;

                if (n == null)
                {
                    return;
                }

                SimpleInspectionTreeNode spn = n._BackingTreeNode;

                this.m_FormIfBlockSetupManager.NodeSelected(spn);
            }
        }



        /// <summary>
        /// Call the workhorse that handles the mouse clicks and catch bad jumps.
        /// </summary>
        private void Event_TreeControl_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Exceptions the handler does not rethrow end with the generic internal error
                // message, so the click event itself does not propagate them.
                this.Event_TreeControl_MouseClick_(sender, e);
            }

            catch (Exception exception)
            {
                // See what we can do handling it more elegantly
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }

                // If not already being debugged display general message
                CommonErrorReports.showInternalErrorMessage();

            }
        }
    }
}
