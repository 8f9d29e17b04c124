/*
 * Sets up the discovery overview form's tree view, its right-click menus and the nodes that fill
 * the tree. The tree view takes colours, fonts and an image list, and each node kind gets its own
 * popup menu with a title, a separator and action items whose Click events go to the form's
 * handlers. Nodes are made through m_treeNodeFactory and then stamped with a node type, an image
 * index and lane, module and device indices that tie them to DiscoveryConfiguration. Device nodes
 * also get their own copies of the tree's styles, so their text can turn red or orange by MAC and
 * discovery state. UpdateOverview either rebuilds or updates the tree and then re-enables buttons
 * from the current lane and module counts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DiscoveryLib
{
	public partial class FormDiscoveryOverview : Form, PopupDialogLib.IBackground
	{
		/// <summary>
		/// Applies the project colours and fonts to treeViewSystem and attaches imageListTreeIcons,
		/// which the image indexes set on nodes below refer to.
		/// </summary>
		void ConfigureTreeView()
		{
			// Lines between nodes are drawn dark gray, and nodes use the project's 12-point
			// default font as their base format.
			treeViewSystem.ColorStyle.LineColor = System.Drawing.Color.DarkGray;
			treeViewSystem.NodeFormatStyle.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont12;
			// The scroll bar buttons use the same dark green gradient as the rest of the project,
			// with white arrows.
			treeViewSystem.ScrollBarStyle.ButtonColor = GUIElementsLib.ProjectColors.DarkGreenBackColor;
			treeViewSystem.ScrollBarStyle.ButtonFadeColor = GUIElementsLib.ProjectColors.DarkGreenBackFadeColor;
			treeViewSystem.ScrollBarStyle.ButtonFillStyle = LidorSystems.IntegralUI.Style.FillStyle.Horizontal;
			treeViewSystem.ScrollBarStyle.ArrowColor = System.Drawing.Color.White;

			// Selected and focused nodes get the same colours and fill, so a node looks the same
			// whether it is only selected or also has focus.
			treeViewSystem.SelectedNodeStyle.BackColor = GUIElementsLib.ProjectColors.SelectedBackColor;
			treeViewSystem.SelectedNodeStyle.BackFadeColor = GUIElementsLib.ProjectColors.SelectedBackFadeColor;
			treeViewSystem.SelectedNodeStyle.FillStyle = LidorSystems.IntegralUI.Style.FillStyle.Horizontal;

			treeViewSystem.FocusedNodeStyle.BackColor = GUIElementsLib.ProjectColors.SelectedBackColor;
			treeViewSystem.FocusedNodeStyle.BackFadeColor = GUIElementsLib.ProjectColors.SelectedBackFadeColor;
			treeViewSystem.FocusedNodeStyle.FillStyle = LidorSystems.IntegralUI.Style.FillStyle.Horizontal;

			// A transparent back colour lets whatever lies behind the tree show through.
			treeViewSystem.BackColor = System.Drawing.Color.Transparent;
			// Node ImageIndex values are set from the NodeType value, so this image list must hold
			// its icons in the same order as the NodeType values.
			treeViewSystem.ImageList = imageListTreeIcons;
		}

		/// <summary>
		/// Builds one popup menu per node kind and wires each item's Click to its handler. Handlers
		/// are attached with +=, so calling this more than once would subscribe each handler again
		/// and a click would run it more than once.
		/// </summary>
		void CreateMenus()
		{
			#region General menu
			//
			// m_pPopupMenuSystem
			// 
			m_pPopupMenuSystem = new PopupDialogLib.PPopupMenu(this.components);

			// Every menu follows the same pattern: the title label takes the menu title font, the
			// menu itself takes the item font, and the items are added as title, separator, then
			// actions.
			this.m_toolStripLabelTitleSystem.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;

			// The general menu offers only adding a lane, which UpdateButtons later enables only
			// while there are fewer than 8 lanes.
			this.m_toolStripMenuItemAddLane.Click += new System.EventHandler(this.Event_toolStripMenuItemAddLane_Click);

			this.m_pPopupMenuSystem.Font = GUIElementsLib.ProjectFonts.MenuItemFont;
			// The title label and separator come first so the actions appear under a heading.
			this.m_pPopupMenuSystem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 
				m_toolStripLabelTitleSystem, 
				m_toolStripSeparatorSystem, 
				m_toolStripMenuItemAddLane
			});
			#endregion

			#region Lane menu
			//
			// m_pPopupMenuLane
			// 
			m_pPopupMenuLane = new PopupDialogLib.PPopupMenu(this.components);

			this.m_toolStripLabelTitleLane.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;

			// The lane menu can rename, edit, insert or delete a lane, or add an inspection module
			// to it.
			this.m_toolStripMenuItemEditLaneName.Click += new System.EventHandler(this.Event_toolStripMenuItemEditLaneName_Click);
			this.m_toolStripMenuItemEditLane.Click += new System.EventHandler(this.Event_toolStripMenuItemEditLane_Click);
			this.m_toolStripMenuItemInsertLane.Click += new EventHandler(this.Event_toolStripMenuItemInsertLane_Click);
			this.m_toolStripMenuItemDeleteLane.Click += new System.EventHandler(this.Event_toolStripMenuItemDeleteLane_Click);
			this.m_toolStripMenuItemAddInspectionModule.Click += new System.EventHandler(this.Event_toolStripMenuItemAddInspectionModule_Click);

			this.m_pPopupMenuLane.Font = GUIElementsLib.ProjectFonts.MenuItemFont;
			this.m_pPopupMenuLane.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 
				m_toolStripLabelTitleLane,
				m_toolStripSeparatorLane,
				m_toolStripMenuItemEditLaneName,
				m_toolStripMenuItemEditLane,
				m_toolStripMenuItemInsertLane,
				m_toolStripMenuItemDeleteLane,
				m_toolStripMenuItemAddInspectionModule
			});
			#endregion

			#region Part Tracker, Laser
			//
			// m_pPopupMenuPartTracker
			//
			m_pPopupMenuPartTracker = new PopupDialogLib.PPopupMenu(this.components);

			this.m_toolStripLabelTitlePartTracker.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;

			// Part tracker, PDN I/O, gateway servo, lighting controller and gateway menus share
			// the select, unselect and swap trio, each with its own items and handlers.
			this.m_toolStripMenuItemSelectPartTracker.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectPartTracker_Click);
			this.m_toolStripMenuItemUnselectPartTracker.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectPartTracker_Click);
			this.m_toolStripMenuItemSwapPartTracker.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapPartTracker_Click);

			this.m_pPopupMenuPartTracker.Font = GUIElementsLib.ProjectFonts.MenuItemFont;
			this.m_pPopupMenuPartTracker.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				m_toolStripLabelTitlePartTracker,
				m_toolStripSeparatorPartTracker,
				m_toolStripMenuItemSelectPartTracker,
				m_toolStripMenuItemUnselectPartTracker,
				m_toolStripMenuItemSwapPartTracker
			});
			#endregion
			
			#region PDN IO

			//
			// m_pPopupMenuPDNIO
			// 
			m_pPopupMenuPDNIO = new PopupDialogLib.PPopupMenu(this.components);

			this.m_toolStripLabelTitlePDNIO.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;

			this.m_toolStripMenuItemSelectPDNIO.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectPDNIO_Click);
			this.m_toolStripMenuItemUnselectPDNIO.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectPDNIO_Click);
			this.m_toolStripMenuItemSwapPDNIO.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapPDNIO_Click);

			this.m_pPopupMenuPDNIO.Font = GUIElementsLib.ProjectFonts.MenuItemFont;
			this.m_pPopupMenuPDNIO.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				m_toolStripLabelTitlePDNIO,
				m_toolStripSeparatorPDNIO,
				m_toolStripMenuItemSelectPDNIO,
				m_toolStripMenuItemUnselectPDNIO,
				m_toolStripMenuItemSwapPDNIO
			});
			#endregion PDN IO
			
			#region Gateway Servo
			//
			// m_pPopupMenuGatewayServo
			// 
			m_pPopupMenuGatewayServo = new PopupDialogLib.PPopupMenu(this.components);

			this.m_toolStripLabelTitleGatewayServo.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;

			this.m_toolStripMenuItemSelectGatewayServo.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectGatewayServo_Click);
			this.m_toolStripMenuItemUnselectGatewayServo.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectGatewayServo_Click);
			this.m_toolStripMenuItemSwapGatewayServo.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapGatewayServo_Click);

			this.m_pPopupMenuGatewayServo.Font = GUIElementsLib.ProjectFonts.MenuItemFont;
			this.m_pPopupMenuGatewayServo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				m_toolStripLabelTitleGatewayServo,
				m_toolStripSeparatorGatewayServo,
				m_toolStripMenuItemSelectGatewayServo,
				m_toolStripMenuItemUnselectGatewayServo,
				m_toolStripMenuItemSwapGatewayServo
			});
			#endregion

			#region InspectionModule

			//
			// m_pPopupMenuInspectionModule
			//
			m_pPopupMenuInspectionModule = new PopupDialogLib.PPopupMenu(this.components);

			this.m_toolStripLabelTitleInspectionModule.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;

			// The inspection module menu wires edit, insert, delete and change, plus the
			// add-gateway handler.
			this.m_toolStripMenuItemEditInspectionModule.Click += new System.EventHandler(this.Event_toolStripMenuItemEditInspectionModule_Click);
			this.m_toolStripMenuItemInsertInspectionModule.Click += new System.EventHandler(this.Event_toolStripMenuItemInsertInspectionModule_Click);
			this.m_toolStripMenuItemDeleteInspectionModule.Click += new System.EventHandler(this.Event_toolStripMenuItemDeleteInspectionModule_Click);
			this.m_toolStripMenuItemChangeInspectionModule.Click += new System.EventHandler(this.Event_toolStripMenuItemChangeInspectionModule_Click);
			// This add-gateway item is not placed in the inspection module menu below; it is
			// listed in the camera menu instead.
			this.m_toolStripMenuItemAddGateway.Click += new System.EventHandler(this.Event_toolStripMenuItemAddGateway_Click);

			this.m_pPopupMenuInspectionModule.Font = GUIElementsLib.ProjectFonts.MenuItemFont;
			// The items list holds title, separator and the four module actions.
			this.m_pPopupMenuInspectionModule.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				m_toolStripLabelTitleInspectionModule,
				m_toolStripSeparatorInspectionModule,
				m_toolStripMenuItemEditInspectionModule,
				m_toolStripMenuItemInsertInspectionModule,
				m_toolStripMenuItemDeleteInspectionModule,
				m_toolStripMenuItemChangeInspectionModule
			});
			#endregion

			#region Camera
			//
			// m_pPopupMenuCamera
			// 
			m_pPopupMenuCamera = new PopupDialogLib.PPopupMenu(this.components);

			this.m_toolStripLabelTitleCamera.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;

			// The camera menu has the most actions, including renaming the camera and switching it
			// between dual and single snap.
			this.m_toolStripMenuItemEditCamera.Click += new System.EventHandler(this.Event_toolStripMenuItemEditCamera_Click);
			this.m_toolStripMenuItemSelectCamera.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectCamera_Click);
			this.m_toolStripMenuItemUnselectCamera.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectCamera_Click);
			this.m_toolStripMenuItemEditCameraName.Click += new System.EventHandler(this.Event_toolStripMenuItemEditCameraName_Click);
			this.m_toolStripMenuItemSwapCamera.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapCamera_Click);
			this.m_toolStripMenuItemMakeDualSnapCamera.Click += new System.EventHandler(this.Event_toolStripMenuItemMakeDualSnapCamera_Click);
			this.m_toolStripMenuItemMakeSingleSnapCamera.Click += new System.EventHandler(this.Event_toolStripMenuItemMakeSingleSnapCamera_Click);

			this.m_pPopupMenuCamera.Font = GUIElementsLib.ProjectFonts.MenuItemFont;
			// A ToolStripItem belongs to one ToolStrip at a time, so each menu has its own set of
			// item fields.
			this.m_pPopupMenuCamera.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				m_toolStripLabelTitleCamera,
				m_toolStripSeparatorCamera,
				m_toolStripMenuItemEditCamera,
				m_toolStripMenuItemSelectCamera,
				m_toolStripMenuItemUnselectCamera,
				m_toolStripMenuItemEditCameraName,
				m_toolStripMenuItemSwapCamera,
				this.m_toolStripMenuItemAddGateway,
				m_toolStripMenuItemMakeDualSnapCamera,
				m_toolStripMenuItemMakeSingleSnapCamera
			});
			#endregion

			#region LCB
			//
			// m_pPopupMenuLightingControllerBoard
			//
			m_pPopupMenuLightingControllerBoard = new PopupDialogLib.PPopupMenu(this.components);

			this.m_toolStripLabelTitleLCB.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;

			this.m_toolStripMenuItemSelectLCB.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectLCB_Click);
			this.m_toolStripMenuItemUnselectLCB.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectLCB_Click);
			this.m_toolStripMenuItemSwapLCB.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapLCB_Click);

			this.m_pPopupMenuLightingControllerBoard.Font = GUIElementsLib.ProjectFonts.MenuItemFont;
			this.m_pPopupMenuLightingControllerBoard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				m_toolStripLabelTitleLCB,
				m_toolStripSeparatorLCB,
				m_toolStripMenuItemSelectLCB,
				m_toolStripMenuItemUnselectLCB,
				m_toolStripMenuItemSwapLCB
			});
			#endregion

			#region Gateway
			//
			// m_pPopupMenuGateway
			// 
			m_pPopupMenuGateway = new PopupDialogLib.PPopupMenu(this.components);

			this.m_toolStripLabelTitleGateway.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;

			this.m_toolStripMenuItemSelectGateway.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectGateway_Click);
			this.m_toolStripMenuItemUnselectGateway.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectGateway_Click);
			this.m_toolStripMenuItemSwapGateway.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapGateway_Click);
			// Of the select/unselect/swap menus, only the gateway menu also offers delete.
			this.m_toolStripMenuItemDeleteGateway.Click += new System.EventHandler(this.Event_toolStripMenuItemDeleteGateway_Click);

			this.m_pPopupMenuGateway.Font = GUIElementsLib.ProjectFonts.MenuItemFont;
			this.m_pPopupMenuGateway.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				m_toolStripLabelTitleGateway,
				m_toolStripSeparatorGateway,
				m_toolStripMenuItemSelectGateway,
				m_toolStripMenuItemUnselectGateway,
				m_toolStripMenuItemSwapGateway,
				m_toolStripMenuItemDeleteGateway
			});
			#endregion

			#region brinoRel Controller
			//
			// m_pPopupMenuBrinoRelController
			// 
			m_pPopupMenuBrinoRelController = new PopupDialogLib.PPopupMenu(this.components);

			this.m_toolStripLabelTitleBrinoRelController.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;
			
			// The brinoRel and T4K controller menus match the camera menu's edit, select,
			// unselect, rename and swap actions, without the gateway and snap items.
			this.m_toolStripMenuItemEditBrinoRelController.Click += new System.EventHandler(this.Event_toolStripMenuItemEditBrinoRelController_Click);
			this.m_toolStripMenuItemSelectBrinoRelController.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectBrinoRelController_Click);
			this.m_toolStripMenuItemUnselectBrinoRelController.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectBrinoRelController_Click);
			this.m_toolStripMenuItemEditBrinoRelControllerName.Click += new System.EventHandler(this.Event_toolStripMenuItemEditBrinoRelControllerName_Click);
			this.m_toolStripMenuItemSwapBrinoRelController.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapBrinoRelController_Click);

			this.m_pPopupMenuBrinoRelController.Font = GUIElementsLib.ProjectFonts.MenuItemFont;
			this.m_pPopupMenuBrinoRelController.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				m_toolStripLabelTitleBrinoRelController,
				m_toolStripSeparatorBrinoRelController,
				m_toolStripMenuItemEditBrinoRelController,
				m_toolStripMenuItemSelectBrinoRelController,
				m_toolStripMenuItemUnselectBrinoRelController,
				m_toolStripMenuItemEditBrinoRelControllerName,
				m_toolStripMenuItemSwapBrinoRelController
			});
			#endregion
			
			#region T4K Controller
			//
			// m_pPopupMenuT4KController
			// 
			m_pPopupMenuT4KController = new PopupDialogLib.PPopupMenu(this.components);

			this.m_toolStripLabelTitleT4KController.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;
			
			this.m_toolStripMenuItemEditT4KController.Click += new System.EventHandler(this.Event_toolStripMenuItemEditT4KController_Click);
			this.m_toolStripMenuItemSelectT4KController.Click += new System.EventHandler(this.Event_toolStripMenuItemSelectT4KController_Click);
			this.m_toolStripMenuItemUnselectT4KController.Click += new System.EventHandler(this.Event_toolStripMenuItemUnselectT4KController_Click);
			this.m_toolStripMenuItemEditT4KControllerName.Click += new System.EventHandler(this.Event_toolStripMenuItemEditT4KControllerName_Click);
			this.m_toolStripMenuItemSwapT4KController.Click += new System.EventHandler(this.Event_toolStripMenuItemSwapT4KController_Click);

			this.m_pPopupMenuT4KController.Font = GUIElementsLib.ProjectFonts.MenuItemFont;
			this.m_pPopupMenuT4KController.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				m_toolStripLabelTitleT4KController,
				m_toolStripSeparatorT4KController,
				m_toolStripMenuItemEditT4KController,
				m_toolStripMenuItemSelectT4KController,
				m_toolStripMenuItemUnselectT4KController,
				m_toolStripMenuItemEditT4KControllerName,
				m_toolStripMenuItemSwapT4KController
			});
			#endregion
					
			// The hardware web pages item is shown only to users flagged _IsSelmerixTech, and its
			// colour marks it as one of those items.
			this.toolStripMenuItemHardwareWebPages.Visible = Misc.Intellispec.CurrentUser._IsSelmerixTech;
			this.toolStripMenuItemHardwareWebPages.ForeColor = GUIElementsLib.ProjectColors.SelmerixTechOnlyColor;
			
		}



		/// <summary>
		/// Makes a plain tree node from a localized message, passing null in place of a MAC, then
		/// stamps it with type, icon and indices.
		/// </summary>
		DiscoveryTreeNode CreateBasicNode(Selmerix.Localization.Msg displayText, NodeType Type, int LaneNumber, int InspectNumber)
		{
			DiscoveryTreeNode node = m_treeNodeFactory.Create(displayText, null);
			InitializeBasicNode(node, Type, LaneNumber, InspectNumber);
			return node;
		}
		
		/// <summary>
		/// Same as the message overload but builds the node's text from a Name through the factory.
		/// </summary>
		DiscoveryTreeNode CreateBasicNode(Selmerix.Localization.Name name, NodeType Type, int LaneNumber, int InspectNumber)
		{
			DiscoveryTreeNode node = m_treeNodeFactory.Create(name);
			InitializeBasicNode(node, Type, LaneNumber, InspectNumber);
			return node;
		}

		/// <summary>
		/// Shared by both CreateBasicNode overloads. The icon comes straight from the NodeType
		/// value cast to int, so a node whose type has value 3 shows image 3 in imageListTreeIcons,
		/// both normally and when selected.
		/// </summary>
		void InitializeBasicNode(DiscoveryTreeNode Node, NodeType Type, int LaneNumber, int InspectNumber)
		{
			Node.Type = Type;
			Node.ImageIndex = Node.SelectedImageIndex = (int)Type;
			Node.LaneIndex = LaneNumber;
			Node.ModuleIndex = InspectNumber;
		}


		
		/// <summary>
		/// Builds a tree node for one device. It picks the localized label for Type, may swap in a
		/// MAC taken from DiscoveryConfiguration, creates the node, sets icon and indices, copies
		/// the tree's styles onto it, and colours the text by MAC and discovery state. Any Type
		/// without a case below throws.
		/// </summary>
		DiscoveryTreeNode CreateDeviceNode(NodeType Type, int LaneNumber, int InspectNumber, int DeviceNumber, MACAddress MAC_)
		{
			MACAddress MAC = MAC_;
			DiscoveryTreeNode node;
			Selmerix.Localization.Msg msg;
			// Set for sensor kinds handled without a MAC. When true, the red and orange text
			// marking further down is skipped.
			bool noMACnoRedButton = false;

			TraceLine("CreateDeviceNode - Type = {0}", Type.ToString());
			

			switch (Type)
			{
				case NodeType.PartTrackerNode:
					msg = m_text.GetMsg("@Part Tracker");
					string sTemp1 = m_text.GetText("@Part Tracker");
					break;
				case NodeType.CameraNode:
					// A -1 in any index means the node is not tied to a configured sensor, so the
					// label is chosen without reading the configuration, which would otherwise be
					// indexed with -1.
					if(LaneNumber == -1 || InspectNumber == -1 || DeviceNumber == -1)
					{
						msg = m_text.GetMsg("@Camera");
					}
					else
					{
						// A sensor whose DualSnapType is anything other than DualSnapType_NONE is
						// labelled "@Camera"; a sensor with DualSnapType_NONE is labelled
						// "@Camera**".
						if (DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[InspectNumber].SensorConfiguration[DeviceNumber].DualSnapType != Misc.Intellispec.DualSnapTypes.DualSnapType_NONE)
							msg = m_text.GetMsg("@Camera");
						else
							msg = m_text.GetMsg("@Camera**");
					}
					string sTemp = m_text.GetText("@Camera");
					break;
				case NodeType.CameraMuxNodeCam2:
					msg = m_text.GetMsg("@Camera Two");
					string s = m_text.GetText("@Camera Two");
					// The second camera of a mux takes MACAddress2 from sensor 0 of the module in
					// place of the MAC passed in. There is no -1 check here, so LaneNumber and
					// InspectNumber must be valid indices.
					MAC = DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[InspectNumber].SensorConfiguration[0].MACAddress2;
					break;
				case NodeType.LightingControllerBoardNode:
					msg = m_text.GetMsg("@Lighting Controller");
					string sLightCntlr = m_text.GetText("@Lighting Controller");
					break;
				case NodeType.GatewayNode:
					msg = m_text.GetMsg("@Gateway");
					string sGateway = m_text.GetText("@Gateway");
					break;
				case NodeType.BrinoRelControllerNode:
					msg = m_text.GetMsg("@Mass");
					string sMass = m_text.GetText("@Mass");
					break;
				case NodeType.SIM:
					msg = m_text.GetMsg("@SIM Module");
					string sSIM = m_text.GetText("@SIM Module");
					break;
				
				case NodeType.DTLC:
					msg = m_text.GetMsg("@Dual Trigger Lighting Controller");
					string sDualTriggerLighting = m_text.GetText("@Dual Trigger Lighting Controller");
					break;
				
				case NodeType.T4kInterfaceNode:
					msg = m_text.GetMsg("@Sensor Interface");
					string sSensorInterface = m_text.GetText("@Sensor Interface");
					// A sensor interface passed a null MAC takes the MAC of sensor 0, but only if
					// the module has at least one sensor. Sensor 0 would not exist when
					// NumberOfSensors is 0.
					if (MAC.IsNull() && DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[InspectNumber].NumberOfSensors > 0)
					{
						MAC = DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[InspectNumber].SensorConfiguration[0].MACAddress;
					}
					break;
				case NodeType.DSC:
					msg = m_text.GetMsg("@Dual Force Sensor");
					string sDualForceSensor = m_text.GetText("@Dual Force Sensor");
					// The dual force, force, X ray, high frequency, proximity, acoustic and cocked
					// crown cases all set the flag, so their text is never coloured red or orange.
					noMACnoRedButton = true;
					break;
				case NodeType.Force:
					msg = m_text.GetMsg("@Force Sensor");
					string st = m_text.GetText("@Force Sensor");
					noMACnoRedButton = true;
					break;
				case NodeType.XRay:
					msg = m_text.GetMsg("@X Ray");
					noMACnoRedButton = true;
					break;
				case NodeType.HighFrequency:
					msg = m_text.GetMsg("@High Frequency");
					noMACnoRedButton = true;
					break;
				case NodeType.Proximity:
					msg = m_text.GetMsg("@Proximity");
					noMACnoRedButton = true;
					break;
				case NodeType.Accoustic:
					msg = m_text.GetMsg("@Acoustic");
					noMACnoRedButton = true;
					break;
				case NodeType.CockedCrown:
					msg = m_text.GetMsg("@Cocked Crown");
					noMACnoRedButton = true;
					break;

				case NodeType.RabbitIONode:
					msg = m_text.GetMsg("@PDN I/O");
					string sPdnIO = m_text.GetText("@PDN I/O");
					break;
				case NodeType.NSI_Laser:
					msg = m_text.GetMsg("@Laser Sensor");
					string sLaser = m_text.GetText("@Laser Sensor");
					break;
				case NodeType.NSI_Contrast:
					msg = m_text.GetMsg("@Contrast Sensor");
					string sContrast = m_text.GetText("@Contrast Sensor");
					break;
				case NodeType.GateLeakDetector:
					msg = m_text.GetMsg("@Closure Pinhole Detector");
					string sGateLeakDetector = m_text.GetText("@Closure Pinhole Detector");
					break;
				default:
					// Any NodeType without a case here, including ones added later, ends in this
					// exception, so new device kinds need a case of their own.
					throw new Misc.Exceptions.IllegalDefaultCase(Type);
				
			}
			// The node is created with the chosen label and the MAC as it stands after the switch,
			// which may differ from the MAC_ argument.
			node = m_treeNodeFactory.Create(msg, MAC);

			node.Type = Type;
			
			{
				TraceLine("========  >>>>>>>>>  CreateDeviceNode Node.Type = {0}", Type.ToString());
				
				// The icon is normally the NodeType value, as in InitializeBasicNode. DTLC and SIM
				// are the exceptions and reuse the images at fixed indices 5 and 7.
				int x = (int)Type;
				if (Type == NodeType.DTLC)
					x = 5;
				if (Type == NodeType.SIM)
					x = 7;
				node.ImageIndex = node.SelectedImageIndex = x;	
				
			}

			// The indices locate this device in DiscoveryConfiguration.LaneConfiguration; -1
			// values leave it unassigned and are checked below for lane.
			node.LaneIndex = LaneNumber;
			node.ModuleIndex = InspectNumber;
			node.DeviceIndex = DeviceNumber;

			// Each style is cloned from the tree, so the red or orange text set below changes only
			// this node and not the tree-wide styles. StyleFromParent false makes the node use
			// these copies.
			node.FormatStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemFormatStyle)treeViewSystem.NodeFormatStyle.Clone();
			node.NormalStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)treeViewSystem.NormalNodeStyle.Clone();
			node.HoverStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)treeViewSystem.HoverNodeStyle.Clone();
			node.SelectedStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)treeViewSystem.SelectedNodeStyle.Clone();
			node.FocusedStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)treeViewSystem.FocusedNodeStyle.Clone();
			node.StyleFromParent = false;

			node.UpdateDisplayText();

			// Red marks a device with no MAC or no lane, unless the flag is set. The orange branch
			// is reached only with a MAC and a lane, and fires when DiscoveredDevices does not
			// report that MAC present. For example, a camera with a configured MAC that was not
			// discovered turns orange, while a force sensor with a null MAC keeps its normal
			// colour.
			if (MAC.IsNull() || LaneNumber == -1)
			{
				TraceLine("CreateDeviceNode - RED  --- Node = {0}  ({1})", node.Type.ToString(), (int)node.Type);
				if(noMACnoRedButton == false)
					node.NormalStyle.TextColor = node.SelectedStyle.TextColor = node.HoverStyle.TextColor = node.FocusedStyle.TextColor = System.Drawing.Color.Red;
			}
			else if (DiscoveredDevices.DeviceIsPresent(MAC) == false && noMACnoRedButton == false)
				node.NormalStyle.TextColor = node.SelectedStyle.TextColor = node.HoverStyle.TextColor = node.FocusedStyle.TextColor = System.Drawing.Color.Orange;

			return node;
		}

		#region Update
		/// <summary>
		/// A full rebuild goes through BuildTree, any other RebuildType through UpdateTree, and the
		/// buttons are refreshed afterwards either way, so they match the lane and module counts
		/// just shown.
		/// </summary>
		void UpdateOverview(RebuildType Rebuild)
		{
			if (Rebuild == RebuildType.Rebuild)
				BuildTree();
			else
				UpdateTree();

			UpdateButtons();
		}

		void UpdateButtons()
		{
			// The new lane button, wizard item and popup item are enabled together while there are
			// fewer than 8 lanes. With 7 lanes they are enabled; with 8 they are disabled.
			btnNewLane.Enabled = toolStripMenuItemWizardNewLane.Enabled = m_toolStripMenuItemAddLane.Enabled = DiscoveryConfiguration.NumberOfLanes < 8;
			// Editing a lane and adding an inspection module both need at least one lane.
			btnEditLane.Enabled = toolStripMenuItemWizardEditLane.Enabled = btnNewInspectionModule.Enabled = toolStripMenuItemWizardNewInspectionModule.Enabled = DiscoveryConfiguration.NumberOfLanes > 0;

			// Counts inspection modules over all lanes. For example, lanes holding 0 and 2 modules
			// give nModules = 2.
			int nModules = 0;
			if (DiscoveryConfiguration.NumberOfLanes > 0)
				for (int n = 0; n < DiscoveryConfiguration.NumberOfLanes; n++)
					nModules += DiscoveryConfiguration.LaneConfiguration[n].NumberOfInspectionModules;

			// Module and sensor editing are enabled when any lane has at least one module, so a
			// setup whose lanes have no modules disables them all.
			btnEditInspectionModule.Enabled = toolStripMenuItemWizardEditInspectionModule.Enabled = btnEditSensor.Enabled = toolStripMenuItemWizardEditCamera.Enabled = nModules > 0;
		}
		#endregion
	}
}
