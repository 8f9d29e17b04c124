/*
 * Sets up the discovery overview form. The constructor wires localized text, the tree view, the
 * context menus, button images and themed backgrounds, builds the tree and subscribes to language
 * and print-screen listeners. On load, it gives five action buttons one shared width and places
 * controls for a 1080- or 1200-pixel-tall screen. Close handling records whether closing went
 * through Close or a modal DialogResult and hands that flag to a closing check. Two queries report
 * whether a lane has a PDN IO or gateway device of its own or whether the unassigned pool holds
 * one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using PopupDialogLib;
using ImageLib;
using LaneConfigurationLib;
using LidorSystems.IntegralUI.Lists;
using Misc.Computer;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.GUI;
using Utility;
using Selmerix.Localization;

namespace DiscoveryLib
{
  public partial class FormDiscoveryOverview : Form, IBackground
  {
    /// <summary>
    /// Returns true if any unassigned device is a RabbitIO or the lane already has a non-null PDNIO
    /// MAC address. With no unassigned devices and a null lane address the result is false.
    /// LaneIndex must be a valid index into LaneConfiguration for the lookup at the end.
    /// </summary>
    public bool IsPdnIoPresent(int LaneIndex)
    {
      bool retval = false;

      // The loop has no early exit, so every unassigned device is checked, but the result is the
      // same as stopping at the first match.
      for(int i = 0; i < DiscoveryConfiguration.NumberOfUnassignedDevices; ++i)
      {
        DeviceDescription device = DiscoveryConfiguration.UnassignedDevices[i];

        if(device.DeviceType == DeviceTypes.RabbitIO)
        {
          retval = true;
        }
      }


      // The lane's own address counts as well as the pool, so a lane whose device is already
      // assigned still reports true.
      if(!DiscoveryConfiguration.LaneConfiguration[LaneIndex].PDNIO_MACAddress.IsNull())
      {
        retval = true;
      }

      return retval;
    }

    /// <summary>
    /// Same pattern as IsPdnIoPresent. Here the pool is searched for StepperController devices, and
    /// the lane's Gateway MAC address is checked.
    /// </summary>
    public bool IsGatewayPresent(int LaneIndex)
    {
      bool retval = false;

      for(int i = 0;i < DiscoveryConfiguration.NumberOfUnassignedDevices;++i)
      {
        DeviceDescription device = DiscoveryConfiguration.UnassignedDevices[i];

        if(device.DeviceType == DeviceTypes.StepperController)
        {
          retval = true;
        }
      }

      if(!DiscoveryConfiguration.LaneConfiguration[LaneIndex].Gateway_MACAddress.IsNull())
      {
        retval = true;
      }

      return retval;
    }

    #region Menu-related
    /// <summary>
    /// One group per kind of tree item: a title label, a separator and its action items. Field
    /// initializers run before the constructor body, so all of these exist when the constructor
    /// calls CreateMenus.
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

    private ToolStripLabel m_toolStripLabelTitlePDNIO = new ToolStripLabel();
    private ToolStripSeparator m_toolStripSeparatorPDNIO = new ToolStripSeparator();
    private ToolStripMenuItem m_toolStripMenuItemSelectPDNIO = new ToolStripMenuItem();
    private ToolStripMenuItem m_toolStripMenuItemUnselectPDNIO = new ToolStripMenuItem();
    private ToolStripMenuItem m_toolStripMenuItemSwapPDNIO = new ToolStripMenuItem();

    private ToolStripLabel m_toolStripLabelTitleGatewayServo = new ToolStripLabel();
    private ToolStripSeparator m_toolStripSeparatorGatewayServo = new ToolStripSeparator();
    private ToolStripMenuItem m_toolStripMenuItemSelectGatewayServo = new ToolStripMenuItem();
    private ToolStripMenuItem m_toolStripMenuItemUnselectGatewayServo = new ToolStripMenuItem();
    private ToolStripMenuItem m_toolStripMenuItemSwapGatewayServo = new ToolStripMenuItem();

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
    private ToolStripMenuItem m_toolStripMenuItemMakeDualSnapCamera = new ToolStripMenuItem();
    private ToolStripMenuItem m_toolStripMenuItemMakeSingleSnapCamera = new ToolStripMenuItem();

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

    private ToolStripLabel m_toolStripLabelTitleT4KController = new ToolStripLabel();
    private ToolStripSeparator m_toolStripSeparatorT4KController = new ToolStripSeparator();
    private ToolStripMenuItem m_toolStripMenuItemEditT4KController = new ToolStripMenuItem();
    private ToolStripMenuItem m_toolStripMenuItemSelectT4KController = new ToolStripMenuItem();
    private ToolStripMenuItem m_toolStripMenuItemUnselectT4KController = new ToolStripMenuItem();
    private ToolStripMenuItem m_toolStripMenuItemEditT4KControllerName = new ToolStripMenuItem();
    private ToolStripMenuItem m_toolStripMenuItemSwapT4KController = new ToolStripMenuItem();

    #endregion

    /// <summary>
    /// Both are readonly and initialized before the constructor body runs, so they are non-null
    /// when passed to the text updater below.
    /// </summary>
    private readonly StrDict m_text = new StrDict();
    private readonly StringToControlMapping m_stringToControls = new StringToControlMapping();

    public FormDiscoveryOverview()
    {
      // Built before InitializeComponent and SetText, which run with this updater already in
      // place.
      m_dynamicControlTextUpdater = new DynamicControlTextUpdater( m_text, m_stringToControls ) ;
      InitializeComponent();

      // Order matters here. The tree is configured before the menus are created and the text is
      // set, and BuildTree further down runs only after this configuration.
      ConfigureTreeView();
      CreateMenus();
      SetText();

      pushButtonHelp.PressedImage = Bitmaps._help_pressed;
      pushButtonHelp.UnpressedImage = Bitmaps._help;
      pushButtonLanguage.PressedImage = Bitmaps._language_pressed;
      pushButtonLanguage.UnpressedImage = Bitmaps._language;
      transPictureBoxDivider1.Image = Bitmaps.Header_Icon_Divider;
      pushButtonWizard.PressedImage = Bitmaps._wizard_pressed;
      pushButtonWizard.UnpressedImage = Bitmaps._wizard;
      pushButtonConfiguration.PressedImage = Bitmaps._config_pressed;
      pushButtonConfiguration.UnpressedImage = Bitmaps._config;

      // The header and the form background both come from ThemesHelper.GetSixiImage, given a
      // resource name and a bundled bitmap.
      lblHeader.BackgroundImage = ThemesHelper.GetSixiImage("Screen_Title_Tab", Bitmaps.Screen_Title_Tab);

      BackgroundImage =
        ThemesHelper.GetSixiImage("Universal_Background", Bitmaps.Universal_Background);

      BuildTree();
      // Runs after BuildTree, so button state is computed once the tree exists.
      UpdateButtons();

      // Both listeners are field-initialized, so they exist before these subscriptions. Language
      // changes re-apply text through ReSetText(false).
      m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
      m_printScreenListener.PrintScreenRequest += Event_PrintScreenRequest;

      // With KeyPreview on, the form's OnKeyUp sees the PrintScreen key whichever child control
      // has focus.
      KeyPreview = true;

      // Under the 6i theme the date/time label is hidden.
      lblDateTime.Visible = !ThemesHelper.Is6i;
    }

    override protected void OnLoad(EventArgs e)
    {
      // base.OnLoad raises the Load event first, and the layout follows it.
      base.OnLoad(e);
      DoLayout();
    }

    /// <summary>
    /// Finds the widest preferred width among the five action buttons and gives every one of them
    /// that width. For example, preferred widths 120, 150, 90, 110 and 140 give 150 for all five.
    /// hlpWelcome is then stretched to end at btnNewLane's right edge.
    /// </summary>
    private void DoLayout()
    {
      List<PTransTextButtonV2> buttons = new List<PTransTextButtonV2>()
      {       
        btnNewLane, btnEditLane, btnNewInspectionModule, btnEditInspectionModule, btnEditSensor
      };

      // Max starts at 0 and min at the form width, so the first button whose preferred width is
      // below the form width replaces both.
      int maxPrefferedWidth = 0;
      int minPrefferedWidth = this.Width;

      foreach (PTransTextButtonV2 button in buttons)
      {
        int prefferedWidth = button.GetPreferredSize().Width;

        if (prefferedWidth > maxPrefferedWidth)
        {
          maxPrefferedWidth = prefferedWidth;
        }

        if (prefferedWidth < minPrefferedWidth)
        {
          minPrefferedWidth = prefferedWidth;
        }
      }

      int defaultWidth = maxPrefferedWidth;

      if (defaultWidth < minPrefferedWidth)
      {
        defaultWidth = minPrefferedWidth;
      }

      foreach (PTransTextButtonV2 button in buttons)
      {
        button.Width = defaultWidth;
      }

      // Adjust other sizes that rely on the button widths
      hlpWelcome.Width = btnNewLane.Right - hlpWelcome.Left;

      // Screen-dependent positions are applied after the button widths are fixed, and the form is
      // placed on the system screen only once its size is final.
      AdjustFor1080p();

      LayoutHelper.PlaceOnSystemScreen(this);
    }

    /// <summary>
    /// Each ternary picks between two fixed absolute layouts. A 1080p monitor gets smaller 48x48
    /// header buttons and a 1920x1080 client area, and any other monitor gets 64x64 buttons and
    /// 1920x1200.
    /// </summary>
    private void AdjustFor1080p()
    {
      bool is1080p = Screens.WindowSizes.Is1080pMonitor();

      // As high as the screen, as the overview: a 1200-px form centred on a 1080-px screen has its top
      // row (the toolbox buttons) above the screen under Mono.
      ClientSize = new Size(1920, is1080p ? 1080 : 1200);
      lblHeader.Location = is1080p ? new Point(835, 5) :  new Point(835, 23);
      lblDateTime.ForeColor = is1080p ? Color.DarkGreen : Color.White;
      // Under the 6i theme this overrides the colour the ternary above just chose, so it must come
      // after it.
      if (ThemesHelper.Is6i)
      {
        lblDateTime.ForeColor = ThemesHelper.PelbezoBlueText;
      }
      lblDateTime.Location = is1080p ? new Point(1600, 36) : new Point(1620, 1176);
      pushButtonHelp.Location = is1080p ? new Point(12, 6) : new Point(12, 6);
      pushButtonHelp.Size = is1080p ? new Size(48, 48) : new Size(64, 64);
      pushButtonLanguage.Location = is1080p ? new Point(79, 6) : new Point(82, 6);
      pushButtonLanguage.Size = is1080p ? new Size(48, 48) : new Size(64, 64);
      transPictureBoxDivider1.Location = is1080p ? new Point(152, 6) : new Point(152, 6);
      transPictureBoxDivider1.Size = is1080p ? new Size(9, 48) : new Size(9, 64);
      pushButtonWizard.Location = is1080p ? new Point(186, 6) : new Point(167, 6);
      pushButtonWizard.Size = is1080p ? new Size(48, 48) : new Size(64, 64);
      pushButtonConfiguration.Location = is1080p ? new Point(257, 6) : new Point(237, 6);
      pushButtonConfiguration.Size = is1080p ? new Size(48, 48) : new Size(64, 64);

      // For example, on 1080p the control buttons sit at (1684, 970), and otherwise at (1684,
      // 1060), keeping them near the bottom of either client height.
      int buttonsY = is1080p ? 970 : 1060;
      int buttonsX = 1684;
      ucControlButtons.Location = new Point(buttonsX, buttonsY);
      if (ThemesHelper.Is6i)
      {
        ucControlButtons.BackColor = Color.White;
      }
      // The tree starts lower on the taller layout (y 115 rather than 70), and its height changes
      // from 990 to 1030.
      treeViewSystem.Location = is1080p ? new Point(31, 70) : new Point(31, 115);
      treeViewSystem.Size = is1080p ? new Size(425, 990) : new Size(425, 1030);
    }

    private void Event_PrintScreenRequest(object sender, EventArgs e)
    {
      // Captures this form's screen. Failures go to DefaultExceptionHandler and are rethrown with
      // their original stack only when Handle returns true.
      try
      {
        PopupDialogLib.ScreenCapture.CaptureScreen(this);
      }
      catch (Exception ex)
      {
        if (DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
      }
    }

    /// <summary>
    /// The Snapshot key does not capture directly here. It reports the request with its modifier
    /// keys to Computer.NotifyPrintScreenRequest and suppresses the key press, then the base
    /// handler still runs.
    /// </summary>
    protected override void OnKeyUp(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Snapshot)
      {
        Computer.NotifyPrintScreenRequest(e.Modifiers);
        e.SuppressKeyPress = true;
      }

      base.OnKeyUp(e);
    }

    #region Close Handling

    /// <summary>
    /// Hides Form.Close with new rather than overriding it, so the flag is set only when Close is
    /// called through a FormDiscoveryOverview reference. A call through a Form reference skips it.
    /// </summary>
    new public void Close()
    {
      m_closeCalled = true;
      base.Close();
    }

    /// <summary>
    /// Also hidden with new. Setting DialogResult on a modal WinForms form closes it, so that case
    /// marks the close as requested first. On a non-modal form setting it does not close the form,
    /// and the flag is left alone.
    /// </summary>
    new public DialogResult DialogResult
    {
      get
      {
        return base.DialogResult;
      }
      set
      {
        if (Modal)
        {
          m_closeCalled = true;
        }

        base.DialogResult = value;
      }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // CheckAllowFormClosing receives the flag set by Close or DialogResult along with the
      // closing event args.
      try
      {
        GuiUtility.CheckAllowFormClosing(this, m_closeCalled, e);
      }
      catch (Exception ex)
      {
        // Handle's return value is ignored, so an exception here is swallowed and
        // base.OnFormClosing still runs, which raises FormClosing.
        DefaultExceptionHandler.Handle(ex);
      }

      base.OnFormClosing(e);
    }

    #endregion

    #region Settings
    private readonly LanguageListener m_languageListener = new LanguageListener();

    private void Event_LanguageSettingsChanged(object sender, EventArgs e)
    {
      // Passes false to ReSetText when the language settings change.
      ReSetText(false);
    }
    #endregion

    #region User Messages
    private readonly Computer.PrintScreenRequestListener m_printScreenListener = new Computer.PrintScreenRequestListener();
    #endregion

    #region DiscoveryTreeNode
    /// <summary>
    /// A single factory instance held for the form's lifetime.
    /// </summary>
    private readonly DiscoveryTreeNode.Factory m_treeNodeFactory = new DiscoveryTreeNode.Factory();
    #endregion
  }
}
