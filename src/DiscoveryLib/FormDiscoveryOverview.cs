/*
 * A Windows Forms overview screen that also implements IBackground; this part declares its
 * designer-created controls and the state it keeps between events. Dispose releases the designer
 * container before base cleanup. Node, index and swap fields carry a selection or pending swap
 * from one handler to the next.
 */
using System.ComponentModel;
using System.Windows.Forms;

using ImageLib;
using PopupDialogLib;
using LidorSystems.IntegralUI.Lists;
using WelsaRia;
using GUIElementsLib;
using ChromaPulseLib;
using OverviewControlsLib;
using LaneConfigurationLib;

namespace DiscoveryLib
{
	public partial class FormDiscoveryOverview : Form,IBackground

	{
		#region Protected Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose; on the finalizer path
			// (disposing false) they are left alone. The null check covers a designer container
			// that was never created.
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			// Runs on both paths, so the base Form always gets its own cleanup, even when
			// components is null.
			base.Dispose( disposing );
		}
		#endregion

		#region Private Fields
		/// <summary>
		/// Compile-time limit of eight; being const, its value is copied into any code that reads
		/// it.
		/// </summary>
		private const int m_MaxSensorsPerLane = 8;
		#endregion
		#region Private Auto Generated Fields
		/// <summary>
		/// Designer-owned container released by Dispose above; controls the designer attaches to it
		/// are freed with it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private LidorSystems.IntegralUI.Lists.TreeView treeViewSystem;
		private OverviewControlsLib.BitmapLabel lblHeader;
		private OverviewControlsLib.TransLabel lblDateTime;
		private System.Windows.Forms.Timer timerUpdate;
		private OverviewControlsLib.PushButton pushButtonHelp;
		private OverviewControlsLib.PushButton pushButtonLanguage;
		private OverviewControlsLib.TransPictureBox transPictureBoxDivider1;
		private OverviewControlsLib.PushButton pushButtonWizard;
		private OverviewControlsLib.PushButton pushButtonConfiguration;
		private PPopupMenu pPopupMenuToolBox;
		private PPopupMenu pPopupMenuWizard;
		private PPopupMenu pPopupMenuHelpMenu;
		private System.Windows.Forms.ToolStripMenuItem tsmiLaunchWindowsExplorer;
		private System.Windows.Forms.ToolStripLabel toolStripLabelHelpMenuTitle;
		private System.Windows.Forms.ToolStripMenuItem tsmiRemoteSupport;
		private System.Windows.Forms.ToolStripSeparator tsepHelpMenu;
		private System.Windows.Forms.ToolStripMenuItem tsmiCreateSupportPackage;
		private System.Windows.Forms.ToolStripMenuItem tsmiReadSupportPackage;
		private System.Windows.Forms.ToolStripLabel toolStripLabelToolBoxTitle;
		private System.Windows.Forms.ToolStripLabel toolStripLabelWizardTitle;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparatorToolBox;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparatorWizard;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHardwareWebPages;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRediscoverNewHardware;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddSimulatedDevicesForTesting;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInspectionModulePresetEditor;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWizardNewLane;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWizardEditLane;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWizardNewInspectionModule;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWizardEditInspectionModule;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWizardEditCamera;
		private System.Windows.Forms.ImageList imageListTreeIcons;
		private PTransTextButtonV2 btnEditInspectionModule;
		private PTransTextButtonV2 btnNewInspectionModule;
		private PTransTextButtonV2 btnEditLane;
		private PTransTextButtonV2 btnNewLane;
		private PTransTextButtonV2 btnEditSensor;
		private PTransHelpBoxV2 hlpContext;
		private System.Windows.Forms.RichTextBox hlpWelcome;
		private ucTransControlButtonStrip ucControlButtons;
		#endregion


		/// <summary>
		/// Both nodes start null and persist between separate event calls, so they must be read
		/// only after being assigned.
		/// </summary>
		private DiscoveryTreeNode m_DragNode;
		private DiscoveryTreeNode m_DropNode;

		private PPopupMenu m_pPopupMenuSystem;
		private PPopupMenu m_pPopupMenuLane;
		private PPopupMenu m_pPopupMenuPartTracker;
		private PPopupMenu m_pPopupMenuPDNIO;
		private PPopupMenu m_pPopupMenuGatewayServo;
		private PPopupMenu m_pPopupMenuInspectionModule;
		private PPopupMenu m_pPopupMenuCamera;
		private PPopupMenu m_pPopupMenuLightingControllerBoard;
		private PPopupMenu m_pPopupMenuGateway;
		private PPopupMenu m_pPopupMenuBrinoRelController;
		private PPopupMenu m_pPopupMenuT4KController;
		/// <summary>
		/// Plain ints default to 0, which is also a valid index, so a zero here does not by itself
		/// mean nothing is selected.
		/// </summary>
		private int m_ndxSelectedLane;
		private int m_ndxSelectedModule;
		private int m_ndxSelectedSensor;
		private int m_ndxSelectedLCB;
		/// <summary>
		/// Index and type fields describing a swap; they are meaningful only while m_SwapPending is
		/// true.
		/// </summary>
		private int m_SwapLane;
		private int m_SwapModule;
		private int m_SwapSensor;
		private int m_SwapLCB;
		private NodeType m_SwapType;
		private bool m_SwapPending;
		/// <summary>
		/// Readonly, so it can be assigned only in a field initializer or constructor and cannot be
		/// replaced later.
		/// </summary>
		private readonly Misc.GUI.DynamicControlTextUpdater m_dynamicControlTextUpdater;
		/// <summary>
		/// Starts false when the form is constructed.
		/// </summary>
		private bool m_closeCalled;


	}
}
