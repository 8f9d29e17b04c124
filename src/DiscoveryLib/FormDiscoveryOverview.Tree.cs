/*
 * Builds and refreshes the form's device tree from DiscoveryConfiguration. The tree has a System
 * root holding one node per lane and a final Unassigned Devices folder. BuildTree clears the tree
 * and creates every node through CreateBasicNode and CreateDeviceNode, giving each node its lane,
 * module and device indices. UpdateTree walks the tree BuildTree left and passes nodes to
 * UpdateNode, which uses those indices to reread names or MAC addresses from the configuration and
 * colors each node by whether its device was discovered. The unassigned folder is emptied and
 * refilled on every update, so BuildTree must run before UpdateTree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using LaneConfigurationLib;
using PopupDialogLib;
using System.Runtime.CompilerServices;

namespace DiscoveryLib
{
    public partial class FormDiscoveryOverview: Form, IBackground
    {

        #region Methods

        /// <summary>
        /// Refreshes the unassigned-device list, then appends one device node per entry to the
        /// given folder. A device type missing from the switch keeps the CameraNode default.
        /// StepperController devices appear as GatewayNode. Every node gets -1 for lane, module and
        /// device index, and UpdateNode paints any node with LaneIndex -1 red.
        /// </summary>
        private void CreateUnassignedDeviceNodes (DiscoveryTreeNode UnassignedFolderNode) 
        {
            // Runs before NumberOfUnassignedDevices and UnassignedDevices are read, so every fill
            // of the folder starts from a freshly rebuilt list.
            DiscoveryConfiguration.RebuildUnassignedDevices();

            if (DiscoveryConfiguration.NumberOfUnassignedDevices > 0) {
                for (int k = 0; k < DiscoveryConfiguration.NumberOfUnassignedDevices; k++) {
                    DeviceDescription dd = DiscoveryConfiguration.UnassignedDevices[k];
                
                    // Default for any DeviceType without a case below. That covers the camera
                    // types and any type not listed, such as DSC or Force.
                    NodeType tp = NodeType.CameraNode;

                    switch (dd.DeviceType)
                    {
                        case DeviceTypes.BrinoRelController:
                            tp = NodeType.BrinoRelControllerNode;
                            break;
                        case DeviceTypes.DTLC:
                            tp = NodeType.DTLC;
                            break;
                        case DeviceTypes.SIM:
                            tp = NodeType.SIM;
                            break;
                        case DeviceTypes.LightingController:
                            tp = NodeType.LightingControllerBoardNode;
                            break;
                        case DeviceTypes.PartTracker:
                            tp = NodeType.PartTrackerNode;
                            break;
                        case DeviceTypes.StepperController:
                            tp = NodeType.GatewayNode;
                            break;
                        case DeviceTypes.RabbitIO:
                            tp = NodeType.RabbitIONode;
                            break;
                        case DeviceTypes.T4000:
                            tp = NodeType.T4kInterfaceNode;
                            break;
                        case DeviceTypes.NSI_Contrast:
                            tp = NodeType.NSI_Contrast; 
                            break;
                        case DeviceTypes.NSI_Laser:	
                            tp = NodeType.NSI_Laser; 
                            break;
				       case DeviceTypes.GateLeakDetector:
				            tp = NodeType.GateLeakDetector; 
				            break;
                    }

                    // The -1 indices tie the node to no lane, module or sensor. The MAC address is
                    // the only link back to the discovered device.
                    DiscoveryTreeNode dn = CreateDeviceNode(tp, -1, -1, -1, dd.MACAddress);
                    UnassignedFolderNode.Nodes.Add(dn);
                    
                }
            }
        }

        /// <summary>
        /// Discards all existing nodes and rebuilds the whole tree. Each lane gets, in this order:
        /// the part tracker or gate leak detector, an optional PDN IO node, an optional gateway,
        /// then its modules. UpdateTree relies on this layout, and on the System node being the
        /// tree's first root node.
        /// </summary>
        private void BuildTree()
        {
            this.treeViewSystem.Nodes.Clear();

            // The System node carries lane and module index 0. UpdateTree reaches it as
            // treeViewSystem.Nodes[0] and walks its children.
            DiscoveryTreeNode SystemNode            = CreateBasicNode(m_text.GetMsg("@System"), NodeType.SystemNode, 0, 0);
            this.treeViewSystem.Nodes.Add(SystemNode);

            if (DiscoveryConfiguration.NumberOfLanes > 0)
            {
                for (int j = 0; j < DiscoveryConfiguration.NumberOfLanes; j++)
                {
                    LaneDiscoveryConfiguration ldc          = DiscoveryConfiguration.LaneConfiguration[j];
                    // The lane index j stored on the node lets UpdateNode later reread the lane
                    // name from LaneConfiguration[j].
                    DiscoveryTreeNode LaneNode              = CreateBasicNode((Selmerix.Localization.Name)ldc.Name, NodeType.LaneNode, j, 0);
                    SystemNode.Nodes.Add(LaneNode);

                    // Add PartTracker or Gate Leak Detector to Tree
                    if (ldc.PartTrackerType == LaneConfiguration.PartTracker_t.GateLeakDetector) 
                    {
                        // The lane-level gate leak detector is created with module and device
                        // index 0 and starts with the lane's part-tracker MAC. UpdateNode later
                        // reads module 0, sensor 0 of this lane first, so that lookup needs the
                        // lane to have at least one module with one sensor.
                        DiscoveryTreeNode PartTrackerNode       = CreateDeviceNode(NodeType.GateLeakDetector, j, 0, 0, ldc.PartTracker_MACAddress);
                        LaneNode.Nodes.Add(PartTrackerNode);
                    }
                    else 
                    {
                        DiscoveryTreeNode PartTrackerNode       = CreateDeviceNode(NodeType.PartTrackerNode, j, 0, 0, ldc.PartTracker_MACAddress);
                        LaneNode.Nodes.Add(PartTrackerNode);
                    }

                    // The PDN IO node is added only when IsPdnIoPresent(j) returns true. Otherwise
                    // the lane has no RabbitIO child, and UpdateNode has nothing to refresh for
                    // it.
                    if (IsPdnIoPresent(j))
                    {
                        DiscoveryTreeNode RabbitIONode      = CreateDeviceNode(NodeType.RabbitIONode, j, 0, 0, ldc.PDNIO_MACAddress);
                        LaneNode.Nodes.Add(RabbitIONode);                
                    }

                    if (IsGatewayPresent(j))
                    {
                        // The lane gateway is given module and device index 0. UpdateNode sees
                        // that its parent is a LaneNode and reads the lane's Gateway_MACAddress
                        // rather than a sensor's gateway address.
                        DiscoveryTreeNode GatewayNode       = CreateDeviceNode(NodeType.GatewayNode, j, 0, 0, ldc.Gateway_MACAddress);
                        LaneNode.Nodes.Add(GatewayNode);                
                    }
                
                    if (ldc.NumberOfInspectionModules > 0)
                    {
                        // Each module node is stored with lane j and module i. Its sensors reuse
                        // those and add their own sensor index n.
                        for (int i = 0; i < ldc.NumberOfInspectionModules; i++)
                        {
                            InspectionModuleDiscoveryConfiguration idc  = DiscoveryConfiguration.LaneConfiguration[j].InspectionModuleConfiguration[i];
                            // Reset for every module. It stays null unless this module is a
                            // Tallelix one, so the sensor branches below that use it get null for a
                            // non-Tallelix module.
                            MACAddress macForT4kNode    = null;

                            // Assigned in both branches below. The branch decides whether the node
                            // is typed T4kInterfaceNode or InspectionModuleNode.
                            DiscoveryTreeNode InspectionModuleNode;
                            // A module whose ConfigurationNumber, read as a DeviceTypes value, is
                            // a Tallelix type is shown as a T4kInterfaceNode rather than a plain
                            // module node. That node uses sensor 0's MAC, so such a module must
                            // have at least one sensor configured.
                            if (IsTallelix((DeviceTypes)DiscoveryConfiguration.LaneConfiguration[j].InspectionModuleConfiguration[i].ConfigurationNumber))
                            {
                                // UpdateTree descends only into children of nodes typed
                                // InspectionModuleNode. Sensors under this T4kInterfaceNode are
                                // therefore not refreshed by UpdateTree, though the module node
                                // itself is. Its refresh reads sensor 0's MACAddress, the same one
                                // used here.
                                InspectionModuleNode = CreateDeviceNode(NodeType.T4kInterfaceNode, j, i, 0, idc.SensorConfiguration[0].MACAddress);
                                macForT4kNode = idc.SensorConfiguration[0].MACAddress;
                            }
                            else
                            {
                                // A plain module shows its configured name, which UpdateNode
                                // rereads by lane and module index on each update.
                                InspectionModuleNode            = CreateBasicNode((Selmerix.Localization.Name)idc.Name, NodeType.InspectionModuleNode, j, i);
                            }

                            LaneNode.Nodes.Add(InspectionModuleNode);

                            if (idc.NumberOfSensors > 0)
                            {
                                for (int n = 0; n < idc.NumberOfSensors; n++)
                                {
                                    DiscoveryTreeNode SensorNode = null;
                                    // A muxed camera sensor gives two sibling nodes under the
                                    // module, both with sensor index n. The first uses MACAddress
                                    // and the second, typed CameraMuxNodeCam2, uses MACAddress2.
                                    // SensorNode is then reset to null so the shared add below is
                                    // skipped. Neither muxed node gets a gateway child.
                                    if ((idc.SensorConfiguration[n].SensorType == DeviceTypes.MuxedColorCameras) ||
                                        (idc.SensorConfiguration[n].SensorType == DeviceTypes.MuxedColorCamerasSBS) ||
                                        (idc.SensorConfiguration[n].SensorType == DeviceTypes.MuxedMonoCamerasSBS) ||
                                        (idc.SensorConfiguration[n].SensorType == DeviceTypes.MuxedMonoCameras))
                                    {
                                        SensorNode              = CreateDeviceNode(NodeType.CameraNode, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                        InspectionModuleNode.Nodes.Add(SensorNode);

                                        SensorNode              = CreateDeviceNode(NodeType.CameraMuxNodeCam2, j, i, n, idc.SensorConfiguration[n].MACAddress2);
                                        InspectionModuleNode.Nodes.Add(SensorNode);
                                        SensorNode = null;
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.BrinoRelController)
                                    {
                                        // Brino relay controllers keep their own configured MAC.
                                        // UpdateNode rereads it from the same sensor entry.
                                        SensorNode = CreateDeviceNode(NodeType.BrinoRelControllerNode, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.DSC) 
                                    {
                                        // DSC and HighFrequency sensors get the module's Tallelix
                                        // MAC directly instead of their own configured MAC.
                                        SensorNode = CreateDeviceNode(NodeType.DSC,j,i,n, macForT4kNode);
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.Force) 
                                    {
                                        SensorNode = CreateDeviceNode(NodeType.Force,j,i,n, idc.SensorConfiguration[n].MACAddress);
                                        // Replaces the MAC that CreateDeviceNode was given with
                                        // the module's Tallelix MAC, so the node follows the T4000
                                        // interface rather than the sensor's own entry. The same
                                        // swap is done for XRay, SIM, DTLC, Proximity, Accoustic
                                        // and CockedCrown below.
                                        SensorNode._MACAddress = macForT4kNode;
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.XRay)
                                    {
                                        // UpdateNode has no XRay case. An update then colors this
                                        // node from the default MACAddress it starts with, not
                                        // from the Tallelix MAC set here.
                                        SensorNode = CreateDeviceNode(NodeType.XRay, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                        SensorNode._MACAddress = macForT4kNode;
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.SIM)
                                    {
                                        // Unlike XRay, SIM has a case in UpdateNode. An update
                                        // replaces the Tallelix MAC set here with the sensor's own
                                        // configured MACAddress. DTLC below behaves the same way.
                                        SensorNode = CreateDeviceNode(NodeType.SIM, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                        SensorNode._MACAddress = macForT4kNode;
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.DTLC)
                                    {
                                        SensorNode = CreateDeviceNode(NodeType.DTLC, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                        SensorNode._MACAddress = macForT4kNode;
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.HighFrequency)
                                    {
                                        // UpdateNode's HighFrequency case later sets the node's
                                        // MAC to the sensor's own configured MACAddress. So after
                                        // an update it no longer holds the Tallelix MAC given
                                        // here.
                                        SensorNode = CreateDeviceNode(NodeType.HighFrequency, j, i, n, macForT4kNode);
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.Proximity)
                                    {
                                        SensorNode = CreateDeviceNode(NodeType.Proximity, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                        SensorNode._MACAddress = macForT4kNode;
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.Accoustic)
                                    {
                                        SensorNode = CreateDeviceNode(NodeType.Accoustic, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                        SensorNode._MACAddress = macForT4kNode;
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.CockedCrown)
                                    {
                                        SensorNode = CreateDeviceNode(NodeType.CockedCrown, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                        SensorNode._MACAddress = macForT4kNode;
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.T4000)
                                    {
                                        // The T4000 sensor node shows the fixed label "Configure
                                        // ..." instead of the text CreateDeviceNode gave it.
                                        // UpdateNode's T4kInterfaceNode case reassigns Text to its
                                        // current value, so the label stays.
                                        SensorNode = CreateDeviceNode(NodeType.T4kInterfaceNode, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                        SensorNode.Text = "Configure ...";
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.NSI_Laser)
                                    {
                                        SensorNode = CreateDeviceNode(NodeType.NSI_Laser, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.NSI_Contrast)
                                    {
                                        SensorNode = CreateDeviceNode(NodeType.NSI_Contrast, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                    }
                                    else if (idc.SensorConfiguration[n].SensorType == DeviceTypes.GateLeakDetector)
                                    {
                                        // A gate leak detector configured as a sensor keeps its
                                        // own MAC. UpdateNode reads that MAC and falls back to the
                                        // lane's part-tracker MAC when the sensor MAC contains
                                        // "00-00-00".
                                        SensorNode = CreateDeviceNode(NodeType.GateLeakDetector, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                    }
                                    else if (IsTallelix(idc.SensorConfiguration[n].SensorType))
                                    {
                                        // Any other Tallelix sensor type not matched above gets
                                        // its node type from GetNodeType and keeps its own MAC.
                                        SensorNode = CreateDeviceNode(GetNodeType(idc.SensorConfiguration[n].SensorType), j, i, n, idc.SensorConfiguration[n].MACAddress);
                                    }
                                    else if ((idc.SensorConfiguration[n].SensorType == DeviceTypes.MonochromeCamera) ||
                                             (idc.SensorConfiguration[n].SensorType == DeviceTypes.ColorCamera))
                                    {
                                        SensorNode = CreateDeviceNode(NodeType.CameraNode, j, i, n, idc.SensorConfiguration[n].MACAddress);
                                    }
                                    else
                                    {
                                        // A sensor type with no branch produces no node. Later
                                        // sensors still keep their own index n, so node indices
                                        // can have gaps.
                                        SensorNode = null;
                                    }

                                    // Reached with a node for every single-node sensor type. A
                                    // sensor with UseGateway gets its gateway as a child node
                                    // carrying that sensor's indices. UpdateNode reads the
                                    // sensor's Gateway_MACAddress for it, because the parent is
                                    // not a lane.
                                    if (SensorNode != null)
                                    {
                                        InspectionModuleNode.Nodes.Add(SensorNode);
                                        if (idc.SensorConfiguration[n].UseGateway)
                                        {
                                            DiscoveryTreeNode GatewayNode = CreateDeviceNode(NodeType.GatewayNode, j, i, n, idc.SensorConfiguration[n].Gateway_MACAddress);
                                            SensorNode.Nodes.Add(GatewayNode);
                                        }
                                    }
                                }
                            }

                            // Only board positions 0 to 3 map to LCB1 to LCB4. If
                            // NumberOfLightingControllerBoards were above 4, iterations with m of
                            // 4 or more would match no case and add nothing.
                            if (idc.NumberOfLightingControllerBoards > 0)
                            {
                                for (int m = 0; m < idc.NumberOfLightingControllerBoards; m++)
                                { 
                                    switch (m)
                                    {
                                        case 0:
                                            // The board position m becomes the node's DeviceIndex.
                                            // UpdateNode uses it to pick the same LCB MAC again.
                                            InspectionModuleNode.Nodes.Add(CreateDeviceNode(NodeType.LightingControllerBoardNode, j, i, m, idc.LCB1_MACAddress));
                                            break;
                                        case 1:
                                            InspectionModuleNode.Nodes.Add(CreateDeviceNode(NodeType.LightingControllerBoardNode, j, i, m, idc.LCB2_MACAddress));
                                            break;
                                        case 2:
                                            InspectionModuleNode.Nodes.Add(CreateDeviceNode(NodeType.LightingControllerBoardNode, j, i, m, idc.LCB3_MACAddress));
                                            break;
                                        case 3:
                                            InspectionModuleNode.Nodes.Add(CreateDeviceNode(NodeType.LightingControllerBoardNode, j, i, m, idc.LCB4_MACAddress));
                                            break;
                                    }
                                }                    
                            }
                        }
                    }
                }
            }

            // The unassigned folder is added after all lanes, as the last child of the System
            // node. UpdateTree finds it by its UnassignedFolder type and refills it on every
            // update.
            DiscoveryTreeNode UnassignedFolderNode = CreateBasicNode(m_text.GetMsg("@Unassigned Devices"), NodeType.UnassignedFolder, 0, 0);
            SystemNode.Nodes.Add(UnassignedFolderNode);
            CreateUnassignedDeviceNodes(UnassignedFolderNode);
            
            // Runs after every node, including the unassigned ones, has been created. The tree is
            // then shown fully expanded.
            m_treeNodeFactory.Compact();
            this.treeViewSystem.ExpandAll();
        }

        /// <summary>
        /// Rereads one node's data from DiscoveryConfiguration using its LaneIndex, ModuleIndex and
        /// DeviceIndex. Name-bearing nodes get a new display name, device nodes get a new MAC, and
        /// the text color is then set. Types with no case keep the default MACAddress created
        /// below, and the color checks run on that default value. These include SystemNode,
        /// UnassignedFolder, DSC, Force, XRay, Proximity, Accoustic and CockedCrown.
        /// </summary>
        private void UpdateNode(DiscoveryTreeNode Node)
        {
            MACAddress macAddress = new MACAddress();
            DiscoveryTreeNode tempDTN;

            switch (Node.Type)
            { 
                case NodeType.LaneNode:
                    // The lane name is reread so renames in the configuration show up without a
                    // rebuild. Lane nodes keep the default MACAddress for the color checks.
                    Node.SetDisplayName((Selmerix.Localization.Name)DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].Name);
                    break;
                
                case NodeType.PartTrackerNode:
                    macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].PartTracker_MACAddress;
                    Node._MACAddress = macAddress;
                    break;
                
                case NodeType.RabbitIONode:
                    macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].PDNIO_MACAddress;
                    Node._MACAddress = macAddress;
                    break;
                
                case NodeType.InspectionModuleNode:
                    Node.SetDisplayName((Selmerix.Localization.Name)DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].Name);
                    break;
                
                case NodeType.CameraNode:
                    macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].MACAddress;
                    Node._MACAddress = macAddress;
                    break;

                // The second camera of a muxed pair reads MACAddress2 from the same sensor entry
                // as its sibling CameraNode. It is also given the node name "dtnCamera2".
                case NodeType.CameraMuxNodeCam2:
                    macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].MACAddress2;
                    Node._MACAddress = macAddress;
                    Node.Name = "dtnCamera2";
                    break;

                 case NodeType.NSI_Laser:
                    macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].MACAddress;
                    Node._MACAddress = macAddress;
                    Node.Name = "dtnLaser";
                    break;

                case NodeType.NSI_Contrast:
                    macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].MACAddress;
                    Node._MACAddress = macAddress;
                    Node.Name = "dtnContrast";
                    break;

                 case NodeType.GateLeakDetector:
                     TraceLine("PT MAC = {0}", DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].PartTracker_MACAddress);
                    // The sensor entry is read first. For the lane-level node BuildTree creates,
                    // indices (j,0,0) point at module 0, sensor 0 of the lane. For example, a
                    // sensor MAC of "00-00-00-00-00-00" contains "00-00-00", so the part-tracker
                    // MAC is used instead. Any MAC with that substring anywhere also falls back.
                    macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].MACAddress;

                    //the Gateway node in the GateLeakDetector does not save the MAC address, use PT MAC and check if that has 00-00-00
                    if (macAddress.ToString().Contains("00-00-00")) {
                        macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].PartTracker_MACAddress;
                    }

                    Node._MACAddress = macAddress;
                    Node.Name = "dtnGateLeakDetector";
                    break;

                case NodeType.LightingControllerBoardNode:
                    // DeviceIndex picks the LCB1 to LCB4 address, matching the position BuildTree
                    // used. Any other index leaves the default MACAddress, which is then passed to
                    // the color checks.
                    switch (Node.DeviceIndex)
                    { 
                        case 0:
                            macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].LCB1_MACAddress;
                            break;
                        case 1:
                            macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].LCB2_MACAddress;
                            break;
                        case 2:
                            macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].LCB3_MACAddress;
                            break;
                        case 3:
                            macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].LCB4_MACAddress;
                            break;
                    }
                    Node._MACAddress = macAddress;
                    break;
                
                case NodeType.GatewayNode:
                    // The parent's type decides where the gateway MAC comes from. Under a LaneNode
                    // it is the lane's Gateway_MACAddress. Under any other parent, it is the
                    // owning sensor's Gateway_MACAddress, reached through the node's module and
                    // device indices. The cast assumes the parent is a DiscoveryTreeNode.
                    tempDTN = (DiscoveryTreeNode)Node.Parent;
                    if (tempDTN.Type == NodeType.LaneNode)
                    { 
                        macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].Gateway_MACAddress;
                    }
                    else
                    { 
                        macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].Gateway_MACAddress;
                    }
                    Node._MACAddress = macAddress;
                    break;
                
                case NodeType.BrinoRelControllerNode:
                    macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].MACAddress;
                    Node._MACAddress = macAddress;
                    break;
                
                case NodeType.SIM:
                    macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].MACAddress;
                    Node._MACAddress = macAddress;
                    break;

                case NodeType.DTLC:
                    macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].MACAddress;
                    Node._MACAddress = macAddress;
                    break;
                
                case NodeType.HighFrequency:
                    macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].
                        InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].MACAddress;
                    Node._MACAddress = macAddress;
                    // Only the MAC is reread for HighFrequency and T4kInterfaceNode nodes. Their
                    // text is reassigned its current value, so a label such as "Configure ..."
                    // stays as it is.
                    Node.Text = Node.Text;
                    break;
                case NodeType.T4kInterfaceNode:
                    macAddress = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].
                        InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].MACAddress;
                    Node._MACAddress = macAddress;
                    Node.Text = Node.Text;
                    break;
            }

            TraceLine("Node.Text = {0} ", Node.Text);
            if (Node.Text.Contains("00-00-00-"))
            {
                TraceLine("");
            }

            // Color rules, applied to all four style states so the color holds through hover,
            // selection and focus. Red means the MAC is null or the node belongs to no lane.
            // Orange means it has a MAC that DiscoveredDevices does not report as present.
            // Otherwise the tree's hover text color is used. For example, an unassigned node with
            // LaneIndex -1 is red whatever its MAC.
            if ((macAddress.IsNull()) || Node.LaneIndex == -1)
            {
                TraceLine("UpdateNode - RED  --- Node = {0}  ({1})", Node.Type.ToString(), (int)Node.Type);
                Node.NormalStyle.TextColor = Node.SelectedStyle.TextColor = Node.HoverStyle.TextColor = Node.FocusedStyle.TextColor = Color.Red;
            }
            else if (DiscoveredDevices.DeviceIsPresent(macAddress) == false)
            {
                Node.NormalStyle.TextColor      = Node.SelectedStyle.TextColor = Node.HoverStyle.TextColor = Node.FocusedStyle.TextColor = Color.Orange;
            }
            else
            {
                Node.NormalStyle.TextColor      = Node.SelectedStyle.TextColor = Node.HoverStyle.TextColor = Node.FocusedStyle.TextColor = this.treeViewSystem.HoverNodeStyle.TextColor;
            }
        }

        /// <summary>
        /// Refreshes the tree BuildTree made without recreating lanes or modules. UpdateNode runs
        /// on each lane node and on every direct child of a lane. It also runs on children of nodes
        /// typed InspectionModuleNode, and on the first child of a CameraNode that has children.
        /// The unassigned folder is instead cleared and refilled.
        /// </summary>
        private void UpdateTree()
        {
            // Assumes the first root node is the System node that BuildTree created. Calling this
            // before BuildTree leaves no node at index 0.
            DiscoveryTreeNode       SystemNode          = (DiscoveryTreeNode)this.treeViewSystem.Nodes[0];
            DiscoveryTreeNode       LaneNode;
            DiscoveryTreeNode       InspectionModuleNode;
            DiscoveryTreeNode       SensorNode;

            TraceLine("SystemNode.Nodes.Count = {0}", SystemNode.Nodes.Count);

            for (int LaneNodesIndex = 0; LaneNodesIndex < SystemNode.Nodes.Count; LaneNodesIndex++)
            {
                LaneNode = (DiscoveryTreeNode)SystemNode.Nodes[LaneNodesIndex];
                
                // Children of the System node are either lanes or the unassigned folder. Any other
                // type is skipped.
                if (LaneNode.Type == NodeType.LaneNode)
                {
                    UpdateNode(LaneNode);
                    
                    if (LaneNode.Nodes.Count > 0)
                    {
                        for (int NodesIndex = 0; NodesIndex < LaneNode.Nodes.Count; NodesIndex++)
                        {
                            InspectionModuleNode = (DiscoveryTreeNode)LaneNode.Nodes[NodesIndex];
                                                        
                            // This runs for every lane child, not just modules. So the part
                            // tracker, gate leak detector, PDN IO, lane gateway and
                            // T4kInterfaceNode modules are recolored here too.
                            UpdateNode(InspectionModuleNode);
                            
                            // Only plain module nodes are descended into. Sensors under a
                            // T4kInterfaceNode module are not refreshed.
                            if (InspectionModuleNode.Type == NodeType.InspectionModuleNode)
                            {
                                TraceLine("JNode.Type = {0}", InspectionModuleNode.Type.ToString());
                                if (InspectionModuleNode.Nodes.Count > 0)
                                {
                                    for (int SensorIndex = 0; SensorIndex < InspectionModuleNode.Nodes.Count; SensorIndex++)
                                    {
                                        SensorNode          = (DiscoveryTreeNode)InspectionModuleNode.Nodes[SensorIndex];
                                        TraceLine("  KNode[{0}].Type = {1}", SensorIndex, SensorNode.Type.ToString());
                                        UpdateNode(SensorNode);
                                        
                                        // BuildTree gives a CameraNode a child only when its
                                        // sensor uses a gateway. That child is the gateway node,
                                        // so it is the one updated here. Gateway children of other
                                        // sensor types are not updated by this loop.
                                        if ((SensorNode.Type == NodeType.CameraNode) &&
                                            (SensorNode.Nodes.Count > 0))
                                        {
                                            UpdateNode((DiscoveryTreeNode)SensorNode.Nodes[0]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (LaneNode.Type == NodeType.UnassignedFolder)
                {
                    // Old unassigned nodes are removed before refilling, so a device no longer
                    // unassigned disappears. CreateUnassignedDeviceNodes rebuilds the list before
                    // adding nodes.
                    LaneNode.Nodes.Clear();
                    CreateUnassignedDeviceNodes(LaneNode);
                }
            }
        }

        /// <summary>
        /// Runs the real click handling in Event_treeViewSystem_MouseClick_ and routes any
        /// exception to DefaultExceptionHandler.Handle. When Handle returns true, the exception is
        /// rethrown with its original stack by the bare throw. Otherwise the internal-error message
        /// is shown, and the click event ends without propagating the exception.
        /// </summary>
        private void Event_treeViewSystem_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Event_treeViewSystem_MouseClick_(sender, e);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }
        #endregion
    }
}
