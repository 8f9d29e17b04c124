/*
 * Maps a click on the discovery system tree either to a context menu or to the second half of a
 * hardware swap. Both paths share state with the rest of the form. The m_ndxSelected fields tell
 * the menu handlers which lane, module, sensor or slot was clicked. The m_Swap fields must already
 * describe the first device, and m_SwapPending must be set, before a click can complete a swap. A
 * swap only exchanges address values held in DiscoveryConfiguration, then rebuilds the tree view
 * from that configuration.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using static LidorSystems.IntegralUI.Lists.TreeView;
using System.Windows.Forms.VisualStyles;

using Selmerix.Localization;

using ImageLib;
using GUIElementsLib;

using IntellispecResources;

namespace DiscoveryLib
{
    public partial class FormDiscoveryOverview
        : Form
        , PopupDialogLib.IBackground
    {
    #region Events (Tree)
        /// <summary>
        /// Handles clicks on the system tree. A right-click stores the clicked node's lane, module
        /// and device indices in the m_ndxSelected fields and opens the context menu for that node
        /// type. Any other button, while a swap is pending, exchanges addresses between the stored
        /// first device and the clicked one.
        /// </summary>
        void Event_treeViewSystem_MouseClick_(object sender, MouseEventArgs e)
        {
            DiscoveryTreeNode CurrentNode = null;
            // GetNodeAt returns null when the click lands on empty space, and then nothing
            // happens. The cast assumes every node in this tree is a DiscoveryTreeNode.
            if (treeViewSystem.GetNodeAt(e.X, e.Y) != null)
            {
                CurrentNode = (DiscoveryTreeNode)treeViewSystem.GetNodeAt(e.X, e.Y);
            }
            // Everything below runs only for a real node. A click on empty space leaves both the
            // selection and any pending swap unchanged.
            if (CurrentNode != null)
            {
                // NdxL, NdxM and NdxS only feed the sensor lookup below. The menu and swap code
                // reads CurrentNode's indices again, and these hold the same values.
                int NdxL, NdxM, NdxS;
                // bIsCamera starts false on every click and is set only by the sensor type test
                // below.
                bool bIsCamera = false;
                // An index of -1 means the node is not assigned at that level, for example
                // unassigned hardware or a lane-level node with no module.
                NdxL = CurrentNode.LaneIndex;
                NdxM = CurrentNode.ModuleIndex;
                NdxS = CurrentNode.DeviceIndex;
                // The sensor is looked up only when all three indices are set. Otherwise DT keeps
                // this default, which is not one of the muxed types, so bIsCamera stays false.
                DeviceTypes DT = DeviceTypes.MonochromeCamera;
                if ((NdxL != -1) && (NdxM != -1) && (NdxS != -1))
                {
                    // This lookup runs on every click whose three indices are set, whatever the
                    // button. Such a node's indices must therefore lie within the configuration's
                    // lane, module and sensor lists, even when the click opens nothing.
                    DT = DiscoveryConfiguration.LaneConfiguration[NdxL].InspectionModuleConfiguration[NdxM].SensorConfiguration[NdxS].SensorType;
                    // bIsCamera is true only for the four muxed camera sensor types.
                    if ((DT == DeviceTypes.MuxedColorCameras) ||
                        (DT == DeviceTypes.MuxedColorCamerasSBS) ||
                        (DT == DeviceTypes.MuxedMonoCamerasSBS) ||
                        (DT == DeviceTypes.MuxedMonoCameras)
                       )
                    {
                        // Example: a sensor of type MuxedMonoCamerasSBS sets bIsCamera, while
                        // MonochromeCamera, the default above, does not.
                        bIsCamera = true;
                    }
                }
                // Only the right button opens menus. Left, middle and other buttons go to the swap
                // branch, and they do nothing when no swap is pending.
                if (e.Button == MouseButtons.Right)
                {
                    // Unassigned hardware, with a lane index of -1, gets no context menu.
                    if (CurrentNode.LaneIndex != -1)
                    {
                        // The node type is traced as its integer value before the switch decides
                        // anything.
                        TraceLine("CurrentNode.Type = {0}", (int)CurrentNode.Type);
                        // Node types whose case only breaks open no menu on right-click.
                        switch (CurrentNode.Type)
                        {
                            // The break-only cases also leave the m_ndxSelected fields untouched,
                            // and so does any type without a case, since the switch has no
                            // default. A menu handler reached later therefore still sees the
                            // previous selection.
                            case NodeType.DSC:
                                break;
                            case NodeType.Force:
                                break;
                            case NodeType.XRay:
                                break;
                            case NodeType.HighFrequency:
                                break;
                            case NodeType.Proximity:
                                break;
                            case NodeType.Accoustic:
                                break;
                            case NodeType.CockedCrown:
                                break;
                            case NodeType.NSI_Laser:
                                break;
                            case NodeType.NSI_Contrast:
                                break;
                            case NodeType.CameraMuxNodeCam2:
                                break;
                            case NodeType.SystemNode:
                                // The system menu is not tied to any lane, so no selection index
                                // is stored.
                                m_pPopupMenuSystem.Show(treeViewSystem, new Point(e.X, e.Y));
                                // The click point is passed with treeViewSystem as the reference
                                // control, so the menu opens where the tree was clicked.
                                break;
                            case NodeType.LaneNode:
                                // Lane, part tracker and RabbitIO nodes store only the lane. The
                                // module, sensor and slot fields keep whatever an earlier click
                                // stored, so only the lane is current for these menus.
                                m_ndxSelectedLane = CurrentNode.LaneIndex;
                                m_pPopupMenuLane.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;
                            case NodeType.PartTrackerNode:
                                // Part tracker and RabbitIO nodes are per-lane devices. This
                                // matches the swap code below, where their addresses sit on the
                                // lane configuration rather than on a module.
                                m_ndxSelectedLane = CurrentNode.LaneIndex;
                                m_pPopupMenuPartTracker.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;
                            case NodeType.RabbitIONode:
                                m_ndxSelectedLane = CurrentNode.LaneIndex;
                                m_pPopupMenuPDNIO.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;
                            case NodeType.InspectionModuleNode:
                                m_ndxSelectedLane = CurrentNode.LaneIndex;
                                // An inspection module node adds its module index, while the
                                // sensor and slot fields still hold older values.
                                m_ndxSelectedModule = CurrentNode.ModuleIndex;
                                m_pPopupMenuInspectionModule.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;
                            // A camera's menu depends on the series version and on the camera's
                            // DualSnapType and DualSnapCapable. Both are read from the same sensor
                            // configuration as DT above.
                            case NodeType.CameraNode:
                                // Camera menu items start from the reset state with both snap
                                // items hidden. The version check below may show one of them or
                                // hide the swap and unselect items.
                                ResetCameraOptions();
                                m_toolStripMenuItemMakeDualSnapCamera.Visible = false;
                                m_toolStripMenuItemMakeSingleSnapCamera.Visible = false;

                                // Dual-snap options apply only from series version V5_7 on. Older
                                // series keep both snap items hidden.
                                if (Misc.Intellispec.SeriesVersion.Version >= Misc.Intellispec.SeriesVersion.V5_7)
                                {
                                    //show only if camera mux node and not dual trigger controller
                                    m_toolStripMenuItemMakeDualSnapCamera.Visible = false;
                                    m_toolStripMenuItemMakeSingleSnapCamera.Visible = false;
                                    // The sensor is indexed directly here, so a camera node must
                                    // carry valid lane, module and device indices. A camera that
                                    // is not yet dual-snap and reports DualSnapCapable is offered
                                    // conversion to dual snap.
                                    if ((DiscoveryConfiguration.LaneConfiguration[NdxL].InspectionModuleConfiguration[NdxM].SensorConfiguration[NdxS].DualSnapType == Misc.Intellispec.DualSnapTypes.None) && DiscoveryConfiguration.LaneConfiguration[NdxL].InspectionModuleConfiguration[NdxM].SensorConfiguration[NdxS].DualSnapCapable)
                                    {
                                        // Enabled is set together with Visible, so the item can be
                                        // used as soon as it shows. A None camera that is not
                                        // DualSnapCapable matches no branch here and keeps both
                                        // snap items hidden.
                                        m_toolStripMenuItemMakeDualSnapCamera.Enabled = true;
                                        m_toolStripMenuItemMakeDualSnapCamera.Visible = true;
                                        m_toolStripMenuItemMakeSingleSnapCamera.Visible = false;
                                    }
                                    else if (DiscoveryConfiguration.LaneConfiguration[NdxL].InspectionModuleConfiguration[NdxM].SensorConfiguration[NdxS].DualSnapType == Misc.Intellispec.DualSnapTypes.Pseudo)
                                    {
                                        // A Pseudo camera is offered the way back to single snap,
                                        // and its swap item is hidden.
                                        m_toolStripMenuItemMakeDualSnapCamera.Visible = false;
                                        m_toolStripMenuItemMakeSingleSnapCamera.Visible = true;
                                        m_toolStripMenuItemMakeSingleSnapCamera.Enabled = true;
                                        m_toolStripMenuItemSwapCamera.Visible = false; //this affects the individual cameras only.
                                    }
                                    else if (DiscoveryConfiguration.LaneConfiguration[NdxL].InspectionModuleConfiguration[NdxM].SensorConfiguration[NdxS].DualSnapType == Misc.Intellispec.DualSnapTypes.FrameGrabber)
                                    {
                                        // A FrameGrabber camera shows neither snap item and also
                                        // loses the unselect and swap items. Its other menu items
                                        // keep what ResetCameraOptions left.
                                        m_toolStripMenuItemUnselectCamera.Visible = false;
                                        m_toolStripMenuItemSwapCamera.Visible = false;
                                    }
                                }

                                if (bIsCamera)
                                {
                                    // The indices are stored before Show, so a handler run from
                                    // this menu reads this camera's lane, module and sensor.
                                    m_ndxSelectedLane = CurrentNode.LaneIndex;
                                    m_ndxSelectedModule = CurrentNode.ModuleIndex;
                                    m_ndxSelectedSensor = CurrentNode.DeviceIndex;
                                    m_pPopupMenuCamera.Show(treeViewSystem, new Point(e.X, e.Y));
                                }
                                else
                                {
                                    m_ndxSelectedLane = CurrentNode.LaneIndex;
                                    m_ndxSelectedModule = CurrentNode.ModuleIndex;
                                    m_ndxSelectedSensor = CurrentNode.DeviceIndex;
                                    m_pPopupMenuCamera.Show(treeViewSystem, new Point(e.X, e.Y));
                                }
                                break;
                            case NodeType.LightingControllerBoardNode:
                                // For a lighting controller board the device index is stored as
                                // the LCB slot, not as a sensor index.
                                m_ndxSelectedLane = CurrentNode.LaneIndex;
                                m_ndxSelectedModule = CurrentNode.ModuleIndex;
                                // Example: the board in slot LCB2 has DeviceIndex 1, so
                                // m_ndxSelectedLCB becomes 1. For a board node m_ndxSelectedSensor
                                // keeps its older value.
                                m_ndxSelectedLCB = CurrentNode.DeviceIndex;
                                
                                m_pPopupMenuLightingControllerBoard.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;
                            case NodeType.GatewayNode:
                                // The parent's type tells a lane-level gateway from one under a
                                // module. This relies on a gateway node having a DiscoveryTreeNode
                                // parent.
                                DiscoveryTreeNode dtn = (DiscoveryTreeNode)CurrentNode.Parent;
                                // Any parent type other than LaneNode takes the module-level path.
                                if (dtn.Type == NodeType.LaneNode)
                                {
                                    // A lane-level gateway is selected by lane only and gets the
                                    // servo gateway menu.
                                    m_ndxSelectedLane = CurrentNode.LaneIndex;
                                    m_pPopupMenuGatewayServo.Show(treeViewSystem, new Point(e.X, e.Y));
                                }
                                else
                                {
                                    // A gateway below a module is selected by lane, module and
                                    // device and gets the ordinary gateway menu.
                                    m_ndxSelectedLane = CurrentNode.LaneIndex;
                                    // A module-level gateway stores its device index as the
                                    // sensor. That is the slot the gateway swap below reads
                                    // Gateway_MACAddress from.
                                    m_ndxSelectedModule = CurrentNode.ModuleIndex;
                                    m_ndxSelectedSensor = CurrentNode.DeviceIndex;
                                    m_pPopupMenuGateway.Show(treeViewSystem, new Point(e.X, e.Y));
                                }
                                break;
                            case NodeType.DTLC:
                                m_ndxSelectedLane = CurrentNode.LaneIndex;
                                m_ndxSelectedModule = CurrentNode.ModuleIndex;
                                m_ndxSelectedSensor = CurrentNode.DeviceIndex;
                                MessageBox.Show("Need to add event handler for configuring DTLC", "UNFINISHED");
                                break;
                            case NodeType.SIM:
                                m_ndxSelectedLane = CurrentNode.LaneIndex;
                                m_ndxSelectedModule = CurrentNode.ModuleIndex;
                                m_ndxSelectedSensor = CurrentNode.DeviceIndex;
                                MessageBox.Show("Need to add event handler for configuring SIM", "UNFINISHED");
                                break;
                            case NodeType.BrinoRelControllerNode:
                                // A BrinoRel controller node is selected like a sensor, by lane,
                                // module and device, before its own menu opens.
                                m_ndxSelectedLane = CurrentNode.LaneIndex;
                                m_ndxSelectedModule = CurrentNode.ModuleIndex;
                                m_ndxSelectedSensor = CurrentNode.DeviceIndex;
                                m_pPopupMenuBrinoRelController.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;
                            // T4k and T40 interface nodes share one selection and the same
                            // controller menu.
                            case NodeType.T4kInterfaceNode:
                                // The T4k interface node is also selected by lane, module and
                                // device before the controller menu opens.
                                m_ndxSelectedLane = CurrentNode.LaneIndex;
                                m_ndxSelectedModule = CurrentNode.ModuleIndex;
                                m_ndxSelectedSensor = CurrentNode.DeviceIndex;
                                m_pPopupMenuT4KController.Show(treeViewSystem, new Point(e.X, e.Y));
                                break;
                        }
                    }
                }
                else if (m_SwapPending)
                {
                    // Unassigned hardware has a lane index of -1 and cannot be swapped.
                    // m_SwapPending stays set, so the user can still click an assigned device to
                    // finish the swap.
                    if (CurrentNode.LaneIndex == -1)
                    {
                        // Str.Assign.HardwareCommand is passed as the warning text's argument.
                        // Nothing in the configuration changes, and the stored first device stays
                        // as it was.
                        PopupDialogLib.PMessageBox.Show(Msg.S(Str.Swap_only_works_on_assigned_hardware_Just_use_R0_to_change_with_unassigned_hardware_.Dflt, Msg.F(Str.Assign.HardwareCommand)), Msg.F(Str.Can_t_Swap_Unassigned_Hardware.Dflt), MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // The first device of the pair is described by m_SwapType, m_SwapLane,
                        // m_SwapModule, m_SwapSensor and m_SwapLCB. Each case swaps only the
                        // address field that belongs to that node type. A type not listed here
                        // does nothing, and the swap stays pending.
                        switch (m_SwapType)
                        {
                            // The case is picked by the first device's type. The clicked node must
                            // have that same type before anything is written.
                            case NodeType.PartTrackerNode:
                                // On a type mismatch only a warning is shown and m_SwapPending is
                                // not cleared, so the user can pick another device.
                                if (CurrentNode.Type == m_SwapType)
                                {
                                    // Three-step swap through a temporary, because Copy writes
                                    // into the existing address object. Once the first address is
                                    // overwritten it is gone unless saved here. Example: first
                                    // holds A and second holds B; temp = A, first = B, second = A.
                                    // Clicking the same node twice leaves its address unchanged.
                                    MACAddress TempAddress = new MACAddress();
                                    // The part tracker address is stored per lane, so only the
                                    // lane indices matter here. Module and device indices are
                                    // ignored.
                                    TempAddress.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].PartTracker_MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].PartTracker_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].PartTracker_MACAddress);
                                    // Example: first device in lane 0 and click in lane 2. Lane 0
                                    // takes lane 2's address, then lane 2 takes the address saved
                                    // from lane 0.
                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].PartTracker_MACAddress.Copy(TempAddress);
                                    // The pending flag is cleared only after both addresses are
                                    // written. The overview is then refreshed so the tree shows
                                    // the exchanged hardware.
                                    m_SwapPending = false;
                                    // The same completion call and overview update follow every
                                    // successful swap in this switch.
                                    ReRegisterControl("@Swap completed.", hlpContext);

                                    UpdateOverview(RebuildType.Update);
                                }
                                else
                                {
                                    // A mismatch writes nothing and keeps m_SwapType and the other
                                    // stored first-device fields. The next click is compared
                                    // against the same device.
                                    PopupDialogLib.PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt), Msg.F(Str.Not_a_Part_Tracker.Dflt), MessageBoxIcon.Warning);
                                }
                                break;
                            case NodeType.RabbitIONode:
                                // This is the same three-copy exchange as for the part tracker,
                                // applied to the lanes' PDNIO_MACAddress.
                                if (CurrentNode.Type == m_SwapType)
                                {
                                    MACAddress TempAddress = new MACAddress();
                                    // The PDNIO address is also stored per lane, so this swap is
                                    // addressed by lane index only.
                                    TempAddress.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].PDNIO_MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].PDNIO_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].PDNIO_MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].PDNIO_MACAddress.Copy(TempAddress);
                                    m_SwapPending = false;
                                    ReRegisterControl("@Swap completed.", hlpContext);

                                    UpdateOverview(RebuildType.Update);
                                }
                                else
                                {
                                    PopupDialogLib.PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt), Msg.F(Str.Not_a_Part_Tracker.Dflt), MessageBoxIcon.Warning);
                                }
                                break;
                            case NodeType.CameraNode:
                                if (CurrentNode.Type == m_SwapType)
                                {
                                    // Only MACAddress moves between the two sensor slots. This
                                    // code leaves the sensor type, the dual-snap settings and
                                    // every other field in its slot. Example: first camera at lane
                                    // 0, module 1, sensor 2 and clicked camera at lane 1, module
                                    // 0, sensor 0. Afterwards slot (0, 1, 2) holds the clicked
                                    // camera's old address and slot (1, 0, 0) holds the first
                                    // camera's.
                                    MACAddress TempAddress = new MACAddress();
                                    // A camera is addressed by lane, module and sensor. The two
                                    // cameras may sit in different modules or lanes.
                                    TempAddress.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].SensorConfiguration[CurrentNode.DeviceIndex].MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].SensorConfiguration[CurrentNode.DeviceIndex].MACAddress.Copy(TempAddress);

                                    m_SwapPending = false;
                                    ReRegisterControl("@Swap completed.", hlpContext);

                                    UpdateOverview(RebuildType.Update);
                                }
                                else
                                {
                                    PopupDialogLib.PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt), Msg.F(Str.Not_a_Camera.Dflt), MessageBoxIcon.Warning);
                                }
                                break;
                            case NodeType.LightingControllerBoardNode:
                                // Both boards must be LightingControllerBoardNode. Which address
                                // fields are exchanged is then chosen by the two slot indices, not
                                // by the type.
                                if (CurrentNode.Type == m_SwapType)
                                {
                                    // One temporary serves every slot pairing, because the outer
                                    // case fills it from the first board's slot before the inner
                                    // case writes to either board.
                                    MACAddress TempAddress = new MACAddress();
                                    // m_SwapLCB selects the first board's slot, 0 to 3 for LCB1 to
                                    // LCB4. The inner switch picks the second board's slot from
                                    // the clicked node's DeviceIndex on the same 0 to 3 scale. The
                                    // two boards may sit in different slots, modules or lanes,
                                    // which gives sixteen pairings.
                                    switch (m_SwapLCB)
                                    {
                                        // A value of m_SwapLCB outside 0 to 3 matches no case here
                                        // and writes no address.
                                        case 0: // LCB 1
                                            // The temporary holds the first board's address before
                                            // its slot is overwritten by whichever slot the inner
                                            // switch selects.
                                            TempAddress.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB1_MACAddress);
                                            // A DeviceIndex outside 0 to 3 matches no inner case,
                                            // so neither board's address is written.
                                            switch (CurrentNode.DeviceIndex)
                                            {
                                                case 0:
                                                    // Example with slot LCB1 in two modules: the first
                                                    // module's LCB1 takes the clicked module's LCB1
                                                    // address, then the clicked module's LCB1 takes the
                                                    // saved one.
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB1_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB1_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB1_MACAddress.Copy(TempAddress);
                                                    break;
                                                case 1:
                                                    // Example: first board in LCB1, clicked board in the
                                                    // second slot (DeviceIndex 1). The first module's
                                                    // LCB1 takes the clicked module's LCB2 address, then
                                                    // that LCB2 takes the saved LCB1 address.
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB1_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB2_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB2_MACAddress.Copy(TempAddress);
                                                    break;
                                                case 2:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB1_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB3_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB3_MACAddress.Copy(TempAddress);
                                                    break;
                                                case 3:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB1_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB4_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB4_MACAddress.Copy(TempAddress);
                                                    break;
                                            }
                                            break;
                                        // The LCB2 block repeats the same four pairings, with the
                                        // first board's LCB2 saved first and overwritten second.
                                        case 1: // LCB 2
                                            TempAddress.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB2_MACAddress);
                                            switch (CurrentNode.DeviceIndex)
                                            {
                                                case 0:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB2_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB1_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB1_MACAddress.Copy(TempAddress);
                                                    break;
                                                case 1:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB2_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB2_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB2_MACAddress.Copy(TempAddress);
                                                    break;
                                                case 2:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB2_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB3_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB3_MACAddress.Copy(TempAddress);
                                                    break;
                                                case 3:
                                                    // Example: first board in LCB2 and clicked board at
                                                    // DeviceIndex 3. The first module's LCB2 and the
                                                    // clicked module's LCB4 exchange addresses.
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB2_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB4_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB4_MACAddress.Copy(TempAddress);
                                                    break;
                                            }
                                            break;
                                        // The same pattern, with the first board's LCB3 slot.
                                        case 2: // LCB 3
                                            TempAddress.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB3_MACAddress);
                                            switch (CurrentNode.DeviceIndex)
                                            {
                                                case 0:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB3_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB1_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB1_MACAddress.Copy(TempAddress);
                                                    break;
                                                case 1:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB3_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB2_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB2_MACAddress.Copy(TempAddress);
                                                    break;
                                                case 2:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB3_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB3_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB3_MACAddress.Copy(TempAddress);
                                                    break;
                                                case 3:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB3_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB4_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB4_MACAddress.Copy(TempAddress);
                                                    break;
                                            }
                                            break;
                                        // The same pattern, with the first board's LCB4 slot.
                                        case 3: // LCB 4
                                            // The saved LCB4 address ends up in whichever slot of
                                            // the clicked module DeviceIndex selects.
                                            TempAddress.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB4_MACAddress);
                                            switch (CurrentNode.DeviceIndex)
                                            {
                                                case 0:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB4_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB1_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB1_MACAddress.Copy(TempAddress);
                                                    break;
                                                case 1:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB4_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB2_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB2_MACAddress.Copy(TempAddress);
                                                    break;
                                                case 2:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB4_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB3_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB3_MACAddress.Copy(TempAddress);
                                                    break;
                                                case 3:
                                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].LCB4_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB4_MACAddress);
                                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].LCB4_MACAddress.Copy(TempAddress);
                                                    break;
                                            }
                                            break;
                                    }
                                    // Completion runs once after both switches, so it covers every
                                    // slot pairing.
                                    m_SwapPending = false;
                                    ReRegisterControl("@Swap completed.", hlpContext);

                                    UpdateOverview(RebuildType.Update);
                                }
                                else
                                {
                                    PopupDialogLib.PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt), Msg.F(Str.Not_a_Lighting_Controller.Dflt), MessageBoxIcon.Warning);
                                }
                                break;
                            case NodeType.GatewayNode:
                                if (CurrentNode.Type == m_SwapType)
                                {
                                    // As with cameras, only Gateway_MACAddress moves; each
                                    // gateway's other sensor settings stay in their slots.
                                    MACAddress TempAddress = new MACAddress();
                                    // This exchanges the sensor-level Gateway_MACAddress. Both
                                    // nodes therefore need valid module and device indices, unlike
                                    // the lane-level gateway handled in the right-click menu.
                                    TempAddress.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].Gateway_MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].Gateway_MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].SensorConfiguration[CurrentNode.DeviceIndex].Gateway_MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].SensorConfiguration[CurrentNode.DeviceIndex].Gateway_MACAddress.Copy(TempAddress);
                                    m_SwapPending = false;
                                    ReRegisterControl("@Swap completed.", hlpContext);

                                    UpdateOverview(RebuildType.Update);
                                }
                                else
                                {
                                    PopupDialogLib.PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt), Msg.F(Str.Not_a_Focus_Device.Dflt), MessageBoxIcon.Warning);
                                }
                                break;
                            case NodeType.SIM:
                                if (CurrentNode.Type == m_SwapType)
                                {
                                    // The same three copies exchange the sensor MACAddress of two
                                    // SIM slots, which may lie in different modules or lanes.
                                    MACAddress TempAddress = new MACAddress();
                                    // SIM, DTLC and BrinoRel controller nodes keep their address in
                                    // the sensor's own MACAddress, the same field a camera uses.
                                    TempAddress.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].SensorConfiguration[CurrentNode.DeviceIndex].MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].SensorConfiguration[CurrentNode.DeviceIndex].MACAddress.Copy(TempAddress);
                                    m_SwapPending = false;
                                    ReRegisterControl("@Swap completed.", hlpContext);

                                    UpdateOverview(RebuildType.Update);
                                }
                                else
                                {
                                    PopupDialogLib.PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt), Msg.F("`Not a SIM Module"), MessageBoxIcon.Warning);
                                }
                                break;
                            case NodeType.DTLC:
                                if (CurrentNode.Type == m_SwapType)
                                {
                                    // DTLC nodes swap exactly like SIM nodes, through the sensor
                                    // MACAddress of each slot.
                                    MACAddress TempAddress = new MACAddress();
                                    TempAddress.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].SensorConfiguration[CurrentNode.DeviceIndex].MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].SensorConfiguration[CurrentNode.DeviceIndex].MACAddress.Copy(TempAddress);
                                    m_SwapPending = false;
                                    ReRegisterControl("@Swap completed.", hlpContext);

                                    UpdateOverview(RebuildType.Update);
                                }
                                else
                                {
                                    PopupDialogLib.PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt), Msg.F(Str.Not_a_Dual_Trigger_Lighting_Controller.Dflt), MessageBoxIcon.Warning);
                                }
                                break;
                            case NodeType.BrinoRelControllerNode:
                                if (CurrentNode.Type == m_SwapType)
                                {
                                    // BrinoRel controllers use the same exchange, and a mismatched
                                    // type gets its own warning below.
                                    MACAddress TempAddress = new MACAddress();
                                    TempAddress.Copy(DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[m_SwapLane].InspectionModuleConfiguration[m_SwapModule].SensorConfiguration[m_SwapSensor].MACAddress.Copy(DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].SensorConfiguration[CurrentNode.DeviceIndex].MACAddress);
                                    DiscoveryConfiguration.LaneConfiguration[CurrentNode.LaneIndex].InspectionModuleConfiguration[CurrentNode.ModuleIndex].SensorConfiguration[CurrentNode.DeviceIndex].MACAddress.Copy(TempAddress);
                                    m_SwapPending = false;
                                    ReRegisterControl("@Swap completed.", hlpContext);

                                    UpdateOverview(RebuildType.Update);
                                }
                                else
                                {
                                    PopupDialogLib.PMessageBox.Show(Msg.S(Str.Can_only_swap_hardware_devices_that_are_the_same_type_.Dflt), Msg.F(Str.Not_a_Mass_Sensor.Dflt), MessageBoxIcon.Warning);
                                }
                                break;
                        }
                    }
                }
            }
        }
    #endregion //Events (Tree)

    }
}
