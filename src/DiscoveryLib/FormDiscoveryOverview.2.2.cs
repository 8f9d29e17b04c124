/*
 * Builds the Discovery form's localized display text, styles its system tree view and supplies its
 * background bitmap. SetText must run first: it refills the key-to-default-text dictionary, picks
 * one status message for the help context control from the discovery counts, and binds each key to
 * the controls that show it through the text updater. It ends by calling ReSetText, which pushes
 * the current language into the registered controls, the tree nodes and the window title, and then
 * redoes the layout. ReSetText can be called from any thread because it hops onto the UI thread
 * itself. GetText and the RegisterControl overloads are thin pass-throughs to the dictionary and
 * the updater.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;

using Selmerix.Localization;
using Selmerix.Localization.Systems.Config;
using Selmerix.Localization.Systems.Overview;

using ImageLib;
using GUIElementsLib;
using Misc.Config.ConfigurationExceptions;
using Misc.Text;
using Misc.Config;
using Misc.Hardware;
using Misc.GUI;
using Misc.Logging;
using SystemConfigurationLib;
using Misc.Config.HardwareConfigInfoReaders.FromRegistry;
using LaneConfigurationLib.ConfigurationData;
using Selmerix.Collections;
using LaneConfigurationLib;
using PopupDialogLib;
using OverviewControlsLib.Dummies;

namespace DiscoveryLib
{
  public partial class FormDiscoveryOverview : Form, IBackground
  {
    /// <summary>
    /// Implements managing GUI text display and localization.
    /// </summary>
    readonly Misc.GUI.DynamicControlTextUpdater m_dynamicControlTextUpdater;

    //----------------------------------------------------------------------------
    /// <summary>
    /// Implements display text localization and RegisterControl() method.
    /// </summary>
    readonly Selmerix.Localization.StrDict m_text;
    /// <summary>
    /// Load display text.
    /// </summary>
    void SetText()
    {
      // Clearing first means a repeated call starts from an empty dictionary instead of adding the
      // same keys on top of earlier entries. Every key begins with "@", and the second argument is
      // the default text for that key.
      m_text.Clear();
      m_text.Add("@Add Focus Device", Str.Add_Focus_Device.Dflt);
      m_text.Add("@Add Inspection Module", Str.Add_Inspection_Module.Dflt);
      m_text.Add("@Add Simulated Devices for Testing", Str.Add_Simulated_Devices_for_Testing.Dflt);
      m_text.Add("@Assign Camera", Str.Assign_Camera.Dflt);
      m_text.Add("@Assign Focus Device", Str.Assign_Focus_Device.Dflt);
      m_text.Add("@Assign Lighting Controller", Str.Assign_Lighting_Controller.Dflt);
      m_text.Add("@Assign Mass Sensor", Str.Assign_Mass_Sensor.Dflt);
      m_text.Add("@Assign Part Tracker", Str.Assign_Part_Tracker.Dflt);
      m_text.Add("@Camera", Str.Camera.Dflt);
      m_text.Add("@Camera assignment changed.", Str.Camera_assignment_changed_.Dflt);
      m_text.Add("@Camera is now unassigned.", Str.Camera_is_now_unassigned_.Dflt);
      m_text.Add("@Camera Menu", Str.Camera_Menu.Dflt);
      m_text.Add("@Camera renamed.", Str.Camera_renamed_.Dflt);
      m_text.Add("@Click on the other camera to complete the swap.", Str.Click_on_the_other_camera_to_complete_the_swap_.Dflt);
      m_text.Add("@Click on the other focus device to complete the swap.", Str.Click_on_the_other_focus_device_to_complete_the_swap_.Dflt);
      m_text.Add("@Click on the other lighting controller to complete the swap.", Str.Click_on_the_other_lighting_controller_to_complete_the_swap_.Dflt);
      m_text.Add("@Click on the other Mass sensor to complete the swap.", Str.Click_on_the_other_Mass_sensor_to_complete_the_swap_.Dflt);
      m_text.Add("@Click on the other part tracker to complete the swap.", Str.Click_on_the_other_part_tracker_to_complete_the_swap_.Dflt);
      m_text.Add("@Delete Focus Device", Str.Delete_Focus_Device.Dflt);
      m_text.Add("@Delete Inspection Module", Str.Delete_Inspection_Module.Dflt);
      m_text.Add("@Delete Lane", Str.Delete_Lane.Dflt);
      m_text.Add("@Discovery", Str.Discovery.Dflt);
      m_text.Add("@Edit Camera", Str.Edit_Camera.Dflt);
      m_text.Add("@Edit Inspection Module", Str.Edit_Inspection_Module.Dflt);
      m_text.Add("@Edit Lane", Str.Edit_Lane.Dflt);
      m_text.Add("@Edit Mass Sensor", Str.Edit_Mass_Sensor.Dflt);
      m_text.Add("@Edit Sensor", Str.Edit_Sensor.Dflt);
      m_text.Add("@Focus", Str.Focus.FocusDevice);
      m_text.Add("@Focus Device Menu", Str.Focus_Device_Menu.Dflt);
      m_text.Add("@Focus device added.", Str.Focus_device_added_.Dflt);
      m_text.Add("@Focus device deleted.", Str.Focus_device_deleted_.Dflt);
      m_text.Add("@Focus device assignment changed.", Str.Focus_device_assignment_changed_.Dflt);
      m_text.Add("@Focus device is now unassigned.", Str.Focus_device_is_now_unassigned_.Dflt);
      m_text.Add("@Hardware Web Pages", Str.Hardware_Web_Pages.Dflt);
      m_text.Add("@Insert Inspection Module", Str.Insert_Inspection_Module.Dflt);
      m_text.Add("@Insert Lane", Str.Insert_Lane.Dflt);
      m_text.Add("@Inspection module added.", Str.Inspection_module_added_.Dflt);
      m_text.Add("@Inspection module deleted.", Str.Inspection_module_deleted_.Dflt);
      m_text.Add("@Inspection Module Menu", Str.Inspection_Module_Menu.Dflt);
      m_text.Add("@Inspection Module Preset Editor", Str.Inspection_Module_Preset_Editor.Dflt);
      // The "{0}" in this key is a placeholder that is filled from the args passed to GetText, for
      // example the lane number.
      m_text.Add("@Lane {0}", Str.Lane_R0.Dflt);
      m_text.Add("@Lane added.", Str.Lane_added_.Dflt);
      m_text.Add("@Lane deleted.", Str.Lane_deleted_.Dflt);
      m_text.Add("@Lane inserted.", Str.Lane_inserted_.Dflt);
      m_text.Add("@Lane Menu", Str.Lane_Menu.Dflt);
      m_text.Add("@Lighting Controller", Term.Lighting_Controller.Dflt);
      m_text.Add("@Lighting controller assignment changed.", Str.Lighting_controller_assignment_changed_.Dflt);
      m_text.Add("@Lighting controller is now unassigned.", Str.Lighting_controller_is_now_unassigned_.Dflt);
      m_text.Add("@Lighting Controller Menu", Str.Lighting_Controller_Menu.Dflt);
      m_text.Add("@Mass", Str.Mass.MassSensor);
      m_text.Add("@Mass sensor assignment changed.", Str.Mass_sensor_assignment_changed_.Dflt);
      m_text.Add("@Mass sensor is now unassigned.", Str.Mass_sensor_is_now_unassigned_.Dflt);
      m_text.Add("@Mass Sensor Menu", Str.Mass_Sensor_Menu.Dflt);
      m_text.Add("@Mass sensor renamed.", Str.Mass_sensor_renamed_.Dflt);
      m_text.Add("@Missing hardware!", Str.Missing_hardware_.Dflt);
      m_text.Add("@New hardware found!", Str.New_hardware_found_.Dflt);
      m_text.Add("@New Lane", Str.New_Lane.Dflt);
      m_text.Add("@New lanes appear to have been added.", Str.New_lanes_appear_to_have_been_added_.Dflt);
      m_text.Add("@Part tracker assignment changed.", Str.Part_tracker_assignment_changed_.Dflt);
      m_text.Add("@Part tracker is now unassigned.", Str.Part_tracker_is_now_unassigned_.Dflt);
      m_text.Add("@Part Tracker", Str.Part_Tracker.Dflt);
      m_text.Add("@Part Tracker Menu", Str.Part_Tracker_Menu.Dflt);
      m_text.Add("@Rediscover New Hardware", Str.Rediscover_New_Hardware.Dflt);
      m_text.Add("@Rename Camera", Str.Rename_Camera.Dflt);
      m_text.Add("@Rename Lane", Str.Rename_Lane.Dflt);
      m_text.Add("@Rename Mass Sensor", Str.Rename_Mass_Sensor.Dflt);
      m_text.Add("@Replace Inspection Module", Str.Replace_Inspection_Module.Dflt);
      m_text.Add("@Swap Camera", Str.Swap_Camera.Dflt);
      m_text.Add("@Swap completed.", Str.Swap_completed_.Dflt);
      m_text.Add("@Swap Focus Device", Str.Swap_Focus_Device.Dflt);
      m_text.Add("@Swap Lighting Controller", Str.Swap_Lighting_Controller.Dflt);
      m_text.Add("@Swap Mass Sensor", Str.Swap_Mass_Sensor.Dflt);
      m_text.Add("@Swap Part Tracker", Str.Swap_Part_Tracker.Dflt);
      m_text.Add("@System", Str.System.Discovery);
      m_text.Add("@System Menu", Str.System_Menu.Discovery);
      m_text.Add("@This appears to be a new system.", Str.This_appears_to_be_a_new_system_.Dflt);
      m_text.Add("@Tools Menu", Str.Tools_Menu.Dflt);
      m_text.Add("@Unassign Camera", Str.Unassign_Camera.Dflt);
      m_text.Add("@Unassign Focus Device", Str.Unassign_Focus_Device.Dflt);
      m_text.Add("@Unassign Lighting Controller", Str.Unassign_Lighting_Controller.Dflt);
      m_text.Add("@Unassign Mass Sensor", Str.Unassign_Mass_Sensor.Dflt);
      m_text.Add("@Unassign Part Tracker", Str.Unassign_Part_Tracker.Dflt);
      m_text.Add("@Unassigned Devices", Str.Unassigned_Devices.Dflt);
      m_text.Add("@Wizard Menu", Str.Wizard_Menu.Dflt);
      // These duplicate-name messages take two placeholders or one, depending on whether the lane
      // or module name is part of the message.
      m_text.Add("@A sensor with the name '{0}' already exists on the lane '{1}'.", Str.A_sensor_with_the_name_R0_already_exists_on_the_lane_R1_.Dflt);
      m_text.Add("@A sensor with the name '{0}' already exists on this lane.", Str.A_sensor_with_the_name_R0_already_exists_on_this_lane_.Dflt);
      m_text.Add("@A sensor with the name '{0}' already exists in the module '{1}'.", Str.A_sensor_with_the_name_R0_already_exists_in_the_module_R1_.Dflt);
      m_text.Add("@A sensor with the name '{0}' already exists in this module.", Str.A_sensor_with_the_name_R0_already_exists_in_this_module_.Dflt);
      m_text.Add("@A sensor with the name '{0}' already exists.", Str.A_sensor_with_the_name_R0_already_exists_.Dflt);
      m_text.Add("@A lane with the name '{0}' already exists.", Str.A_lane_with_the_name_R0_already_exists_.Dflt);
      m_text.Add("@Application Type", Str.Application_Type.Dflt);
      m_text.Add("@Select an application type.", Str.Select_an_application_type_.Dflt);
      m_text.Add("@Camera Image Type", Str.Camera_Image_Type.Dflt);
      m_text.Add("@Select an image type for this camera.", Str.Select_an_image_type_for_this_camera_.Dflt);
      // The bare "@" key maps to a single backtick. It is registered on hlpContext below in every
      // case.
      m_text.Add("@", "`");
      // A short key stands for the long welcome paragraph so that the registration below stays
      // readable.
      m_text.Add("@WELCOME", Str.Welcome_to_Discovery_The_tree_at_the_left_shows_the_system_configuration_Unassigned_hardware_devices_are_shown_in_red_Missing_hardware_devices_are_shown_in_orange_Use_the_buttons_below_or_right_click_on_items_in_the_tree_to_configure_the_system_When_you_are_done_click_on_the_OK_button_below_.Dflt);
      m_text.Add("@Which Inspection Module?", Str.Which_Inspection_Module_.Dflt);

      // Register controls whose text is set in Designer
      if (Discovery.IsNewSystem)
        RegisterControl("@This appears to be a new system.", hlpContext);
      else
        if (Discovery.NewPartTrackerCount > 0)
          RegisterControl("@New lanes appear to have been added.", hlpContext);
        else
          if (Discovery.NewDeviceCount > 0)
            RegisterControl("@New hardware found!", hlpContext);
          else
            if (Discovery.MissingDeviceCount > 0)
              RegisterControl("@Missing hardware!", hlpContext);
      // This registration happens whatever the status branch above chose, and it comes after that
      // branch on the same hlpContext control.
      RegisterControl("@", hlpContext);
      // Register controls whose text is not set in Designer
      RegisterControl("@WELCOME", hlpWelcome);
      // Several keys are bound to more than one control. For example, "@Edit Inspection Module"
      // drives a button, a wizard menu item and a context menu item, so one dictionary entry
      // updates all three.
      RegisterControl("@Edit Sensor", btnEditSensor);
      RegisterControl("@New Lane", btnNewLane);
      RegisterControl("@Edit Lane", btnEditLane);
      RegisterControl("@Add Inspection Module", btnNewInspectionModule);
      RegisterControl("@Edit Inspection Module", btnEditInspectionModule);
      RegisterControl("@Inspection Module Preset Editor", toolStripMenuItemInspectionModulePresetEditor);
      RegisterControl("@Add Simulated Devices for Testing", toolStripMenuItemAddSimulatedDevicesForTesting);
      RegisterControl("@Rediscover New Hardware", toolStripMenuItemRediscoverNewHardware);
      RegisterControl("@Hardware Web Pages", toolStripMenuItemHardwareWebPages);
      RegisterControl("@Tools Menu", toolStripLabelToolBoxTitle);
      RegisterControl("@Edit Camera", toolStripMenuItemWizardEditCamera);
      RegisterControl("@Edit Inspection Module", toolStripMenuItemWizardEditInspectionModule);
      RegisterControl("@Add Inspection Module", toolStripMenuItemWizardNewInspectionModule);
      RegisterControl("@Edit Lane", toolStripMenuItemWizardEditLane);
      RegisterControl("@New Lane", toolStripMenuItemWizardNewLane);
      RegisterControl("@Wizard Menu", toolStripLabelWizardTitle);
      RegisterControl("@Discovery", lblHeader);
      RegisterControl("@System Menu", m_toolStripLabelTitleSystem);
      RegisterControl("@New Lane", m_toolStripMenuItemAddLane);
      RegisterControl("@Lane Menu", m_toolStripLabelTitleLane);
      RegisterControl("@Rename Lane", m_toolStripMenuItemEditLaneName);
      RegisterControl("@Edit Lane", m_toolStripMenuItemEditLane);
      RegisterControl("@Insert Lane", m_toolStripMenuItemInsertLane);
      RegisterControl("@Delete Lane", m_toolStripMenuItemDeleteLane);
      RegisterControl("@Add Inspection Module", m_toolStripMenuItemAddInspectionModule);
      RegisterControl("@Part Tracker Menu", m_toolStripLabelTitlePartTracker);
      RegisterControl("@Assign Part Tracker", m_toolStripMenuItemSelectPartTracker);
      RegisterControl("@Unassign Part Tracker", m_toolStripMenuItemUnselectPartTracker);
      RegisterControl("@Swap Part Tracker", m_toolStripMenuItemSwapPartTracker);
      RegisterControl("@Inspection Module Menu", m_toolStripLabelTitleInspectionModule);
      RegisterControl("@Edit Inspection Module", m_toolStripMenuItemEditInspectionModule);
      RegisterControl("@Insert Inspection Module", m_toolStripMenuItemInsertInspectionModule);
      RegisterControl("@Delete Inspection Module", m_toolStripMenuItemDeleteInspectionModule);
      RegisterControl("@Replace Inspection Module", m_toolStripMenuItemChangeInspectionModule);
      RegisterControl("@Add Focus Device", m_toolStripMenuItemAddGateway);
      RegisterControl("@Camera Menu", m_toolStripLabelTitleCamera);
      RegisterControl("@Edit Camera", m_toolStripMenuItemEditCamera);
      RegisterControl("@Assign Camera", m_toolStripMenuItemSelectCamera);
      RegisterControl("@Unassign Camera", m_toolStripMenuItemUnselectCamera);
      RegisterControl("@Rename Camera", m_toolStripMenuItemEditCameraName);
      RegisterControl("@Swap Camera", m_toolStripMenuItemSwapCamera);
      RegisterControl("@Lighting Controller Menu", m_toolStripLabelTitleLCB);
      RegisterControl("@Assign Lighting Controller", m_toolStripMenuItemSelectLCB);
      RegisterControl("@Unassign Lighting Controller", m_toolStripMenuItemUnselectLCB);
      RegisterControl("@Swap Lighting Controller", m_toolStripMenuItemSwapLCB);
      RegisterControl("@Focus Device Menu", m_toolStripLabelTitleGateway);
      RegisterControl("@Assign Focus Device", m_toolStripMenuItemSelectGateway);
      RegisterControl("@Unassign Focus Device", m_toolStripMenuItemUnselectGateway);
      RegisterControl("@Swap Focus Device", m_toolStripMenuItemSwapGateway);
      RegisterControl("@Delete Focus Device", m_toolStripMenuItemDeleteGateway);
      RegisterControl("@Mass Sensor Menu", m_toolStripLabelTitleBrinoRelController);
      RegisterControl("@Edit Mass Sensor", m_toolStripMenuItemEditBrinoRelController);
      RegisterControl("@Assign Mass Sensor", m_toolStripMenuItemSelectBrinoRelController);
      RegisterControl("@Unassign Mass Sensor", m_toolStripMenuItemUnselectBrinoRelController);
      RegisterControl("@Rename Mass Sensor", m_toolStripMenuItemEditBrinoRelControllerName);
      RegisterControl("@Swap Mass Sensor", m_toolStripMenuItemSwapBrinoRelController);

      // Set texts
      ReSetText();
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// Handles clean-up in response to a change in the language setting.
    /// </summary>
    void ReSetText()
    {
      // Re-invoke on the UI thread if called from background thread
      if (InvokeRequired)
      {
        // BeginInvoke queues the call on the UI thread and returns at once, so a background caller
        // does not wait for the text update to finish. The return stops the rest of the method
        // from touching controls on the wrong thread.
        BeginInvoke(new Action(ReSetText));
        return;
      }
      // Registered controls are updated first, then every node the tree factory returns is asked
      // to refresh its own display text, because the nodes are not registered with the updater.
      m_dynamicControlTextUpdater.UpdateText();
      var nodes = m_treeNodeFactory.GetAllNodes();
      foreach (var node in nodes)
        node.UpdateDisplayText();
      // The window title is read straight from the dictionary on each reset instead of being
      // registered as a control.
      Text = GetText("@Discovery");
      // The date label is only refreshed here, so its text shows the time of the last reset in the
      // current language's format.
      lblDateTime.Text = TimeAndDate.Format(DateTime.Now);
      // The buttons' layout texts are cleared before DoLayout runs, so the layout is redone from
      // the new language's strings. DoLayout is followed by Invalidate so that the form repaints
      // with the new text and positions.
      btnEditInspectionModule.ClearLayoutTexts();
      btnEditLane.ClearLayoutTexts();
      btnNewInspectionModule.ClearLayoutTexts();
      btnNewLane.ClearLayoutTexts();
      btnEditSensor.ClearLayoutTexts();
      DoLayout();
      Invalidate();
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// Wrapper for Selmerix.Localization.StrDict.GetText().
    /// </summary>
    /// 
    /// <param name="sKeyFormat">
    /// Gets key, sets default which is used if GetText() fails.
    /// </param>
    /// 
    /// <param name="args">
    /// Arguments for formatting.
    /// </param>
    /// 
    /// <returns>
    /// Localized, formatted display text.
    /// </returns>
    string GetText(string sKeyFormat, params ArgBase[] args)
    {
      // Placeholders in the key, such as "{0}", are filled from args in order.
      return m_text.GetText(sKeyFormat, args);
    }

    //----------------------------------------------------------------------------
    void RegisterControl(string key, Control control, params Selmerix.Localization.ArgBase[] args)
    {
      // Separate overloads are needed because ToolStripItem does not derive from Control in
      // Windows Forms, so menu items and labels cannot share the Control signature.
      m_dynamicControlTextUpdater.RegisterControl(key, control, args);
    }
    void RegisterControl(string key, ToolStripItem control, params Selmerix.Localization.ArgBase[] args)
    {
      m_dynamicControlTextUpdater.RegisterControl(key, control, args);
    }
    void ReRegisterControl(string key, Control control, params Selmerix.Localization.ArgBase[] args)
    {
      // Both ReRegisterControl overloads forward to the updater's ReRegisterControl, where the
      // Register overloads forward to RegisterControl.
      m_dynamicControlTextUpdater.ReRegisterControl(key, control, args);
    }
    void ReRegisterControl(string key, ToolStripItem control, params Selmerix.Localization.ArgBase[] args)
    {
      m_dynamicControlTextUpdater.ReRegisterControl(key, control, args);
    }
    //----------------------------------------------------------------------------

    IntPtr IBackground.GetBackgroundBitmap()
    {
      // As an explicit interface implementation, this handle is reachable only through an
      // IBackground reference and not as a public member of the form.
      return Bitmaps.hUniversal_Background;
    }

    //----------------------------------------------------------------------------
    void ConfigureTreeView()
    {
      // Sets the line colour between nodes and the node font for the tree view.
      treeViewSystem.ColorStyle.LineColor = Color.DarkGray;
      treeViewSystem.NodeFormatStyle.Font = ProjectFonts.SelmerixDefaultFont12;

      // The scroll bar buttons use a gradient from the dark green back colour to its fade colour,
      // with white arrows.
      treeViewSystem.ScrollBarStyle.ButtonColor = ProjectColors.DarkGreenBackColor;
      treeViewSystem.ScrollBarStyle.ButtonFadeColor = ProjectColors.DarkGreenBackFadeColor;
      treeViewSystem.ScrollBarStyle.ButtonFillStyle = LidorSystems.IntegralUI.Style.FillStyle.Gradient;
      treeViewSystem.ScrollBarStyle.ArrowColor = Color.White;

      // The selected and focused node styles use the same colours and gradient, so a node looks
      // the same whether it is selected, focused or both.
      treeViewSystem.SelectedNodeStyle.BackColor = ProjectColors.SelectedBackColor;
      treeViewSystem.SelectedNodeStyle.BackFadeColor = ProjectColors.SelectedBackFadeColor;
      treeViewSystem.SelectedNodeStyle.FillStyle = LidorSystems.IntegralUI.Style.FillStyle.Gradient;

      treeViewSystem.FocusedNodeStyle.BackColor = ProjectColors.SelectedBackColor;
      treeViewSystem.FocusedNodeStyle.BackFadeColor = ProjectColors.SelectedBackFadeColor;
      treeViewSystem.FocusedNodeStyle.FillStyle = LidorSystems.IntegralUI.Style.FillStyle.Gradient;
      // The transparent back colour lets whatever is drawn behind the tree view show through.
      treeViewSystem.BackColor = Color.Transparent;
      // Nodes take their icons from imageListTreeIcons.
      treeViewSystem.ImageList = imageListTreeIcons;
    }
  }
}
