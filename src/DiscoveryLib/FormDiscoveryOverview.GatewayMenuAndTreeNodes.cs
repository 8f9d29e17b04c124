/*
 * Handles the focus-device (gateway) menu actions of the discovery overview form: select,
 * unassign, swap and delete. Each action works on the sensor slot picked by m_ndxSelectedLane,
 * m_ndxSelectedModule and m_ndxSelectedSensor inside DiscoveryConfiguration, then re-registers the
 * help text and refreshes the overview. Swap only records the source slot and raises a pending
 * flag; it moves nothing itself. The file also defines the tree node type used by treeViewSystem,
 * a factory that tracks created nodes through weak references, and the node-type enum. Helpers ask
 * the user for a lane, module or sensor index, select a tree node by those indices, and count
 * sensors.
 */
using System;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using Misc.ErrorReporting;
using Misc.Exceptions;
using Misc.Text;
using Selmerix.Localization;
using PopupDialogLib;
using OverviewControlsLib;
using System.Collections.Generic;
using GUIElementsLib;
using Environment;

namespace DiscoveryLib {
    public partial class FormDiscoveryOverview : Form, PopupDialogLib.IBackground {

        /// <summary>
        /// The dialog is seeded with the current lane, module and sensor. Only an OK result changes
        /// anything, and the overview is then refreshed with Update followed by Rebuild.
        /// </summary>
        private void Event_toolStripMenuItemSelectGateway_Click(Object sender, EventArgs e) {
            try {
                using (var formSelectGateway = new FormSelectGateway(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor)) {
                    if (formSelectGateway.ShowDialog(this) == DialogResult.OK) {
                        ReRegisterControl("@Focus device assignment changed.", hlpContext);
                        UpdateOverview(RebuildType.Update);
                        UpdateOverview(RebuildType.Rebuild);
                    }
                }
            } catch (Exception exc) {
                // When Handle returns true the exception is rethrown; otherwise the user gets the
                // generic internal-error message and the form stays open.
                if (DefaultExceptionHandler.Handle(exc)) throw;
                CommonErrorReports.showInternalErrorMessage();
            }
        }

