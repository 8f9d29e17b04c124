/*
 * Builds the form's table of "@"-prefixed text keys and pushes the looked-up strings onto its
 * buttons, tool-strip menus, labels, tree nodes and help panel. SetText empties m_text, adds every
 * key with its default string, then calls ReSetText(true). ReSetText moves itself onto the UI
 * thread when needed. On the first pass it picks the status line from the Discovery counts; on
 * later passes it leaves the dynamic controls to m_dynamicControlTextUpdater instead. It then
 * reassigns the static captions, rebuilds the colored welcome text and redoes the layout. GetText
 * and the RegisterControl wrappers are the routes other code in the form uses into m_text and the
 * updater.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ChromaPulseLib;
using GUIElementsLib;
using ImageLib;
using WelsaRia;
using LaneConfigurationLib;
using static LidorSystems.IntegralUI.Lists.TreeView;
using Misc;
using Misc.Text;
using OverviewControlsLib;
using Selmerix.Localization;
using PopupDialogLib;

namespace DiscoveryLib {
    public partial class FormDiscoveryOverview : Form, IBackground {
        /// <summary>
        /// Must run before any GetText lookup in ReSetText, because those lookups read the entries
        /// added here. Clearing first means a repeated call starts from an empty table rather than
        /// adding on top of the earlier entries.
        /// </summary>
        void SetText() {
            // Text Key-Value Pairs
            m_text.Clear();
            // Each key is its English text with a leading "@". Most values come from the matching
            // Str member's Dflt, so the key stays readable at the call sites that pass it to
            // GetText.
            m_text.Add("@Add Focus Device", Str.Add_Focus_Device.Dflt);
            m_text.Add("@Add Inspection Module", Str.Add_Inspection_Module.Dflt);
            m_text.Add("@Add Simulated Devices for Testing", Str.Add_Simulated_Devices_for_Testing.Dflt);
            m_text.Add("@Assign Camera", Str.Assign_Camera.Dflt);
            m_text.Add("@Assign Focus Device", Str.Assign_Focus_Device.Dflt);
            m_text.Add("@Assign Servo Gateway", Str.Assign_Servo_Gateway.Dflt);
            m_text.Add("@Assign Lighting Controller", Str.Assign_Lighting_Controller.Dflt);
            m_text.Add("@Assign Mass Sensor", Str.Assign_Mass_Sensor.Dflt);
            m_text.Add("@Assign Part Tracker", Str.Assign_Part_Tracker.Dflt);
            m_text.Add("@Assign PDN I/O", Str.Assign_PDN_I_O.Dflt);
            m_text.Add("@Camera", Str.Camera.Dflt);
            m_text.Add("@Camera assignment changed.", Str.Camera_assignment_changed_.Dflt);
            m_text.Add("@Camera is now unassigned.", Str.Camera_is_now_unassigned_.Dflt);
            m_text.Add("@Camera Menu", Str.Camera_Menu.Dflt);
            m_text.Add("@Camera renamed.", Str.Camera_renamed_.Dflt);
            m_text.Add("@Camera Two", Str.Camera_Two.Dflt);
            m_text.Add("@Click on the other camera to complete the swap.", Str.Click_on_the_other_camera_to_complete_the_swap_.Dflt);
            m_text.Add("@Click on the other focus device to complete the swap.", Str.Click_on_the_other_focus_device_to_complete_the_swap_.Dflt);
            m_text.Add("@Click on the other Servo Gateway to complete the swap.", Str.Click_on_the_other_Servo_Gateway_to_complete_the_swap_.Dflt);
            m_text.Add("@Click on the other lighting controller to complete the swap.", Str.Click_on_the_other_lighting_controller_to_complete_the_swap_.Dflt);
            m_text.Add("@Click on the other Mass sensor to complete the swap.", Str.Click_on_the_other_Mass_sensor_to_complete_the_swap_.Dflt);
            m_text.Add("@Click on the other part tracker to complete the swap.", Str.Click_on_the_other_part_tracker_to_complete_the_swap_.Dflt);
            m_text.Add("@Click on the other PDN I/O to complete the swap.", Str.Click_on_the_other_PDN_I_O_to_complete_the_swap_.Dflt);
            // A few keys take a literal string that begins with a backtick instead of a Str
            // member. They are stored exactly as written.
            m_text.Add("@Contrast Sensor", "`Contrast Sensor");
            m_text.Add("@Create Support Package", Str.Create_Support_Package.Dflt);
            m_text.Add("@Delete Focus Device", Str.Delete_Focus_Device.Dflt);
            m_text.Add("@Delete Inspection Module", Str.Delete_Inspection_Module.Dflt);
            m_text.Add("@Delete Lane", Str.Delete_Lane.Dflt);
            m_text.Add("@Discovery", Str.Discovery.Dflt);
            m_text.Add("@Dual Force Sensor", "`Dual Force Sensor");
            m_text.Add("@Dual Trigger Lighting Controller", "`Dual Trigger Lighting Controller");
            m_text.Add("@Edit Camera", Str.Edit_Camera.Dflt);
            m_text.Add("@Edit Inspection Module", Str.Edit_Inspection_Module.Dflt);
            m_text.Add("@Edit Lane", Str.Edit_Lane.Dflt);
            m_text.Add("@Edit Mass Sensor", Str.Edit_Mass_Sensor.Dflt);
            m_text.Add("@Edit Sensor", Str.Edit_Sensor.Dflt);
            // Some keys read a member other than Dflt, such as FocusDevice here and Sensor,
            // Network, MassSensor and Discovery further down. The key shape is the same either
            // way.
            m_text.Add("@Focus", Str.Focus.FocusDevice);
            m_text.Add("@Focus Device Menu", Str.Focus_Device_Menu.Dflt);
            m_text.Add("@Focus device added.", Str.Focus_device_added_.Dflt);
            m_text.Add("@Focus device deleted.", Str.Focus_device_deleted_.Dflt);
            m_text.Add("@Focus device assignment changed.", Str.Focus_device_assignment_changed_.Dflt);
            m_text.Add("@Focus device is now unassigned.", Str.Focus_device_is_now_unassigned_.Dflt);
            m_text.Add("@Force Sensor", "`Force Sensor");
            m_text.Add("@Closure Pinhole Detector", Str.Closure_Pinhole_Detector.Sensor);
            m_text.Add("@Gateway", Str.Gateway.Network);
            m_text.Add("@Hardware Web Pages", Str.Hardware_Web_Pages.Dflt);
            m_text.Add("@Help Menu", Str.Help_Menu.Dflt);
            m_text.Add("@Insert Inspection Module", Str.Insert_Inspection_Module.Dflt);
            m_text.Add("@Insert Lane", Str.Insert_Lane.Dflt);
            m_text.Add("@Inspection module added.", Str.Inspection_module_added_.Dflt);
            m_text.Add("@Inspection module deleted.", Str.Inspection_module_deleted_.Dflt);
            m_text.Add("@Inspection Module Menu", Str.Inspection_Module_Menu.Dflt);
            m_text.Add("@Inspection Module Preset Editor", Str.Inspection_Module_Preset_Editor.Dflt);
            // The key itself carries the {0} placeholder. Callers supply the value through the
            // args parameter of GetText.
            m_text.Add("@Lane {0}", Str.Lane_R0.Dflt);
            m_text.Add("@Lane added.", Str.Lane_added_.Dflt);
            m_text.Add("@Lane deleted.", Str.Lane_deleted_.Dflt);
            m_text.Add("@Lane inserted.", Str.Lane_inserted_.Dflt);
            m_text.Add("@Lane Menu", Str.Lane_Menu.Dflt);
            m_text.Add("@Laser Sensor", "`Laser Sensor");
            m_text.Add("@Launch Windows Explorer", Str.Launch_Windows_Explorer.Dflt);
            // This value is read from Term rather than Str, unlike its neighbours.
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
            m_text.Add("@PDN I/O", Str.PDN_I_O.Dflt);
            m_text.Add("@PDN I/O is now unassigned.", Str.PDN_I_O_is_now_unassigned_.Dflt);
            m_text.Add("@PDN I/O Menu", Str.PDN_I_O_Menu.Dflt);
            m_text.Add("@Rediscover New Hardware", Str.Rediscover_New_Hardware.Dflt);
            m_text.Add("@Restore from Support Package", Str.Restore_from_Support_Package.Dflt);
            m_text.Add("@Remote Support", Str.Remote_Support.Dflt);
            m_text.Add("@Rename Camera", Str.Rename_Camera.Dflt);
            m_text.Add("@Rename Lane", Str.Rename_Lane.Dflt);
            m_text.Add("@Rename Mass Sensor", Str.Rename_Mass_Sensor.Dflt);
            m_text.Add("@Replace Inspection Module", Str.Replace_Inspection_Module.Dflt);
            m_text.Add("@Sensor Interface", "`Sensor Interface");
            m_text.Add("@Servo Gateway assignment changed.", Str.Servo_Gateway_assignment_changed_.Dflt);
            m_text.Add("@Servo Gateway is now unassigned.", Str.Servo_Gateway_is_now_unassigned_.Dflt);
            m_text.Add("@Servo Gateway Menu", Str.Servo_Gateway_Menu.Dflt);
            m_text.Add("@SIM Module", "`SIM Module");
            m_text.Add("@Swap Camera", Str.Swap_Camera.Dflt);
            m_text.Add("@Swap completed.", Str.Swap_completed_.Dflt);
            m_text.Add("@Swap Focus Device", Str.Swap_Focus_Device.Dflt);
            m_text.Add("@Swap Servo Gateway", Str.Swap_Servo_Gateway.Dflt);
            m_text.Add("@Swap Lighting Controller", Str.Swap_Lighting_Controller.Dflt);
            m_text.Add("@Swap Mass Sensor", Str.Swap_Mass_Sensor.Dflt);
            m_text.Add("@Swap Part Tracker", Str.Swap_Part_Tracker.Dflt);
            m_text.Add("@Swap PDN I/O", Str.Swap_PDN_I_O.Dflt);
            m_text.Add("@System", Str.System.Discovery);
            m_text.Add("@System Menu", Str.System_Menu.Discovery);
            m_text.Add("@This appears to be a new system.", Str.This_appears_to_be_a_new_system_.Dflt);
            m_text.Add("@Tools Menu", Str.Tools_Menu.Dflt);
            m_text.Add("@Unassign Camera", Str.Unassign_Camera.Dflt);
            m_text.Add("@Unassign Focus Device", Str.Unassign_Focus_Device.Dflt);
            m_text.Add("@Unassign Servo Gateway", Str.Unassign_Servo_Gateway.Dflt);
            m_text.Add("@Unassign Lighting Controller", Str.Unassign_Lighting_Controller.Dflt);
            m_text.Add("@Unassign Mass Sensor", Str.Unassign_Mass_Sensor.Dflt);
            m_text.Add("@Unassign Part Tracker", Str.Unassign_Part_Tracker.Dflt);
            m_text.Add("@Unassign PDN I/O", Str.Unassign_PDN_I_O.Dflt);
            m_text.Add("@Unassigned Devices", Str.Unassigned_Devices.Dflt);
            m_text.Add("@Wizard Menu", Str.Wizard_Menu.Dflt);
            m_text.Add("@Make Dual Snap Camera", "`Make Dual Snap Camera");
            m_text.Add("@Make Single Snap Camera", "`Make Single Snap Camera");
            m_text.Add("@Welcome to Discovery.", Str.Welcome_to_Discovery_.Dflt);
            m_text.Add("@The tree at the left shows the system configuration.", Str.The_tree_at_the_left_shows_the_system_configuration_.Dflt);
            m_text.Add("@Unassigned hardware devices are shown in red.", Str.Unassigned_hardware_devices_are_shown_in_red_.Dflt);
            m_text.Add("@Missing hardware devices are shown in orange.", Str.Missing_hardware_devices_are_shown_in_orange_.Dflt);
            m_text.Add("@Use the buttons below or right click on items in the tree to configure the system.", Str.Use_the_buttons_below_or_right_click_on_items_in_the_tree_to_configure_the_system_.Dflt);
            m_text.Add("@When you are done click on the OK button below.", Str.When_you_are_done_click_on_the_OK_button_below_.Dflt);
            // These keys carry one or two placeholders, {0} and {1}, so any GetText call for them
            // must pass matching args.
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
            // These six items get fixed English text directly rather than a key in m_text.
            // ReSetText never touches them, so they keep this text on every later refresh.
            m_toolStripLabelTitleT4KController.Text = "Sensor Interface Menu";
            m_toolStripMenuItemEditT4KController.Text = "Edit Sensor Interface";
            m_toolStripMenuItemSelectT4KController.Text = "Assign Sensor Interface";
            m_toolStripMenuItemUnselectT4KController.Text = "Unassign Sensor Interface";
            m_toolStripMenuItemEditT4KControllerName.Text = "Rename Sensor Interface";
            m_toolStripMenuItemSwapT4KController.Text = "Swap Sensor Interface";
            // One key holds the whole welcome paragraph. ReSetText assigns it to hlpWelcome, then
            // empties hlpWelcome before appending the separate colored lines.
            m_text.Add("@WELCOME[extended text...]", Str.Welcome_to_Discovery_The_tree_at_the_left_shows_the_system_configuration_Unassigned_hardware_devices_
                        .are_shown_in_red_Missing_hardware_devices_are_shown_in_orange_Use_the_buttons_below_or_right_click_on_
                        .items_in_the_tree_to_configure_the_system_When_you_are_done_click_on_the_OK_button_below_.Dflt);
            m_text.Add("@Which Inspection Module?", Str.Which_Inspection_Module_.Dflt);
            // Passing true makes ReSetText choose the hlpContext status line from the current
            // Discovery counts.
            ReSetText(true);
        }

        /// <summary>
        /// With isFirst true the status line is chosen once from the Discovery counts. With false
        /// the registered dynamic controls are refreshed instead. Every static caption, tree node
        /// and help line is rewritten on both paths.
        /// </summary>
        void ReSetText(bool isFirst) {
            // Control properties must be set on the thread that created the form. A call from
            // another thread is posted and runs later, with the same isFirst value.
            if (InvokeRequired) {
                // BeginInvoke queues the call and does not wait for it, so the caller continues
                // before any text has changed.
                BeginInvoke(new Action<bool>(ReSetText), new object[] { isFirst });
                return;
            }

            // The branches are checked in order, and the first match wins: new system, then new
            // part trackers, then new devices, then missing devices. For example, on a system that
            // is not new, with NewPartTrackerCount 0, NewDeviceCount 3 and MissingDeviceCount 2,
            // the text becomes "@New hardware found!" and the missing devices go unreported.
            if (isFirst) { // Have to set and keep set texts that depend on current conditions.
                if (Discovery.IsNewSystem) {
                    hlpContext.Text = GetText("@This appears to be a new system.");
                } else if (Discovery.NewPartTrackerCount > 0) {
                    hlpContext.Text = GetText("@New lanes appear to have been added.");
                } else if (Discovery.NewDeviceCount > 0) {
                    hlpContext.Text = GetText("@New hardware found!");
                } else if (Discovery.MissingDeviceCount > 0) {
                    hlpContext.Text = GetText("@Missing hardware!");
                } else {
                    // With nothing to report, any earlier message is replaced by an empty string.
                    hlpContext.Text = "";
                }
            } else { // Once set we never have to set them again. We only might have to update the choice.
                // On later passes hlpContext is not reassigned here. Any text that was registered
                // with the updater through the RegisterControl wrappers below is recomputed
                // instead.
                m_dynamicControlTextUpdater.UpdateText();
            }

            // hlpWelcome briefly holds the combined paragraph; it is emptied again below before
            // the colored lines are appended.
            hlpWelcome.Text = GetText("@WELCOME[extended text...]");
            // The same key often feeds several items. "@Edit Inspection Module", for example, sets
            // a button, a wizard menu item and a context-menu item, so changing that one entry
            // changes all three.
            btnEditSensor.Text = GetText("@Edit Sensor");
            btnNewLane.Text = GetText("@New Lane");
            btnEditLane.Text = GetText("@Edit Lane");
            btnNewInspectionModule.Text = GetText("@Add Inspection Module");
            btnEditInspectionModule.Text = GetText("@Edit Inspection Module");
            toolStripMenuItemInspectionModulePresetEditor.Text = GetText("@Inspection Module Preset Editor");
            toolStripMenuItemAddSimulatedDevicesForTesting.Text = GetText("@Add Simulated Devices for Testing");
            toolStripMenuItemRediscoverNewHardware.Text = GetText("@Rediscover New Hardware");
            toolStripMenuItemHardwareWebPages.Text = GetText("@Hardware Web Pages");
            toolStripLabelToolBoxTitle.Text = GetText("@Tools Menu");
            toolStripMenuItemWizardEditCamera.Text = GetText("@Edit Camera");
            toolStripMenuItemWizardEditInspectionModule.Text = GetText("@Edit Inspection Module");
            toolStripMenuItemWizardNewInspectionModule.Text = GetText("@Add Inspection Module");
            toolStripMenuItemWizardEditLane.Text = GetText("@Edit Lane");
            toolStripMenuItemWizardNewLane.Text = GetText("@New Lane");
            toolStripLabelWizardTitle.Text = GetText("@Wizard Menu");
            lblHeader.Text = GetText("@Discovery");
            m_toolStripLabelTitleSystem.Text = GetText("@System Menu");
            m_toolStripMenuItemAddLane.Text = GetText("@New Lane");
            m_toolStripLabelTitleLane.Text = GetText("@Lane Menu");
            m_toolStripMenuItemEditLaneName.Text = GetText("@Rename Lane");
            m_toolStripMenuItemEditLane.Text = GetText("@Edit Lane");
            m_toolStripMenuItemInsertLane.Text = GetText("@Insert Lane");
            m_toolStripMenuItemDeleteLane.Text = GetText("@Delete Lane");
            m_toolStripMenuItemAddInspectionModule.Text = GetText("@Add Inspection Module");
            m_toolStripLabelTitlePartTracker.Text = GetText("@Part Tracker Menu");
            m_toolStripMenuItemSelectPartTracker.Text = GetText("@Assign Part Tracker");
            m_toolStripMenuItemUnselectPartTracker.Text = GetText("@Unassign Part Tracker");
            m_toolStripMenuItemSwapPartTracker.Text = GetText("@Swap Part Tracker");
            m_toolStripLabelTitleInspectionModule.Text = GetText("@Inspection Module Menu");
            m_toolStripMenuItemEditInspectionModule.Text = GetText("@Edit Inspection Module");
            m_toolStripMenuItemInsertInspectionModule.Text = GetText("@Insert Inspection Module");
            m_toolStripMenuItemDeleteInspectionModule.Text = GetText("@Delete Inspection Module");
            m_toolStripMenuItemChangeInspectionModule.Text = GetText("@Replace Inspection Module");
            // The Gateway items, here and in the Gateway menu below, use the Focus Device keys.
            m_toolStripMenuItemAddGateway.Text = GetText("@Add Focus Device");
            m_toolStripLabelTitleCamera.Text = GetText("@Camera Menu");
            m_toolStripMenuItemEditCamera.Text = GetText("@Edit Camera");
            m_toolStripMenuItemSelectCamera.Text = GetText("@Assign Camera");
            m_toolStripMenuItemUnselectCamera.Text = GetText("@Unassign Camera");
            m_toolStripMenuItemEditCameraName.Text = GetText("@Rename Camera");
            m_toolStripMenuItemSwapCamera.Text = GetText("@Swap Camera");
            m_toolStripMenuItemMakeDualSnapCamera.Text = GetText("@Make Dual Snap Camera");
            m_toolStripMenuItemMakeSingleSnapCamera.Text = GetText("@Make Single Snap Camera");
            m_toolStripLabelTitleLCB.Text = GetText("@Lighting Controller Menu");
            m_toolStripMenuItemSelectLCB.Text = GetText("@Assign Lighting Controller");
            m_toolStripMenuItemUnselectLCB.Text = GetText("@Unassign Lighting Controller");
            m_toolStripMenuItemSwapLCB.Text = GetText("@Swap Lighting Controller");
            m_toolStripLabelTitleGateway.Text = GetText("@Focus Device Menu");
            m_toolStripMenuItemSelectGateway.Text = GetText("@Assign Focus Device");
            m_toolStripMenuItemUnselectGateway.Text = GetText("@Unassign Focus Device");
            m_toolStripMenuItemSwapGateway.Text = GetText("@Swap Focus Device");
            m_toolStripMenuItemDeleteGateway.Text = GetText("@Delete Focus Device");
            // The BrinoRelController items take the Mass Sensor keys.
            m_toolStripLabelTitleBrinoRelController.Text = GetText("@Mass Sensor Menu");
            m_toolStripMenuItemEditBrinoRelController.Text = GetText("@Edit Mass Sensor");
            m_toolStripMenuItemSelectBrinoRelController.Text = GetText("@Assign Mass Sensor");
            m_toolStripMenuItemUnselectBrinoRelController.Text = GetText("@Unassign Mass Sensor");
            m_toolStripMenuItemEditBrinoRelControllerName.Text = GetText("@Rename Mass Sensor");
            m_toolStripMenuItemSwapBrinoRelController.Text = GetText("@Swap Mass Sensor");
            m_toolStripLabelTitlePDNIO.Text = GetText("@PDN I/O Menu");
            m_toolStripMenuItemSelectPDNIO.Text = GetText("@Assign PDN I/O");
            m_toolStripMenuItemUnselectPDNIO.Text = GetText("@Unassign PDN I/O");
            m_toolStripMenuItemSwapPDNIO.Text = GetText("@Swap PDN I/O");
            // The GatewayServo items take the Servo Gateway keys.
            m_toolStripLabelTitleGatewayServo.Text = GetText("@Servo Gateway Menu");
            m_toolStripMenuItemSelectGatewayServo.Text = GetText("@Assign Servo Gateway");
            m_toolStripMenuItemUnselectGatewayServo.Text = GetText("@Unassign Servo Gateway");
            m_toolStripMenuItemSwapGatewayServo.Text = GetText("@Swap Servo Gateway");

            // Each tree node recomputes its own display text. The node list is fetched fresh on
            // every pass, so nodes created since the last refresh are included.
            List<DiscoveryTreeNode> nodes = m_treeNodeFactory.GetAllNodes();
            foreach (DiscoveryTreeNode node in nodes) {
                node.UpdateDisplayText();
            }
            // The window caption uses the same key as lblHeader above.
            Text = GetText("@Discovery");
            // The timestamp is taken at refresh time; nothing in this method updates it
            // afterwards.
            lblDateTime.Text = TimeAndDate.Format(DateTime.Now); // Auto-Formatted.
            // Called on the five buttons whose Text was assigned earlier in this pass.
            btnEditInspectionModule.ClearLayoutTexts();
            btnEditLane.ClearLayoutTexts();
            btnNewInspectionModule.ClearLayoutTexts();
            btnNewLane.ClearLayoutTexts();
            btnEditSensor.ClearLayoutTexts();
            toolStripLabelHelpMenuTitle.Text = GetText("@Help Menu");
            tsmiLaunchWindowsExplorer.Text = GetText("@Launch Windows Explorer");
            tsmiCreateSupportPackage.Text = GetText("@Create Support Package");
            tsmiRemoteSupport.Text = GetText("@Remote Support");
            tsmiReadSupportPackage.Text = GetText("@Restore from Support Package");

            // DisplayHelpText appends at the end of the existing text. Emptying the panel first
            // keeps repeated passes from stacking a second copy of the welcome lines under the
            // first.
            hlpWelcome.Text = "";
            // Each line is appended with a trailing newline, so the six lines stack vertically.
            // The colors match what the text describes: red for unassigned devices and orange for
            // missing ones.
            DisplayHelpText(GetText("@Welcome to Discovery."), Color.Black, /* CR */ true);
            DisplayHelpText(GetText("@The tree at the left shows the system configuration."), Color.Black, /* CR */ true);
            DisplayHelpText(GetText("@Unassigned hardware devices are shown in red."), Color.Red, /* CR */ true);
            DisplayHelpText(GetText("@Missing hardware devices are shown in orange."), Color.Orange, /* CR */ true);
            DisplayHelpText(GetText("@Use the buttons below or right click on items in the tree to configure the system."), Color.Black, /* CR */ true);
            DisplayHelpText(GetText("@When you are done click on the OK button below."), Color.Black, /* CR */ true);

            // The version is appended to lblHeader after it was reset from "@Discovery" earlier in
            // this pass. Repeated passes therefore show the version once rather than appending it
            // again each time.
            if (Environment.SeriesV.UserInterface.ShowVersionInDiscoveryTitle.On) {
                lblHeader.Text = lblHeader.Text + " " + Misc.Version.AssemblyVersionHelper.FindAssemblyVersion();
            }
            // Layout and repaint come last, after every caption has changed, so sizing is based on
            // the new texts.
            DoLayout();
            Invalidate();
        }

        /// <summary>
        /// Appends one colored piece to hlpWelcome. The caret is moved to the end with an empty
        /// selection, the color is set for whatever is inserted next, and then the text is assigned
        /// to the selection. The color has to be set before SelectedText, or the inserted text
        /// would not take it.
        /// </summary>
        void DisplayHelpText(string sText, Color color, bool bCR) {
            // Select the end of the text
            hlpWelcome.SelectionStart = hlpWelcome.Text.Length;
            // A zero-length selection means that assigning SelectedText inserts at the caret
            // rather than replacing any existing text.
            hlpWelcome.SelectionLength = 0;

            // Insert colored text
            hlpWelcome.SelectionColor = color;
            // With bCR true a "\n" is added, so the next call starts on a new line. With false the
            // next piece continues on the same line.
            hlpWelcome.SelectedText = sText + (bCR ? "\n" : "");
        }

        /// <summary>
        /// These wrappers forward to m_dynamicControlTextUpdater. Controls registered here, with
        /// their key and args, are the ones refreshed by UpdateText when ReSetText runs with
        /// isFirst false. There are overloads for both Control and ToolStripItem because menu items
        /// are not Controls.
        /// </summary>
        void RegisterControl(string key, Control control, params ArgBase[] args) {
            m_dynamicControlTextUpdater.RegisterControl(key, control, args);
        }
        void RegisterControl(string key, ToolStripItem control, params ArgBase[] args) {
            m_dynamicControlTextUpdater.RegisterControl(key, control, args);
        }
        /// <summary>
        /// Same forwarding as RegisterControl, to the updater's ReRegisterControl. The overloads
        /// again cover both Control and ToolStripItem.
        /// </summary>
        void ReRegisterControl(string key, Control control, params ArgBase[] args) {
            m_dynamicControlTextUpdater.ReRegisterControl(key, control, args);
        }
        void ReRegisterControl(string key, ToolStripItem control, params ArgBase[] args) {
            m_dynamicControlTextUpdater.ReRegisterControl(key, control, args);
        }

        string GetText(string sKeyFormat, params ArgBase[] args) {
            return m_text.GetText(sKeyFormat, args);
        }


        /// <summary>
        /// Explicit IBackground implementation; it returns the handle of the shared universal
        /// background bitmap from Bitmaps.
        /// </summary>
        IntPtr IBackground.GetBackgroundBitmap() {
            return Bitmaps.hUniversal_Background;
        }
    }
}
