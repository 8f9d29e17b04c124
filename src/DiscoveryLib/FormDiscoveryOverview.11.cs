/*
 * Shows the discovered hardware in a tree, with header push buttons, popup menus and a row of text
 * buttons, and sizes itself for the monitor it runs on. The constructor builds the text updater
 * first, then the designer controls. It then calls ConfigureTreeView, CreateMenus and SetText,
 * assigns the bitmaps, and calls BuildTree and UpdateButtons in that order. OnLoad gives the five
 * text buttons one shared width, picks one of two fixed position sets, and places the form on
 * screen. A Print Screen key-up is broadcast through Computer and comes back as an event that
 * captures this form, and a language change event re-applies the text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using PopupDialogLib;
using OverviewControlsLib;
using Selmerix.Localization;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using ImageLib;
using Misc.GUI;
using Misc.Computer;
using Misc.Intellispec;
using Misc.Configuration.WellKnown;

namespace DiscoveryLib
{
    public partial class FormDiscoveryOverview : System.Windows.Forms.Form, PopupDialogLib.IBackground
    {
        private System.ComponentModel.IContainer components = null;
        private LidorSystems.IntegralUI.Lists.TreeView treeViewSystem;
        private OverviewControlsLib.BitmapLabel lblHeader;
        private OverviewControlsLib.TransLabel lblDateTime;
        private System.Windows.Forms.Timer timerUpdate;
        private OverviewControlsLib.PushButton pushButtonHelp;
        private OverviewControlsLib.PushButton pushButtonLanguage;
        private OverviewControlsLib.TransPictureBox transPictureBoxDivider1;
        private OverviewControlsLib.PushButton pushButtonWizard;
        private OverviewControlsLib.PushButton pushButtonConfiguration;
        private PopupDialogLib.PPopupMenu pPopupMenuToolBox;
        private PopupDialogLib.PPopupMenu pPopupMenuWizard;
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
        /// <summary>
        /// These menu parts are created by field initializers, which run before the constructor
        /// body, so they already exist when CreateMenus is called from the constructor.
        /// </summary>
        private ToolStripLabel m_toolStripLabelTitleSystem = new ToolStripLabel();
        private ToolStripSeparator m_toolStripSeparatorSystem = new ToolStripSeparator();
        private ToolStripMenuItem m_toolStripMenuItemAddLane = new ToolStripMenuItem();
        private ToolStripLabel m_toolStripLabelTitleLane = new ToolStripLabel();
        private ToolStripSeparator m_toolStripSeparatorLane = new ToolStripSeparator();
        private ToolStripMenuItem m_toolStripMenuItemEditLaneName = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemEditLane = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemInsertLane = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemDeleteLane = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemAddInspectionModule = new ToolStripMenuItem();
        private ToolStripLabel m_toolStripLabelTitlePartTracker = new ToolStripLabel();
        private ToolStripSeparator m_toolStripSeparatorPartTracker = new ToolStripSeparator();
        private ToolStripMenuItem m_toolStripMenuItemSelectPartTracker = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemUnselectPartTracker = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemSwapPartTracker = new ToolStripMenuItem();
        private ToolStripLabel m_toolStripLabelTitleInspectionModule = new ToolStripLabel();
        private ToolStripSeparator m_toolStripSeparatorInspectionModule = new ToolStripSeparator();
        private ToolStripMenuItem m_toolStripMenuItemEditInspectionModule = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemInsertInspectionModule = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemDeleteInspectionModule = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemChangeInspectionModule = new ToolStripMenuItem();
        private ToolStripLabel m_toolStripLabelTitleCamera = new ToolStripLabel();
        private ToolStripSeparator m_toolStripSeparatorCamera = new ToolStripSeparator();
        private ToolStripMenuItem m_toolStripMenuItemEditCamera = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemSelectCamera = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemUnselectCamera = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemEditCameraName = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemSwapCamera = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemAddGateway = new ToolStripMenuItem();
        private ToolStripLabel m_toolStripLabelTitleLCB = new ToolStripLabel();
        private ToolStripSeparator m_toolStripSeparatorLCB = new ToolStripSeparator();
        private ToolStripMenuItem m_toolStripMenuItemSelectLCB = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemUnselectLCB = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemSwapLCB = new ToolStripMenuItem();
        private ToolStripLabel m_toolStripLabelTitleGateway = new ToolStripLabel();
        private ToolStripSeparator m_toolStripSeparatorGateway = new ToolStripSeparator();
        private ToolStripMenuItem m_toolStripMenuItemSelectGateway = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemUnselectGateway = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemSwapGateway = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemDeleteGateway = new ToolStripMenuItem();
        private ToolStripLabel m_toolStripLabelTitleBrinoRelController = new ToolStripLabel();
        private ToolStripSeparator m_toolStripSeparatorBrinoRelController = new ToolStripSeparator();
        private ToolStripMenuItem m_toolStripMenuItemEditBrinoRelController = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemSelectBrinoRelController = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemUnselectBrinoRelController = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemEditBrinoRelControllerName = new ToolStripMenuItem();
        private ToolStripMenuItem m_toolStripMenuItemSwapBrinoRelController = new ToolStripMenuItem();
        private DiscoveryTreeNode m_DragNode;
        private DiscoveryTreeNode m_DropNode;
        private PPopupMenu m_pPopupMenuSystem;

        /// <summary>
        /// This dictionary and the mapping on the next line are created by field initializers, so
        /// both exist when the constructor's first line passes them to the updater.
        /// </summary>
        private readonly StrDict m_text = new StrDict();
        private readonly StringToControlMapping m_stringToControls = new StringToControlMapping();
        /// <summary>
        /// This field is readonly without an initializer, so it can only be assigned in the
        /// constructor. It is built there from the same text dictionary and control mapping
        /// instances this form keeps.
        /// </summary>
        private readonly DynamicControlTextUpdater m_dynamicControlTextUpdater;

        /// <summary>
        /// Both listeners exist from construction. Their events are subscribed only at the end of
        /// the constructor, after the tree and buttons are built.
        /// </summary>
        private readonly LanguageListener m_languageListener = new LanguageListener();
        private readonly Computer.PrintScreenRequestListener m_printScreenListener = new Computer.PrintScreenRequestListener();

        private readonly DiscoveryTreeNode.Factory m_treeNodeFactory = new DiscoveryTreeNode.Factory();

        private PPopupMenu m_pPopupMenuLane;
        private PPopupMenu m_pPopupMenuPartTracker;
        private PPopupMenu m_pPopupMenuInspectionModule;
        private PPopupMenu m_pPopupMenuCamera;
        private PPopupMenu m_pPopupMenuLightingControllerBoard;
        private PPopupMenu m_pPopupMenuGateway;
        private PPopupMenu m_pPopupMenuBrinoRelController;

        private int m_ndxSelectedLane;
        private int m_ndxSelectedModule;
        private int m_ndxSelectedSensor;
        private int m_ndxSelectedLCB;
        private int m_SwapLane;
        private int m_SwapModule;
        private int m_SwapSensor;
        private int m_SwapLCB;
        private NodeType m_SwapType;
        private bool m_SwapPending;
        private PopupDialogLib.PTransTextButtonV2 btnEditInspectionModule;
        private PopupDialogLib.PTransTextButtonV2 btnNewInspectionModule;
        private PopupDialogLib.PTransTextButtonV2 btnEditLane;
        private PopupDialogLib.PTransTextButtonV2 btnNewLane;
        private PopupDialogLib.PTransTextButtonV2 btnEditSensor;
        private PopupDialogLib.PTransHelpBoxV2 hlpContext;
        private PopupDialogLib.PTransHelpBoxV2 hlpWelcome;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;

        public FormDiscoveryOverview()
        {
            // This runs before InitializeComponent. It uses only the two field-initialized
            // objects, not the designer controls, which do not exist yet.
            m_dynamicControlTextUpdater = new DynamicControlTextUpdater(m_text, m_stringToControls);

            InitializeComponent();

            ConfigureTreeView();

            CreateMenus();

            SetText();

            // The images are assigned only after InitializeComponent, because the push buttons,
            // divider, header and form background it sets up must exist first. Each push button
            // gets a separate image for its pressed and unpressed states.
            pushButtonHelp.PressedImage = Bitmaps._help_pressed;
            pushButtonHelp.UnpressedImage = Bitmaps._help;

            pushButtonLanguage.PressedImage = Bitmaps._language_pressed;
            pushButtonLanguage.UnpressedImage = Bitmaps._language;

            transPictureBoxDivider1.Image = Bitmaps.Header_Icon_Divider;

            pushButtonWizard.PressedImage = Bitmaps._wizard_pressed;
            pushButtonWizard.UnpressedImage = Bitmaps._wizard;

            pushButtonConfiguration.PressedImage = Bitmaps._config_pressed;
            pushButtonConfiguration.UnpressedImage = Bitmaps._config;

            lblHeader.BackgroundImage = Bitmaps.Screen_Title_Tab;
            this.BackgroundImage = Bitmaps.Universal_Background;

            // BuildTree runs after ConfigureTreeView and after the header images are set.
            // UpdateButtons follows it, so the buttons are updated once the tree has been built.
            BuildTree();

            UpdateButtons();

            // Listen for a language settings changed event and set the text if it occurs
            m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
            // Print screen requests reach this form as an event from the listener, not directly
            // from the key handler. OnKeyUp only broadcasts the request.
            m_printScreenListener.PrintScreenRequest += Event_PrintScreenRequest;

            KeyPreview = true; // so that key up can capture e.KeyCode == Keys.Snapshot
        }

        /// <summary>
        /// The layout is done at load, after base.OnLoad has raised the Load event. By then the
        /// button text set in the constructor is in place for the preferred-size measurements in
        /// DoLayout.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DoLayout();
        }

        /// <summary>
        /// Gives the five text buttons a common width and then positions everything. For example,
        /// preferred widths of 120, 150, 90, 110 and 130 give maxWidth 150 and minWidth 90, so w is
        /// 150 and every button becomes 150 wide.
        /// </summary>
        private void DoLayout()
        {
            List<PTransTextButtonV2> buttons = new List<PTransTextButtonV2>() { btnNewLane, btnEditLane, btnNewInspectionModule, btnEditInspectionModule, btnEditSensor };

            // Measure
            int maxWidth = 0;
            // minWidth starts at the form width, so any narrower button lowers it. maxWidth starts
            // at 0, so the widest button raises it.
            int minWidth = Width;
            int width;

            // Find the widest and narrowest preferered widths
            foreach (PTransTextButtonV2 button in buttons)
            {
                width = button.GetPreferredSize().Width;
                if (width > maxWidth)
                    maxWidth = width;
                if (width < minWidth)
                    minWidth = width;
            }

            int w = maxWidth;
            if (w < minWidth)
                w = minWidth;

            // Set all the same width to the widest preferred width
            foreach (PTransTextButtonV2 button in buttons)
            {
                button.Width = w;
            }

            // Line the hint box up with the right side of the buttons
            hlpWelcome.Width = btnNewLane.Right - hlpWelcome.Left;

            // The fixed positions are applied after the button widths are set. PlaceOnSystemScreen
            // runs last, on the finished layout.
            AdjustFor1080p();

            LayoutHelper.PlaceOnSystemScreen(this);
        }

        /// <summary>
        /// Chooses between two hard-coded sets of positions and sizes, based on whether
        /// Is1080pMonitor reports a 1080p screen. On 1080p the header buttons are 48 by 48 and the
        /// date/time sits near the top in dark green. Otherwise the buttons are 64 by 64 and the
        /// date/time sits near the bottom (y 1176) in white.
        /// </summary>
        private void AdjustFor1080p()
        {
            bool is1080p = Screens.WindowSizes.Is1080pMonitor();

            // Header panel
            lblHeader.Location = is1080p ? new System.Drawing.Point(835, 5) : new System.Drawing.Point(835, 23);

            // Date and time
            lblDateTime.ForeColor = is1080p ? Color.DarkGreen : Color.White;
            // The date/time label moves between the header area and the bottom of the screen,
            // which is why its colour changes with it.
            lblDateTime.Location = is1080p ? new System.Drawing.Point(1600, 36) : new System.Drawing.Point(1620, 1176);

            // Help button
            pushButtonHelp.Location = is1080p ? new System.Drawing.Point(12, 6) : new System.Drawing.Point(12, 6);
            // The help button's location is the same in both cases. Only its size depends on the
            // screen.
            pushButtonHelp.Size = is1080p ? new System.Drawing.Size(48, 48) : new System.Drawing.Size(64, 64);

            // Language button
            pushButtonLanguage.Location = is1080p ? new System.Drawing.Point(79, 6) : new System.Drawing.Point(82, 6);
            pushButtonLanguage.Size = is1080p ? new System.Drawing.Size(48, 48) : new System.Drawing.Size(64, 64);

            // Separator
            transPictureBoxDivider1.Location = is1080p ? new System.Drawing.Point(152, 6) : new System.Drawing.Point(152, 6);
            transPictureBoxDivider1.Size = is1080p ? new System.Drawing.Size(9, 48) : new System.Drawing.Size(9, 64);

            // Wizard button
            pushButtonWizard.Location = is1080p ? new System.Drawing.Point(186, 6) : new System.Drawing.Point(167, 6);
            pushButtonWizard.Size = is1080p ? new System.Drawing.Size(48, 48) : new System.Drawing.Size(64, 64);

            // Configuration button
            pushButtonConfiguration.Location = is1080p ? new System.Drawing.Point(257, 6) : new System.Drawing.Point(237, 6);
            pushButtonConfiguration.Size = is1080p ? new System.Drawing.Size(48, 48) : new System.Drawing.Size(64, 64);

            // Control buttons
            int top = is1080p ? 970 : 1060;
            // The control button strip keeps the same left edge (1684) on both screen types. Only
            // its top moves, from 1060 to 970 on 1080p.
            int left = 1684;
            ucControlButtons.Location = new System.Drawing.Point(left, top);

            // Hardware tree
            treeViewSystem.Location = is1080p ? new System.Drawing.Point(31, 70) : new System.Drawing.Point(31, 115);
            // Top plus height puts the tree's bottom edge at 70 + 990 = 1060 on 1080p and at 115 +
            // 1030 = 1145 otherwise.
            treeViewSystem.Size = is1080p ? new System.Drawing.Size(425, 990) : new System.Drawing.Size(425, 1030);
        }

        /// <summary>
        /// Handles the broadcast print screen request by capturing this form.
        /// </summary>
        private void Event_PrintScreenRequest(object sender, EventArgs e)
        {
            try
            {
                ScreenCapture.CaptureScreen(this);
            }
            catch(Exception ex)
            {
                // A failed capture is passed to the default exception handler. It is rethrown,
                // with its original stack trace kept by the bare throw, only when Handle returns
                // true; otherwise it is swallowed here.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// KeyPreview, set in the constructor, lets the form see this key-up even when a child
        /// control such as the tree has focus.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Only the Snapshot key is acted on. Every other key goes straight to the base
            // handler.
            if (e.KeyCode == Keys.Snapshot)
            {
                // Event listeners (see above) will take appropriate action for specific screen
                Computer.NotifyPrintScreenRequest(e.Modifiers);
                // The key's modifiers are forwarded with the request. In WinForms, setting
                // SuppressKeyPress also marks the event as handled, so the key is not passed on to
                // the focused control.
                e.SuppressKeyPress = true;
            }

            // The base call still runs for every key, so KeyUp event subscribers are raised even
            // after a Snapshot key has been handled here.
            base.OnKeyUp(e);
        }


        /// <summary>
        /// Raised by the language listener when language settings change. It calls ReSetText to
        /// apply the new text while the form stays open, rather than the SetText used once in the
        /// constructor.
        /// </summary>
        private void Event_LanguageSettingsChanged(object sender, EventArgs e)
        {
            ReSetText();
        }

    }
}
