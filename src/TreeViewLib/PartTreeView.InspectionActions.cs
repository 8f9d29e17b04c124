/*
 * Handles the tree view's context actions on inspections and the form-based editors they open. It
 * edits a logical operation in a single modeless form and opens the template editor in
 * m_FormRetroSpec. It toggles the sampling, disabled, reject-disabled, empty-pocket and
 * failure-mode flags, renames an inspection, and resets texts when the language changes. The
 * toggle and rename handlers share one sequence: check the selected node, take an edit lock, find
 * the inspection in the current part program, change it, save, mark it modified, update the tree
 * state and redraw. m_FormEditLogicalOperation holds the one open logical-operation editor until
 * its FormClosed handler disposes and clears it. The PreviewNames and StopPreviewNames pair sets
 * and clears temporary node texts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ISpecResources = IntellispecResources.Resources;

using Environment;


using Misc;
using Misc.ErrorReporting;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;

using Selmerix.Controls;
using Selmerix.Localization;


using PopupDialogLib;

using RemoteClassLib;

using InspectionManagerLib;
using InspectionManagerLib.Inspection;
using InspectionManagerLib.LogicalOperations;

using SmartPropertyGridExtendedLib;


using LidorSystems.IntegralUI.Lists;

using PermissionsLib;
using static Misc.Diagnostics.Profiler;

using TreeNode = LidorSystems.IntegralUI.Lists.TreeNode;

namespace TreeViewLib
{
    public partial class PartTreeView : IInspectionTreeView, IDisposable
    {
        /// <summary>
        /// Opens the logical-operation editor for the selected node as a modeless form and returns
        /// true only when a new form was shown. It returns false when editing is not allowed, when
        /// the edit cannot begin, or when a form is already open, in which case that form is
        /// activated instead. The result of the edit arrives later through
        /// Event_EditLogicalOperation_FormClosed, not through this method.
        /// </summary>
        private bool Event_EditLogicalOperation(object sender, EventArgs e)
        {
            if (!CheckIfEditInspectionAllowed(true))
                return false;

            // The field stays non-null until the FormClosed handler disposes and clears it, so a
            // second request only brings the existing window to the front.
            if (m_FormEditLogicalOperation != null)
            {
                m_FormEditLogicalOperation.Activate();
                return false;
            }

            // This check must pass before the form is built, because the form is constructed with
            // m_editLock below.
            if (!TryBeginEditInspection(false))
                return false;

            // The casts assume the selected node is an InspectionTreeNode whose inspection derives
            // from LogicalOperationsBase; any other type throws InvalidCastException here.
            InspectionTreeNode selectedNode = (InspectionTreeNode)m_TreeControl.SelectedNode;

            m_FormEditLogicalOperation = new FormEditLogicalOperation(m_editLock, this, (LogicalOperationsBase)selectedNode._Inspection);
            // The close handler is attached before Show, so it runs on every way the form can be
            // closed, including the window's close box.
            m_FormEditLogicalOperation.FormClosed += Event_EditLogicalOperation_FormClosed;
            m_FormEditLogicalOperation.Shown +=
                delegate(object sender_, EventArgs args_)
                {
                    // Places the form in the screen strip to the right of a band as wide as the
                    // tree, measured from the monitor's right edge. Example: a monitor at left 0,
                    // 1920 wide and 1080 high, with a 600-wide tree, gives remaining = 1920 - 600
                    // - 10 = 1310. That yields x = 1920 - 1310 = 610, y = 10, w = 1310 and h =
                    // 1040. Only the tree's width is used, not its position.
                    var screenBounds = m_TreeControl.RectangleToScreen(new Rectangle(Point.Empty, m_TreeControl.Size));
                    var monBounds = Screen.GetBounds(m_TreeControl);
                    var remainingRightWidth = monBounds.Width - screenBounds.Width - 10;

                    int x = monBounds.Right - remainingRightWidth;
                    int y = monBounds.Top + 10;
                    int w = remainingRightWidth;
                    int h = monBounds.Height - 40;

                    m_FormEditLogicalOperation.Bounds = new Rectangle(x, y, w, h);
                };
            // Passing m_TreeControl makes the tree the owner of this modeless form, and Show
            // returns at once.
            m_FormEditLogicalOperation.Show(m_TreeControl);

            return true;
        }

        /// <summary>
        /// Commits or discards the logical-operation edit depending on how the form was closed. It
        /// then disposes the form and clears the field so a new editor may be opened, and removes
        /// any name previews.
        /// </summary>
        private void Event_EditLogicalOperation_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only OK applies the changes; every other result, such as Cancel or closing the
            // window, takes the discard branch.
            if (m_FormEditLogicalOperation.DialogResult == DialogResult.OK)
            {
                CombinatorBase logical = m_FormEditLogicalOperation._EditedInspection;

                // The combinator input from the form is copied onto the edited inspection before
                // the manager marks, updates and saves it.
                logical._CombinatorInput = m_FormEditLogicalOperation._CombinatorInput;

                InspectionManagerLib.InspectionManager manager =
                    InspectionManagerLib.InspectionManager.Instance();

                // marked to be re-analyzed (should be BEFORE the save)
                manager.MarkInspectionsModified(new List<InspectionID>() { logical._UniqueID });

                // The session is opened with the same lock the form was given, for the current
                // sensor and the edited inspection; Update and the tree refresh run inside it.
                manager.OpenEditSession(m_editLock, _CurrentSensorID, m_FormEditLogicalOperation._EditedInspection._UniqueID);

                manager.Update(m_editLock);

                // These flags keep the user's view through the rebuild: collapsed states, the
                // selection, the selected node's expansion and the scroll position.
                UpdateTreeList(TreeListUpdateMode.KeepCollapsedStates |
                                                    TreeListUpdateMode.RestoreLastSelectedNode |
                                                    TreeListUpdateMode.ExpandLastSelectedNode |
                                                    TreeListUpdateMode.KeepScroll);

                // The session is closed with Apply before SavePartProgram runs, so the save
                // follows the committed edit.
                manager.CloseEditSession(m_editLock, Misc.Enumerations.ApplyOrDiscard.Apply);

                // save the manager
                InspectionPartProgram manager_IPP = manager._CurrentPartProgram;
                manager.SavePartProgram(manager_IPP, false);
            }
            else
            {
                // The discard path releases the session under the same lock and saves nothing.
                InspectionManagerLib.InspectionManager.Instance().CloseEditSession(m_editLock, Misc.Enumerations.ApplyOrDiscard.Discard);
            }
            m_FormEditLogicalOperation.Dispose();
            // Clearing the field is what lets Event_EditLogicalOperation build a new form next
            // time instead of activating this disposed one.
            m_FormEditLogicalOperation = null;

            // Previews set while the form was open are cleared on both the apply and discard paths
            // before OnEditorClosed runs.
            StopPreviewNames();
            OnEditorClosed();
        }

        /// <summary>
        /// Sets temporary display text on each node whose ID is a key in the dictionary. Nodes
        /// whose IDs are absent keep whatever preview text they already had; they are not cleared.
        /// Example: {7: "Width A"} changes only the node with ID 7. Every node in FlatNodes is cast
        /// to InspectionTreeNode, so any other node type throws.
        /// </summary>
        public void PreviewNames(Dictionary<InspectionID, string> namesToPreview)
        {
            foreach (TreeNode node in m_TreeControl.FlatNodes)
            {
                InspectionTreeNode itn = (InspectionTreeNode)node;

                if (namesToPreview.ContainsKey(itn._InspectionID))
                {
                    itn._PreviewText = namesToPreview[itn._InspectionID];
                }
            }

            // refresh
            m_TreeControl.Invalidate();
        }

        /// <summary>
        /// Sets every node's preview text back to null and repaints;
        /// Event_EditLogicalOperation_FormClosed calls this after each edit.
        /// </summary>
        public void StopPreviewNames()
        {
            foreach (TreeNode node in m_TreeControl.FlatNodes)
            {
                InspectionTreeNode itn = (InspectionTreeNode)node;

                itn._PreviewText = null;
            }

            m_TreeControl.Invalidate();
        }

        /// <summary>
        /// Opens the template editor for _EditInspection in m_FormRetroSpec and returns false only
        /// when TryBeginEditInspection(true) fails. Optional profiling wraps the creation and first
        /// display of the dialog.
        /// </summary>
        private bool Event_EditInspectionTemplate(object sender, EventArgs e)
        {
            if (!TryBeginEditInspection(true))
                return false;

            // This is read before EnsureInitFormRetroSpec, so it tells whether an earlier call had
            // already launched the form; a null form counts as not launched. The value decides
            // where profiling is closed, and it is passed to the progress session as 1 or 0.
            bool hasDialogAlreadyBeenShownOnce = m_FormRetroSpec != null ? m_FormRetroSpec._LaunchedOnce : false;

            // Collects the inspections the template editor works on, using EditTeach mode, the
            // Template editor type and the current edit inspection.
            AssociatedInspections templateInspections = GetAssociatedInspections(EditorMode.EditTeach,
                                                                                 EditorType.Template,
                                                                                 _EditInspection);

            // The progress session is disposed at the end of this block, but it may already have
            // been closed by the Shown handler below.
            using (var pbOpenDialog = OpenProgressBarSession(ProgressBarCaller.TreeView, new int[] { hasDialogAlreadyBeenShownOnce ? 1 : 0 }))
            {

                // The profiling switches are reread from the environment settings on every call.
                // The data is cleared and the clock reset, so a report covers only this opening.
                ISpecProfiler.IsTiming = Environment.SeriesV.InspectionEditor.Profiling.On;
                ISpecProfiler.IsTracing = Environment.SeriesV.InspectionEditor.ProfilingTracing.On;

                ISpecProfiler.clear();
                ISpecProfiler.resetReferenceTime();

                ProgressBarManager.Report("Open Dialog");
                if (ISpecProfiler.IsTracing) ISpecProfiler.PrintEnter("Edit Inspection Template: Create/Show Dialog");
                // Two regions are opened: the outer one covers creation and opening, and the inner
                // one covers building the dialog.
                if (ISpecProfiler.IsTiming) ISpecProfiler.enterRegion(ProfRegion.editInspectionTemplateCreationAndOpening);

                if (ISpecProfiler.IsTracing) ISpecProfiler.PrintEnter("Inspection Editor: new dialog called (PartTreeView)");
                if (ISpecProfiler.IsTiming) ISpecProfiler.enterRegion(ProfRegion.editInspectionTemplateNewInspectionEditorDialog);

                // From here on the code uses m_FormRetroSpec without a null check.
                EnsureInitFormRetroSpec();

                if (ISpecProfiler.IsTiming || ISpecProfiler.IsTracing)
                {
                    // WinForms raises Shown only the first time a form is displayed. So for a form
                    // that has never been launched, the report is written when it appears. The
                    // switches are then turned off so later profiling calls in this method do
                    // nothing.
                    if (!hasDialogAlreadyBeenShownOnce)
                    {
                        m_FormRetroSpec.Shown += delegate(object sender_, EventArgs e_)
                        {
                            if (ISpecProfiler.IsTiming) ISpecProfiler.exitRegion(ProfRegion.editInspectionTemplateCreationAndOpening);
                            if (ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("Edit Inspection Template: Create/Show Dialog");

                            if (ISpecProfiler.IsTiming) ISpecProfiler.show("C:\\Selmerix\\Logs\\profile-openInspectionTemplateEditor.txt");
                            if (ISpecProfiler.IsTracing) ISpecProfiler.dump();

                            ISpecProfiler.IsTiming = false;
                            ISpecProfiler.IsTracing = false;
                        };
                    }
                }

                // Hands the editor the collected template inspections, the edit inspection, the
                // current edit selection and the edit lock.
                m_FormRetroSpec.LaunchEditInspectionTemplate(templateInspections,
                                                             _EditInspection,
                                                             GetEditSelection(),
                                                             m_editLock);

                // Closes the progress bar as soon as the form first appears rather than waiting
                // for the using block. When the form had been shown before, Shown does not fire
                // and the using block closes the bar instead.
                m_FormRetroSpec.Shown += (object sender_, EventArgs e_) =>
                                                                            {
                                                                                pbOpenDialog.Close();
                                                                                if (ISpecProfiler.IsTiming) ISpecProfiler.exitRegion(ProfRegion.editInspectionTemplateCreationAndOpening);
                                                                                if (ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("Edit Inspection Template: Create/Show Dialog");
                                                                            };

                if (ISpecProfiler.IsTracing) ISpecProfiler.PrintHit("Inspection Editor: show dialog called (PartTreeView)");
                if (ISpecProfiler.IsTiming) ISpecProfiler.enterRegion(ProfRegion.editInspectionTemplateShowDialog);

                // An already visible form is reused as is; a hidden one is shown with m_FormParent
                // as owner.
                if (!m_FormRetroSpec.Visible)
                    m_FormRetroSpec.Show(m_FormParent);

                // make the tree view vissibity smaller so the graph can display underneath the tree-view
                m_TreeControl.Size = new Size(m_TreeControl.Size.Width - 100, m_TreeControl.Size.Height);

                if (ISpecProfiler.IsTiming || ISpecProfiler.IsTracing)
                {
                    // For a form that was launched before, Shown will not fire again, so the
                    // report is written and the switches reset here, right after Show.
                    if (hasDialogAlreadyBeenShownOnce)
                    {
                        if (ISpecProfiler.IsTiming) ISpecProfiler.exitRegion(ProfRegion.editInspectionTemplateCreationAndOpening);
                        if (ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("Edit Inspection: Create/Show Dialog");

                        if (ISpecProfiler.IsTiming) ISpecProfiler.show("C:\\Selmerix\\Logs\\profile-openInspectionTemplateEditor.txt");
                        if (ISpecProfiler.IsTracing) ISpecProfiler.dump();

                        ISpecProfiler.IsTiming = false;
                        ISpecProfiler.IsTracing = false;
                    }
                }
            }


            // Repaints the tree after the editor has been launched.
            Refresh();

            return true;
        }

        /// <summary>
        /// Toggles the sampling flag of the selected inspection. Nothing changes when the node is
        /// not an inspection node, when no lock can be taken, or when the ID is not found in the
        /// current part program.
        /// </summary>
        private void Event_SamplingInspection_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = m_TreeControl.SelectedNode;

            InspectionID inspectionID;
            if (IsInspectionNode(selectedNode, out inspectionID))
            {
                // TryLockEditSession returns null when the lock is unavailable. A using block on
                // null skips Dispose, so the null check inside is the only guard.
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.InspectionEditor))
                {
                    if (editLock != null)
                    {
                        Refresh();
                        
                        using (var pbOpenDialog = OpenProgressBarSession(ProgressBarCaller.InspectionEditor, new int[0]))
                        {

                            InspectionManager inspectionManager = InspectionManager.Instance();
                            InspectionPartProgram manager_IPP = inspectionManager._CurrentPartProgram;

                            InspectionBase inspection;
                            if (manager_IPP.GetInspection(inspectionID, out inspection))
                            {
                                InspectionTreeNode currentNode = (InspectionTreeNode) selectedNode;
                                // The flag is flipped first. Then the part program is saved, the
                                // inspection marked modified and the tree state updated with the
                                // held lock.
                                inspection._IsSamplingInspection = !inspection._IsSamplingInspection;
                                inspectionManager.SavePartProgram(manager_IPP, false);

                                inspectionManager.MarkInspectionsModified(new List<InspectionID>() { inspection._UniqueID });
                                inspectionManager.UpdateTreeState(editLock);

                                // Every node in the selected node's subtree is recolored, not just
                                // the selected node, before the whole list is updated.
                                WalkInspectionSubTree(currentNode, (n) =>
                                                                          {
                                                                              SetNodeTextColor(n);
                                                                          });

                                UpdateTreeList();
                                
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the disabled flag of the selected inspection. Disabling is refused while
        /// auto-learn runs on that inspection, while re-enabling skips that check. After the
        /// toggle, bi is invoked if it has a handler.
        /// </summary>
        private void Event_EnableDisableInspection(object sender, EventArgs e)
        {
            TreeNode selectedNode = m_TreeControl.SelectedNode;
            InspectionTreeNode inspectionTreeNode = selectedNode as InspectionTreeNode;

            if (inspectionTreeNode != null)
            {
                // The auto-learn check applies only when the node is currently enabled, that is,
                // when this click would disable it.
                if (!inspectionTreeNode._InspectionDisabled)
                {
                    if (InspectionAutoLearn.AutoLearnManager.Instance().IsInspectionInProgress(inspectionTreeNode._InspectionID.ID))
                    {
                        PMessageBoxV2.Show(Msg.S(Selmerix.Localization.Str.You_cannot_disable_the_inspection_while_it_is_auto_minus_learning_.Dflt),
                                           Msg.F(Selmerix.Localization.Str.Auto_minus_Learn_in_Progress.Dflt));

                        // The stop dialog is offered only to users with the ShowStopAutoLearnMenu
                        // permission. In either case the method returns without toggling.
                        if (PermissionsLib.Permissions.Instance().HasPermission(Misc.Intellispec.CurrentUser._User, PermissionsLib.Permission.ShowStopAutoLearnMenu))
                        {
                            ShowAutoLearnStopDialog();
                        }

                        return;
                    }
                }
            }

            // From here the steps match the sampling toggle, with the disabled flag in place of
            // the sampling flag.
            InspectionID inspectionID;
            if (IsInspectionNode(selectedNode, out inspectionID))
            {
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.InspectionEditor))
                {
                    if (editLock != null)
                    {
                        Refresh();

                        using (var pbOpenDialog = OpenProgressBarSession(ProgressBarCaller.InspectionEditor, new int[0]))
                        {

                            InspectionManager inspectionManager = InspectionManager.Instance();
                            InspectionPartProgram manager_IPP = inspectionManager._CurrentPartProgram;

                            InspectionBase inspection;
                            if (manager_IPP.GetInspection(inspectionID, out inspection))
                            {
                                InspectionTreeNode currentNode = (InspectionTreeNode) selectedNode;
                                inspection._InspectionDisabled = !inspection._InspectionDisabled;
                                inspectionManager.SavePartProgram(manager_IPP, false);

                                inspectionManager.MarkInspectionsModified(new List<InspectionID>() { inspection._UniqueID });
                                inspectionManager.UpdateTreeState(editLock);

                                WalkInspectionSubTree(currentNode, (n) =>
                                                                          {
                                                                              SetNodeTextColor(n);
                                                                          });

                                UpdateTreeList();

                                // Invoked only after the tree list has been rebuilt with the new
                                // state; the null check skips it when no handler is attached.
                                if (bi != null)
                                {
                                    bi(this, EventArgs.Empty);
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the rejector-disabled flag when the inspection allows it. If the selected node
        /// is not an InspectionTreeNode, the applicability check is skipped and IsInspectionNode
        /// decides.
        /// </summary>
        private void Event_DisableInspectionReject(object sender, EventArgs e)
        {
            var selectedNode = m_TreeControl.SelectedNode;

            var treeViewNode = m_TreeControl.SelectedNode as InspectionTreeNode;
            if (treeViewNode != null)
            {
                if (!treeViewNode._Inspection._IsRejectorDisabledApplicable)
                    return;
            }

            InspectionID inspectionID;
            if (IsInspectionNode(selectedNode, out inspectionID))
            {
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.InspectionEditor))
                {
                    if (editLock != null)
                    {
                        Refresh();

                        using (var pbOpenDialog = OpenProgressBarSession(ProgressBarCaller.InspectionOptions, new int[0]))
                        {
                            InspectionManager inspectionManager = InspectionManager.Instance();
                            InspectionPartProgram manager_IPP = inspectionManager._CurrentPartProgram;

                            InspectionBase inspection;
                            if (manager_IPP.GetInspection(inspectionID, out inspection))
                            {
                                InspectionTreeNode currentNode = (InspectionTreeNode) selectedNode;
                                inspection._RejectorDisabled = !inspection._RejectorDisabled;

                                // Only the selected node is recolored here, before the save.
                                // Unlike the sampling and disable toggles, this handler neither
                                // walks the subtree nor calls UpdateTreeList.
                                SetNodeTextColor(currentNode);
                                inspectionManager.SavePartProgram(manager_IPP, false);

                                InspectionManagerLib.InspectionManager.Instance().MarkInspectionsModified(new List<InspectionID>() { inspection._UniqueID });
                                inspectionManager.UpdateTreeState(editLock);

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the empty-pocket flag when the inspection allows it. It resets the node's back
        /// colors to the tree defaults, saves, updates the tree state and invokes bm if it has a
        /// handler.
        /// </summary>
        private void Event_EnableEmptyPocket(object sender, EventArgs e)
        {
            var selectedNode = m_TreeControl.SelectedNode;

            var treeViewNode = m_TreeControl.SelectedNode as InspectionTreeNode;
            if (treeViewNode != null)
            {
                if (!treeViewNode._Inspection._IsEmptyPocketApplicable)
                    return;
            }

            InspectionID inspectionID;
            if (IsInspectionNode(selectedNode, out inspectionID))
            {
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.InspectionEditor))
                {
                    if (editLock != null)
                    {
                        Refresh();

                        using (var pbOpenDialog = OpenProgressBarSession(ProgressBarCaller.InspectionOptions, new int[0]))
                        {
                            InspectionManager inspectionManager = InspectionManager.Instance();
                            InspectionPartProgram manager_IPP = inspectionManager._CurrentPartProgram;

                            InspectionBase inspection;
                            if (manager_IPP.GetInspection(inspectionID, out inspection))
                            {
                                InspectionTreeNode currentNode = (InspectionTreeNode) selectedNode;
                                inspection._IsEmptyPocket = !inspection._IsEmptyPocket;

                                // The normal, selected and focused back colors are copied from the
                                // tree's defaults, so any per-node back color set earlier is
                                // replaced on every toggle.
                                currentNode.NormalStyle.BackColor = m_TreeControl.NormalNodeStyle.BackColor;
                                currentNode.NormalStyle.BackFadeColor = m_TreeControl.NormalNodeStyle.BackFadeColor;

                                currentNode.SelectedStyle.BackColor = m_TreeControl.SelectedNodeStyle.BackColor;
                                currentNode.SelectedStyle.BackFadeColor = m_TreeControl.SelectedNodeStyle.BackFadeColor;

                                currentNode.FocusedStyle.BackColor = m_TreeControl.FocusedNodeStyle.BackColor;
                                currentNode.FocusedStyle.BackFadeColor = m_TreeControl.FocusedNodeStyle.BackFadeColor;

                                // keep the hover color of a disabled inspection after toggling empty pocket
                                currentNode.HoverStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)m_TreeControl.HoverNodeStyle.Clone();

                                SetNodeTextColor(currentNode);
                                inspectionManager.SavePartProgram(manager_IPP, false);

                                inspectionManager.MarkInspectionsModified(new List<InspectionID>() { inspection._UniqueID });
                                inspectionManager.UpdateTreeState(editLock);

                                // Invoked last, after the save and the tree-state update.
                                if (bm != null)
                                {
                                    bm(this, new EventArgs());
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the inspection's failure mode between its two values, saves it and redraws the
        /// graphs. Any exception goes to DefaultExceptionHandler and is rethrown only when Handle
        /// returns true.
        /// </summary>
        private void Event_tsmiExcludeFromStatistics_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = m_TreeControl.SelectedNode;

                var treeViewNode = m_TreeControl.SelectedNode as InspectionTreeNode;
                if (treeViewNode != null)
                {
                    if (!treeViewNode._Inspection._IsFailureModeApplicable)
                        return;
                }

                InspectionID inspectionID;
                if (IsInspectionNode(selectedNode, out inspectionID))
                {
                    using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.InspectionEditor))
                    {
                        if (editLock != null)
                        {
                            Refresh();

                            using (var pbOpenDialog = OpenProgressBarSession(ProgressBarCaller.InspectionOptions, new int[0]))
                            {
                                InspectionManager inspectionManager = InspectionManager.Instance();
                                InspectionPartProgram manager_IPP = inspectionManager._CurrentPartProgram;

                                InspectionBase inspection;
                                if (manager_IPP.GetInspection(inspectionID, out inspection))
                                {
                                    InspectionTreeNode currentNode = (InspectionTreeNode) selectedNode;
                                    // Example: CO becomes CI, and any other value, including CI,
                                    // becomes CO.
                                    inspection._FailureMode = inspection._FailureMode == RemoteClassLib.InspectionEditCommands.FailureMode.CO
                                                                    ? RemoteClassLib.InspectionEditCommands.FailureMode.CI
                                                                    : RemoteClassLib.InspectionEditCommands.FailureMode.CO;

                                    SetNodeTextColor(currentNode);
                                    inspectionManager.SavePartProgram(manager_IPP, false);

                                    InspectionManagerLib.InspectionManager.Instance().MarkInspectionsModified(new List<InspectionID>() { inspection._UniqueID });
                                    // After the tree state is updated, the parent form is cast to
                                    // ILaneGUI to redraw its graphs; a parent of another type
                                    // throws InvalidCastException.
                                    inspectionManager.UpdateTreeState(editLock);
                                    ((ILaneGUI)m_FormParent).UpdateDisplayedGraphs();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // A bare throw rethrows with the original stack trace; when Handle returns false,
                // the error is swallowed without a message.
                if (DefaultExceptionHandler.Handle(error))
                    throw;
            }
        }

        /// <summary>
        /// Renames the selected inspection through a name dialog that validates each candidate
        /// name. The name changes only when the dialog returns OK or Yes and an edit lock was held.
        /// bd and be are invoked around the dialog, and bh is invoked after a completed rename.
        /// </summary>
        private void Event_InspectionRename(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = m_TreeControl.SelectedNode;

                InspectionID inspectionID;
                if (IsInspectionNode(selectedNode, out inspectionID))
                {
                    TextValidator nameValidator = null;
                    InspectionManager inspectionManager = InspectionManager.Instance();
                    InspectionPartProgram IPP = inspectionManager._CurrentPartProgram;

                    InspectionBase inspection;
                    bool hasChanged = false;
                    if (IPP.GetInspection(inspectionID, out inspection))
                    {
                        string captionEdit = GetText("@Rename Inspection");
                        string nameEdit = inspection._InspectionName;

                        if (nameValidator == null)
                        {
                            // The lambda captures IPP and inspectionID, so each candidate name is
                            // checked by ValidateInspectionName together with this inspection's
                            // ID.
                            nameValidator = (string name) => { return IPP.ValidateInspectionName(name, inspectionID); };
                        }

                        using (PopupDialogLib.FormEditNameV2 fen = new PopupDialogLib.FormEditNameV2(captionEdit, nameEdit, nameValidator))
                        {
                            // Characters matched by SpecialRegex are blocked in the text box.
                            fen._DisabledCharacters = SpecialRegex;

                            // If the lock cannot be taken, the dialog is never shown and nothing
                            // changes; the lock is held for as long as the dialog is open.
                            using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.ChangeCurrentInspectionName))
                            {
                                if (editLock != null)
                                {

                                    if (bd != null)
                                    {
                                        bd(this, new EventArgs());
                                    }

                                    DialogResult dialogResult = fen.ShowDialog(m_TreeControl);

                                    if (be != null)
                                    {
                                        be(this, new EventArgs());
                                    }

                                    // Both OK and Yes count as acceptance; any other result leaves
                                    // the name unchanged.
                                    if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Yes)
                                    {
                                        // The text is trimmed before use. Example: "  Bolt 3 " is
                                        // stored as "Bolt 3". The old name is kept so the change
                                        // log records both.
                                        string newName = fen._Text.Trim();
                                        string oldName = inspection._InspectionName;

                                        inspection._InspectionName = newName;
                                        hasChanged = true;
                                        ParameterChangeLogging.ChangeLogger.Instance.LogRenameInspection(inspection, oldName, newName);
                                        Refresh();

                                        using (var pbOpenDialog = OpenProgressBarSession(ProgressBarCaller.InspectionRename, new int[0]))
                                        {
                                            // The inspection is marked modified, saved and pushed
                                            // to the tree state under the same lock, all inside
                                            // the progress session.
                                            inspectionManager.MarkInspectionsModified(new List<InspectionID>() { inspectionID });
                                            inspectionManager.SavePartProgram(IPP, false);
                                            inspectionManager.UpdateTreeState(editLock);
                                            UpdateTreeList();
                                        }
                                    }
                                }
                            }
                        }
                    }   
                    // This runs after the lock's using block has ended, so handlers run with the
                    // lock already released; it fires only when a rename was applied.
                    if (hasChanged && bh != null)
                    {
                        bh(this, new EventArgs());
                    }
                }
            }
            catch (Exception error)
            {
                // Unlike the failure-mode handler, a swallowed error here is followed by an
                // internal-error message box.
                if (DefaultExceptionHandler.Handle(error))
                    throw;

                CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Language changes only reload display texts through ReSetText; no inspection data is
        /// touched.
        /// </summary>
        private void Event_LanguageSettingsChanged(object sender, EventArgs args)
        {
            ReSetText();
        }


    }




}
