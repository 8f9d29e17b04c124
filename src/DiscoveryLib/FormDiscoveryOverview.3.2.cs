/*
 * Builds and refreshes the discovery tree that shows the configured system: a System root with one
 * node per lane, each lane's part tracker and inspection modules, each module's sensors (cameras
 * or BrinoRel controllers, with an optional gateway child) and lighting controller boards, and a
 * folder of unassigned devices. CreateMenus wires a right-click popup menu for each node kind to
 * its handlers. BuildTree recreates every node from DiscoveryConfiguration. UpdateNode rereads one
 * existing node's name or MAC address from the configuration entry that the node's lane, module
 * and device indices point to. Device nodes are red when they have no MAC or belong to no lane,
 * orange when their MAC is not among DiscoveredDevices, and otherwise keep a normal text color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GUIElementsLib;
using ImageLib;
using WelsaRia;
using LaneConfigurationLib;
using OverviewControlsLib;
using PopupDialogLib;
using SystemConfigurationLib;
using GUIElementsLib.Properties;
using StrLib;
using MiscLib;
using ChromaPulseLib;
using Environment;
using Selmerix.Localization;

namespace DiscoveryLib
{
    public partial class FormDiscoveryOverview : Form, PopupDialogLib.IBackground
    {
        #region Methods
        /// <summary>
        /// Creates one popup menu per node kind: system, lane, part tracker, inspection module,
        /// camera, lighting controller board, gateway and BrinoRel controller. Each menu is headed
        /// by a title label in the title font and a separator, followed by its action items in the
        /// item font. Only fonts, Click handlers and item order are set here, so every menu item
        /// field must already be constructed before this runs, or the first property access throws.
        /// </summary>
        private void CreateMenus()
        {
            this.m_pPopupMenuSystem = new PopupDialogLib.PPopupMenu(this.components);
            this.m_toolStripLabelTitleSystem.Font = ProjectFonts.MenuTitleFont;
            // Click handlers are attached with +=, so calling CreateMenus a second time would
            // attach every handler again and run each action twice per click.
            this.m_toolStripMenuItemAddLane.Click += new System.EventHandler(this.Event_toolStripMenuItemAddLane_Click);
            this.m_pPopupMenuSystem.Font = ProjectFonts.MenuItemFont;
            // The order of this array is the order shown in the menu, with the title and separator
            // always first.
            this.m_pPopupMenuSystem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.m_toolStripLabelTitleSystem, this.m_toolStripSeparatorSystem, this.m_toolStripMenuItemAddLane, });

            this.m_pPopupMenuLane = new PopupDialogLib.PPopupMenu(this.components);
            this.m_toolStripLabelTitleLane.Font = ProjectFonts.MenuTitleFont;
            this.m_toolStripMenuItemEditLaneName.Click += new System.EventHandler(this.Event_toolStripMenuItemEditLaneName_Click);
            this.m_toolStripMenuItemEditLane.Click += new System.EventHandler(this.Event_toolStripMenuItemEditLane_Click);
            this.m_toolStripMenuItemInsertLane.Click += new System.EventHandler(this.Event_toolStripMenuItemInsertLane_Click);
            this.m_toolStripMenuItemDeleteLane.Click += new System.EventHandler(this.Event_toolStripMenuItemDeleteLane_Click);
            this.m_toolStripMenuItemAddInspectionModule.Click += new System.EventHandler(this.Event_toolStripMenuItemAddInspectionModule_Click);
            this.m_pPopupMenuLane.Font = ProjectFonts.MenuItemFont;
            this.m_pPopupMenuLane.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripLabelTitleLane,
            this.m_toolStripSeparatorLane,
            this.m_toolStripMenuItemEditLaneName,
            this.m_toolStripMenuItemEditLane,
            this.m_toolStripMenuItemInsertLane,
            this.m_toolStripMenuItemDeleteLane,
            this.m_toolStripMenuItemAddInspectionModule
            });

            this.m_pPopupMenuPartTracker = new PopupDialogLib.PPopupMenu(this.components);
            this.m_toolStripLabelTitlePartTracker.Font = ProjectFonts.MenuTitleFont;
            this.m_toolStripMenuItemSelectPartTracker.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectPartTracker_Click);
            this.m_toolStripMenuItemUnselectPartTracker.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectPartTracker_Click);
            this.m_toolStripMenuItemSwapPartTracker.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapPartTracker_Click);
            this.m_pPopupMenuPartTracker.Font = ProjectFonts.MenuItemFont;
            this.m_pPopupMenuPartTracker.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripLabelTitlePartTracker,
            this.m_toolStripSeparatorPartTracker,
            this.m_toolStripMenuItemSelectPartTracker,
            this.m_toolStripMenuItemUnselectPartTracker,
            this.m_toolStripMenuItemSwapPartTracker	});

            this.m_pPopupMenuInspectionModule = new PopupDialogLib.PPopupMenu(this.components);
            this.m_toolStripLabelTitleInspectionModule.Font = ProjectFonts.MenuTitleFont;
            this.m_toolStripMenuItemEditInspectionModule.Click += new System.EventHandler(this.Event_toolStripMenuItemEditInspectionModule_Click);
            this.m_toolStripMenuItemInsertInspectionModule.Click += new System.EventHandler(this.Event_toolStripMenuItemInsertInspectionModule_Click);
            this.m_toolStripMenuItemDeleteInspectionModule.Click += new System.EventHandler(this.Event_toolStripMenuItemDeleteInspectionModule_Click);
            this.m_toolStripMenuItemChangeInspectionModule.Click += new System.EventHandler(this.Event_toolStripMenuItemChangeInspectionModule_Click);
            this.m_toolStripMenuItemAddGateway.Click += new System.EventHandler(this.Event_toolStripMenuItemAddGateway_Click);
            this.m_pPopupMenuInspectionModule.Font = ProjectFonts.MenuItemFont;
            this.m_pPopupMenuInspectionModule.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripLabelTitleInspectionModule,
            this.m_toolStripSeparatorInspectionModule,
            this.m_toolStripMenuItemEditInspectionModule,
            this.m_toolStripMenuItemInsertInspectionModule,
            this.m_toolStripMenuItemDeleteInspectionModule,
            this.m_toolStripMenuItemChangeInspectionModule
            });

            this.m_pPopupMenuCamera = new PopupDialogLib.PPopupMenu(this.components);
            this.m_toolStripLabelTitleCamera.Font = ProjectFonts.MenuTitleFont;
            this.m_toolStripMenuItemEditCamera.Click += new System.EventHandler(this.Event_toolStripMenuItemEditCamera_Click);
            this.m_toolStripMenuItemSelectCamera.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectCamera_Click);
            this.m_toolStripMenuItemUnselectCamera.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectCamera_Click);
            this.m_toolStripMenuItemEditCameraName.Click += new System.EventHandler(this.Event_toolStripMenuItemEditCameraName_Click);
            this.m_toolStripMenuItemSwapCamera.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapCamera_Click);
            this.m_pPopupMenuCamera.Font = ProjectFonts.MenuItemFont;
            // The camera menu also carries m_toolStripMenuItemAddGateway, whose Click handler is
            // attached in the inspection-module block above. In BuildTree a gateway node hangs
            // under a sensor node.
            this.m_pPopupMenuCamera.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripLabelTitleCamera,
            this.m_toolStripSeparatorCamera,
            this.m_toolStripMenuItemEditCamera,
            this.m_toolStripMenuItemSelectCamera,
            this.m_toolStripMenuItemUnselectCamera,
            this.m_toolStripMenuItemEditCameraName,
            this.m_toolStripMenuItemSwapCamera,
            this.m_toolStripMenuItemAddGateway
            });

            this.m_pPopupMenuLightingControllerBoard = new PopupDialogLib.PPopupMenu(this.components);
            this.m_toolStripLabelTitleLCB.Font = ProjectFonts.MenuTitleFont;
            this.m_toolStripMenuItemSelectLCB.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectLCB_Click);
            this.m_toolStripMenuItemUnselectLCB.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectLCB_Click);
            this.m_toolStripMenuItemSwapLCB.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapLCB_Click);
            this.m_pPopupMenuLightingControllerBoard.Font = ProjectFonts.MenuItemFont;
            this.m_pPopupMenuLightingControllerBoard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripLabelTitleLCB,
            this.m_toolStripSeparatorLCB,
            this.m_toolStripMenuItemSelectLCB,
            this.m_toolStripMenuItemUnselectLCB,
            this.m_toolStripMenuItemSwapLCB
            });

            this.m_pPopupMenuGateway = new PopupDialogLib.PPopupMenu(this.components);
            this.m_toolStripLabelTitleGateway.Font = ProjectFonts.MenuTitleFont;
            this.m_toolStripMenuItemSelectGateway.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectGateway_Click);
            this.m_toolStripMenuItemUnselectGateway.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectGateway_Click);
            this.m_toolStripMenuItemSwapGateway.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapGateway_Click);
            this.m_toolStripMenuItemDeleteGateway.Click += new System.EventHandler(this.Event_toolStripMenuItemDeleteGateway_Click);
            this.m_pPopupMenuGateway.Font = ProjectFonts.MenuItemFont;
            this.m_pPopupMenuGateway.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripLabelTitleGateway,
            this.m_toolStripSeparatorGateway,
            this.m_toolStripMenuItemSelectGateway,
            this.m_toolStripMenuItemUnselectGateway,
            this.m_toolStripMenuItemSwapGateway,
            this.m_toolStripMenuItemDeleteGateway
            });

            this.m_pPopupMenuBrinoRelController = new PopupDialogLib.PPopupMenu(this.components);
            this.m_toolStripLabelTitleBrinoRelController.Font = ProjectFonts.MenuTitleFont;
            this.m_toolStripMenuItemEditBrinoRelController.Click += new System.EventHandler(this.Event_toolStripMenuItemEditBrinoRelController_Click);
            this.m_toolStripMenuItemSelectBrinoRelController.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectBrinoRelController_Click);
            this.m_toolStripMenuItemUnselectBrinoRelController.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectBrinoRelController_Click);
            this.m_toolStripMenuItemEditBrinoRelControllerName.Click += new System.EventHandler(this.Event_toolStripMenuItemEditBrinoRelControllerName_Click);
            this.m_toolStripMenuItemSwapBrinoRelController.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapBrinoRelController_Click);
            this.m_pPopupMenuBrinoRelController.Font = ProjectFonts.MenuItemFont;
            this.m_pPopupMenuBrinoRelController.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripLabelTitleBrinoRelController,
            this.m_toolStripSeparatorBrinoRelController,
            this.m_toolStripMenuItemEditBrinoRelController,
            this.m_toolStripMenuItemSelectBrinoRelController,
            this.m_toolStripMenuItemUnselectBrinoRelController,
            this.m_toolStripMenuItemEditBrinoRelControllerName,
            this.m_toolStripMenuItemSwapBrinoRelController
            });

            // The hardware web pages item is shown only when the current user's tech flag is true,
            // and it is drawn in the project's tech-only color.
            toolStripMenuItemHardwareWebPages.Visible = Misc.Intellispec.CurrentUser._IsSelmerixTech;
            toolStripMenuItemHardwareWebPages.ForeColor = ProjectColors.SelmerixTechOnlyColor;
        }
        /// <summary>
        /// Creates a non-device node (system, folder, lane or inspection module) labeled with a
        /// localized message. It then applies the shared type and index setup.
        /// </summary>
        private DiscoveryTreeNode CreateBasicNode(Msg displayText, NodeType Type, int LaneNumber, int InspectNumber)
        {
            DiscoveryTreeNode Node = m_treeNodeFactory.Create(displayText);
            InitializeBasicNode(Node, Type, LaneNumber, InspectNumber);
            return Node;
        }

        /// <summary>
        /// Overload for nodes labeled with a configured Name, used for lanes and inspection
        /// modules. This lets UpdateNode later replace the label through SetDisplayName.
        /// </summary>
        private DiscoveryTreeNode CreateBasicNode(Name name, NodeType Type, int LaneNumber, int InspectNumber)
        {
            DiscoveryTreeNode Node = m_treeNodeFactory.Create(name);
            InitializeBasicNode(Node, Type, LaneNumber, InspectNumber);
            return Node;
        }

        /// <summary>
        /// Records the node kind and its position in the configuration. The image index is the
        /// NodeType value cast to int, so the tree's image list must hold one icon per NodeType in
        /// enum order; inserting a NodeType member would shift every later icon. No per-node styles
        /// are cloned here, unlike in CreateDeviceNode.
        /// </summary>
        private void InitializeBasicNode(DiscoveryTreeNode Node, NodeType Type, int LaneNumber, int InspectNumber)
        {
            Node.Type = Type;
            Node.ImageIndex = Node.SelectedImageIndex = (int)Type;
            Node.LaneIndex = LaneNumber;
            Node.ModuleIndex = InspectNumber;
        }

        /// <summary>
        /// Builds a node for one piece of hardware, labeled with a localized text chosen by its
        /// type and carrying its MAC address. LaneNumber, InspectNumber and DeviceNumber locate the
        /// device in DiscoveryConfiguration; unassigned devices pass -1 for all three. Any type
        /// other than the five device kinds throws IllegalDefaultCase, so system, lane, module and
        /// folder nodes must go through CreateBasicNode.
        /// </summary>
        private DiscoveryTreeNode CreateDeviceNode(NodeType Type, int LaneNumber, int InspectNumber, int DeviceNumber, MACAddress MAC)
        {
            Msg Text;
            switch (Type)
            {
                case NodeType.PartTrackerNode:
                    Text = m_text.GetMsg("@Part Tracker");
                    break;
                case NodeType.CameraNode:
                    Text = m_text.GetMsg("@Camera");
                    break;
                case NodeType.LightingControllerBoardNode:
                    Text = m_text.GetMsg("@Lighting Controller");
                    break;
                case NodeType.GatewayNode:
                    Text = m_text.GetMsg("@Gateway");
                    break;
                case NodeType.BrinoRelControllerNode:
                    Text = m_text.GetMsg("@Mass");
                    break;
                default:
                    throw new Misc.Exceptions.IllegalDefaultCase(Type);
            }
            DiscoveryTreeNode Node = m_treeNodeFactory.Create(Text, MAC);
            Node.Type = Type;
            Node.ImageIndex = Node.SelectedImageIndex = (int)Type;
            Node.LaneIndex = LaneNumber;
            Node.ModuleIndex = InspectNumber;
            Node.DeviceIndex = DeviceNumber;
            // Each style is cloned and StyleFromParent is turned off, so the text color set below
            // changes only this node and not the tree's shared styles or the parent's look.
            Node.FormatStyle = treeViewSystem.NodeFormatStyle.Clone();
            Node.NormalStyle = treeViewSystem.NormalNodeStyle.Clone();
            Node.HoverStyle = treeViewSystem.HoverNodeStyle.Clone();
            Node.SelectedStyle = treeViewSystem.SelectedNodeStyle.Clone();
            Node.FocusedStyle = treeViewSystem.FocusedNodeStyle.Clone();
            Node.StyleFromParent = false;

            // Red marks a device with no MAC address or with no lane (LaneNumber -1), so every
            // node made by CreateUnassignedDeviceNodes is red. Orange marks an assigned MAC that
            // DiscoveredDevices does not report as present. A present, assigned device keeps the
            // cloned normal color.
            if (MAC.IsNull() ||
                LaneNumber == -1)
            {
                Node.NormalStyle.TextColor = Node.SelectedStyle.TextColor = Node.HoverStyle.TextColor = Node.FocusedStyle.TextColor = Color.Red;
            }
            else if (!DiscoveredDevices.DeviceIsPresent(MAC))
            {
                Node.NormalStyle.TextColor = Node.SelectedStyle.TextColor = Node.HoverStyle.TextColor = Node.FocusedStyle.TextColor = Color.Orange;
            }
            return Node;
        }
        /// <summary>
        /// Passing true discards and recreates every node through BuildTree. Passing false keeps
        /// the existing nodes and calls UpdateTree. Button states are refreshed in both cases,
        /// because lane and module counts may have changed.
        /// </summary>
        private void UpdateOverview(bool Rebuild)
        {           
            if (Rebuild)
            {
                BuildTree();
            }
            else
            {
                UpdateTree();
            }
            UpdateButtons();
           
        }

        /// <summary>
        /// Enables actions from the configuration counts. Adding a lane is allowed only while there
        /// are fewer than 8 lanes. Editing lanes or adding a module needs at least one lane.
        /// Editing modules or sensors needs at least one inspection module across all lanes. Each
        /// line sets a button and its matching wizard or popup menu item together, so the two stay
        /// in step.
        /// </summary>
        private void UpdateButtons()
        {
            btnNewLane.Enabled = toolStripMenuItemWizardNewLane.Enabled = m_toolStripMenuItemAddLane.Enabled = DiscoveryConfiguration.NumberOfLanes < 8;
            btnEditLane.Enabled = toolStripMenuItemWizardEditLane.Enabled = btnNewInspectionModule.Enabled = toolStripMenuItemWizardNewInspectionModule.Enabled = DiscoveryConfiguration.NumberOfLanes > 0;
            // Sum counts inspection modules over all lanes. For example, two lanes with 2 and 0
            // modules give Sum 2, which enables the module and sensor edit actions. With no lanes
            // the loop is skipped, Sum stays 0, and those actions are disabled.
            int Sum = 0;
            if (DiscoveryConfiguration.NumberOfLanes > 0)
            {
                for (int i = 0; i < DiscoveryConfiguration.NumberOfLanes; i++)
                {
                    Sum += DiscoveryConfiguration.LaneConfiguration[i].NumberOfInspectionModules;
                }
            }
            btnEditInspectionModule.Enabled = toolStripMenuItemWizardEditInspectionModule.Enabled = btnEditSensor.Enabled = toolStripMenuItemWizardEditCamera.Enabled = Sum > 0;
        }
        /// <summary>
        /// Asks DiscoveryConfiguration to recompute its unassigned device list, then reads the
        /// count and adds one node per device under the given folder. The rebuild must come first
        /// so the count and list read below are current. Every node gets -1 for lane, module and
        /// device, which CreateDeviceNode colors red.
        /// </summary>
        private void CreateUnassignedDeviceNodes(DiscoveryTreeNode UnassignedFolderNode)
        {
            DiscoveryConfiguration.RebuildUnassignedDevices();
            if (DiscoveryConfiguration.NumberOfUnassignedDevices > 0)
            {
                for (int i = 0; i < DiscoveryConfiguration.NumberOfUnassignedDevices; i++)
                {
                    var ThisDevice = DiscoveryConfiguration.UnassignedDevices[i];
                    // CameraNode is the fallback, so a device type not matched below, cameras
                    // included, still maps to a node type that CreateDeviceNode accepts instead of
                    // throwing.
                    var Type = NodeType.CameraNode;
                    switch (ThisDevice.DeviceType)
                    {
                        case DeviceTypes.PartTracker:
                            Type = NodeType.PartTrackerNode;
                            break;
                        case DeviceTypes.LightingController:
                            Type = NodeType.LightingControllerBoardNode;
                            break;
                        case DeviceTypes.StepperController:
                            Type = NodeType.GatewayNode;
                            break;
                        case DeviceTypes.BrinoRelController:
                            Type = NodeType.BrinoRelControllerNode;
                            break;
                    }
                    DiscoveryTreeNode p = CreateDeviceNode(Type, -1, -1, -1, ThisDevice.MACAddress);
                    UnassignedFolderNode.Nodes.Add(p);
                }
            }          
        }
        /// <summary>
        /// Recreates the whole tree from DiscoveryConfiguration. The System root holds one node per
        /// lane in configuration order, then the Unassigned Devices folder. Each lane holds its
        /// part tracker first, then its inspection modules. Each module holds its sensors and then
        /// its lighting controller boards. Every node records the i, j and k it was built from,
        /// which UpdateNode uses to find the same configuration entry, so adding, removing or
        /// reordering lanes, modules or sensors needs a rebuild rather than an update.
        /// </summary>
        private void BuildTree()
        {
            treeViewSystem.Nodes.Clear();
            // The root and lane nodes pass 0 for indices they do not use, so the root's LaneIndex
            // 0 does not refer to a lane.
            DiscoveryTreeNode System = CreateBasicNode(m_text.GetMsg("@System"), NodeType.SystemNode, 0, 0);
            treeViewSystem.Nodes.Add(System);
            if (DiscoveryConfiguration.NumberOfLanes > 0)
            {
                for (int i = 0; i < DiscoveryConfiguration.NumberOfLanes; i++)
                {
                    LaneDiscoveryConfiguration lc = DiscoveryConfiguration.LaneConfiguration[i];
                    DiscoveryTreeNode Lane = CreateBasicNode(lc.Name, NodeType.LaneNode, i, 0);
                    System.Nodes.Add(Lane);
                    // Every lane gets a part tracker node even when no MAC is configured, and such
                    // a node is shown red.
                    Lane.Nodes.Add(CreateDeviceNode(NodeType.PartTrackerNode, i, 0, 0, lc.PartTracker_MACAddress));
                    if (lc.NumberOfInspectionModules > 0)
                    {
                        for (int j = 0; j < lc.NumberOfInspectionModules; j++)
                        {
                            InspectionModuleDiscoveryConfiguration im = DiscoveryConfiguration.LaneConfiguration[i].InspectionModuleConfiguration[j];
                            DiscoveryTreeNode Inspect = CreateBasicNode(im.Name, NodeType.InspectionModuleNode, i, j);
                            Lane.Nodes.Add(Inspect);
                            if (im.NumberOfSensors > 0)
                            {                               
                                for (int k = 0; k < im.NumberOfSensors; k++)
                                {                                   
                                    DiscoveryTreeNode p;
                                    // A sensor entry whose SensorType is BrinoRelController
                                    // becomes a BrinoRel controller node, and every other sensor
                                    // type is shown as a camera.
                                    if (im.SensorConfiguration[k].SensorType == DeviceTypes.BrinoRelController)
                                    {
                                        p = CreateDeviceNode(NodeType.BrinoRelControllerNode, i, j, k, im.SensorConfiguration[k].MACAddress);
                                    }
                                    else
                                    {
                                        p = CreateDeviceNode(NodeType.CameraNode, i, j, k, im.SensorConfiguration[k].MACAddress);
                                    }
                                    Inspect.Nodes.Add(p);
                                    // The gateway becomes a child of its sensor node and gets the
                                    // sensor's index k. UpdateNode therefore reads
                                    // Gateway_MACAddress from that same sensor entry.
                                    if (im.SensorConfiguration[k].UseGateway)
                                    {
                                        p.Nodes.Add(CreateDeviceNode(NodeType.GatewayNode, i, j, k, im.SensorConfiguration[k].Gateway_MACAddress));
                                    }
                                }
                            }
                            if (im.NumberOfLightingControllerBoards > 0)
                            {
                                // Boards are stored in four fixed fields, so k 0 to 3 maps to LCB1
                                // to LCB4. A count above 4 creates nodes only for the first four
                                // boards.
                                for (int k = 0; k < im.NumberOfLightingControllerBoards; k++)
                                {
                                    switch (k)
                                    {
                                        case 0:
                                            Inspect.Nodes.Add(CreateDeviceNode(NodeType.LightingControllerBoardNode, i, j, k, im.LCB1_MACAddress));
                                            break;
                                        case 1:
                                            Inspect.Nodes.Add(CreateDeviceNode(NodeType.LightingControllerBoardNode, i, j, k, im.LCB2_MACAddress));
                                            break;
                                        case 2:
                                            Inspect.Nodes.Add(CreateDeviceNode(NodeType.LightingControllerBoardNode, i, j, k, im.LCB3_MACAddress));
                                            break;
                                        case 3:
                                            Inspect.Nodes.Add(CreateDeviceNode(NodeType.LightingControllerBoardNode, i, j, k, im.LCB4_MACAddress));
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The Unassigned Devices folder is always added last under System, even when no device
            // ends up in it.
            DiscoveryTreeNode Unassigned = CreateBasicNode(m_text.GetMsg("@Unassigned Devices"), NodeType.UnassignedFolder, 0, 0);
            System.Nodes.Add(Unassigned);
            CreateUnassignedDeviceNodes(Unassigned);
            // Compact is called only after every node, including the unassigned ones, has been
            // created. The tree is then fully expanded so every device is visible.
            m_treeNodeFactory.Compact();
            treeViewSystem.ExpandAll();

        }

        #endregion
        /// <summary>
        /// Refreshes one existing node in place from DiscoveryConfiguration without recreating it.
        /// Lane and inspection module nodes get their configured name again. Device nodes get their
        /// MAC address reread from the entry that their stored indices point to and stored back on
        /// the node. The node's four style colors are then recomputed with the same red and orange
        /// rules as CreateDeviceNode.
        /// </summary>
        private void UpdateNode(DiscoveryTreeNode Node)
        {
            // MAC starts as a new MACAddress and is overwritten only for device node types. Lane
            // and module nodes go through the color checks below with this initial value.
            MACAddress MAC = new MACAddress();
            switch (Node.Type)
            {
                case NodeType.LaneNode:
                    Node.SetDisplayName(DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].Name);
                    break;
                case NodeType.PartTrackerNode:
                    MAC = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].PartTracker_MACAddress;
                    Node._MACAddress = MAC;
                    break;
                case NodeType.InspectionModuleNode:
                    Node.SetDisplayName(DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].Name);
                    break;
                case NodeType.CameraNode:
                    MAC = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].MACAddress;
                    Node._MACAddress = MAC;
                    break;
                case NodeType.LightingControllerBoardNode:
                    // DeviceIndex 0 to 3 selects LCB1 to LCB4, matching the order BuildTree used.
                    // Any other index leaves MAC at its initial value.
                    switch (Node.DeviceIndex)
                    {
                        case 0:
                            MAC = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].LCB1_MACAddress;
                            break;
                        case 1:
                            MAC = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].LCB2_MACAddress;
                            break;
                        case 2:
                            MAC = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].LCB3_MACAddress;
                            break;
                        case 3:
                            MAC = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].LCB4_MACAddress;
                            break;
                    }
                    Node._MACAddress = MAC;
                    break;
                // A gateway node shares the DeviceIndex of its parent sensor, so its MAC comes
                // from that sensor's Gateway_MACAddress.
                case NodeType.GatewayNode:
                    MAC = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].Gateway_MACAddress;
                    Node._MACAddress = MAC;
                    break;
                // BrinoRel controller nodes are built from sensor entries, so their MAC is read
                // from the same SensorConfiguration field as cameras.
                case NodeType.BrinoRelControllerNode:
                    MAC = DiscoveryConfiguration.LaneConfiguration[Node.LaneIndex].InspectionModuleConfiguration[Node.ModuleIndex].SensorConfiguration[Node.DeviceIndex].MACAddress;
                    Node._MACAddress = MAC;
                    break;
            }
            // The checks run in the same order as in CreateDeviceNode. A missing MAC or no lane
            // gives red, and the early return stops the orange check from overriding it.
            if (MAC.IsNull() ||
                Node.LaneIndex == -1)
            {
                Node.NormalStyle.TextColor = Node.SelectedStyle.TextColor = Node.HoverStyle.TextColor = Node.FocusedStyle.TextColor = Color.Red;
                return;
            }
            if (!DiscoveredDevices.DeviceIsPresent(MAC))
            {
                Node.NormalStyle.TextColor = Node.SelectedStyle.TextColor = Node.HoverStyle.TextColor = Node.FocusedStyle.TextColor = Color.Orange;
                return;
            }
            // Unlike CreateDeviceNode, which leaves a present device at its cloned normal color,
            // this sets the color explicitly. A node that was red or orange turns back once its
            // device is configured and found. The value used is the tree's hover style text color.
            Node.NormalStyle.TextColor = Node.SelectedStyle.TextColor = Node.HoverStyle.TextColor = Node.FocusedStyle.TextColor = this.treeViewSystem.HoverNodeStyle.TextColor;
        }
        
    }
}
