/*
 * Drives the discovery tree view that lists the system, its lanes, the devices under each lane and
 * module, and an unassigned-hardware folder. A right click on a node copies its lane, module and
 * device indices into the m_ndxSelected fields and opens the popup menu for its node type. A
 * double click sets the same fields and calls the matching menu-item handler directly. Any other
 * click while m_SwapPending is set exchanges MAC addresses in DiscoveryConfiguration between the
 * device held in the m_Swap fields and the clicked device of the same type. UpdateTree refreshes
 * nodes level by level and rebuilds the unassigned folder, and the drag handlers record m_DragNode
 * and m_DropNode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selmerix.Localization;
using Misc;
using Misc.ErrorReporting;
using Misc.Exceptions;
using StringLib;
using ChromaPulse.Class;
using ChromaPulse.Enums;
using ChromaPulse.Interfaces;
using ChromaPulse.GUI;
using ImageLib;
using LaneConfiguration;
using System.Net.NetworkInformation;

using PopupDialogLib;
using GUIElementsLib;
using WelsaRia.Errors;
using WelsaRia.Events;
using Environment;
using WelsaRia.Exceptions;
using LidorSystems.IntegralUI.Lists;


namespace DiscoveryLib
{
    public partial class FormDiscoveryOverview : Form, IBackground
    {
        #region Control event handlers, background thread handlers, eventsubscription handlers
        /// <summary>
        /// Refreshes the tree in place by walking the system, lane, module and camera levels and
        /// calling UpdateNode on each node it reaches. It takes root node 0 as the system node, and
        /// expects that node's children to be lane nodes or the unassigned folder. Any other child
        /// type under the system node is skipped.
        /// </summary>
        private void UpdateTree()
        {
            // Every node is cast to DiscoveryTreeNode, so the tree must hold only that node type.
            // An empty tree would make Nodes[0] throw before anything is refreshed.
            DiscoveryTreeNode sysnode = (DiscoveryTreeNode)treeViewSystem.Nodes[0];

            // Indexing by count is used here and not foreach; the unassigned branch below clears
            // and refills a child collection while this loop is running.
            for (int lane = 0; lane < sysnode.Nodes.Count; lane++)
            {
                DiscoveryTreeNode lanenode = (DiscoveryTreeNode)sysnode.Nodes[lane];
                // Lane nodes are refreshed top-down, but only to the depths coded below. Nodes
                // deeper than a camera's first child are not visited.
                if (NodeType.LaneNode == lanenode.Type)
                {
                    UpdateNode(lanenode);
                    // Every child of a lane gets UpdateNode, whatever its type, such as a part
                    // tracker or an inspection module. Only inspection modules are descended into.
                    if (lanenode.Nodes.Count > 0)
                    {
                        for (int module = 0; module < lanenode.Nodes.Count; module++)
                        {
                            DiscoveryTreeNode modulenode = (DiscoveryTreeNode)lanenode.Nodes[module];
                            UpdateNode(modulenode);

                            // The type test keeps part trackers and other lane-level devices from
                            // being walked as if they held cameras.
                            if (NodeType.InspectionModuleNode == modulenode.Type && modulenode.Nodes.Count > 0)
                            {
                                // Every child of an inspection module is refreshed, cameras and
                                // other device nodes alike. Only camera children have their own
                                // child looked at.
                                for (int camera = 0; camera < modulenode.Nodes.Count; camera++)
                                {
                                    DiscoveryTreeNode cameranode = (DiscoveryTreeNode)modulenode.Nodes[camera];
                                    UpdateNode(cameranode);

                                    // Only the first child of a camera is refreshed. For example,
                                    // with two children under a camera, the second is left as it
                                    // was drawn before.
                                    if (NodeType.CameraNode == cameranode.Type && cameranode.Nodes.Count > 0)
                                    {
                                        UpdateNode((DiscoveryTreeNode)cameranode.Nodes[0]);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (NodeType.UnassignedFolder == lanenode.Type)
                {
                    // The unassigned folder is not updated in place. Its children are discarded
                    // and rebuilt by CreateUnassignedDeviceNodes on every call, so any state held
                    // on the removed child nodes is lost.
                    lanenode.Nodes.Clear();
                    CreateUnassignedDeviceNodes(lanenode);
                }
            }
        }
        /// <summary>
        /// Runs the real click handler inside a try block, so exceptions reach the WinForms message
        /// loop only when DefaultExceptionHandler decides they should.
        /// </summary>
        private void Event_treeViewSystem_MouseClick(object sender, MouseEventArgs e)
        {
            try { Event_treeViewSystem_MouseClick_(sender, e); }
            catch (Exception ex)
            {
                // When Handle returns true, the bare throw rethrows the exception with its
                // original stack. When it returns false, the user sees the generic internal-error
                // message and the event ends normally.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
                CommonErrorReports.showInternalErrorMessage();
            }
        }
        /// <summary>
        /// Handles a single click on the tree. A right click on an assigned node opens that node
        /// type's popup menu at the cursor. Any other button completes a pending hardware swap when
        /// one is armed.
        /// </summary>
        private void Event_treeViewSystem_MouseClick_(object sender, MouseEventArgs e)
        {
            DiscoveryTreeNode MyDeviceNode = null;

            // The hit test uses the client coordinates from MouseEventArgs. A click where no node
            // is found leaves MyDeviceNode null, and the whole handler does nothing.
            if (null != treeViewSystem.GetNodeAt(e.X, e.Y))
                MyDeviceNode = (DiscoveryTreeNode)treeViewSystem.GetNodeAt(e.X, e.Y);

            if (null != MyDeviceNode)
            {
                // The right-button branch only opens menus and never touches the swap state. Every
                // other button, including the middle button, goes to the swap branch.
                if (e.Button == MouseButtons.Right)
                {
                    // Nodes with LaneIndex -1 get no popup at all, and this check applies to the
                    // system node as well. Unassigned hardware therefore has no right-click menu
                    // here.
                    if (-1 != MyDeviceNode.LaneIndex)
                    {
                        // Each case stores only the indices its menu needs before showing the
                        // menu. A lane menu, for example, leaves m_ndxSelectedModule holding
                        // whatever an earlier click put there. Node types with no case here, such
                        // as the unassigned folder, open nothing.
                        switch (MyDeviceNode.Type)
                        {
                            case NodeType.SystemNode:
                                // The system menu is shown without touching any selection index.
                                m_pPopupMenuSystem.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;

                            case NodeType.LaneNode:
                                m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                                m_pPopupMenuLane.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;

                            case NodeType.PartTrackerNode:
                                m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                                m_pPopupMenuPartTracker.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;

                            // Module menus need both the lane and the module index, because
                            // modules are addressed inside their lane.
                            case NodeType.InspectionModuleNode:
                                m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                                m_ndxSelectedModule = MyDeviceNode.ModuleIndex;
                                m_pPopupMenuInspectionModule.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;

                            // A camera's position within its module is kept in
                            // m_ndxSelectedSensor.
                            case NodeType.CameraNode:
                                m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                                m_ndxSelectedModule = MyDeviceNode.ModuleIndex;
                                m_ndxSelectedSensor = MyDeviceNode.DeviceIndex;
                                m_pPopupMenuCamera.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;

                            // A lighting controller board's DeviceIndex goes to m_ndxSelectedLCB
                            // and not to m_ndxSelectedSensor. The camera, gateway and BrinoRel
                            // controller cases use m_ndxSelectedSensor instead.
                            case NodeType.LightingControllerBoardNode:
                                m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                                m_ndxSelectedModule = MyDeviceNode.ModuleIndex;
                                m_ndxSelectedLCB = MyDeviceNode.DeviceIndex;
                                m_pPopupMenuLightingControllerBoard.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;

                            // A gateway is addressed like a camera, through m_ndxSelectedSensor.
                            // The gateway swap below uses the same DeviceIndex to find its
                            // SensorConfiguration entry.
                            case NodeType.GatewayNode:
                                m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                                m_ndxSelectedModule = MyDeviceNode.ModuleIndex;
                                m_ndxSelectedSensor = MyDeviceNode.DeviceIndex;
                                m_pPopupMenuGateway.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;

                            case NodeType.BrinoRelControllerNode:
                                m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                                m_ndxSelectedModule = MyDeviceNode.ModuleIndex;
                                m_ndxSelectedSensor = MyDeviceNode.DeviceIndex;
                                m_pPopupMenuBrinoRelController.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;
                        }
                    }
                }
                else
                {
                    // Non-right clicks only act while a swap is armed through m_SwapPending. The
                    // first device comes from m_SwapType, m_SwapLane, m_SwapModule, m_SwapSensor
                    // and m_SwapLCB, and the clicked node is the second device.
                    if (m_SwapPending == true)
                    {
                        // Unassigned hardware has LaneIndex -1 and no LaneConfiguration slot to
                        // exchange with. The user is warned and the early return leaves
                        // m_SwapPending set, so another node can still be clicked.
                        if (MyDeviceNode.LaneIndex == -1)
                        {
                            PMessageBox.Show(Msg.S(Str.Swap_only_works_on_assigned_hardware_Just_use_R0_to_change_with_unassigned_hardware_.Dflt,
                                Msg.F(Str.Assign.HardwareCommand)),
                            Msg.F(Str.Can_t_Swap_Unassigned_Hardware.Dflt), MessageBoxIcon.Warning);
                            return;
                        }
                        // The case is picked by the first device's type. If the clicked node's
                        // type differs, a warning is shown and the swap stays pending. If
                        // m_SwapType has no case here, the click does nothing and the swap also
                        // stays pending.
                        switch (m_SwapType)
                        {
                            case NodeType.PartTrackerNode:
                                // Part trackers are stored once per lane, so only the lane indices
                                // of the two nodes matter here.
                                if (MyDeviceNode.Type == m_SwapType)
                                {
                                    // The exchange takes three copies through a temporary
                                    // MACAddress: save the first lane's tracker address, overwrite
                                    // it with the clicked lane's, then write the saved value into
                                    // the clicked lane. For example, if lane 0 holds A and lane 2
                                    // holds B, lane 0 ends with B and lane 2 with A. Without the
                                    // temporary, both lanes would end up holding B.
                                    MACAddress SwapMAC = new MACAddress();

                                    // Swap the two nodes
                                    SwapMAC.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].PartTracker_MACAddress);
                                    // Copy writes into the existing MACAddress objects in the
                                    // configuration, so the entries keep their identity and only
                                    // their contents change.
                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].PartTracker_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].PartTracker_MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].PartTracker_MACAddress.Copy(SwapMAC);

                                    // The flag is cleared only after a type match, so one armed
                                    // swap completes at most once. Clicking the source node itself
                                    // also lands here and leaves its address unchanged, since it
                                    // is copied onto itself.
                                    m_SwapPending = false;

                                    ReRegisterControl("@Swap completed.", (System.Windows.Forms.Control)hlpContext);
                                    // UpdateOverview runs after the configuration has been
                                    // rewritten, so what it rebuilds reads the exchanged
                                    // addresses.
                                    UpdateOverview(false);
                                }
                                else
                                    PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt),
                                        Msg.F(Str.Not_a_Part_Tracker.Dflt),
                                        MessageBoxIcon.Warning);
                                break;

                            case NodeType.CameraNode:
                                if (MyDeviceNode.Type == m_SwapType)
                                {
                                    // A camera swap exchanges the MACAddress of two
                                    // SensorConfiguration entries, each addressed by lane, module
                                    // and DeviceIndex. Cameras in different modules or lanes can
                                    // therefore trade places, using the same three-copy pattern as
                                    // the part tracker.
                                    MACAddress SwapMAC = new MACAddress();

                                    // Swap the two nodes
                                    SwapMAC.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].MACAddress);
                                    // The source is addressed by m_SwapSensor, and the target by
                                    // the clicked node's DeviceIndex, which is its camera position
                                    // within the module.
                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].SensorConfiguration[MyDeviceNode.DeviceIndex].MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].SensorConfiguration[MyDeviceNode.DeviceIndex].MACAddress.Copy(SwapMAC);

                                    m_SwapPending = false;

                                    ReRegisterControl("@Swap completed.", (System.Windows.Forms.Control)hlpContext);

                                    UpdateOverview(false);
                                }
                                else
                                    PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt),
                                        Msg.F(Str.Not_a_Camera.Dflt),
                                        MessageBoxIcon.Warning);
                                break;

                            // Lighting controller boards are kept as four separate fields,
                            // LCB1_MACAddress to LCB4_MACAddress, and not as an array. The source
                            // slot (m_SwapLCB) and the target slot (the clicked DeviceIndex) each
                            // choose a field through a switch, which gives sixteen written-out
                            // combinations.
                            case NodeType.LightingControllerBoardNode:
                                if (MyDeviceNode.Type == m_SwapType)
                                {
                                    // Only values 0 to 3 are handled for m_SwapLCB and for the
                                    // clicked node's DeviceIndex. Each maps to LCB1 to LCB4 in
                                    // order.
                                    MACAddress SwapMAC = new MACAddress();

                                    // Swap the two nodes
                                    switch (m_SwapLCB)
                                    {
                                        // m_SwapLCB 0 saves the source module's LCB1, and the
                                        // inner switch picks the clicked board's field. For
                                        // example, m_SwapLCB 0 with DeviceIndex 2 exchanges source
                                        // LCB1 with target LCB3.
                                        case 0:
                                            SwapMAC.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB1_MACAddress);
                                            // The inner switch picks the target field by the
                                            // clicked board's position. The source field written
                                            // on each branch is always the one saved into SwapMAC
                                            // just above.
                                            switch (MyDeviceNode.DeviceIndex)
                                            {
                                                case 0:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB1_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB1_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB1_MACAddress.Copy(SwapMAC);
                                                    break;
                                                case 1:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB1_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB2_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB2_MACAddress.Copy(SwapMAC);
                                                    break;
                                                case 2:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB1_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB3_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB3_MACAddress.Copy(SwapMAC);
                                                    break;
                                                case 3:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB1_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB4_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB4_MACAddress.Copy(SwapMAC);
                                                    break;
                                            }
                                            break;

                                        // The source is LCB2. For example, DeviceIndex 0 exchanges
                                        // it with the clicked module's LCB1.
                                        case 1:
                                            SwapMAC.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB2_MACAddress);
                                            switch (MyDeviceNode.DeviceIndex)
                                            {
                                                case 0:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB2_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB1_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB1_MACAddress.Copy(SwapMAC);
                                                    break;
                                                case 1:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB2_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB2_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB2_MACAddress.Copy(SwapMAC);
                                                    break;
                                                case 2:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB2_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB3_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB3_MACAddress.Copy(SwapMAC);
                                                    break;
                                                case 3:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB2_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB4_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB4_MACAddress.Copy(SwapMAC);
                                                    break;
                                            }
                                            break;

                                        // The source is LCB3. Clicking the same module's third
                                        // board (DeviceIndex 2) copies the field onto itself and
                                        // leaves it unchanged.
                                        case 2:
                                            SwapMAC.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB3_MACAddress);
                                            switch (MyDeviceNode.DeviceIndex)
                                            {
                                                case 0:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB3_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB1_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB1_MACAddress.Copy(SwapMAC);
                                                    break;
                                                case 1:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB3_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB2_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB2_MACAddress.Copy(SwapMAC);
                                                    break;
                                                case 2:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB3_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB3_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB3_MACAddress.Copy(SwapMAC);
                                                    break;
                                                case 3:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB3_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB4_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB4_MACAddress.Copy(SwapMAC);
                                                    break;
                                            }
                                            break;

                                        // The source is LCB4. For example, DeviceIndex 1 exchanges
                                        // it with the clicked module's LCB2.
                                        case 3:
                                            SwapMAC.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB4_MACAddress);
                                            switch (MyDeviceNode.DeviceIndex)
                                            {
                                                case 0:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB4_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB1_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB1_MACAddress.Copy(SwapMAC);
                                                    break;
                                                case 1:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB4_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB2_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB2_MACAddress.Copy(SwapMAC);
                                                    break;
                                                case 2:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB4_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB3_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB3_MACAddress.Copy(SwapMAC);
                                                    break;
                                                case 3:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB4_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB4_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].LCB4_MACAddress.Copy(SwapMAC);
                                                    break;
                                            }
                                            break;
                                    }

                                    // As in the other device cases, the armed swap ends here only
                                    // because the node types matched.
                                    m_SwapPending = false;

                                    ReRegisterControl("@Swap completed.", (System.Windows.Forms.Control)hlpContext);

                                    UpdateOverview(false);
                                }
                                else
                                    PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt),
                                        Msg.F(Str.Not_a_Lighting_Controller.Dflt),
                                        MessageBoxIcon.Warning);
                                break;

                            // A gateway swap exchanges Gateway_MACAddress on the
                            // SensorConfiguration entry found by lane, module and DeviceIndex.
                            // This is the same index path the camera case uses, but the entry's
                            // own MACAddress is not touched.
                            case NodeType.GatewayNode:
                                if (MyDeviceNode.Type == m_SwapType)
                                {
                                    MACAddress SwapMAC = new MACAddress();

                                    // Swap the two nodes
                                    SwapMAC.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].Gateway_MACAddress);
                                    // The source entry is addressed by m_SwapSensor, the same
                                    // field the right-click and double-click paths fill for
                                    // gateways.
                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].Gateway_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].SensorConfiguration[MyDeviceNode.DeviceIndex].Gateway_MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].SensorConfiguration[MyDeviceNode.DeviceIndex].Gateway_MACAddress.Copy(SwapMAC);

                                    m_SwapPending = false;

                                    ReRegisterControl("@Swap completed.", (System.Windows.Forms.Control)hlpContext);

                                    UpdateOverview(false);
                                }
                                else
                                    PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt),
                                        Msg.F(Str.Not_a_Focus_Device.Dflt),
                                        MessageBoxIcon.Warning);
                                break;

                            // A BrinoRel controller swap exchanges
                            // SensorConfiguration[...].MACAddress, the same field the camera case
                            // uses. It differs only in the node type it requires and the warning
                            // text.
                            case NodeType.BrinoRelControllerNode:
                                if (MyDeviceNode.Type == m_SwapType)
                                {
                                    MACAddress SwapMAC = new MACAddress();

                                    // Swap the two nodes
                                    SwapMAC.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].SensorConfiguration[MyDeviceNode.DeviceIndex].MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[MyDeviceNode.LaneIndex].InspectionModuleConfiguration[MyDeviceNode.ModuleIndex].SensorConfiguration[MyDeviceNode.DeviceIndex].MACAddress.Copy(SwapMAC);

                                    m_SwapPending = false;

                                    ReRegisterControl("@Swap completed.", (System.Windows.Forms.Control)hlpContext);

                                    UpdateOverview(false);
                                }
                                else
                                    PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt),
                                        Msg.F(Str.Not_a_Mass_Sensor.Dflt),
                                        MessageBoxIcon.Warning);
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs the double-click handler under the same exception policy as the click wrapper.
        /// </summary>
        private void Event_treeViewSystem_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try { Event_treeViewSystem_MouseDoubleClick_(sender, e); }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
                CommonErrorReports.showInternalErrorMessage();
            }
        }
        /// <summary>
        /// Expands the selected node's whole subtree, then opens the editor for the clicked node.
        /// It sets the selection indices and calls the same handler that node's popup menu item
        /// uses. There is no LaneIndex check here, unlike the right-click path, and the system node
        /// and unassigned folder have no case.
        /// </summary>
        private void Event_treeViewSystem_MouseDoubleClick_(object sender, MouseEventArgs e)
        {
            DiscoveryTreeNode MyDeviceNode = null;

            if (null != treeViewSystem.GetNodeAt(e.X, e.Y))
                MyDeviceNode = (DiscoveryTreeNode)treeViewSystem.GetNodeAt(e.X, e.Y);

            if (null != MyDeviceNode)
            {
                // ExpandAll acts on treeViewSystem.SelectedNode and not on MyDeviceNode. The
                // explicit Refresh repaints the expanded tree before the handler call below runs.
                treeViewSystem.SelectedNode.ExpandAll();
                ((Control)treeViewSystem).Refresh();

                // The index fields are set before each call because the called handlers get no
                // node. They receive only this as sender and a new, empty EventArgs.
                switch (MyDeviceNode.Type)
                {
                    case NodeType.LaneNode:
                        m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                        Event_toolStripMenuItemEditLane_Click(this, new EventArgs());
                        break;

                    case NodeType.PartTrackerNode:
                        m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                        Event_toolStripMenuItemSelectPartTracker_Click(this, new EventArgs());
                        break;

                    case NodeType.InspectionModuleNode:
                        m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                        m_ndxSelectedModule = MyDeviceNode.ModuleIndex;
                        Event_toolStripMenuItemEditInspectionModule_Click(this, new EventArgs());
                        break;

                    // Camera editing reads lane, module and camera position, so all three fields
                    // are set here.
                    case NodeType.CameraNode:
                        m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                        m_ndxSelectedModule = MyDeviceNode.ModuleIndex;
                        m_ndxSelectedSensor = MyDeviceNode.DeviceIndex;
                        Event_toolStripMenuItemEditCamera_Click(this, new EventArgs());
                        break;

                    // The board's position goes to m_ndxSelectedLCB, matching the right-click path
                    // for lighting controller boards.
                    case NodeType.LightingControllerBoardNode:
                        m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                        m_ndxSelectedModule = MyDeviceNode.ModuleIndex;
                        m_ndxSelectedLCB = MyDeviceNode.DeviceIndex;
                        Event_toolStripMenuItemSelectLCB_Click(this, new EventArgs());
                        break;

                    // A gateway's DeviceIndex goes to m_ndxSelectedSensor, as on right-click.
                    case NodeType.GatewayNode:
                        m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                        m_ndxSelectedModule = MyDeviceNode.ModuleIndex;
                        m_ndxSelectedSensor = MyDeviceNode.DeviceIndex;
                        Event_toolStripMenuItemSelectGateway_Click(this, new EventArgs());
                        break;

                    case NodeType.BrinoRelControllerNode:
                        m_ndxSelectedLane = MyDeviceNode.LaneIndex;
                        m_ndxSelectedModule = MyDeviceNode.ModuleIndex;
                        m_ndxSelectedSensor = MyDeviceNode.DeviceIndex;
                        Event_toolStripMenuItemEditBrinoRelController_Click(this, new EventArgs());
                        break;
                }
            }
        }
        /// <summary>
        /// Puts the arrow cursor back when a drag leaves the tree, so a cursor changed during the
        /// drag does not stay after it.
        /// </summary>
        private void Event_treeViewSystem_DragLeave(object sender, EventArgs e)
        {
            this.treeViewSystem.Cursor = Cursors.Arrow;
        }
        private void Event_treeViewSystem_DragDrop(object sender, DragEventArgs e)
        {
            // Runs the drop handler under the same exception policy as the other wrappers.
            try { Event_treeViewSystem_DragDrop_(sender, e); }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
                CommonErrorReports.showInternalErrorMessage();
            }
        }
        /// <summary>
        /// Stores the node under the drop point in m_DropNode when there is one and it is not the
        /// dragged node, then restores the cursor. A drop onto empty space or onto the dragged node
        /// leaves m_DropNode as it was.
        /// </summary>
        private void Event_treeViewSystem_DragDrop_(object sender, DragEventArgs e)
        {
            // DragEventArgs carries screen coordinates, so they are converted with PointToClient
            // before the hit test.
            LidorSystems.IntegralUI.Lists.TreeNode DropNode = treeViewSystem.GetNodeAt(treeViewSystem.PointToClient(new Point(e.X, e.Y)));

            // Comparing against m_DragNode, set when the drag began, keeps a node from being
            // recorded as its own drop target.
            if (null != DropNode && m_DragNode != DropNode)
            {
                Rectangle rect;
                // The cast expects the drop target to be a DiscoveryTreeNode, as everywhere else
                // in this tree.
                m_DropNode = (DiscoveryTreeNode)DropNode;

                rect = DropNode.Bounds;
                Point Loc;
                Loc = new Point(rect.Right, DropNode.Bounds.Bottom);
            }
            // The cursor is reset on every drop, whether or not a target was recorded.
            this.treeViewSystem.Cursor = Cursors.Arrow;
        }
        private void Event_treeViewSystem_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Runs the drag-start handler under the same exception policy as the other wrappers.
            try { Event_treeViewSystem_ItemDrag_(sender, e); }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
                CommonErrorReports.showInternalErrorMessage();
            }
        }
        /// <summary>
        /// Starts a move drag only for lane, part tracker, camera, lighting controller board,
        /// gateway and BrinoRel controller nodes. Other types, including the system node,
        /// inspection modules and the unassigned folder, start no drag.
        /// </summary>
        private void Event_treeViewSystem_ItemDrag_(object sender, ItemDragEventArgs e)
        {
            // e.Item is cast directly, so every item the tree raises ItemDrag for must be a
            // DiscoveryTreeNode.
            DiscoveryTreeNode node = (DiscoveryTreeNode)e.Item;
            // CanDrag stays false for any node type without a case in the switch below.
            bool CanDrag = false;

            switch (node.Type)
            {
                case NodeType.LaneNode:
                case NodeType.PartTrackerNode:
                case NodeType.CameraNode:
                case NodeType.LightingControllerBoardNode:
                case NodeType.GatewayNode:
                case NodeType.BrinoRelControllerNode:
                    CanDrag = true;
                    break;
            }
            if (CanDrag == true)
            {
                // Set the drag node and initiate the DragDrop.
                m_DragNode = (DiscoveryTreeNode)e.Item;
                // The dragged node is selected and stored before DoDragDrop, so the drop handler
                // can compare its target against m_DragNode.
                treeViewSystem.SelectedNode = m_DragNode;
                // The node itself is the drag data, and only the Move effect is offered.
                treeViewSystem.DoDragDrop(m_DragNode, DragDropEffects.Move);
            }
        }
        private void Event_treeViewSystem_DragOver(object sender, DragEventArgs e)
        {
            // Runs Event_treeViewSystem_DragOver_ under the same exception policy as the other
            // wrappers: rethrow when DefaultExceptionHandler.Handle returns true, otherwise show
            // the internal-error message.
            try { Event_treeViewSystem_DragOver_(sender, e); }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
                CommonErrorReports.showInternalErrorMessage();
            }
        }
        #endregion Control event handlers, background thread handlers, eventsubscription handlers
    }
}
