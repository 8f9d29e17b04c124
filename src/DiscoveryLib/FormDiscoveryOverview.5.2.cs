/*
 * Handles the events of the discovery overview form, which edits a shared DiscoveryConfiguration
 * of lanes, their inspection modules and the sensors in each module. Buttons and menu items open
 * modal wizards or dialogs. These wizards change that configuration in place, and the handler then
 * rebuilds the tree with UpdateOverview. Adding a lane or module first grows the matching count so
 * the wizard has a slot to edit, then shrinks it again if the wizard does not return OK. OK
 * validates the whole configuration and saves it, while Cancel calls Load to replace the in-memory
 * edits. Most handlers send exceptions to DefaultExceptionHandler and rethrow only those it
 * reports as fatal.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using SystemConfigurationLib;
using WelsaRia;
using PopupDialogLib;
using MiscLib;
using GUIElementsLib;
using ImageLib;
using Misc;
using Selmerix.Localization;

namespace DiscoveryLib
{
  public partial class FormDiscoveryOverview : System.Windows.Forms.Form, IBackground
  {
    private void Event_treeViewSystem_DragOver_(object sender, System.Windows.Forms.DragEventArgs e)
    {
      // Drag coordinates arrive in screen space, so they are converted to tree-view client
      // coordinates before the edge tests below.
      Point absPos = treeViewSystem.PointToClient(new Point(e.X, e.Y));

      LidorSystems.IntegralUI.Lists.TreeNode node = treeViewSystem.GetNodeAt(treeViewSystem.PointToClient(new Point(e.X, e.Y)));
      // With no node under the cursor there is no drop target, so the drag shows the no-drop
      // cursor and nothing else is checked.
      if (node == null)
      {
        e.Effect = DragDropEffects.None;
        return;
      }
      DiscoveryTreeNode DiscoveryNode = (DiscoveryTreeNode)node;

      //If we are at the edge of the window, scroll in the specified direction until
      //the mouse moves away from the edge
      if (absPos.Y < 30)
      {
        // Do Up scroll
        if (node.PrevVisibleNode != null)
        {
          // The cursor is within 30 pixels of the top, so the node above is scrolled into view;
          // repeated DragOver events keep scrolling while the cursor stays in that band.
          node.PrevVisibleNode.EnsureVisible();
          treeViewSystem.Refresh();
        }
      }
      else if (absPos.Y > treeViewSystem.Height - 30)
      {
        // Do Down scroll
        if (node.NextVisibleNode != null)
        {
          // Lower band: for a tree 400 pixels high, any Y above 370 reveals the next visible node.
          node.NextVisibleNode.EnsureVisible();
          treeViewSystem.Refresh();
        }
      }

      if (!IsDroppable(DiscoveryNode))
      {
        e.Effect = DragDropEffects.None;
        return;
      }
      e.Effect = DragDropEffects.Move;
      // The node under the cursor is highlighted so the user sees where the drop would land.
      treeViewSystem.SelectedNode = node;

      // Check if node is a child of the drag node
      LidorSystems.IntegralUI.Lists.TreeNode ParentNode = node;
      // Walks from the target up to the root; if the dragged node is an ancestor, the drop is
      // refused so a node cannot move into its own subtree.
      while (ParentNode.Parent != null)
      {
        if (ParentNode.Parent == m_DragNode)
        {
          e.Effect = DragDropEffects.None;
        }
        ParentNode = ParentNode.Parent;
      }
    }


    bool IsDroppable( DiscoveryTreeNode Node)
    {
      return false;
    }


    /// <summary>
    /// Paints the shared background bitmap over the whole form with GDI instead of the default
    /// background.
    /// </summary>
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
      System.IntPtr hScreen = e.Graphics.GetHdc();
      // BitBlt needs a source device context, so a memory DC compatible with the form's DC holds
      // the bitmap as the source.
      IntPtr memDC = Misc.GUI.GDI.CreateCompatibleDC(hScreen);
      IntPtr hOldbmp = Misc.GUI.GDI.SelectObject(memDC, ImageLib.Bitmaps.hUniversal_Background);
      Misc.GUI.GDI.BitBlt(hScreen, 0, 0, Width, Height, memDC, 0, 0, Misc.GUI.GDI.TernaryRasterOperations.SRCCOPY);
      // The memory DC's original bitmap is selected back before the DC is deleted, so the shared
      // background bitmap is not left selected into a DC that is destroyed.
      Misc.GUI.GDI.SelectObject(memDC, hOldbmp);

      Misc.GUI.GDI.DeleteDC(memDC);
      // Each GetHdc needs a matching ReleaseHdc before the Graphics object can be used again.
      e.Graphics.ReleaseHdc();
    }


    // Overridden to prevent the default background from being painted.
    protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
    {
    }


    private void Event_pushButtonHelp_ButtonPressed(object sender, System.EventArgs e)
    {
    }




    private void Event_pushButtonLanguage_ButtonPressed(object sender, System.EventArgs e)
    {
      try
      {
        // The dialog starts from the current GUI language settings.
        Misc.Intellispec.LanguageSettings settingsForGUI = Misc.Intellispec.CurrentLanguageSettings._LanguageSettings;

        using (FormLanguageSettings form = new FormLanguageSettings(settingsForGUI))
        {
          DialogResult result = form.ShowDialog(this);
          // The dialog's changes are applied if it returns either OK or Yes.
          if ((result == DialogResult.OK) || (result == DialogResult.Yes))
          {
            // Both GUI and report settings are replaced under the shared lock, with notification
            // suspended, so the two assignments happen together.
            lock (Misc.Intellispec.CurrentLanguageSettings._Lock)
            {
              Misc.Intellispec.CurrentLanguageSettings.SuspendNotify();
              Misc.Intellispec.CurrentLanguageSettings._LanguageSettings = form._Settings;
              Misc.Intellispec.CurrentLanguageSettings._ReportLanguageSettings = form._SettingsForReports;
              Misc.Intellispec.CurrentLanguageSettings.ResumeNotify();
            }
            // The new language choice is persisted through the system configuration right away,
            // separate from OnOK's save of the discovery configuration.
            System_Overview.SystemConfiguration.Instance().Save();
          }
        }
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          // A bare throw rethrows the exception with its stack trace kept. Non-fatal errors are
          // swallowed here with no further message.
          throw;
        }
      }
    }

    private void Event_pushButtonWizard_ButtonPressed(object sender, System.EventArgs e)
    {
      OverviewControlsLib.PushButton btn = (OverviewControlsLib.PushButton)sender;
      if (btn.ContextMenuStrip != null)
      {
        // Opens the button's menu just under the button, centred: for a 100 by 40 button the point
        // is (50, 40) in button coordinates.
        btn.ContextMenuStrip.Show(
              btn,
              new Point(btn.Size.Width / 2, btn.Size.Height)
             );
      }
    }

    private void Event_pushButtonConfiguration_ButtonPressed(object sender, System.EventArgs e)
    {
      OverviewControlsLib.PushButton btn = (OverviewControlsLib.PushButton)(sender);
      if (btn.ContextMenuStrip != null)
      {
        btn.ContextMenuStrip.Show(
              btn,
              new Point(btn.Size.Width / 2, btn.Size.Height)
             );
      }
    }


    /// <summary>
    /// Checks the configuration before saving: there must be at least one lane, and every lane
    /// needs at least one inspection module, each with at least one sensor.
    /// </summary>
    protected virtual void OnOK()
    {
      try
      {
        bool isValid = true;

        RecursiveMsgList errors = new RecursiveMsgList();
        int numberOfLanes = DiscoveryConfiguration.NumberOfLanes;

        // An empty configuration is reported on its own, and the per-lane check below is skipped.
        if (numberOfLanes == 0)
        {
          errors.Add(Msg.S("`You must create at least one lane."));
          isValid = false;
        }


        if (isValid)
        {
          RecursiveMsgList errorText_ = new RecursiveMsgList();

          int numberOfWarnings = 0;
          for (int laneIndex = 0; laneIndex < numberOfLanes; laneIndex++)
          {
            LaneDiscoveryConfiguration laneConfiguration = DiscoveryConfiguration.LaneConfiguration[laneIndex];
            // Assumes the lane is fine until a check fails. Despite the name, false marks the lane
            // for the error list.
            bool leaveWarning = true;

            if (laneConfiguration.NumberOfInspectionModules == 0)
            {
              leaveWarning = false;
            }
            else
            {
              // Any one module with zero sensors is enough: a lane whose modules have 2 and 0
              // sensors is listed.
              for (int inspectModuleIndex = 0; inspectModuleIndex < laneConfiguration.NumberOfInspectionModules; inspectModuleIndex++)
              {
                if (laneConfiguration.InspectionModuleConfiguration[inspectModuleIndex].NumberOfSensors == 0)
                {
                  leaveWarning = false;
                }
              }
            }
            if (!leaveWarning)
            {
              // Each flagged lane adds its name and a line break to the list shown under the
              // heading.
              errorText_.Add(Msg.S((StrID)Str.R0.Dflt, (Name)laneConfiguration.Name));
              errorText_.Add(SpacingMsg.NewLine);
              numberOfWarnings++;
            }
          }
          if (numberOfWarnings > 0)
          {
            isValid = false;
            RecursiveMsgList errorText2 = new RecursiveMsgList();
            errorText2.Add(Msg.S("`The following lanes have no sensor:"));
            errorText2.Add(SpacingMsg.NewLine);
            errorText2.Add(SpacingMsg.NewLine);
            // The heading, a blank line and the lane list are nested into one message added to the
            // errors.
            errorText2.Add(errorText_);
            errors.Add(errorText2);
          }
        }

        if (isValid)
        {
          DiscoveryConfiguration.Save();
          // On a modal form, setting DialogResult closes it. When validation fails the form stays
          // open and the errors are shown instead.
          this.DialogResult = DialogResult.OK;
        }
        else
        {
          PMessageBox.Show(errors);
        }
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }
      }
    }


    /// <summary>
    /// The wizards edit DiscoveryConfiguration directly, so calling Load before closing replaces
    /// any changes made in this session.
    /// </summary>
    protected virtual void OnCancel()
    {
      DiscoveryConfiguration.Load();
      this.DialogResult = DialogResult.Cancel;
    }



    private void Event_toolStripMenuItemHardwareWebPages_Click(object sender, System.EventArgs e)
    {
    }

    private void Event_toolStripMenuItemRediscoverNewHardware_Click(object sender, System.EventArgs e)
    {
      try
      {
        // After a new hardware scan, the tree is rebuilt so newly found devices appear.
        Discovery.DiscoverHardwareDevices();
        UpdateOverview(false);
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }
        // Unlike the language and OK handlers, non-fatal errors here also show the common
        // internal-error message.
        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }

    /// <summary>
    /// Appends 22 simulated devices to DiscoveredDevices and adds each to the unassigned devices: 2
    /// part trackers, 4 monochrome cameras, 4 BrinoRel controllers, 4 stepper controllers and 8
    /// lighting controllers.
    /// </summary>
    private void Event_toolStripMenuItemAddSimulatedDevicesForTesting_Click(object sender, System.EventArgs e)
    {
      for (int iIndex = 0; iIndex < 2; iIndex++)
      {
        // Each device is written at index Count, the first free slot, and Count is raised only
        // after every field is set.
        DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = DeviceTypes.PartTracker;
        DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Clear();
        // Devices differ only by the first address byte, which counts from a base per type: part
        // trackers get 1 and 2, cameras 11 to 14, then 21 to 24, 31 to 34 and 41 to 48.
        DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[0] = (byte)(1 + iIndex);
        // Part tracker names are numbered 1 and 2, while the other types use the same number as
        // their address byte.
        DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Msg.F((StrID)Str.Part_Tracker_R0.Dflt, iIndex + 1);
        DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorWidth = 0;
        DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorHeight = 0;
        DiscoveredDevices.Count++;
        // The device just added is now at Count - 1, since Count has already been raised.
        DiscoveryConfiguration.AddUnassignedDevice(DiscoveredDevices.Devices[DiscoveredDevices.Count - 1].MACAddress);
      }
      for (int i = 0; i < 4; i++)
      {
        DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = DeviceTypes.MonochromeCamera;
        DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Clear();
        DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[0] = (byte)(11 + i);
        DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Msg.F((StrID)Str.Camera_R0.Dflt, 11 + i);
        // Only the cameras and the BrinoRel controllers get a 640 by 480 sensor size; the other
        // simulated types get zero.
        DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorWidth = 640;
        DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorHeight = 480;
        DiscoveredDevices.Count++;
        DiscoveryConfiguration.AddUnassignedDevice(DiscoveredDevices.Devices[DiscoveredDevices.Count - 1].MACAddress);
      }
      for (int i = 0; i < 4; i++)
      {
        DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = DeviceTypes.BrinoRelController;
        DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Clear();
        DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[0] = (byte)(21 + i);
        DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Msg.F((StrID)Str.Mass_R0.Dflt, 21 + i);
        DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorWidth = 640;
        DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorHeight = 480;
        DiscoveredDevices.Count++;
        DiscoveryConfiguration.AddUnassignedDevice(DiscoveredDevices.Devices[DiscoveredDevices.Count - 1].MACAddress);
      }
      for (int i = 0; i < 4; i++)
      {
        DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = DeviceTypes.StepperController;
        DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Clear();
        DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[0] = (byte)(31 + i);
        DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Msg.F((StrID)Str.Focus_R0.Dflt, 31 + i);
        DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorWidth = 0;
        DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorHeight = 0;
        DiscoveredDevices.Count++;
        DiscoveryConfiguration.AddUnassignedDevice(DiscoveredDevices.Devices[DiscoveredDevices.Count - 1].MACAddress);
      }
      for (int i = 0; i < 8; i++)
      {
        DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = DeviceTypes.LightingController;
        DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Clear();
        DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[0] = (byte)(41 + i);
        DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Msg.F((StrID)Str.Lighting_Controller_R0.Dflt, 41 + i);
        DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorWidth = 0;
        DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorHeight = 0;
        DiscoveredDevices.Count++;
        DiscoveryConfiguration.AddUnassignedDevice(DiscoveredDevices.Devices[DiscoveredDevices.Count - 1].MACAddress);
      }
      // The tree is rebuilt with true, the argument this class also passes after lane or module
      // counts change.
      UpdateOverview(true);
    }

    private void Event_toolStripMenuItemInspectionModulePresetEditor_Click(object sender, System.EventArgs e)
    {
      try
      {
        // The preset editor is shown modally and disposed when it closes, whatever its result.
        using (FormPresetEditor form = new FormPresetEditor())
        {
          form.ShowDialog(this);
        }
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }
        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }

    private void Event_btnNewLane_Click(object sender, System.EventArgs e)
    {
      // The new-lane button does the same work as the Add Lane menu item.
      Event_toolStripMenuItemAddLane_Click(sender, e);
    }

    private void Event_btnEditLane_Click(object sender, System.EventArgs e)
    {
      try
      {
        // The work is in the underscore method so that this wrapper can hold the shared exception
        // handling.
        Event_btnEditLane_Click_(sender, e);
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }
        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }

    private void Event_btnEditLane_Click_(object sender, System.EventArgs e)
    {
      // GetLaneIndex gives a negative value when no lane can be found, and then the button does
      // nothing.
      int ndxSelectedLane = GetLaneIndex();
      if (ndxSelectedLane >= 0)
      {
        SelectNode(NodeType.LaneNode, LaneIndex: ndxSelectedLane, InspectIndex: 0, SensorIndex: 0);
        using (FormLaneWizard form = new FormLaneWizard(ndxSelectedLane))
        {
          SelectNode(NodeType.LaneNode, LaneIndex: ndxSelectedLane, InspectIndex: 0, SensorIndex: 0);
          // UpdateTree lets the wizard ask this form to refresh while it is open. The FormClosed
          // handler removes the subscription again.
          form.UpdateTree += new System.EventHandler(Event_form_UpdateTree);
          form.FormClosed += new FormClosedEventHandler(Event_formLaneWizard_FormClosed);
          form.ShowDialog(this);
          // The tree is rebuilt after the wizard closes, whatever its result, since it may have
          // edited the lane in place.
          UpdateOverview(false);
        }
      }
    }


    private void Event_formLaneWizard_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      FormLaneWizard frm = (FormLaneWizard)sender;
      // Removing a new delegate works because delegates with the same target and method compare
      // equal.
      frm.UpdateTree -= new EventHandler(Event_form_UpdateTree);
    }

    private void Event_btnNewInspectionModule_Click(object sender, System.EventArgs e)
    {
      try
      {
        // The work is in the underscore method; this wrapper adds the exception handling.
        Event_btnNewInspectionModule_Click_(sender, e);
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }
        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }

    private void Event_btnNewInspectionModule_Click_(object sender, System.EventArgs e)
    {
      int ndxSelectedLane = GetLaneIndex();
      if (ndxSelectedLane >= 0)
      {
        // The user first picks a preset, which fills in the new module's configuration.
        FormSelectInspectionModule formSelect = new FormSelectInspectionModule(GetText("@Add Inspection Module"));

        if (formSelect.ShowDialog(this) == DialogResult.OK)
        {
          // The preset is loaded into the slot one past the last module, before the count is
          // raised. With 2 modules it fills index 2 and the count becomes 3.
          PresetDatabase.LoadPreset(
                formSelect._PresetNumber,
                DiscoveryConfiguration.LaneConfiguration[ndxSelectedLane].InspectionModuleConfiguration[
                DiscoveryConfiguration.LaneConfiguration[ndxSelectedLane].NumberOfInspectionModules
                ]
                );

          DiscoveryConfiguration.LaneConfiguration[ndxSelectedLane].NumberOfInspectionModules += 1;

          // The tree is rebuilt so that the new module has a node that SelectNode can highlight
          // before the wizard opens.
          UpdateOverview(true);
          // The wizard edits the module just added, at index count - 1.
          FormInspectionModuleWizard formInspectionModuleWizard = new FormInspectionModuleWizard(ndxSelectedLane: ndxSelectedLane, iInspectionModule: (DiscoveryConfiguration.LaneConfiguration[ndxSelectedLane].NumberOfInspectionModules - 1));
          SelectNode(NodeType.InspectionModuleNode, LaneIndex: ndxSelectedLane, InspectIndex: (DiscoveryConfiguration.LaneConfiguration[ndxSelectedLane].NumberOfInspectionModules - 1), SensorIndex: 0);
          formInspectionModuleWizard.UpdateTree += new System.EventHandler(Event_form_UpdateTree);


          if (formInspectionModuleWizard.ShowDialog(this) == DialogResult.OK)
          {
            ReRegisterControl("@Inspection module added.", hlpContext);
            UpdateOverview(false);
          }
          else
          {
            // If the wizard does not return OK, lowering the count drops the new slot again, so a
            // cancelled add leaves the module count as it was.
            DiscoveryConfiguration.LaneConfiguration[ndxSelectedLane].NumberOfInspectionModules -= 1;
            UpdateOverview(true);
          }
          // These forms are not in using blocks, so they are disposed explicitly once they close.
          formInspectionModuleWizard.Dispose();
        }
        formSelect.Dispose();
      }
    }

    private void Event_btnEditInspectionModule_Click(object sender, System.EventArgs e)
    {
      try
      {
        int ndxSelectedLane = GetLaneIndex();
        if (ndxSelectedLane >= 0)
        {
          // GetInspectIndex needs the lane index and gives a negative value when no module can be
          // found, which ends the handler quietly.
          int ndxSelectedInspect = GetInspectIndex(ndxSelectedLane);
          if (ndxSelectedInspect >= 0)
          {
            // The wizard edits the selected module in place, and the tree is rebuilt after it
            // closes whatever its result.
            FormInspectionModuleWizard formInspectionModuleWizard = new FormInspectionModuleWizard(ndxSelectedLane: ndxSelectedLane, iInspectionModule: ndxSelectedInspect);
            SelectNode(NodeType.InspectionModuleNode, LaneIndex: ndxSelectedLane, InspectIndex: ndxSelectedInspect, SensorIndex: 0);
            formInspectionModuleWizard.UpdateTree += new System.EventHandler(Event_form_UpdateTree);
            formInspectionModuleWizard.ShowDialog(this);
            UpdateOverview(false);
            formInspectionModuleWizard.Dispose();
          }
        }
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }
        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }


    private void Event_btnEditCamera_Click(object sender, System.EventArgs e)
    {
      try
      {
        int ndxSelectedLane = GetLaneIndex();
        if (ndxSelectedLane >= 0)
        {
          int ndxSelectedInspect = GetInspectIndex(ndxSelectedLane);
          if (ndxSelectedInspect >= 0)
          {
            // All three indices must resolve before a sensor can be edited.
            int ndxSelectedSensor = GetSensorIndex(ndxSelectedLane, ndxSelectedInspect);
            if (ndxSelectedSensor >= 0)
            {
              Form form = null;
              DeviceTypes sensorType = DiscoveryConfiguration.LaneConfiguration[ndxSelectedLane].InspectionModuleConfiguration[ndxSelectedInspect].SensorConfiguration[ndxSelectedSensor].SensorType;

              // The wizard is chosen by sensor type. A type that is neither a camera nor a mass
              // sensor leaves form null, and nothing is shown.
              if (DeviceTypesHelper.IsCamera(sensorType))
              {
                FormCameraWizard formCameraWizard = new FormCameraWizard(ndxSelectedLane: ndxSelectedLane, iInspectionModule: ndxSelectedInspect, ndxSelectedCamera: ndxSelectedSensor);
                SelectNode(NodeType.CameraNode, LaneIndex: ndxSelectedLane, InspectIndex: ndxSelectedInspect, SensorIndex: ndxSelectedSensor);
                formCameraWizard.UpdateTree += new System.EventHandler(Event_form_UpdateTree);
                form = formCameraWizard;
              }
              else if (DeviceTypesHelper.IsMassSensor(sensorType))
              {
                FormBrinoRelControllerWizard formMassControllerWizard = new FormBrinoRelControllerWizard(ndxSelectedLane: ndxSelectedLane, iInspectionModule: ndxSelectedInspect, ndxSelectedCamera: ndxSelectedSensor);
                SelectNode(NodeType.BrinoRelControllerNode, LaneIndex: ndxSelectedLane, InspectIndex: ndxSelectedInspect, SensorIndex: ndxSelectedSensor);
                formMassControllerWizard.UpdateTree += new System.EventHandler(Event_form_UpdateTree);
                form = formMassControllerWizard;
              }

              // Only one wizard is opened; it is shown, then the tree is rebuilt.
              if (form != null)
              {
                form.ShowDialog(this);
                UpdateOverview(false);
                // The same sensorType test picks the cast, so the UpdateTree subscription is
                // removed from the concrete wizard type that was created.
                if (DeviceTypesHelper.IsCamera(sensorType))
                {
                  ((FormCameraWizard)form).UpdateTree -= new EventHandler(Event_form_UpdateTree);
                }
                else if (DeviceTypesHelper.IsMassSensor(sensorType))
                {
                  ((FormBrinoRelControllerWizard)form).UpdateTree -= new EventHandler(Event_form_UpdateTree);
                }
                form.Dispose();
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }

        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }

    private void Event_toolStripMenuItemAddLane_Click(object sender, System.EventArgs e)
    {
      try
      {
        // The new lane fills the first free slot, at index NumberOfLanes. With 3 lanes it goes to
        // index 3 and is named Lane 4, because the displayed numbers start at 1.
        DiscoveryConfiguration.LaneConfiguration[DiscoveryConfiguration.NumberOfLanes] = new LaneDiscoveryConfiguration();
        DiscoveryConfiguration.LaneConfiguration[DiscoveryConfiguration.NumberOfLanes].Name = GetText("@Lane {0}", (DiscoveryConfiguration.NumberOfLanes + 1));
        DiscoveryConfiguration.NumberOfLanes++;

        // The tree is rebuilt before the wizard opens so the new lane node exists for SelectNode.
        UpdateOverview(true);
        FormLaneWizard form = new FormLaneWizard(DiscoveryConfiguration.NumberOfLanes - 1);
        try
        {
          SelectNode(NodeType.LaneNode, LaneIndex: DiscoveryConfiguration.NumberOfLanes - 1, InspectIndex: 0, SensorIndex: 0);
          form.UpdateTree += new System.EventHandler(Event_form_UpdateTree);

          if (form.ShowDialog(this) == DialogResult.OK)
          {
            ReRegisterControl("@Lane added.", hlpContext);
            UpdateOverview(false);
          }
          else
          {
            // A cancelled wizard lowers the lane count again, which leaves the new slot out of
            // range.
            DiscoveryConfiguration.NumberOfLanes--;
            UpdateOverview(true);
          }
        }
        finally
        {
          // The finally block disposes the wizard even when an exception is thrown while it is
          // open.
          if (form != null)
            form.Dispose();
        }
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }

        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }

    private void Event_toolStripMenuItemEditLaneName_Click(object sender, System.EventArgs e)
    {
      try
      {
        // The context-menu handlers use m_ndxSelectedLane rather than GetLaneIndex, so it must
        // hold a valid lane index when the menu item is clicked.
        using (PopupDialogLib.FormEditName form = new PopupDialogLib.FormEditName(GetText("@Rename Lane"), DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Name))
        {
          if (form.ShowDialog(this) == DialogResult.OK)
          {
            // The name is changed only on OK. A rename does not change the lane count, so the tree
            // is rebuilt with false.
            DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Name = form._Name;
            UpdateOverview(false);
          }
        }
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }

        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }


    private void Event_toolStripMenuItemEditLane_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Same flow as the edit-lane button, but the lane comes from m_ndxSelectedLane.
        using (FormLaneWizard form = new FormLaneWizard(m_ndxSelectedLane))
        {
          SelectNode(NodeType.LaneNode, LaneIndex: m_ndxSelectedLane, InspectIndex: 0, SensorIndex: 0);
          form.UpdateTree += new System.EventHandler(Event_form_UpdateTree);
          form.ShowDialog(this);
          UpdateOverview(false);
        }
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }

        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }

    private void Event_toolStripMenuItemInsertLane_Click(object sender, System.EventArgs e)
    {
      try
      {
        // InsertLane opens a slot at the selected index. Selecting lane index 1 puts the new lane
        // there, named Lane 2.
        DiscoveryConfiguration.InsertLane(m_ndxSelectedLane);
        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Name = GetText("@Lane {0}", (m_ndxSelectedLane + 1));

        UpdateOverview(true);
        FormLaneWizard form = new FormLaneWizard(m_ndxSelectedLane);
        try
        {
          SelectNode(NodeType.LaneNode, LaneIndex: m_ndxSelectedLane, InspectIndex: 0, SensorIndex: 0);
          form.UpdateTree += new System.EventHandler(Event_form_UpdateTree);
          if (form.ShowDialog(this) == DialogResult.OK)
          {
            ReRegisterControl("@Lane inserted.", hlpContext);
            UpdateOverview(false);
          }
          else
          {
            // A cancelled wizard deletes the lane at the same index, so the lanes return to their
            // earlier order.
            DiscoveryConfiguration.DeleteLane(m_ndxSelectedLane);
            UpdateOverview(true);
          }
        }
        finally
        {
          if (form != null)
            form.Dispose();
        }
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }

        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }

    private void Event_toolStripMenuItemDeleteLane_Click(object sender, System.EventArgs e)
    {
      try
      {
        DialogResult result = PMessageBox.Show(Msg.S((StrID)Str.Are_you_sure_you_want_to_delete_the_lane_R0_.Dflt, (Name)DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Name), Msg.F((StrID)Str.Confirm_Delete.Dflt), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        // OK and Yes are both taken as confirmation, and any other result leaves the lane in
        // place.
        if ((result != DialogResult.Yes) && (result != DialogResult.OK))
        {
          return;
        }

        // The lane is deleted only after confirmation; the status text is updated and the tree
        // rebuilt with true, since the lane count changed.
        DiscoveryConfiguration.DeleteLane(m_ndxSelectedLane);
        ReRegisterControl("@Lane deleted.", hlpContext);
        UpdateOverview(true);
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }

        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }



    private void Event_toolStripMenuItemSelectPartTracker_Click(object sender, System.EventArgs e)
    {
      try
      {
        // The part-tracker dialog is opened for the selected lane, and the status text and tree
        // are updated only on OK.
        using (FormSelectPartTracker form = new FormSelectPartTracker(m_ndxSelectedLane))
        {
          if (form.ShowDialog(this) == DialogResult.OK)
          {
            ReRegisterControl("@Part tracker assignment changed.", hlpContext);
            UpdateOverview(false);
          }
        }
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }

        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }

    private void Event_toolStripMenuItemUnselectPartTracker_Click(object sender, System.EventArgs e)
    {
      try
      {
        // The tracker's address is handed to the unassigned devices first, so it is recorded
        // before the lane's copy is cleared.
        DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].PartTracker_MACAddress);
        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].PartTracker_MACAddress.Clear();
        ReRegisterControl("@Part tracker is now unassigned.", hlpContext);
        UpdateOverview(false);
      }
      catch (Exception ex)
      {
        bool itsFatalYouDawg = Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
        if (itsFatalYouDawg)
        {
          throw;
        }

        Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
      }
    }

    private void Event_toolStripMenuItemSwapPartTracker_Click(object sender, System.EventArgs e)
    {
      // Nothing is swapped yet: the lane and node type are stored and the swap is marked pending,
      // and the prompt asks the user to click the other part tracker.
      m_SwapLane = m_ndxSelectedLane;
      m_SwapType = NodeType.PartTrackerNode;
      m_SwapPending = true;
      ReRegisterControl("@Click on the other part tracker to complete the swap.", hlpContext);
    }
  }
}