        private void Event_toolStripMenuItemUnselectGateway_Click(Object sender, EventArgs e) {
            try {
                // The address is handed to the unassigned list first, while it still holds its
                // value. The next line then clears the sensor's own address, so the device stays
                // known but is no longer tied to this sensor.
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Gateway_MACAddress);
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Gateway_MACAddress.Clear();
                ReRegisterControl("@Focus device is now unassigned.", hlpContext);
                UpdateOverview(RebuildType.Update);
                UpdateOverview(RebuildType.Rebuild);
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) throw;
                CommonErrorReports.showInternalErrorMessage();
            }
        }

        private void Event_toolStripMenuItemSwapGateway_Click(Object sender, EventArgs e) {
            // Stores the source slot of the swap. Unlike the other actions this handler has no
            // try/catch and changes no configuration.
            m_SwapLane = m_ndxSelectedLane;
            m_SwapModule = m_ndxSelectedModule;
            m_SwapSensor = m_ndxSelectedSensor;
            m_SwapType = NodeType.GatewayNode;
            // m_SwapType records that the source is a gateway node, and m_SwapPending marks the
            // swap as started.
            m_SwapPending = true;

            ReRegisterControl("@Click on the other focus device to complete the swap.", hlpContext);
        }

        private void Event_toolStripMenuItemDeleteGateway_Click(Object sender, EventArgs e) {
            try {
                // The confirmation names the sensor, the inspection module and the lane of the
                // current selection, filled in that order into the R0, R1 and R2 slots of the
                // message.
                DialogResult dr = PMessageBox.Show(
                    Msg.S(Str.Are_you_sure_you_want_to_delete_the_focus_device_from_the_camera_R0_inspection_module_R1_lane_R2_.Dflt, (Name)DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Name, (Name)DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].Name, (Name)DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Name),
                    Msg.F(Str.Confirm_Delete.Dflt),
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question);

                // Both Yes and OK count as confirmation, so the check holds whatever buttons the
                // box shows. Cancel or closing the box returns with the configuration untouched.
                if ((dr != System.Windows.Forms.DialogResult.Yes) && (dr != System.Windows.Forms.DialogResult.OK)) return;

                // Unlike unassign, the address is not added to the unassigned list, and UseGateway
                // is switched off. Only a Rebuild follows, not an Update.
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Gateway_MACAddress.Clear();
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].UseGateway = false;
                ReRegisterControl("@Focus device deleted.", hlpContext);
                UpdateOverview(RebuildType.Rebuild);
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) throw;
                CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Returns 0 without showing a dialog when there are at most one lane, the chosen index on
        /// OK, and -1 on cancel. Callers must check for -1 before using the result as an index.
        /// </summary>
        private int GetLaneIndex() {
            int LaneNumber = 0;

            if (DiscoveryConfiguration.NumberOfLanes > 1) {
                using (FormWhichLane dlgLane = new FormWhichLane()) {
                    if (dlgLane.ShowDialog(this) == DialogResult.OK)
                        LaneNumber = dlgLane.LaneIndex;
                    else
                        LaneNumber = -1;
                }
            }
            return LaneNumber;
        }

        /// <summary>
        /// Same pattern one level down. LaneNumber indexes LaneConfiguration before any dialog
        /// opens, so it must already be a valid lane and not the -1 cancel value.
        /// </summary>
        private int GetInspectIndex(int LaneNumber) {
            int ModuleNumber = 0;

            if (DiscoveryConfiguration.LaneConfiguration[LaneNumber].NumberOfInspectionModules > 1) {
                using (FormWhichInspectionModule dlgModule = new FormWhichInspectionModule(LaneNumber, GetText("@Which Inspection Module?"))) {
                    if (dlgModule.ShowDialog(this) == DialogResult.OK)
                        ModuleNumber = dlgModule.InspectIndex;
                    else
                        ModuleNumber = -1;
                }
            }
            return ModuleNumber;
        }

        /// <summary>
        /// Example: a module with 3 sensors opens FormWhichSensor and returns the picked index, or
        /// -1 on cancel, while a module with 1 sensor returns 0 straight away. Both indices must be
        /// valid on entry.
        /// </summary>
        private int GetSensorIndex(int LaneNumber, int InspectNumber) {
            int SensorNumber = 0;

            if (DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[InspectNumber].NumberOfSensors > 1) {
                using (FormWhichSensor dlgSensor = new FormWhichSensor(LaneNumber, InspectNumber)) {
                    if (dlgSensor.ShowDialog(this) == DialogResult.OK)
                        SensorNumber = dlgSensor.SensorIndex;
                    else
                        SensorNumber = -1;
                }
            }
            return SensorNumber;
        }

        /// <summary>
        /// Tree node that carries its node type and its lane, module and device indices. Its Text
        /// is derived either from a localized name, or from a message plus an optional MAC address.
        /// </summary>
        private class DiscoveryTreeNode : LidorSystems.IntegralUI.Lists.TreeNode {
            private NodeType m_NodeType;
            private int m_LaneIndex;
            private int m_moduleIndex;
            private int m_DeviceIndex;
            private Msg m_msgDisplayText;
            private MACAddress m_macAddress;
            private Selmerix.Localization.Name m_displayName;

            public NodeType Type { get { return m_NodeType; } set { m_NodeType = value; } }
            public int LaneIndex { get { return m_LaneIndex; } set { m_LaneIndex = value; } }
            public int ModuleIndex { get { return m_moduleIndex; } set { m_moduleIndex = value; } }
            public int DeviceIndex { get { return m_DeviceIndex; } set { m_DeviceIndex = value; } }
            /// <summary>
            /// The setter recomputes Text, so the label follows a changed address right away.
            /// </summary>
            public MACAddress _MACAddress {
                get { return m_macAddress; }
                set {
                    m_macAddress = value;

                    UpdateDisplayText();
                }
            }
            /// <summary>
            /// The name and the message are mutually exclusive. Setting the name drops the message,
            /// and SetDisplayText below does the reverse.
            /// </summary>
            public void SetDisplayName(Selmerix.Localization.Name name) {
                m_displayName = name;
                m_msgDisplayText = null;
                UpdateDisplayText();
            }

            public void SetDisplayText(Msg msg) {
                m_displayName = null;
                m_msgDisplayText = msg;
                UpdateDisplayText();
            }

            /// <summary>
            /// A display name takes precedence and is shown alone. Otherwise the message text is
            /// used and the address may be appended, for example a message "Gateway" with an
            /// address set becomes "Gateway - " followed by MACToString().
            /// </summary>
            public void UpdateDisplayText() {
                if (m_displayName != null) {
                    Text = m_displayName;
                    return;
                }

                // With neither a name nor a message set, the label falls back to the literal
                // "(null)".
                var text = m_msgDisplayText != null ? m_msgDisplayText.ToTranslatedString() : "(null)";

                // Sensor types listed in IsTallelixNodeType never show their address; every other
                // type appends it when one is set.
                if (!IsTallelixNodeType(Type)) {
                    /* Null 'm_macAddress' is a valid possibility. It is
                     * used for SectionsHeadings so that they are SystemNode 
                     * but look different like:  ------XRay-----                     */
                    if (m_macAddress != null) {
                        text += " - " + m_macAddress.MACToString();
                    }
                }

                Text = text;
            }

            /// <summary>
            /// True for seven sensor types, DSC through CockedCrown. NSI_Laser, NSI_Contrast and
            /// the later sensor entries are not included, so they do show an address.
            /// </summary>
            private bool IsTallelixNodeType(NodeType nodeType) {
                return nodeType == NodeType.DSC
                    || nodeType == NodeType.Force
                    || nodeType == NodeType.XRay
                    || nodeType == NodeType.HighFrequency
                    || nodeType == NodeType.Proximity
                    || nodeType == NodeType.Accoustic
                    || nodeType == NodeType.CockedCrown;
            }

            /// <summary>
            /// The constructors are private, so nodes are made only through the nested Factory,
            /// which records each one. Type starts as SystemNode and the indices start at 0 until
            /// the caller sets them.
            /// </summary>
            private DiscoveryTreeNode(Selmerix.Localization.Name displayName) {
                m_msgDisplayText = null;
                m_macAddress = null;
                m_displayName = displayName;
                m_NodeType = NodeType.SystemNode;
                m_LaneIndex = 0;
                m_moduleIndex = 0;
                m_DeviceIndex = 0;
                UpdateDisplayText();
            }

            /// <summary>
            /// The address may be null. In that case UpdateDisplayText shows only the message.
            /// </summary>
            private DiscoveryTreeNode(Msg msgDisplayText, MACAddress macAddress) {
                m_msgDisplayText = msgDisplayText;
                m_macAddress = macAddress;
                m_NodeType = NodeType.SystemNode;
                m_LaneIndex = 0;
                m_moduleIndex = 0;
                m_DeviceIndex = 0;
                UpdateDisplayText();
            }

            #region Factory

            /// <summary>
            /// This Factory keeps a weak collection of nodes that it makes. 
            /// Call Compact() to remove nodes that are no longer alive.
            /// </summary>
            public class Factory {
                /// <summary>
                /// Weak references let nodes that leave the tree be collected; the list alone does
                /// not keep them alive.
                /// </summary>
                private readonly List<WeakReference> m_createdTreeNodes = new List<WeakReference>();

                public DiscoveryTreeNode Create(Selmerix.Localization.Name displayName) {
                    var node = new DiscoveryTreeNode(displayName);
                    m_createdTreeNodes.Add(new WeakReference(node));
                    return node;
                }
                public DiscoveryTreeNode Create(Msg msgDisplayText, MACAddress macAddress) {
                    var node = new DiscoveryTreeNode(msgDisplayText, macAddress);
                    m_createdTreeNodes.Add(new WeakReference(node));
                    return node;
                }
                /// <returns>List of live nodes that this factory has produced since last Compact() call.</returns>
                public List<DiscoveryTreeNode> GetAllNodes() {
                    // The capacity is sized to the tracked count. An entry is skipped when it is
                    // no longer alive or when reading its Target throws InvalidOperationException.
                    var nodesWhereAlive = new List<DiscoveryTreeNode>(m_createdTreeNodes.Count);
                    foreach (var weakNodeRef in m_createdTreeNodes) {
                        if (weakNodeRef.IsAlive) {
                            try {
                                nodesWhereAlive.Add((DiscoveryTreeNode)weakNodeRef.Target);
                            } catch (InvalidOperationException) { }
                        }
                    }
                    return nodesWhereAlive;
                }
                /// <summary>
                /// Rebuilds the list keeping only the entries that were alive when checked. The
                /// nodes themselves are left unchanged, and GetAllNodes afterwards scans fewer
                /// entries.
                /// </summary>
                public void Compact() {
                    var alive = new List<WeakReference>();
                    foreach (var weakNodeRef in m_createdTreeNodes) {
                        if (weakNodeRef.IsAlive) {
                            alive.Add(weakNodeRef);
                        }
                    }
                    m_createdTreeNodes.Clear();
                    m_createdTreeNodes.AddRange(alive);
                }
            }
        }
        #endregion

        /// <summary>
        /// Kinds of nodes in the system tree. The entries after the "Types of sensors" marker are
        /// sensors, and DSC through CockedCrown are the ones whose labels hide the address.
        /// </summary>
        private enum NodeType {
            SystemNode,
            LaneNode,
            PartTrackerNode,
            InspectionModuleNode,
            CameraNode,
            LightingControllerBoardNode,
            GatewayNode,
            BrinoRelControllerNode,
            T4kInterfaceNode,
            RabbitIONode,
            //    Types of sensors:
            DSC,
            Force,
            XRay,
            HighFrequency,
            Proximity,
            Accoustic,
            CockedCrown,
            NSI_Laser,
            NSI_Contrast,
            CameraMuxNodeCam2,
            SIM,
            DTLC,
            GateLeakDetector,

            UnassignedFolder
        }

        private enum RebuildType {
            Rebuild,
            Update
        }

        /// <summary>
        /// Linear scan over FlatNodes, and the first match wins. Lane nodes compare only the lane,
        /// inspection-module nodes compare lane and module, and all other types compare all three
        /// indices. With no match the selection stays as it was. The cast assumes every flat node
        /// is a DiscoveryTreeNode.
        /// </summary>
        private void SelectNode(NodeType Type, int LaneNumber, int InspectNumber, int DeviceNumber) {
            for (int i = 0; i < treeViewSystem.FlatNodes.Count; ++i) {
                DiscoveryTreeNode node = (DiscoveryTreeNode)treeViewSystem.FlatNodes[i];
                if (node.Type == Type) {
                    if (node.Type == NodeType.LaneNode) {
                        if (LaneNumber == node.LaneIndex) {
                            treeViewSystem.SelectedNode = node;
                            break;
                        }
                    }
                    else if (node.Type == NodeType.InspectionModuleNode) {
                        if (LaneNumber == node.LaneIndex && InspectNumber == node.ModuleIndex) {
                            treeViewSystem.SelectedNode = node;
                            break;
                        }
                    }
                    else {
                        if (LaneNumber == node.LaneIndex &&
                            InspectNumber == node.ModuleIndex &&
                            DeviceNumber == node.DeviceIndex) {
                            treeViewSystem.SelectedNode = node;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same refresh order as the menu actions: Update first, then Rebuild.
        /// </summary>
        private void Event_form_UpdateTree(object sender, EventArgs e) {
            UpdateOverview(RebuildType.Update);
            UpdateOverview(RebuildType.Rebuild);
        }

        private void Event_timerUpdate_Tick(object sender, EventArgs e) {
            // Rewrites the clock label on each timer tick using the current local time.
            lblDateTime.Text = TimeAndDate.Format(DateTime.Now);
        }

        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e) {
            try {
                // Close is handled as OK. Any other value throws IllegalDefaultCase, which lands
                // in the catch below. Unlike the menu handlers, no internal-error message is shown
                // there.
                switch (e.ButtonClicked) {
                    case ControlButton.Cancel: OnCancel(); break;
                    case ControlButton.OK: OnOK(); break;
                    // The window's one button below ("When you are done click on the OK button below").
                    case ControlButton.Close: OnOK(); break;
                    default: throw new IllegalDefaultCase(e.ButtonClicked);
                }
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        #region Device Options Menu
        /// <summary>
        /// Makes all six camera and add-gateway menu entries visible and enabled, giving them a
        /// known state before any later narrowing.
        /// </summary>
        private void ResetCameraOptions() {
            // Populate camera options
            m_toolStripMenuItemEditCamera.Visible = true;
            m_toolStripMenuItemEditCamera.Enabled = true;

            m_toolStripMenuItemSelectCamera.Visible = true;
            m_toolStripMenuItemSelectCamera.Enabled = true;

            m_toolStripMenuItemUnselectCamera.Visible = true;
            m_toolStripMenuItemUnselectCamera.Enabled = true;

            m_toolStripMenuItemEditCameraName.Visible = true;
            m_toolStripMenuItemEditCameraName.Enabled = true;

            m_toolStripMenuItemSwapCamera.Visible = true;
            m_toolStripMenuItemSwapCamera.Enabled = true;

            m_toolStripMenuItemAddGateway.Visible = true;
            m_toolStripMenuItemAddGateway.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Sums the sensors over every module of the lane. For example, modules with 3 and 1
        /// sensors give 4, and a lane without modules gives 0. Lane must be a valid index.
        /// </summary>
        private int NumberOfSensorsInLane(int Lane)
        {
            int sensors = 0;
            for (int module = 0; module < DiscoveryConfiguration.LaneConfiguration[Lane].NumberOfInspectionModules; module++)
            {
                sensors += DiscoveryConfiguration.LaneConfiguration[Lane].InspectionModuleConfiguration[module].NumberOfSensors;
            }
            return sensors;
        }

        private bool IsLastSensorInModule(int sensor)
        {
            // True when sensor is the highest index in the selected module. For example, with 3
            // sensors only sensor 2 qualifies. A module with 0 sensors compares against -1.
            return (sensor == DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].NumberOfSensors - 1);
        }
    }
}
