/*
 * Context-menu handlers for a discovery overview form. They edit one shared DiscoveryConfiguration
 * tree of lanes, inspection modules, sensor slots and four lighting-controller slots per module.
 * Each handler acts on the indices held in m_ndxSelectedLane, m_ndxSelectedModule,
 * m_ndxSelectedSensor and m_ndxSelectedLCB, changing the configuration directly or through a modal
 * dialog given those indices. It then reports a status text through ReRegisterControl and
 * refreshes with UpdateOverview, passing true after the module list changes, a module is replaced
 * or a sensor's gateway flag flips, and false after renames and device assignments. Devices taken
 * out of a slot go to AddUnassignedDevice, and the swap handlers only record a first endpoint in
 * the m_Swap fields and set m_SwapPending for a later click to finish.
 */
using System;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Net.Sockets;

using Misc;
using Misc.Exceptions;
using PopupDialogLib;
using ConfigurationLib;
using OverviewControlsLib;
using GUIElements;
using Selmerix.Localization;

namespace DiscoveryLib
{
    public partial class FormDiscoveryOverview : System.Windows.Forms.Form, PopupDialogLib.IBackground
    {
        #region Inspection module functions

        /// <summary>
        /// Adds a module at the end of the selected lane from a chosen preset, then opens the
        /// module wizard on it; the module is kept only if the wizard ends with OK. With two
        /// modules, the count becomes 3 and both the preset and the wizard use index 2.
        /// </summary>
        private void Event_toolStripMenuItemAddInspectionModule_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormSelectInspectionModule form = new FormSelectInspectionModule(GetText("@Add Inspection Module")))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        // The count must rise before the next line so that
                        // NumberOfInspectionModules - 1 names the new slot rather than the lane's
                        // current last module.
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].NumberOfInspectionModules += 1;
                        // The preset picked in the selection dialog is loaded into the
                        // configuration object at the new slot.
                        PresetDatabase.LoadPreset(form._PresetNumber, DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].NumberOfInspectionModules - 1]);
                        // The overview is refreshed with the larger count before SelectNode below
                        // is asked to select the new module's node.
                        UpdateOverview(true);
                        using (FormInspectionModuleWizard dialog = new FormInspectionModuleWizard(m_ndxSelectedLane, DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].NumberOfInspectionModules - 1))
                        {
                            SelectNode(NodeType.InspectionModuleNode, m_ndxSelectedLane, DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].NumberOfInspectionModules - 1, 0);
                            // While the modal wizard runs, its UpdateTree event is handled by
                            // Event_form_UpdateTree on this form; the subscription lives only as
                            // long as the wizard in this using block.
                            dialog.UpdateTree += new EventHandler(Event_form_UpdateTree);
                            if (dialog.ShowDialog(this) == DialogResult.OK)
                            {
                                // The status text is reported only when the wizard confirms,
                                // together with the form's hlpContext.
                                ReRegisterControl("@Inspection module added.", hlpContext);
                                UpdateOverview(false);
                            }
                            else
                            {
                                // Cancelling rolls the addition back only by lowering the count,
                                // so the slot filled from the preset falls outside the lane's
                                // module list again.
                                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].NumberOfInspectionModules -= 1;
                                UpdateOverview(true);
                            }
                        }
                    }
                }
            }
            catch (Exception _ex_)
            {
                // Handle decides per exception: true rethrows with the bare throw, which keeps the
                // original stack trace; false swallows it and the generic internal error message
                // below is shown instead. The same two steps close every guarded handler in this
                // file.
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Opens the module wizard on the selected module. The dialog result is ignored, so the
        /// overview is refreshed with false whether the wizard ended with OK or was cancelled.
        /// </summary>
        private void Event_toolStripMenuItemEditInspectionModule_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormInspectionModuleWizard form = new FormInspectionModuleWizard(m_ndxSelectedLane, m_ndxSelectedModule))
                {
                    SelectNode(NodeType.InspectionModuleNode, m_ndxSelectedLane, m_ndxSelectedModule, 0);
                    form.UpdateTree += new EventHandler(Event_form_UpdateTree);
                    form.ShowDialog(this);
                    UpdateOverview(false);
                }
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Unlike the add handler, the new module goes in at the selected index rather than at the
        /// end of the lane, through InsertInspectionModule, and a cancelled wizard is undone with
        /// DeleteInspectionModule at that same index.
        /// </summary>
        private void Event_toolStripMenuItemInsertInspectionModule_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormSelectInspectionModule form = new FormSelectInspectionModule(GetText("@Add Inspection Module")))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        DiscoveryConfiguration.InsertInspectionModule(m_ndxSelectedLane, m_ndxSelectedModule);
                        // The preset is loaded into the slot at the selected index, the same
                        // position just passed to InsertInspectionModule, and the wizard below
                        // opens on that index too.
                        PresetDatabase.LoadPreset(form._PresetNumber, DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule]);
                        UpdateOverview(true);
                        using (FormInspectionModuleWizard dialog = new FormInspectionModuleWizard(m_ndxSelectedLane, m_ndxSelectedModule))
                        {
                            SelectNode(NodeType.InspectionModuleNode, m_ndxSelectedLane, m_ndxSelectedModule, 0);
                            dialog.UpdateTree += new EventHandler(Event_form_UpdateTree);
                            if (dialog.ShowDialog(this) == DialogResult.OK)
                            {
                                ReRegisterControl("@Inspection module added.", hlpContext);
                                UpdateOverview(false);
                            }
                            else
                            {
                                // The module inserted at the selected index is removed again with
                                // the same lane and module indices, undoing the insert.
                                DiscoveryConfiguration.DeleteInspectionModule(m_ndxSelectedLane, m_ndxSelectedModule);
                                UpdateOverview(true);
                            }
                        }
                    }
                }
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Deletes the selected module after a confirmation naming the module and its lane, then
        /// refreshes with true because the lane's module list has changed.
        /// </summary>
        private void Event_toolStripMenuItemDeleteInspectionModule_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = PMessageBox.Show(Msg.S(Str.Are_you_sure_you_want_to_delete_the_inspection_module_R0_from_lane_R1_.Dflt, (Name)DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].Name,
                                                                                                                          (Name)DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Name), Msg.F(Str.Confirm_Delete.Dflt)
                                                                    , MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                // Only Yes or OK proceed; Cancel or closing the box returns with nothing changed
                // and no status text.
                if (result != DialogResult.Yes && result != DialogResult.OK) return;
                DiscoveryConfiguration.DeleteInspectionModule(m_ndxSelectedLane, m_ndxSelectedModule);
                ReRegisterControl("@Inspection module deleted.", hlpContext);
                UpdateOverview(true);
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Replaces the selected module's settings with a preset while carrying its device
        /// assignments across. The camera, gateway and lighting-controller addresses are saved, the
        /// preset is loaded over the same configuration object, and the saved addresses are written
        /// back into the slots the new preset still has; addresses with no slot left are handed to
        /// AddUnassignedDevice.
        /// </summary>
        private void Event_toolStripMenuItemChangeInspectionModule_Click(object sender, EventArgs e)
        {
            try
            {
                // This reference is kept across LoadPreset below, so the later reads of
                // NumberOfSensors and NumberOfLightingControllerBoards through it give the new
                // preset's counts.
                InspectionModuleDiscoveryConfiguration inspectionModuleDiscoveryConfiguration = DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule];

                DialogResult result = PMessageBox.Show(Msg.S(Str.Do_you_want_to_discard_your_changes_to_module_R0_.Dflt, (Name)inspectionModuleDiscoveryConfiguration.Name), Msg.F(Str.Discard_All_Changes_.Dflt)
                                                                , MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                // The prompt proceeds unless the answer is No or Cancel, the reverse form of the
                // check used by the delete handlers.
                if (result == DialogResult.No || result == DialogResult.Cancel) return;

                using (FormSelectInspectionModule form = new FormSelectInspectionModule(GetText("@Replace Inspection Module")))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        // The old counts are captured before LoadPreset changes them; they decide
                        // below which saved addresses return to slots and which become unassigned.
                        int NumberOfSensors = inspectionModuleDiscoveryConfiguration.NumberOfSensors;
                        int NumberOfLCBs = inspectionModuleDiscoveryConfiguration.NumberOfLightingControllerBoards;
                        // Fixed at eight entries, so this save covers a module of up to eight
                        // sensors; entries at or past NumberOfSensors stay null.
                        MACAddress[] m_Camera_Address = new MACAddress[8];
                        MACAddress[] m_Gateway_Address = new MACAddress[8];

                        for (int i = 0; i < NumberOfSensors; i++)
                        {
                            // Each address is taken into a new MACAddress through Copy rather than
                            // kept by reference, so the saved value sits in an object outside the
                            // configuration.
                            m_Camera_Address[i] = new MACAddress();
                            m_Camera_Address[i].Copy(inspectionModuleDiscoveryConfiguration.SensorConfiguration[i].MACAddress);
                            m_Gateway_Address[i] = new MACAddress();
                            m_Gateway_Address[i].Copy(inspectionModuleDiscoveryConfiguration.SensorConfiguration[i].Gateway_MACAddress);
                        }
                        // All four lighting-controller slots are saved, whatever the old module's
                        // NumberOfLightingControllerBoards.
                        MACAddress m_LCB_Address1 = new MACAddress();
                        MACAddress m_LCB_Address2 = new MACAddress();
                        MACAddress m_LCB_Address3 = new MACAddress();
                        MACAddress m_LCB_Address4 = new MACAddress();
                        m_LCB_Address1.Copy(inspectionModuleDiscoveryConfiguration.LCB1_MACAddress);
                        m_LCB_Address2.Copy(inspectionModuleDiscoveryConfiguration.LCB2_MACAddress);
                        m_LCB_Address3.Copy(inspectionModuleDiscoveryConfiguration.LCB3_MACAddress);
                        m_LCB_Address4.Copy(inspectionModuleDiscoveryConfiguration.LCB4_MACAddress);

                        // Load new configuration
                        PresetDatabase.LoadPreset(form._PresetNumber, inspectionModuleDiscoveryConfiguration);

                        // Now put camera assignments back
                        if (inspectionModuleDiscoveryConfiguration.NumberOfSensors >= NumberOfSensors)
                        {
                            // New module has the same or more cameras
                            for (int i = 0; i < NumberOfSensors; i++)
                            {
                                // With equal or more sensors in the new preset, every old camera
                                // address returns to the same sensor index; sensors beyond the old
                                // count are left as the preset set them.
                                inspectionModuleDiscoveryConfiguration.SensorConfiguration[i].MACAddress.Copy(m_Camera_Address[i]);

                                // The gateway address follows its camera only when the new
                                // preset's sensor at that index uses a gateway; otherwise the
                                // saved gateway address is handed to AddUnassignedDevice.
                                if (inspectionModuleDiscoveryConfiguration.SensorConfiguration[i].UseGateway)
                                {
                                    inspectionModuleDiscoveryConfiguration.SensorConfiguration[i].Gateway_MACAddress.Copy(m_Gateway_Address[i]);
                                }
                                else
                                {
                                    DiscoveryConfiguration.AddUnassignedDevice(m_Gateway_Address[i]);
                                }
                            }
                        }
                        else
                        {
                            // New module has fewer cameras
                            for (int i = 0; i < inspectionModuleDiscoveryConfiguration.NumberOfSensors; i++)
                            {
                                // With fewer sensors, only the first new-count indices get their
                                // camera and gateway back by the same rule as above. Example: old
                                // 4, new 2 restores sensors 0 and 1 here, and the loop below
                                // unassigns both addresses of sensors 2 and 3.
                                inspectionModuleDiscoveryConfiguration.SensorConfiguration[i].MACAddress.Copy(m_Camera_Address[i]);

                                if (inspectionModuleDiscoveryConfiguration.SensorConfiguration[i].UseGateway)
                                {
                                    inspectionModuleDiscoveryConfiguration.SensorConfiguration[i].Gateway_MACAddress.Copy(m_Gateway_Address[i]);
                                }
                                else
                                {
                                    DiscoveryConfiguration.AddUnassignedDevice(m_Gateway_Address[i]);
                                }
                            }

                            // Put unused devices into unassigned list
                            for (int i = inspectionModuleDiscoveryConfiguration.NumberOfSensors; i < NumberOfSensors; i++)
                            {
                                // Both addresses of each dropped sensor are handed on, camera
                                // first, then gateway.
                                DiscoveryConfiguration.AddUnassignedDevice(m_Camera_Address[i]);
                                DiscoveryConfiguration.AddUnassignedDevice(m_Gateway_Address[i]);
                            }
                        }

                        // Now put lighting controller assignments back

                        inspectionModuleDiscoveryConfiguration.LCB1_MACAddress.Copy(m_LCB_Address1);
                        inspectionModuleDiscoveryConfiguration.LCB2_MACAddress.Copy(m_LCB_Address2);
                        inspectionModuleDiscoveryConfiguration.LCB3_MACAddress.Copy(m_LCB_Address3);
                        inspectionModuleDiscoveryConfiguration.LCB4_MACAddress.Copy(m_LCB_Address4);

                        // All four slots were written back just above, including ones the new
                        // preset does not use. When the count drops, the saved addresses of slots
                        // at or above the new count are also handed to AddUnassignedDevice.
                        // Example: old 3, new 1 passes the tests < 4, < 3 and < 2, so the LCB4,
                        // LCB3 and LCB2 addresses are added and LCB1 is not.
                        if (NumberOfLCBs > inspectionModuleDiscoveryConfiguration.NumberOfLightingControllerBoards)
                        {
                            // New module has fewer LCBs
                            if (inspectionModuleDiscoveryConfiguration.NumberOfLightingControllerBoards < 4)
                            {
                                DiscoveryConfiguration.AddUnassignedDevice(m_LCB_Address4);
                            }
                            if (inspectionModuleDiscoveryConfiguration.NumberOfLightingControllerBoards < 3)
                            {
                                DiscoveryConfiguration.AddUnassignedDevice(m_LCB_Address3);
                            }
                            if (inspectionModuleDiscoveryConfiguration.NumberOfLightingControllerBoards < 2)
                            {
                                DiscoveryConfiguration.AddUnassignedDevice(m_LCB_Address2);
                            }
                            if (inspectionModuleDiscoveryConfiguration.NumberOfLightingControllerBoards < 1)
                            {
                                DiscoveryConfiguration.AddUnassignedDevice(m_LCB_Address1);
                            }
                        }
                        // True is passed because the preset may bring different sensor and
                        // controller counts than the module had before.
                        UpdateOverview(true);
                    }
                }
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Gives the selected sensor a gateway with an empty address: the address is cleared and
        /// UseGateway turned on, leaving the slot for a later assignment.
        /// </summary>
        private void Event_toolStripMenuItemAddGateway_Click(object sender, EventArgs e)
        {
            try
            {
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Gateway_MACAddress.Clear();
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].UseGateway = true;
                ReRegisterControl("@Focus device added.", hlpContext);
                UpdateOverview(true);
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// This handler writes nothing to the configuration itself; it passes the three indices to
        /// FormSelectGateway and, on OK, only reports and refreshes.
        /// </summary>
        private void Event_toolStripMenuItemSelectGateway_Click(object sender, EventArgs e)
        {
             try
            {
                using (FormSelectGateway form = new FormSelectGateway(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        ReRegisterControl("@Focus device assignment changed.", hlpContext);
                        UpdateOverview(false);
                    }
                }
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Moves the gateway's current address to the unassigned list and empties the slot.
        /// UseGateway is left true, so the sensor keeps a gateway slot without a device, unlike the
        /// delete handler, which turns the flag off.
        /// </summary>
        private void Event_toolStripMenuItemUnselectGateway_Click(object sender, EventArgs e)
        {
            try
            {
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Gateway_MACAddress);
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Gateway_MACAddress.Clear();
                ReRegisterControl("@Focus device is now unassigned.", hlpContext);
                UpdateOverview(false);
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Starts a two-click swap: the first gateway is recorded by lane, module and sensor index
        /// and m_SwapPending is set, while nothing in the configuration changes here; the prompt
        /// asks for the second focus device.
        /// </summary>
        private void Event_toolStripMenuItemSwapGateway_Click(object sender, EventArgs e)
        {
            m_SwapLane = m_ndxSelectedLane;
            m_SwapModule = m_ndxSelectedModule;
            m_SwapSensor = m_ndxSelectedSensor;
            m_SwapType = NodeType.GatewayNode;
            m_SwapPending = true;
            ReRegisterControl("@Click on the other focus device to complete the swap.", hlpContext);
        }

        /// <summary>
        /// Removes the gateway from the sensor after a confirmation naming sensor, module and lane:
        /// the address is cleared and UseGateway set false, and true is passed to UpdateOverview
        /// because the flag changed.
        /// </summary>
        private void Event_toolStripMenuItemDeleteGateway_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = PMessageBox.Show(Msg.S(Str.Are_you_sure_you_want_to_delete_the_focus_device_from_the_camera_R0_inspection_module_R1_lane_R2_.Dflt, (Name)DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Name,
                                                                                                                                                                       (Name)DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].Name,
                                                                                                                                                                       (Name)DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Name), Msg.F(Str.Confirm_Delete.Dflt)
                                                                    , MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.Yes && result != DialogResult.OK) return;
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Gateway_MACAddress.Clear();
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].UseGateway = false;
                ReRegisterControl("@Focus device deleted.", hlpContext);
                UpdateOverview(true);
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        #endregion

        #region Camera functions

        /// <summary>
        /// Renames the selected sensor slot; the dialog is seeded with the current name and the new
        /// one is stored only on OK.
        /// </summary>
        private void Event_toolStripMenuItemEditCameraName_Click(object sender, EventArgs e)
        {
             try
            {
                using (PopupDialogLib.FormEditName form = new PopupDialogLib.FormEditName(GetText("@Rename Camera"), DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Name))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Name = form._Name;
                        ReRegisterControl("@Camera renamed.", hlpContext);
                        UpdateOverview(false);
                    }
                }
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// As with the module wizard, the camera node is selected and UpdateTree routed to
        /// Event_form_UpdateTree before the modal wizard opens, and the overview is refreshed with
        /// false whatever the dialog returns.
        /// </summary>
        private void Event_toolStripMenuItemEditCamera_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormCameraWizard form = new FormCameraWizard(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor))
                {
                    SelectNode(NodeType.CameraNode, m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor);
                    form.UpdateTree += new EventHandler(Event_form_UpdateTree);
                    form.ShowDialog(this);
                    UpdateOverview(false);
                }
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Assignment is left to FormSelectCamera with the selected indices; this handler only
        /// reports and refreshes when it ends with OK.
        /// </summary>
        private void Event_toolStripMenuItemSelectCamera_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormSelectCamera form = new FormSelectCamera(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        ReRegisterControl("@Camera assignment changed.", hlpContext);
                        UpdateOverview(false);
                    }
                }
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// The camera's MAC address is handed to the unassigned list, then the sensor's MACAddress
        /// is cleared, leaving the slot empty for a later selection; the gateway address is not
        /// touched.
        /// </summary>
        private void Event_toolStripMenuItemUnselectCamera_Click(object sender, EventArgs e)
        {
            try
            {
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].MACAddress);
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].MACAddress.Clear();
                ReRegisterControl("@Camera is now unassigned.", hlpContext);
                UpdateOverview(false);
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        private void Event_toolStripMenuItemSwapCamera_Click(object sender, EventArgs e)
        {
            // As in the focus device swap, a camera swap records the sensor index, so the
            // first camera is identified down to its sensor slot.
            m_SwapLane = m_ndxSelectedLane;
            m_SwapModule = m_ndxSelectedModule;
            m_SwapSensor = m_ndxSelectedSensor;
            m_SwapType = NodeType.CameraNode;
            m_SwapPending = true;
            ReRegisterControl("@Click on the other camera to complete the swap.", hlpContext);
        }

        #endregion

        #region Mass controller functions

        /// <summary>
        /// Renames a mass sensor through the same SensorConfiguration entry and Name field that the
        /// camera rename uses; only the title and status texts differ.
        /// </summary>
        private void Event_toolStripMenuItemEditBrinoRelControllerName_Click(object sender, EventArgs e)
        {
            try
            {
                using (PopupDialogLib.FormEditName form = new PopupDialogLib.FormEditName(GetText("@Rename Mass Sensor"), DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Name))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Name = form._Name;
                        ReRegisterControl("@Mass sensor renamed.", hlpContext);
                        UpdateOverview(false);
                    }
                }
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Mirrors the camera edit handler, using FormBrinoRelControllerWizard and
        /// NodeType.BrinoRelControllerNode for the selected sensor index.
        /// </summary>
        private void Event_toolStripMenuItemEditBrinoRelController_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormBrinoRelControllerWizard form = new FormBrinoRelControllerWizard(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor))
                {
                    SelectNode(NodeType.BrinoRelControllerNode, m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor);
                    form.UpdateTree += new EventHandler(Event_form_UpdateTree);
                    form.ShowDialog(this);
                    UpdateOverview(false);
                }
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Assignment is left to FormSelectBrinoRelController; on OK only the status text and
        /// refresh follow.
        /// </summary>
        private void Event_toolStripMenuItemSelectBrinoRelController_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormSelectBrinoRelController form = new FormSelectBrinoRelController(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        ReRegisterControl("@Mass sensor assignment changed.", hlpContext);
                        UpdateOverview(false);
                    }
                }
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Like unselecting a camera, this hands the sensor slot's MACAddress to the unassigned
        /// list and clears it.
        /// </summary>
        private void Event_toolStripMenuItemUnselectBrinoRelController_Click(object sender, EventArgs e)
        {
            try
            {
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].MACAddress);
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].MACAddress.Clear();
                ReRegisterControl("@Mass sensor is now unassigned.", hlpContext);
                UpdateOverview(false);
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Records a pending mass-sensor swap in the same shared swap fields the camera and gateway
        /// swaps use, told apart only by m_SwapType.
        /// </summary>
        private void Event_toolStripMenuItemSwapBrinoRelController_Click(object sender, EventArgs e)
        {
            m_SwapLane = m_ndxSelectedLane;
            m_SwapModule = m_ndxSelectedModule;
            m_SwapSensor = m_ndxSelectedSensor;
            m_SwapType = NodeType.BrinoRelControllerNode;
            m_SwapPending = true;
            ReRegisterControl("@Click on the other Mass sensor to complete the swap.", hlpContext);
        }

        #endregion

        #region Lighting controler board functions

        /// <summary>
        /// Uses m_ndxSelectedLCB, a 0-based index over the module's four lighting-controller slots,
        /// in place of a sensor index.
        /// </summary>
        private void Event_toolStripMenuItemSelectLCB_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormSelectLightingControllerBoard form = new FormSelectLightingControllerBoard(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedLCB))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        ReRegisterControl("@Lighting controller assignment changed.", hlpContext);
                        UpdateOverview(false);
                    }
                }
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        private void Event_toolStripMenuItemUnselectLCB_Click(object sender, EventArgs e)
        {
            try
            {
                // Maps the 0-based index to the numbered slot: 0 is LCB1 and 3 is LCB4. Any other
                // value matches no case, so nothing is unassigned, yet the status text and refresh
                // below still run.
                switch (m_ndxSelectedLCB)
                {
                    case 0:
                        DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].LCB1_MACAddress);
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].LCB1_MACAddress.Clear();
                        break;

                    case 1:
                        DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].LCB2_MACAddress);
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].LCB2_MACAddress.Clear();
                        break;

                    case 2:
                        DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].LCB3_MACAddress);
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].LCB3_MACAddress.Clear();
                        break;

                    case 3:
                        DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].LCB4_MACAddress);
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].LCB4_MACAddress.Clear();
                        break;
                }
                ReRegisterControl("@Lighting controller is now unassigned.", hlpContext);
                UpdateOverview(false);
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Records the first lighting controller by lane, module and LCB index; m_SwapSensor is not
        /// set here, so it keeps its previous value.
        /// </summary>
        private void Event_toolStripMenuItemSwapLCB_Click(object sender, EventArgs e)
        {
            try
            {
                m_SwapLane = m_ndxSelectedLane;
                m_SwapModule = m_ndxSelectedModule;
                m_SwapLCB = m_ndxSelectedLCB;
                m_SwapType = NodeType.LightingControllerBoardNode;
                m_SwapPending = true;
                ReRegisterControl("@Click on the other lighting controller to complete the swap.", hlpContext);
            }
            catch (Exception _ex_)
            {
                if (DefaultExceptionHandler.Handle(_ex_)) throw;

                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Returns the lane to act on: 0 without asking when the configuration has one lane or
        /// fewer, the index chosen in FormWhichLane when there are more, and -1 when that dialog is
        /// not closed with OK. Callers must check for -1 before using the result as an index.
        /// </summary>
        private int GetLaneIndex()
        {
            int laneIdx = 0;

            if (DiscoveryConfiguration.NumberOfLanes > 1)
            {
                FormWhichLane form = new FormWhichLane();
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    laneIdx = form.LaneIndex;
                }
                else
                {
                    laneIdx = -1;
                }
                // Disposed explicitly because a form shown with ShowDialog is hidden rather than
                // disposed when it closes.
                form.Dispose();
            }
            return laneIdx;
        }

        /// <summary>
        /// Same scheme for modules in lane LaneNumber: 0 without a prompt for one module or none,
        /// the chosen index for more, -1 on cancel. LaneNumber must already be a valid lane index,
        /// so a -1 from GetLaneIndex has to be filtered out first or the lookup below fails.
        /// </summary>
        private int GetInspectIndex(int LaneNumber)
        {
            int InspectIdx = 0;
            if (DiscoveryConfiguration.LaneConfiguration[LaneNumber].NumberOfInspectionModules > 1)
            {
                FormWhichInspectionModule form = new FormWhichInspectionModule(LaneNumber, GetText("@Which Inspection Module?"));

                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    InspectIdx = form.InspectIndex;
                }
                else
                {
                    InspectIdx = -1;
                }
                // As above, the modally shown form is disposed here once its index has been read.
                form.Dispose();
            }
            return InspectIdx;
        }

        #endregion
    }
}
