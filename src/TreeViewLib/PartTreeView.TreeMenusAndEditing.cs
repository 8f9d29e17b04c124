/*
 * Drives the part-program tree of one sensor: a single lazily created PartTreeView rebuilds all
 * its nodes from the current part program whenever something changes. It colours each node by the
 * inspection's state and offers two context menus, whose items follow the user's permissions, the
 * online state and the selected node. Every change to the part program (add, delete, paste,
 * dragging to a new parent) takes an edit lock, changes the InspectionManager, calls Update and
 * releases the lock. Only then is the tree rebuilt and the node reselected by inspection ID,
 * because a rebuild replaces every node. The inspection editor window holds one edit lock for its
 * whole life and calls back through IInspectionRootEditor; OnEditorClosed gives that lock back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;

using Misc.Enumerations;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.EventHandling;

using PopupDialogLib;
using Selmerix.Controls;
using Selmerix.Localization;

using InspectionManagerLib;
using InspectionManagerLib.Inspection;
using InspectionManagerLib.LogicalOperations;

using RemoteClassLib;
using PermissionsLib;
using TemplateHandling;

using TreeNode = LidorSystems.IntegralUI.Lists.TreeNode;
using TreeView = LidorSystems.IntegralUI.Lists.TreeView;

namespace TreeViewLib
{
    /// <summary>Which of the tree's views the user works in (kept per user).</summary>
    public enum InspectionTreeViewMode { NoUser, Standard, Design }

    /// <summary>What UpdateTreeList keeps of the tree it rebuilds.</summary>
    [Flags]
    public enum TreeListUpdateMode
    {
        /// <summary>
        /// The flags combine: the parameterless UpdateTreeList passes KeepCollapsedStates |
        /// RestoreLastSelectedNode | KeepScroll, that is 1 + 2 + 8 = 11.
        /// </summary>
        None = 0,
        KeepCollapsedStates = 1,
        RestoreLastSelectedNode = 2,
        ExpandLastSelectedNode = 4,
        KeepScroll = 8,
    }

    public enum SwitchEditMode { JustSwitch }

    /// <summary>The open editor is to show another inspection.</summary>
    public class SwitchEditEventArgs : EventArgs
    {
        public readonly SwitchEditMode Mode;
        public readonly InspectionBase Inspection;
        public SwitchEditEventArgs(SwitchEditMode mode, InspectionBase inspection) { Mode = mode; Inspection = inspection; }
    }

    /// <summary>
    /// The rest of PartTreeView: the one instance, its state, the tree's filling from the current
    /// part program, the context menu and its add, delete, copy and paste, the selection, and the
    /// inspection editor's host (IInspectionRootEditor).
    /// </summary>
    public partial class PartTreeView : IInspectionRootEditor
    {
        #region The one instance and its state

        static PartTreeView s_instance;

        /// <summary>
        /// Creates the view on the first call; every later call returns that same object.
        /// </summary>
        public static PartTreeView Instance()
        {
            if (s_instance == null)
            {
                s_instance = new PartTreeView();
            }
            return s_instance;
        }

        private Form m_FormParent;
        private TreeView m_TreeControl;
        private ImageList m_ImageList;
        private readonly TemplateSet m_templateSet;

        private InspectionID m_DependentOnInspection;
        private InspectionID m_DependentOnRegion;
        /// <summary>
        /// The inspection the editor shows. It is set when the editor opens or switches, and
        /// FindEditNode looks it up.
        /// </summary>
        private InspectionID _EditInspection;
        /// <summary>
        /// The sensor that was current when the editor opened. ReRunInspections uses it rather than
        /// the current sensor, so switching sensors while editing does not change which inspections
        /// are rerun.
        /// </summary>
        private SensorID m_EditSensor;
        private InspectionTreeViewMode _ViewMode;
        /// <summary>
        /// Filled and read only by SaveOrRestoreViewModeForUser, with one entry per user who had a
        /// mode stored.
        /// </summary>
        private readonly Dictionary<User, InspectionTreeViewMode> m_viewModeByUser = new Dictionary<User, InspectionTreeViewMode>();

        private bool m_ShowIcons;
        private bool _ShowSymbols;
        private bool m_CopyEnabled;
        /// <summary>
        /// Only the ID is kept, so Paste clones the inspection as it stands at paste time.
        /// DeleteInspection resets this to Undefined when the copied inspection itself is deleted.
        /// </summary>
        private InspectionID m_copiedInspection = InspectionID.Undefined;

        private bool m_CanEnableItems;
        private bool m_CanRollbackPartProgram;
        private bool m_CanViewChangeLog;
        private bool m_CanOpenEditorReadOnly;
        private bool m_CanEdit;
        private bool m_CanDesign;
        private List<Permission> m_userGrantedPermissions = new List<Permission>();

        /// <summary>
        /// m_bEditorOpen stays true from OnEditorOpen until OnEditorClosed.
        /// </summary>
        private bool m_bEditorOpen;
        /// <summary>
        /// True while the editor is opening or switching inspections; it is set and cleared by the
        /// On... callbacks at the end of the Editing region.
        /// </summary>
        private bool m_bStartUpEditing;
        /// <summary>
        /// Taken by TryBeginEditInspection and held until OnEditorClosed disposes it, so one lock
        /// covers the editor's whole life.
        /// </summary>
        private EditLock m_editLock;

        private FormRetroSpec m_FormRetroSpec;
        private FormEditLogicalOperation m_FormEditLogicalOperation;
        private FormIfBlockSetupManager m_FormIfBlockSetupManager;

        private ContextMenuStrip m_contextMenuMain;
        private ContextMenuStrip m_contextMenuInspection;

        /// <summary>
        /// Set by StartTreeInspectionSelect and cleared by StopTreeInspectionSelect. While it is
        /// set, AfterSelect hands it each inspection that becomes newly selected.
        /// </summary>
        private InspectionBase.RootEditor.NotifyInspectionSelected m_treeInspectionSelect;

        /// <summary>Raised before the rename dialog opens (bd) and after it closes (be).</summary>
        public event EventHandler bd;
        public event EventHandler be;
        /// <summary>Raised after an inspection was renamed.</summary>
        public event EventHandler bh;
        /// <summary>Raised after an inspection was enabled or disabled.</summary>
        public event EventHandler bi;
        /// <summary>Raised after an inspection's empty pocket state changed.</summary>
        public event EventHandler bm;

        public delegate void ImageAutoSaveRequestHandler(ImageAutoSaveSettings settings);

        /// <summary>The lane window saves the images an inspection asks for.</summary>
        public event ImageAutoSaveRequestHandler ImageAutoSaveRequested;

        /// <summary>The characters an inspection's name may not hold.</summary>
        private const string SpecialRegex = "\\/:*?\"<>|";

        /// <summary>
        /// Pairs of back and text colours that SetNodeTextColor picks from, according to the
        /// inspection's state.
        /// </summary>
        private Color _InspectionDisabledBackColor { get { return Color.LightGray; } }
        private Color _InspectionDisabledForeColor { get { return Color.DimGray; } }
        private Color _InspectionImpliedDisabledBackColor { get { return Color.WhiteSmoke; } }
        private Color _InspectionImpliedDisabledForeColor { get { return Color.DarkGray; } }
        private Color _EmptyPocketBackColor { get { return Color.LightYellow; } }
        private Color _EmptyPocketForeColor { get { return Color.DarkGoldenrod; } }

        public SensorID _CurrentSensorID { get { return m_CurrentSensorID; } }

        /// <summary>The inspection of the selected node (the root's ID for the root; undefined when none).</summary>
        public InspectionID _SelectedInspection
        {
            get
            {
                // A missing tree control, no selection, or a selected node that is not an
                // InspectionTreeNode all give Undefined.
                InspectionTreeNode node = m_TreeControl == null ? null : m_TreeControl.SelectedNode as InspectionTreeNode;
                return node == null ? InspectionID.Undefined : node._InspectionID;
            }
        }

        public bool _CanAtLeastDesign { get { return m_CanDesign; } }

        public void Dispose()
        {
            // Only unhooks the view; the tree control itself is not disposed here.
            Cleanup();
        }

        /// <summary>Unhooks the view from its tree control and the notifiers.</summary>
        private void Cleanup()
        {
            // The tree control's handlers are removed only when a tree control was attached; the
            // notifier subscriptions below are removed in any case.
            if (m_TreeControl != null)
            {
                m_TreeControl.MouseClick -= Event_TreeControl_MouseClick;
                m_TreeControl.MouseDoubleClick -= Event_TreeControl_MouseDoubleClick;
                m_TreeControl.DragLeave -= Event_TreeControl_DragLeave;
                m_TreeControl.DragDrop -= Event_TreeControl_DragDrop;
                m_TreeControl.ItemDrag -= Event_TreeControl_ItemDrag;
                m_TreeControl.DragOver -= Event_TreeControl_DragOver;
                m_TreeControl.VisibleChanged -= Event_TreeViewVisibleChanged;
                m_TreeControl.AfterSelect -= Event_TreeControl_AfterSelect;
                m_TreeControl.BeforeSelect -= Event_TreeControl_BeforeSelect;
                m_TreeControl.Disposed -= Event_TreeControl_Disposed;
            }
            InspectionManager.Instance().TreeStateChanged -= Event_IM_TreeStateChanged;
            m_rollbackListener.Rollback -= Event_Rollback;
            m_permissionsListener.PermissionsChanged -= Event_PermissionsChanged;
            m_currentUserChangedListener.CurrentUserChanged -= Event_CurrentUserChanged;
            m_onlineListener.OnLineStateChanged -= Event_OnLineStateChanged;
            m_languageListener.LanguageSettingsChanged -= Event_LanguageSettingsChanged;
            m_autoLearnStateChangedListener.StateChanged -= Event_AutoLearnStateChanged;
            m_autoLearnAskStopCancelListener.AskStopCancel -= Event_AutoLearn_AskStopCancel;
            // The menus are disposed and then set to null, so a second Cleanup does not touch them
            // again.
            if (m_contextMenuMain != null) m_contextMenuMain.Dispose();
            if (m_contextMenuInspection != null) m_contextMenuInspection.Dispose();
            m_contextMenuMain = null;
            m_contextMenuInspection = null;
            // The static root editor is detached only when it refers to this view's tree control,
            // or to the view itself when there is no tree control. Any other editor attached there
            // stays attached.
            if (InspectionBase.RootEditor._Editor == (m_TreeControl ?? (object)this)) InspectionBase.RootEditor.Attach(null);
        }

        #endregion

        #region Texts

        private void SetText()
        {
            // Registers each key with its default English text. ReSetText then sets every caption
            // to what GetText returns for its key.
            m_text.Add("@Part Program", "Part Program");
            m_text.Add("@Inspection", "Inspection");
            m_text.Add("@Options", "Options");
            m_text.Add("@Show Icons", "Show Icons");
            m_text.Add("@Show Symbols", "Show Symbols");
            m_text.Add("@Collapse All", "Collapse All");
            m_text.Add("@Edit", "Edit");
            m_text.Add("@Edit Template", "Edit Template");
            m_text.Add("@Enabled", "Enabled");
            m_text.Add("@Sampling Inspection", "Sampling Inspection");
            m_text.Add("@Reject Enabled", "Reject Enabled");
            m_text.Add("@Empty Pocket", "Empty Pocket");
            m_text.Add("@Exclude From Statistics", "Exclude From Statistics");
            m_text.Add("@Rename", "Rename");
            m_text.Add("@Rename Inspection", "Rename Inspection");
            m_text.Add("@Delete", "Delete");
            m_text.Add("@Delete the inspection {0} and the inspections that depend on it?", "Delete the inspection {0} and the inspections that depend on it?");
            m_text.Add("@Add Inspection", "Add Inspection");
            m_text.Add("@Copy", "Copy");
            m_text.Add("@Paste", "Paste");
        }

        private void ReSetText()
        {
            // Every captioned menu item must be listed here; an item that is left out keeps
            // whatever text it had before.
            m_toolStripLabelMainTitle.Text = GetText("@Part Program");
            m_toolStripMenuItemMainOptions.Text = GetText("@Options");
            m_toolStripMenuItemOptionShowIcons.Text = GetText("@Show Icons");
            m_toolStripMenuItemOptionShowSymbols.Text = GetText("@Show Symbols");
            m_toolStripLabelInspectionTitle.Text = GetText("@Inspection");
            _inspectionEdit.Text = GetText("@Edit");
            _inspectionEditTemplate.Text = GetText("@Edit Template");
            _inspectionEnabled.Text = GetText("@Enabled");
            _tsmiSamplingInspection.Text = GetText("@Sampling Inspection");
            _inspectionRejectEnabled.Text = GetText("@Reject Enabled");
            _inspectionEmptyPocketEnabled.Text = GetText("@Empty Pocket");
            _inspectionExcludeFromStatistics.Text = GetText("@Exclude From Statistics");
            _inspectionRename.Text = GetText("@Rename");
            _inspectionDeleteInspection.Text = GetText("@Delete");
            _inspectionAddInspection.Text = GetText("@Add Inspection");
            _inspectionCopyInspection.Text = GetText("@Copy");
            _inspectionPasteInspection.Text = GetText("@Paste");
            _inspectionCollapseAll.Text = GetText("@Collapse All");
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            // Formats the key's text with the arguments; for example, the delete prompt passes the
            // inspection's name for {0}.
            return m_text.GetText(sKeyFormat, args);
        }

        private static void TraceLine(TracingFlags flags, string text)
        {
            // Writes nothing unless the given tracing flags are set.
            if (Tracing.FlagsSet(flags)) DebugOut.TraceLine("PartTreeView", "{0}", text);
        }

        #endregion

        #region Menus

        private void CreateMenus()
        {
            // The main menu appears for a click that is not on an inspection node, and it holds
            // the Show Icons and Show Symbols options.
            m_contextMenuMain = new ContextMenuStrip(m_Components);
            m_contextMenuMain.Items.AddRange(new ToolStripItem[] { m_toolStripLabelMainTitle, m_toolStripSeparatorMain, m_toolStripMenuItemMainOptions });
            m_toolStripMenuItemMainOptions.DropDownItems.AddRange(new ToolStripItem[] { m_toolStripMenuItemOptionShowIcons, m_toolStripMenuItemOptionShowSymbols });
            // Each option flips its flag, mirrors it in the item's check mark and rebuilds the
            // tree so the change shows. Show Icons also swaps the image list before the rebuild.
            m_toolStripMenuItemOptionShowIcons.Click += (s, e) => { m_ShowIcons = !m_ShowIcons; m_toolStripMenuItemOptionShowIcons.Checked = m_ShowIcons; SetIcons(); UpdateTreeList(); };
            m_toolStripMenuItemOptionShowSymbols.Click += (s, e) => { _ShowSymbols = !_ShowSymbols; m_toolStripMenuItemOptionShowSymbols.Checked = _ShowSymbols; UpdateTreeList(); };

            // The inspection menu's items are the same objects that UpdateMenuItems_BaseAccess and
            // UpdateInspectionMenuItems enable, check and hide.
            m_contextMenuInspection = new ContextMenuStrip(m_Components);
            m_contextMenuInspection.Items.AddRange(new ToolStripItem[] {
                m_toolStripLabelInspectionTitle, m_toolStripSeparatorInspection,
                _inspectionEdit, _inspectionEditTemplate, _inspectionEnabled, _tsmiSamplingInspection, _inspectionRejectEnabled,
                _inspectionEmptyPocketEnabled, _inspectionExcludeFromStatistics, _inspectionRename, _inspectionDeleteInspection,
                _inspectionAddInspection, _inspectionCopyInspection, _inspectionPasteInspection, _inspectionCollapseAll });

            _inspectionEdit.Click += Event_EditInspection_Click;
            _inspectionEditTemplate.Click += Event_EditInspectionTemplate_Click;
            _inspectionEnabled.Click += Event_EnableDisableInspection;
            _tsmiSamplingInspection.Click += Event_SamplingInspection_Click;
            _inspectionRejectEnabled.Click += Event_DisableInspectionReject;
            _inspectionEmptyPocketEnabled.Click += Event_EnableEmptyPocket;
            _inspectionExcludeFromStatistics.Click += Event_tsmiExcludeFromStatistics_Click;
            _inspectionRename.Click += Event_InspectionRename;
            _inspectionDeleteInspection.Click += Event_DeleteInspection;
            _inspectionCopyInspection.Click += Event_CopyInspection;
            _inspectionPasteInspection.Click += Event_PasteInspection;
            // Collapse All does nothing unless m_CanCollapseNodes is set.
            _inspectionCollapseAll.Click += (s, e) => { if (m_CanCollapseNodes) m_TreeControl.CollapseAll(); };

            // One item for each kind of inspection that can be added
            _inspectionInsertLists.Clear();
            _inspectionAddInspection.DropDownItems.Clear();
            foreach (InspectionClassType ict in InspectionPrototype.Available())
            {
                // These two kinds get no Add Inspection item.
                if (ict == InspectionClassType.CLASS_INSPECTION_TREE_BASE || ict == InspectionClassType.Any) continue;
                ToolStripMenuItem item = new ToolStripMenuItem(InspectionPrototype.For(ict).ObjectDisplayName);
                // The kind travels in the Tag. Event_AddInspection reads it back to create the
                // inspection, and UpdateInspectionMenuItems reads it to test the sensor's type.
                item.Tag = ict;
                item.Click += Event_AddInspection;
                _inspectionInsertLists.Add(item);
                _inspectionAddInspection.DropDownItems.Add(item);
            }

            // The copy and paste items start in the state that the copy flag, the permissions and
            // the copied ID give.
            UpdateCopyMenuItems();
            UpdatePasteMenuItems();
        }

        private void SetIcons()
        {
            // With icons off the image list is removed from the tree, so the nodes show no image.
            m_TreeControl.ImageList = m_ShowIcons ? m_ImageList : null;
        }

        private void UpdateCopyMenuItems()
        {
            _inspectionCopyInspection.Visible = m_CopyEnabled;
            // Copy shows whenever copying is on, but it can be clicked only by a user who may
            // design.
            _inspectionCopyInspection.Enabled = m_CopyEnabled && m_CanDesign;
        }

        private void UpdatePasteMenuItems()
        {
            _inspectionPasteInspection.Visible = m_CopyEnabled;
            // getInspection resolves the ID now, so a copied inspection that no longer exists
            // disables Paste. Paste also needs the current sensor's type to take the copied kind;
            // an inspection copied on one sensor stays greyed on a sensor whose type does not take
            // that kind.
            InspectionBase copied = m_copiedInspection.getInspection();
            _inspectionPasteInspection.Enabled = m_CopyEnabled && m_CanDesign && copied != null && CurrentSensorTakes(copied._InspectionClassType);
        }

        /// <summary>Whether the current sensor's type takes inspections of the kind (Add Inspection offers it).</summary>
        private bool CurrentSensorTakes(InspectionClassType ict)
        {
            SensorPartProgram sensor = GetCurrentSensorPart();
            // False when there is no part program or no current sensor.
            return sensor != null && InspectionPrototype.CanAddToSensorType(ict, sensor._SensorType);
        }

        /// <summary>Enables the menu items the user's permissions allow.</summary>
        private void UpdateMenuItems_BaseAccess()
        {
            // Delete and Add Inspection are also held back while online; the other items depend on
            // the permissions only.
            bool online = GlobalSettings.IsOnLine;
            // Edit is offered to users who may edit and to those who may only open the editor
            // read-only.
            _inspectionEdit.Enabled = m_CanEdit || m_CanOpenEditorReadOnly;
            _inspectionEditTemplate.Enabled = m_CanDesign;
            _inspectionEnabled.Enabled = m_CanEnableItems;
            _tsmiSamplingInspection.Enabled = m_CanEdit;
            _inspectionRejectEnabled.Enabled = m_CanEnableItems;
            _inspectionEmptyPocketEnabled.Enabled = m_CanEdit;
            _inspectionExcludeFromStatistics.Enabled = m_CanEdit;
            _inspectionRename.Enabled = m_CanDesign;
            _inspectionDeleteInspection.Enabled = m_CanDesign && !online;
            _inspectionAddInspection.Enabled = m_CanDesign && !online;
            _inspectionViewChangeLog.Enabled = m_CanViewChangeLog;
            UpdateCopyMenuItems();
            UpdatePasteMenuItems();
        }

        /// <summary>Checks the items of the selected inspection's state.</summary>
        private void UpdateInspectionMenuItems(InspectionTreeNode node)
        {
            // proper is false for no node, for the root and for nodes that are not proper
            // inspections. The items in this list are then hidden, and so is Copy, leaving Paste,
            // Add Inspection and Collapse All.
            bool proper = node != null && !node._IsRoot && node._IsProperInspection;
            foreach (ToolStripItem item in new ToolStripItem[] { _inspectionEdit, _inspectionEditTemplate, _inspectionEnabled, _tsmiSamplingInspection,
                                                                 _inspectionRejectEnabled, _inspectionEmptyPocketEnabled, _inspectionExcludeFromStatistics,
                                                                 _inspectionRename, _inspectionDeleteInspection })
            {
                item.Visible = proper;
            }
            UpdateCopyMenuItems();
            // Hidden after UpdateCopyMenuItems, because that method shows Copy whenever copying is
            // on.
            if (!proper) _inspectionCopyInspection.Visible = false;   // not on the sensor root
            UpdatePasteMenuItems();
            // Add Inspection offers the kinds that the sensor's type takes
            foreach (ToolStripMenuItem item in _inspectionInsertLists)
            {
                item.Visible = CurrentSensorTakes((InspectionClassType)item.Tag);
            }
            // The title shows the inspection's full name, or otherwise the node's text (the
            // sensor's name on the root). With no node at all, the title keeps its last text.
            if (node != null) m_toolStripLabelInspectionTitle.Text = proper ? node._Inspection._FullInspectionNameDisplay : node.Text;
            // The check marks are set only for a proper inspection, whose state the node exposes.
            if (!proper) return;
            _inspectionEnabled.Checked = !node._InspectionDisabled;
            _tsmiSamplingInspection.Checked = node._IsSamplingInspection;
            _inspectionRejectEnabled.Checked = !node._RejecterDisabled;
            _inspectionEmptyPocketEnabled.Checked = node._IsEmptyPocket;
            _inspectionExcludeFromStatistics.Checked = node._ExcludeFromStatistics;
        }

        #endregion

        #region The tree's filling from the current part program

        private void UpdateTreeList()
        {
            // The usual rebuild keeps collapsed states, selection and scroll position, but does
            // not bring the selection into view.
            UpdateTreeList(TreeListUpdateMode.KeepCollapsedStates | TreeListUpdateMode.RestoreLastSelectedNode | TreeListUpdateMode.KeepScroll);
        }

        /// <summary>
        /// Builds the tree of the current sensor's inspections anew: the root, and each inspection
        /// under the one it depends on, in the part program's order.
        /// </summary>
        private void UpdateTreeList(TreeListUpdateMode mode)
        {
            // There is nothing to fill before the tree control exists or after it has been
            // disposed.
            if (m_TreeControl == null || m_TreeControl.IsDisposed) return;

            // The selection and the scroll position are read before the nodes are cleared, because
            // clearing loses both.
            InspectionID lastSelected = _SelectedInspection;
            Point scroll = m_TreeControl.GetScrollPos();
            // Collapsed states are saved per sensor, and only from a tree that has nodes: they are
            // the nodes that have children and are not expanded. The new list replaces the
            // sensor's previous one.
            if ((mode & TreeListUpdateMode.KeepCollapsedStates) != 0 && m_TreeControl.Nodes.Count > 0)
            {
                List<InspectionID> collapsed = new List<InspectionID>();
                foreach (InspectionTreeNode node in m_TreeControl.FlatNodes)
                {
                    if (node.Nodes.Count > 0 && !node.IsExpanded) collapsed.Add(node._InspectionID);
                }
                m_lastCollapsedNodesBySensor[m_CurrentSensorID] = collapsed;
            }

            // Drawing is held off while the tree is cleared and refilled; no return comes between
            // this and ResumeUpdate, so every path resumes it.
            m_TreeControl.SuspendUpdate();
            m_TreeControl.Nodes.Clear();
            InspectionPartProgram ipp = InspectionManager.Instance()._CurrentPartProgram;
            // Without a part program, or with no part program for the current sensor, the tree
            // stays empty.
            if (ipp != null && ipp.GetSensorPart(m_CurrentSensorID) != null)
            {
                // The backing tree is built first and then mirrored into tree nodes. The root node
                // is then given the sensor's name as its text and "Root" as its TagString.
                SimpleInspectionTreeNode backingRoot = BuildBackingTree(ipp, m_CurrentSensorID);
                InspectionTreeNode root = CreateTreeNode(backingRoot);
                root.TagString = "Root";
                root.Text = ipp.GetSensorPart(m_CurrentSensorID)._SensorName;
                m_TreeControl.Nodes.Add(root);
                AddChildNodes(root, backingRoot);

                // Every node is expanded unless its ID was saved as collapsed for this sensor, so
                // a sensor with no saved list opens completely. This step runs in every mode, so
                // even TreeListUpdateMode.None applies the states saved earlier.
                List<InspectionID> collapsedIDs;
                m_lastCollapsedNodesBySensor.TryGetValue(m_CurrentSensorID, out collapsedIDs);
                foreach (InspectionTreeNode node in m_TreeControl.FlatNodes)
                {
                    if (collapsedIDs == null || !collapsedIDs.Contains(node._InspectionID)) node.Expand();
                }
            }
            m_TreeControl.ResumeUpdate();

            // The old selection is found again by inspection ID, because the old nodes are gone.
            // If the inspection no longer exists, nothing is selected, and the menu items below
            // are set for no node.
            if ((mode & TreeListUpdateMode.RestoreLastSelectedNode) != 0 && lastSelected.isDefined())
            {
                InspectionTreeNode node = FindNode(lastSelected);
                if (node != null)
                {
                    m_TreeControl.SelectedNode = node;
                    // The node is brought into view only when ExpandLastSelectedNode is asked for.
                    if ((mode & TreeListUpdateMode.ExpandLastSelectedNode) != 0) node.EnsureVisible();
                }
            }
            // The scroll position is restored last, after the selection has been set.
            if ((mode & TreeListUpdateMode.KeepScroll) != 0) m_TreeControl.SetScrollPos(scroll);
            // The menu items follow the rebuilt selection, which is null when nothing could be
            // reselected.
            UpdateInspectionMenuItems(m_TreeControl.SelectedNode as InspectionTreeNode);
        }

        /// <summary>The sensor's inspections as a tree under a root (an inspection whose parent is not there stands under the root).</summary>
        private static SimpleInspectionTreeNode BuildBackingTree(InspectionPartProgram ipp, SensorID sensorID)
        {
            // Works in two passes: the first makes a node for each of the sensor's inspections,
            // and the second links each node to its parent, so a parent that comes later in the
            // list is still found. Example: with the list [B depends on A, A depends on an ID that
            // is not this sensor's], pass two puts B under A, and puts A under the root because
            // A's parent is missing. Children keep the part program's order.
            SensorPartProgram sensor = ipp.GetSensorPart(sensorID);
            // The root wraps a RootInspection of the sensor, so the root node also carries an
            // inspection and an ID.
            SimpleInspectionTreeNode root = new SimpleInspectionTreeNode(new RootInspection(sensorID));
            Dictionary<InspectionID, SimpleInspectionTreeNode> nodes = new Dictionary<InspectionID, SimpleInspectionTreeNode>();
            // Only inspections listed in the sensor's own inspection IDs are taken from the part
            // program's list.
            List<InspectionBase> inspections = ipp._InspectionList.FindAll(i => sensor._SensorInspections.Contains(i._UniqueID));
            foreach (InspectionBase inspection in inspections)
            {
                nodes[inspection._UniqueID] = new SimpleInspectionTreeNode(inspection);
            }
            foreach (InspectionBase inspection in inspections)
            {
                SimpleInspectionTreeNode parent;
                // A DependsOn that is not one of this sensor's inspections puts the node directly
                // under the root.
                if (!nodes.TryGetValue(inspection._DependsOn, out parent)) parent = root;
                SimpleInspectionTreeNode node = nodes[inspection._UniqueID];
                node._Parent = parent;
                parent._Children.Add(node);
            }
            return root;
        }

        private InspectionTreeNode CreateTreeNode(SimpleInspectionTreeNode backing)
        {
            // The node's Name is its inspection ID as text, which is what FindNodeRecurse
            // compares. The text is the disambiguated display name, which UpdateTreeList then
            // overwrites with the sensor's name for the root.
            InspectionTreeNode node = new InspectionTreeNode(backing._Value);
            node._BackingTreeNode = backing;
            node.Name = backing._Value._UniqueID.ToString();
            node.Text = backing._Value._DisambiguatedDisplayName;
            SetNodeTextColor(node);
            return node;
        }

        private void AddChildNodes(InspectionTreeNode node, SimpleInspectionTreeNode backing)
        {
            // Builds depth first, so each child's whole subtree is in place before its next
            // sibling; children stay in the backing tree's order.
            foreach (SimpleInspectionTreeNode child in backing._Children)
            {
                InspectionTreeNode childNode = CreateTreeNode(child);
                node.Nodes.Add(childNode);
                AddChildNodes(childNode, child);
            }
        }

        /// <summary>Colours the node by its inspection's state (disabled wins over implied disabled and empty pocket).</summary>
        private void SetNodeTextColor(InspectionTreeNode node)
        {
            // The root keeps the tree's default colours.
            if (node._IsRoot) return;
            // Starts from the tree's normal colours, which a node that is neither disabled,
            // implied disabled nor an empty pocket keeps.
            Color back = m_TreeControl.NormalNodeStyle.BackColor;
            Color text = m_TreeControl.ForeColor;
            if (node._InspectionDisabled) { back = _InspectionDisabledBackColor; text = _InspectionDisabledForeColor; }
            else if (node._ImpliedDisabled) { back = _InspectionImpliedDisabledBackColor; text = _InspectionImpliedDisabledForeColor; }
            else if (node._IsEmptyPocket) { back = _EmptyPocketBackColor; text = _EmptyPocketForeColor; }
            // Both the node's style and its own colours are set, so the two never disagree.
            node.NormalStyle.BackColor = back;
            node.NormalStyle.TextColor = text;
            node.ForeColor = text;
            node.BackColor = back;
        }

        private void WalkInspectionSubTree(InspectionTreeNode node, Action<InspectionTreeNode> action)
        {
            // The action runs on the node itself first and then, depth first, on each child. A
            // child that is not an InspectionTreeNode is skipped together with everything below
            // it.
            action(node);
            foreach (TreeNode child in node.Nodes)
            {
                InspectionTreeNode inspectionChild = child as InspectionTreeNode;
                if (inspectionChild != null) WalkInspectionSubTree(inspectionChild, action);
            }
        }

        private InspectionTreeNode FindNode(InspectionID id)
        {
            // A linear search over all nodes in which the first match wins; it gives null when the
            // tree does not show the ID.
            foreach (TreeNode node in m_TreeControl.FlatNodes)
            {
                InspectionTreeNode inspectionNode = node as InspectionTreeNode;
                if (inspectionNode != null && inspectionNode._InspectionID == id) return inspectionNode;
            }
            return null;
        }

        private void FindNodeRecurse(TreeNode start, string name, ref bool found, ref TreeNode result)
        {
            // A depth-first search below start (start itself is not tested) for the node whose
            // Name equals name. Once found is set and result holds the match, every remaining loop
            // level returns at once.
            foreach (TreeNode node in start.Nodes)
            {
                if (found) return;
                if (node.Name == name)
                {
                    found = true;
                    result = node;
                    return;
                }
                FindNodeRecurse(node, name, ref found, ref result);
            }
        }

        private InspectionTreeNode FindEditNode()
        {
            return FindNode(_EditInspection);
        }

        private static bool IsInspectionNode(TreeNode node, out InspectionID inspectionID)
        {
            InspectionTreeNode inspectionNode = node as InspectionTreeNode;
            // True only for a proper inspection node other than the root; every other case gives
            // Undefined.
            bool isInspection = inspectionNode != null && !inspectionNode._IsRoot && inspectionNode._IsProperInspection;
            inspectionID = isInspection ? inspectionNode._InspectionID : InspectionID.Undefined;
            return isInspection;
        }

        /// <summary>Shows the part program anew (another part program or sensor became current).</summary>
        public void RefreshCurrentPart()
        {
            // Mode None carries nothing over from the old tree (collapsed states, selection,
            // scroll), since that tree showed another part program or sensor. The root is then
            // selected.
            UpdateTreeList(TreeListUpdateMode.None);
            SelectNode(InspectionID.Root);
        }

        public void SetCurrentSensorIndex(int sensorIndex)
        {
            // The sensor ID changes before the rebuild, so the tree is filled from the new sensor.
            m_CurrentSensorID = SensorID.FromIndex(sensorIndex);
            UpdateTreeList();
        }

        private void Refresh()
        {
            if (m_TreeControl != null) m_TreeControl.Refresh();
        }

        #endregion

        #region Selection

        private bool SelectNode(InspectionID id)
        {
            // False when there is no tree control or when the tree does not show the ID; otherwise
            // the node is selected and brought into view.
            if (m_TreeControl == null) return false;
            InspectionTreeNode node = FindNode(id);
            if (node == null) return false;
            m_TreeControl.SelectedNode = node;
            node.EnsureVisible();
            return true;
        }

        /// <summary>Selects the inspection's node (another window asks); false when the tree does not show it.</summary>
        public bool SelectInspectionRequest(InspectionID id, bool highlight = false)
        {
            bool found = SelectNode(id);
            // The node is expanded with highlighting only when it was found.
            if (found && highlight) ExpandInspectionNode(id, true);
            return found;
        }

        private void ChangeEditInspection(InspectionID id)
        {
            _EditInspection = id;
        }

        /// <summary>Adds a listener told of each change of the selected inspection.</summary>
        public void AddSelectedInspectionChangedListener(IWeakReferenceListener listener)
        {
            // The listeners are told from AfterSelect, after every selection change.
            m_selectedInspectionChangedListeners.Add(listener);
        }

        private void Event_TreeControl_BeforeSelect(object sender, ObjectCancelEventArgs e)
        {
            // Remembers the inspection that was selected before, so that AfterSelect can tell a
            // real change from a reselection of the same inspection.
            _inspectionBeforeSelect = _SelectedInspection;
        }

        private void Event_TreeControl_AfterSelect(object sender, ObjectEventArgs e)
        {
            try
            {
                InspectionTreeNode node = e.Object as InspectionTreeNode;
                UpdateInspectionMenuItems(node);
                // The callback hears only of a change of inspection; for example, selecting again
                // the inspection that was already selected does not call it. The listeners are
                // told every time.
                if (node != null && m_treeInspectionSelect != null && node._InspectionID != _inspectionBeforeSelect)
                {
                    m_treeInspectionSelect(node._InspectionID);
                }
                m_selectedInspectionChangedListeners.NotifyAll(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // DefaultExceptionHandler decides what happens: true rethrows, and false swallows
                // the exception so the tree keeps working.
                if (DefaultExceptionHandler.Handle(ex)) { throw; }
            }
        }

        /// <summary>A right click selects the node under the mouse and opens its menu; a click on a disabled inspection goes to the if block's setup.</summary>
        private void Event_TreeControl_MouseClick_(object sender, MouseEventArgs e)
        {
            // A right click first selects the node under the mouse, so that the menu acts on it. A
            // click on empty space, or on a node that is not an InspectionTreeNode, gets the main
            // menu; the root gets the inspection menu.
            TreeNode node = m_TreeControl.GetNodeAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right)
            {
                if (node != null) m_TreeControl.SelectedNode = node;
                InspectionTreeNode inspectionNode = node as InspectionTreeNode;
                ContextMenuStrip menu = inspectionNode == null ? m_contextMenuMain : m_contextMenuInspection;
                UpdateInspectionMenuItems(inspectionNode);
                menu.Show(m_TreeControl, e.Location);
            }
            else if (node is InspectionTreeNode && ((InspectionTreeNode)node)._InspectionDisabled)
            {
                ForwardClickOnDisabledNode(node);
            }
        }

        private void Event_TreeViewVisibleChanged(object sender, EventArgs e)
        {
            // Every time the tree becomes visible it is rebuilt from the part program with the
            // usual modes.
            if (m_TreeControl.Visible) UpdateTreeList();
        }

        private void Event_Rollback(object sender, EventArgs e)
        {
            // After a rollback none of the old tree is carried over except the saved collapsed
            // states, which UpdateTreeList always applies.
            UpdateTreeList(TreeListUpdateMode.None);
        }

        private void Event_OnLineStateChanged(object sender, EventArgs e)
        {
            // Moves the work to the tree's UI thread: the handler posts itself with the same
            // arguments and returns, and when the posted call runs, InvokeRequired is false.
            if (m_TreeControl.InvokeRequired)
            {
                m_TreeControl.BeginInvoke((EventHandler)Event_OnLineStateChanged, sender, e);
                return;
            }
            UpdateMenuItems_BaseAccess();
        }

        /// <summary>The view mode is kept per user: Write stores the current one, Read takes the user's back.</summary>
        private void SaveOrRestoreViewModeForUser(ReadOrWrite readOrWrite)
        {
            User user = CurrentUser._User;
            if (readOrWrite == ReadOrWrite.Write)
            {
                // Write stores the current mode under the current user, replacing any mode stored
                // before.
                m_viewModeByUser[user] = _ViewMode;
                return;
            }
            // The permissions are refreshed first, because a user's default mode depends on
            // m_CanDesign.
            UpdatePermissions();
            InspectionTreeViewMode mode;
            // No user gives NoUser. A user with no stored mode gets Design if that user may
            // design, and Standard otherwise.
            if (user == null)
            {
                mode = InspectionTreeViewMode.NoUser;
            }
            else if (!m_viewModeByUser.TryGetValue(user, out mode))
            {
                mode = m_CanDesign ? InspectionTreeViewMode.Design : InspectionTreeViewMode.Standard;
            }
            _ViewMode = mode;
        }

        /// <summary>The lane's data set B changed: the editor's images come from it.</summary>
        public void Event_DataSetBSourceChanged(bool fromLane)
        {
            // Refreshes the chart of an editor that has already been made, if there is one.
            if (m_FormRetroSpec != null) m_FormRetroSpec.RefreshChart();
        }

        public ProgressBarSession OpenProgressBarSession(ProgressBarCaller caller, params int[] steps)
        {
            // The owner is the parent form, or else the tree control, or else a new bare control,
            // so the session always has an owner.
            Control owner = (Control)m_FormParent ?? m_TreeControl;
            if (owner == null) owner = new Control();
            return ProgressBarManager.OpenSession(owner, caller, steps);
        }

        #endregion

        #region Add, delete, copy, paste, move

        /// <summary>Adds an inspection of the item's kind under the selected node.</summary>
        private void Event_AddInspection(object sender, EventArgs e)
        {
            try
            {
                // Nothing is added without a selected node; the new inspection will depend on the
                // selected node's inspection.
                InspectionTreeNode parent = m_TreeControl.SelectedNode as InspectionTreeNode;
                if (parent == null) return;
                // The kind comes from the clicked item's Tag, and the new inspection is created
                // for the current sensor's camera size.
                InspectionBase inspection = InspectionPrototype.For((InspectionClassType)((ToolStripItem)sender).Tag).CreateNew(true, CurrentSensorDimensions());
                AddInspectionUnder(inspection, parent._InspectionID);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) { throw; }
                // When the handler returns false, the user still sees the generic internal error
                // message.
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>The camera's size of the current sensor, as its configuration gives it.</summary>
        private Size CurrentSensorDimensions()
        {
            // The sensor index comes from the current sensor ID, and the size is in pixels.
            return Lane_GUI.Lane_GUI_HeartbeatImages.GetSensorImageDisplayInfo(m_CurrentSensorID.ToIndex()).SensorImageSize_pix;
        }

        /// <summary>Adds the inspection to the current sensor under the one it is to depend on, sends it and selects it.</summary>
        private bool AddInspectionUnder(InspectionBase inspection, InspectionID dependsOn)
        {
            // The edit lock covers the whole change and is released by the using block before the
            // rebuild. When no lock can be had, nothing changes and false is returned.
            using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.InspectionEditor))
            {
                if (editLock == null) return false;
                InspectionManager manager = InspectionManager.Instance();
                // DependsOn is set before AddInspection, so the inspection enters the part program
                // already under its parent.
                inspection._DependsOn = dependsOn;
                manager.AddInspection(editLock, m_CurrentSensorID, inspection);
                manager.Update(editLock);
            }
            UpdateTreeList();
            // Selected by ID only after the rebuild, when its node exists.
            SelectNode(inspection._UniqueID);
            return true;
        }

        /// <summary>Deletes the selected inspection and those that depend on it, once the user agrees.</summary>
        private void Event_DeleteInspection(object sender, EventArgs e)
        {
            try
            {
                InspectionID inspectionID;
                InspectionTreeNode node = m_TreeControl.SelectedNode as InspectionTreeNode;
                // Only a proper inspection can be deleted; for the root and other nodes the
                // handler returns at once.
                if (!IsInspectionNode(node, out inspectionID)) return;
                if (PMessageBox.Show(GetText("@Delete the inspection {0} and the inspections that depend on it?", (Name)node._Inspection._FullInspectionNameDisplay),
                                     GetText("@Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                DeleteInspection(inspectionID);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) { throw; }
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        private bool DeleteInspection(InspectionID inspectionID)
        {
            // The parent's ID is read before deletion, while the node still exists. An unknown ID,
            // or a node whose parent is not an InspectionTreeNode, gives InspectionID.Root, which
            // SelectNode then looks for.
            InspectionTreeNode node = FindNode(inspectionID);
            InspectionID parentID = node != null && node.Parent is InspectionTreeNode ? ((InspectionTreeNode)node.Parent)._InspectionID : InspectionID.Root;
            using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.InspectionEditor))
            {
                if (editLock == null) return false;
                InspectionManager manager = InspectionManager.Instance();
                manager.DeleteInspection(editLock, m_CurrentSensorID, inspectionID);
                manager.Update(editLock);
            }
            // A deleted copy source is forgotten, so Paste no longer offers it.
            if (m_copiedInspection == inspectionID) m_copiedInspection = InspectionID.Undefined;
            // The old selection is not restored, since its node is gone; the parent is selected
            // instead.
            UpdateTreeList(TreeListUpdateMode.KeepCollapsedStates | TreeListUpdateMode.KeepScroll);
            SelectNode(parentID);
            return true;
        }

        private void Event_CopyInspection(object sender, EventArgs e)
        {
            InspectionID inspectionID;
            // Only proper inspection nodes can be copied. The sensor the copy came from is kept in
            // SensorIdOfCopiedInspection, and Paste is re-evaluated at once.
            if (IsInspectionNode(m_TreeControl.SelectedNode, out inspectionID))
            {
                m_copiedInspection = inspectionID;
                SensorIdOfCopiedInspection = m_CurrentSensorID;
                UpdatePasteMenuItems();
            }
        }

        /// <summary>Adds a copy (with a new ID) of the copied inspection under the selected node.</summary>
        private void Event_PasteInspection(object sender, EventArgs e)
        {
            try
            {
                InspectionTreeNode parent = m_TreeControl.SelectedNode as InspectionTreeNode;
                InspectionBase copied = m_copiedInspection.getInspection();
                // Nothing is pasted without a selected node, or when the copied ID no longer
                // resolves to an inspection.
                if (parent == null || copied == null) return;
                InspectionBase copy = copied.Clone();
                // A fresh ID keeps the clone from sharing its source's ID. The camera size is
                // reset to the current sensor's, because the source may have been copied on
                // another sensor.
                copy._UniqueID = InspectionBase.GenerateUniqueInspectionID();
                copy.SetCameraDimensions(CurrentSensorDimensions());
                AddInspectionUnder(copy, parent._InspectionID);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) { throw; }
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        private void Event_TreeControl_ItemDrag(object sender, ItemDragEventArgs e)
        {
            InspectionID inspectionID;
            // A drag starts only for a user who may design, only while offline, and only from a
            // proper inspection node; the root and other nodes cannot be dragged.
            if (m_CanDesign && !GlobalSettings.IsOnLine && IsInspectionNode(e.Item as TreeNode, out inspectionID))
            {
                m_TreeControl.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>A node may be dropped on another that is not itself or under it.</summary>
        private InspectionTreeNode GetDropTarget(DragEventArgs e, out InspectionTreeNode dragged)
        {
            // The drag data must hold an InspectionTreeNode, and the screen point is turned into
            // client coordinates to find the node under it.
            dragged = e.Data.GetData(typeof(InspectionTreeNode)) as InspectionTreeNode;
            Point pt = m_TreeControl.PointToClient(new Point(e.X, e.Y));
            InspectionTreeNode target = m_TreeControl.GetNodeAt(pt) as InspectionTreeNode;
            // Walks from the target up through its ancestors. Meeting the dragged node means the
            // target is the dragged node or lies below it, and the drop is refused. Example: with
            // A > B > C, dragging A onto C visits C, B and A and returns null, while dragging C
            // onto A is allowed.
            for (TreeNode n = target; n != null; n = n.Parent)
            {
                if (n == dragged) return null;
            }
            // A point over no inspection node, or drag data that is not a node, also gives null.
            return dragged == null ? null : target;
        }

        private void Event_TreeControl_DragOver(object sender, DragEventArgs e)
        {
            InspectionTreeNode dragged;
            // The move cursor shows only where a drop would be accepted.
            e.Effect = GetDropTarget(e, out dragged) != null ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void Event_TreeControl_DragLeave(object sender, EventArgs e)
        {
            m_TreeControl.Invalidate();
        }

        /// <summary>The dropped inspection comes to depend on the node it was dropped on.</summary>
        private void Event_TreeControl_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                InspectionTreeNode dragged;
                InspectionTreeNode target = GetDropTarget(e, out dragged);
                if (target == null) return;
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.InspectionEditor))
                {
                    if (editLock == null) return;
                    InspectionManager manager = InspectionManager.Instance();
                    // Only the dragged inspection's DependsOn changes; its own dependants follow
                    // it into the new place because they still depend on it.
                    dragged._Inspection._DependsOn = target._InspectionID;
                    // The inspection is marked modified by hand, since its DependsOn was set
                    // directly on the object.
                    manager.MarkInspectionsModified(new List<InspectionID>() { dragged._InspectionID });
                    manager.Update(editLock);
                }
                UpdateTreeList();
                SelectNode(dragged._InspectionID);
            }
            catch (Exception ex)
            {
                // Unlike add, delete and paste, a swallowed exception here shows no message.
                if (DefaultExceptionHandler.Handle(ex)) { throw; }
            }
        }

        #endregion

        #region Editing

        private bool IsMassSensor()
        {
            SensorPartProgram sensor = GetCurrentSensorPart();
            // False when there is no current sensor part.
            return sensor != null && sensor._SensorType == SensorTypes.Mass;
        }

        private bool IsNylonSensor()
        {
            // A mass sensor counts as nylon with inspection module configuration 42.
            int index = m_CurrentSensorID.ToIndex();
            LaneConfigurationLib.LaneConfiguration lc = LaneConfigurationLib.LaneConfiguration.Instance();
            // A sensor that is not of the Mass type is never nylon. The index is range-checked
            // before SensorConfiguration is read, so an out-of-range sensor gives false.
            return IsMassSensor() && index >= 0 && index < lc.NumberOfSensors && lc.SensorConfiguration[index].InspectionModuleConfigurationNumber == 42;
        }

        private SensorPartProgram GetCurrentSensorPart()
        {
            InspectionPartProgram ipp = InspectionManager.Instance()._CurrentPartProgram;
            return ipp == null ? null : ipp.GetSensorPart(m_CurrentSensorID);
        }

        private bool OpenInspectionEditorEnabled()
        {
            // Any one of the three permissions lets the editor open.
            return m_CanEdit || m_CanOpenEditorReadOnly || m_CanDesign;
        }

        private bool CheckIfEditInspectionAllowed(bool showMessage)
        {
            InspectionTreeNode node = m_TreeControl.SelectedNode as InspectionTreeNode;
            return node != null && CheckIfEditInspectionAllowed(node._Inspection, showMessage);
        }

        /// <summary>An inspection may be edited by a user with the permission, and not while it is auto-learning.</summary>
        private bool CheckIfEditInspectionAllowed(InspectionBase inspection, bool showMessage)
        {
            // Permission is checked before the auto-learn state, so a user without permission sees
            // only the permission message.
            if (!OpenInspectionEditorEnabled())
            {
                if (showMessage) PMessageBox.Show(Msg.S(Str.You_don_t_have_permission_to_use_this_function_.Dflt), Msg.F(Str.Permission_Required.Dflt));
                return false;
            }
            // An inspection that the auto-learn manager reports as in progress cannot be edited.
            if (InspectionAutoLearn.AutoLearnManager.Instance().IsInspectionInProgress(inspection._UniqueID.ID))
            {
                if (showMessage) PMessageBoxV2.Show(Msg.S(Str.You_cannot_disable_the_inspection_while_it_is_auto_minus_learning_.Dflt), Msg.F(Str.Auto_minus_Learn_in_Progress.Dflt));
                return false;
            }
            return true;
        }

        /// <summary>Takes the edit lock for the editor about to open (the selected inspection becomes the edited one).</summary>
        private bool TryBeginEditInspection(bool template)
        {
            InspectionTreeNode node = m_TreeControl.SelectedNode as InspectionTreeNode;
            // Without a selected inspection node, the earlier edit inspection stays.
            if (node != null) _EditInspection = node._InspectionID;
            m_EditSensor = m_CurrentSensorID;
            // A lock already held by an open editor is reused, so only one lock is taken until
            // OnEditorClosed gives it back. The method returns false when no lock can be had.
            if (m_editLock == null)
            {
                m_editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.InspectionEditor);
            }
            return m_editLock != null;
        }

        /// <summary>Opens the editor of the selected inspection (the logical operations have their own).</summary>
        private bool Event_EditInspection(object sender, EventArgs e)
        {
            InspectionTreeNode node = m_TreeControl.SelectedNode as InspectionTreeNode;
            if (node == null) return false;
            // A logical operation opens its own editor, and no lock is taken here for it.
            if (node._Inspection is LogicalOperationsBase)
            {
                return Event_EditLogicalOperation(sender, e);
            }
            if (!TryBeginEditInspection(false)) return false;
            EnsureInitFormRetroSpec();
            // The editor gets the inspection alone (SelectedOnly, User), the current selection and
            // the held lock. Show is called only when the window is not yet visible; otherwise the
            // open window is reused.
            m_FormRetroSpec.LaunchEditInspection(GetAssociatedInspections(EditorMode.SelectedOnly, EditorType.User, _EditInspection), _EditInspection, GetEditSelection(), m_editLock);
            if (!m_FormRetroSpec.Visible) m_FormRetroSpec.Show(m_FormParent);
            return true;
        }

        private void Event_SwitchEditInspectionWithDesignOp(object sender, SwitchEditEventArgs e)
        {
            _EditInspection = e.Inspection._UniqueID;
            // The edited ID changes even when the editor is not showing, but only a visible editor
            // is switched.
            if (m_FormRetroSpec != null && m_FormRetroSpec.Visible)
            {
                m_FormRetroSpec.SwitchInspection(e.Inspection);
            }
        }

        private void EnsureInitFormRetroSpec()
        {
            // A new editor form is made when there is none yet, or when the last one has been
            // disposed.
            if (m_FormRetroSpec == null || m_FormRetroSpec.IsDisposed)
            {
                m_FormRetroSpec = new FormRetroSpec(this);
            }
        }

        /// <summary>The inspection and (for a template) those that depend on it.</summary>
        private AssociatedInspections GetAssociatedInspections(EditorMode editorMode, EditorType editorType, InspectionID inspectionID)
        {
            // For a template, the subtree walk adds the dependants depth first; the inspection
            // itself is already first, so Contains skips it. Example: A with children B (which has
            // child C) and D gives [A, B, C, D], while a User editor gets just [A].
            List<InspectionID> ids = new List<InspectionID>() { inspectionID };
            InspectionTreeNode node = FindNode(inspectionID);
            if (node != null && editorType == EditorType.Template)
            {
                WalkInspectionSubTree(node, n => { if (!ids.Contains(n._InspectionID)) ids.Add(n._InspectionID); });
            }
            return new AssociatedInspections(editorMode, editorType, ids);
        }

        private List<InspectionID> GetEditSelection()
        {
            // Holds only the selected inspection, which is Undefined when nothing is selected.
            return new List<InspectionID>() { _SelectedInspection };
        }

        private List<InspectionBase> GetAffectedAutoLearnableInspections(List<InspectionBase> changed)
        {
            // Collects, without repeats, every auto-learn-enabled IAutoLearnableInspection in the
            // subtrees of the changed inspections, the changed ones included. For example, when
            // both A and its child B changed, B's subtree is walked twice but each inspection is
            // added once.
            List<InspectionBase> affected = new List<InspectionBase>();
            foreach (InspectionBase inspection in changed)
            {
                InspectionTreeNode node = FindNode(inspection._UniqueID);
                // An inspection that the tree does not show adds nothing.
                if (node == null) continue;
                WalkInspectionSubTree(node, n =>
                    {
                        if (n._Inspection is InspectionManagerLib.Interfaces.IAutoLearnableInspection && n._Inspection._IsAutoLearnEnabled && !affected.Contains(n._Inspection)) affected.Add(n._Inspection);
                    });
            }
            return affected;
        }

        private void ShowAutoLearnStopDialog()
        {
            // OK resets the auto-learn manager; Cancel leaves it as it is.
            if (PMessageBox.Show(Msg.S(Str.Auto_minus_Learn_in_Progress.Dflt), Msg.F(Str.Auto_minus_Learn_in_Progress.Dflt), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                InspectionAutoLearn.AutoLearnManager.Instance().Reset();
            }
        }

        private void OnEditorOpening()
        {
            // Opening and switching set m_bStartUpEditing, which stays set until OnEditorOpen or
            // the switch completes.
            m_bStartUpEditing = true;
        }

        private void OnEditorOpen()
        {
            m_bStartUpEditing = false;
            m_bEditorOpen = true;
        }

        /// <summary>The editor closed: its lock is given back and the tree shows the result.</summary>
        internal void OnEditorClosed()
        {
            // Both flags are cleared, and the lock is disposed and nulled so that the next
            // TryBeginEditInspection takes a fresh one. The tree is then rebuilt to show what the
            // editor changed.
            m_bStartUpEditing = false;
            m_bEditorOpen = false;
            if (m_editLock != null)
            {
                m_editLock.Dispose();
                m_editLock = null;
            }
            UpdateTreeList();
        }

        private void OnEditorSwitchingInspections()
        {
            m_bStartUpEditing = true;
        }

        private void OnEditorSwitchingInspectionsComplete()
        {
            m_bStartUpEditing = false;
        }

        #endregion

        #region IInspectionRootEditor: the host of the inspection editor

        /// <summary>
        /// The real-time process runs the edited sensor's inspections again; each inspection with a results class (named
        /// after it: HoughRegistration's HoughResults, FinishLocationRegistration's FinishResults) gets its result of the run.
        /// </summary>
        InspectionResultsSet IInspectionRootEditor.ReRunInspections()
        {
            InspectionPartProgram ipp = InspectionManager.Instance()._CurrentPartProgram;
            // Reruns every inspection of m_EditSensor, not of the current sensor, passing their
            // numeric IDs.
            List<InspectionBase> inspections = ipp._InspectionList.FindAll(i => ipp.GetSensorPart(m_EditSensor)._SensorInspections.Contains(i._UniqueID));
            InspectionResultsSet results = new InspectionResultsSet();
            foreach (InspectionEditCommands.ReRunResult run in InspectionEditCommands.Instance().ReRunInspections(m_EditSensor.ID, inspections.ConvertAll(i => i._UniqueID.ID).ToArray()))
            {
                // The results type is the nested type of InspectionEditCommands named after the
                // inspection's class, and the replacements must run in this order.
                // FinishLocationRegistration first loses LocationRegistration and becomes
                // FinishResults; had Registration been removed first, it would have become
                // FinishLocationResults. A class with no such nested type is skipped.
                Type type = typeof(InspectionEditCommands).GetNestedType(inspections.Find(i => i._UniqueID.ID == run.InspectionID).GetType().Name.Replace("LocationRegistration", "").Replace("Registration", "") + "Results");
                if (type == null) continue;
                // The results object is created by reflection and filled with the run's inspection
                // ID, execution code and result.
                InspectionEditCommands.InspectionResults result = (InspectionEditCommands.InspectionResults)Activator.CreateInstance(type);
                result._InspectionID = run.InspectionID;
                result._ExecutionCode = run.ExecutionCode;
                result._CommonResults = new InspectionEditCommands.CommonResults { Result = run.Result };
                // InspectionStatus differs in type between results classes, so it is set by
                // reflection, converting the run's status value to that field's enum type.
                System.Reflection.FieldInfo status = type.GetField("InspectionStatus");
                status.SetValue(result, Enum.ToObject(status.FieldType, run.InspectionStatus));
                results.add(result);
            }
            return results;
        }

        void IInspectionRootEditor.RefreshAnyHasChangedState() { Refresh(); }
        void IInspectionRootEditor.RefreshModifiedAppearance() { Refresh(); }
        void IInspectionRootEditor.RefreshAllParameters() { if (m_FormRetroSpec != null) m_FormRetroSpec.RefreshChart(); }
        void IInspectionRootEditor.RefreshAllStates() { if (m_FormRetroSpec != null) m_FormRetroSpec.RefreshChart(); }
        void IInspectionRootEditor.UpdateEditor(EditorRefreshs refreshs) { if (m_FormRetroSpec != null) m_FormRetroSpec.RefreshChart(); }
        /// <summary>
        /// Each forwards to the tree control; a suspend is lifted only by the matching resume.
        /// </summary>
        void IInspectionRootEditor.SuspendRefreshs() { m_TreeControl.SuspendPaint(); }
        void IInspectionRootEditor.ResumeRefreshs() { m_TreeControl.ResumePaint(); }
        /// <summary>
        /// False while no editor form has been made.
        /// </summary>
        bool IInspectionRootEditor.SaveImage(string FullPath) { return m_FormRetroSpec != null && m_FormRetroSpec.SaveImage(FullPath); }
        bool IInspectionRootEditor.IsEditorActive() { return Editing(); }
        int IInspectionRootEditor.GetRegionToDisplay() { return 0; }
        /// <summary>
        /// Returns one entry per ID asked for, and every entry is null.
        /// </summary>
        IInspectionResultsBase[] IInspectionRootEditor.GetResultsFor(InspectionID[] inspectionIDs) { return new IInspectionResultsBase[inspectionIDs.Length]; }
        void IInspectionRootEditor.RefreshLayout() { Refresh(); }
        void IInspectionRootEditor.BeginUpdate() { m_TreeControl.SuspendUpdate(); }
        void IInspectionRootEditor.EndUpdate() { m_TreeControl.ResumeUpdate(); }

        /// <summary>Until StopTreeInspectionSelect, each inspection selected in the tree is handed to the callback.</summary>
        void IInspectionRootEditor.StartTreeInspectionSelect(InspectionBase.RootEditor.NotifyInspectionSelected InspectionChange, params ProviderCandidateFilter[] filters)
        {
            // Replaces any callback set before.
            m_treeInspectionSelect = InspectionChange;
        }

        void IInspectionRootEditor.StopTreeInspectionSelect() { m_treeInspectionSelect = null; }

        void IInspectionRootEditor.ShowProviderInspectionNodes(bool highLight, InspectionID consumerID, params InspectionID[] providerIDs)
        {
            // Turning highlighting on marks the providers in the valid-associate colour; turning
            // it off clears all highlights, not only these.
            if (highLight) HighLightInspectionNodes(GUIElementsLib.ProjectColors.InspectionValidAssociate, providerIDs);
            else HighlightsClear();
        }

        Color IInspectionRootEditor.ShowColorPickerDialog(Color originalColor, InspectionBase.RootEditor.NotifyColorPicked ColorPickerChanged)
        {
            // A fresh system colour dialog is made each time. Cancelling returns the original
            // colour and skips the callback; OK calls the callback with the chosen colour and
            // returns it.
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = originalColor;
                if (dialog.ShowDialog(m_FormParent) != DialogResult.OK) return originalColor;
                if (ColorPickerChanged != null) ColorPickerChanged(dialog.Color);
                return dialog.Color;
            }
        }

        void IInspectionRootEditor.SetupRegionChangedCallback(InspectionBase.RootEditor.NotifyRegionChanged RegionChanged) { }
        void IInspectionRootEditor.SetupImagePositionSelected(bool Enabled, InspectionBase.RootEditor.NotifyImagePosition CenterOffsetChanged) { if (m_FormRetroSpec != null) m_FormRetroSpec.SetupImagePositionSelected(Enabled, CenterOffsetChanged); }
        void IInspectionRootEditor.SetupImagePositionSelected2(bool Enabled, InspectionBase.RootEditor.NotifyImagePosition2 ImageOrROIClicked) { }
        RegionOfInterestLib.FourPointRectangle IInspectionRootEditor.GetDisplayRegion() { return null; }

        void IInspectionRootEditor.RequestImageAutoSave(string DefaultPath, bool Online, int Quantity, bool CenterImages, string DefaultRootName)
        {
            // Without a subscriber the request is dropped; the settings carry the current sensor's
            // ID.
            if (ImageAutoSaveRequested != null)
            {
                ImageAutoSaveRequested(new ImageAutoSaveSettings() { SensorID = m_CurrentSensorID.ID, DefaultPath = DefaultPath, OnlineImages = Online, Quantity = Quantity, CenterImages = CenterImages, DefaultRootName = DefaultRootName });
            }
        }

        void IInspectionRootEditor.RequestDatasetLoad(string ImagePath) { }
        void IInspectionRootEditor.RegisterRingRegionEditor(InspectionManagerLib.Regions.RingRegion Region, PopupDialogLib.ImageBox ImageViewer, Size ImageDimensions, bool AllowResizing) { }
        void IInspectionRootEditor.UnregisterRingRegionEditor() { }
        void IInspectionRootEditor.RegisterPolygonRegionEditor(InspectionManagerLib.Regions.PolygonRegion Region, PopupDialogLib.ImageBox ImageViewer, Size ImageDimensions) { }
        void IInspectionRootEditor.UnregisterPolygonRegionEditor() { }
        void IInspectionRootEditor.ShowInstructions(InstructionsDisplaySettings instructions) { if (m_FormRetroSpec != null) m_FormRetroSpec.ShowInstructions(instructions); }
        void IInspectionRootEditor.HideInstructions() { if (m_FormRetroSpec != null) m_FormRetroSpec.HideInstructions(); }
        void IInspectionRootEditor.CloseInstructions() { if (m_FormRetroSpec != null) m_FormRetroSpec.HideInstructions(); }
        Form IInspectionRootEditor.FindForm() { return m_FormParent; }

        #endregion
    }
}
