/*
 * Context-menu and button handlers that edit the shared DiscoveryConfiguration behind the
 * discovery overview: adding, inserting, renaming, editing and deleting lanes and inspection
 * modules, assigning, unassigning and swapping a lane's devices, and opening the right sensor
 * editor for a device type. Most handlers change the configuration, refresh the view through
 * UpdateOverview, then show a modal wizard after calling SelectNode for the target and subscribing
 * Event_form_UpdateTree to the wizard's UpdateTree event. Add and insert handlers undo their
 * change when the wizard is not closed with OK. The target lane and module come from
 * m_ndxSelectedLane and m_ndxSelectedModule, which must already point at the clicked node. The
 * swap handlers only set m_SwapLane, m_SwapType and m_SwapPending; they do not perform the swap.
 */
using System;
using System.Windows.Forms;
using Selmerix;
using Selmerix.Localization;
using PopupDialogLib;
using LidorSystems.IntegralUI.Lists;
using WelsaRia;
using LaneConfigurationLib;

namespace DiscoveryLib
{
    public partial class FormDiscoveryOverview : Form, PopupDialogLib.IBackground
    {
        /// <summary>
        /// Edits the sensor under the current selection by resolving the lane, inspection module
        /// and sensor indices in turn and then handing off to LoadEditSensorForm; a negative index
        /// at any stage ends the handler without opening anything.
        /// </summary>
        private void Event_btnEditCamera_Click(object sender, EventArgs e)
        {
            try
            {
                int laneIndex;
                int inspectIndex;

                laneIndex = GetLaneIndex();
                LaneDiscoveryConfiguration theLane = DiscoveryConfiguration.LaneConfiguration[laneIndex];

                // Closure pinhole lanes are refused with a message before any module or sensor
                // index is looked up, so no editor ever opens for them.
                if (theLane.PartTrackerType == LaneConfiguration.PartTracker_t.ClosurePinhole)
                {
                    // This is an invalid operation on a Closure Partracker
                    PopupDialogLib.PMessageBox.Show(Msg.S(Str.This_is_an_invalid_operation_on_a_Closure_Pinhole_Detector_lane_.Dflt), Msg.F(Str.Edit_Inspection_Module.Dflt), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (laneIndex >= 0)
                {
                    // The module index is looked up within the lane, and the sensor index within
                    // that module, so each lookup depends on the one before it.
                    inspectIndex = GetInspectIndex(laneIndex);
                    if (inspectIndex >= 0)
                    {
                        int sensorIndex = GetSensorIndex(laneIndex, inspectIndex);
                        if (sensorIndex >= 0)
                        {
                            LoadEditSensorForm(laneIndex, inspectIndex, sensorIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // When DefaultExceptionHandler.Handle returns true, the bare throw rethrows the
                // exception with its original stack trace; otherwise the exception is swallowed
                // and only the generic internal error message is shown. Every handler in this file
                // ends with this same pair of steps.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Picks an editor from the sensor's DeviceTypes value, testing camera, mass sensor, SIM
        /// and T4k interface in that order, so the first match wins. A sensor in a module whose
        /// ConfigurationNumber is 130 also gets the T4k wizard, but only if none of the earlier
        /// type tests matched; for example, a camera in such a module still opens the camera
        /// wizard. If nothing matches, the method returns without showing a dialog.
        /// </summary>
        void LoadEditSensorForm(int LaneIndex, int InspectIndex, int SensorIndex)
        {
            try
            {
                DeviceTypes theType = DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].SensorConfiguration[SensorIndex].SensorType;

                if (DeviceTypesHelper.IsCamera(theType))
                {
                  
                    // The using block disposes the wizard once ShowDialog returns and the refresh
                    // steps below have run.
                    using (FormCameraWizard form = new FormCameraWizard(LaneIndex, InspectIndex, SensorIndex))
                    {
                        // The tree is pointed at the sensor before the modal wizard opens, so the
                        // node being edited is the selected one while the dialog is shown.
                        SelectNode(NodeType.CameraNode, LaneIndex, InspectIndex, SensorIndex);
                        // Subscribing to UpdateTree lets the wizard ask this form to refresh the
                        // tree while the dialog is still open; the handler is detached again after
                        // the refresh below.
                        form.UpdateTree += Event_form_UpdateTree;
                        form.ShowDialog(this);

                        // The sensor count and types are traced only after the dialog closes, so
                        // the trace shows the module as the wizard left it, including any sensors
                        // it added or removed.
                        TraceLine("Sensor count = {0}", DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].NumberOfSensors);
                        // NumberOfSensors is reread on every pass of the loop, so the bound always
                        // matches the module's current count.
                        for (int i = 0; i < DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].NumberOfSensors; i++)
                        {
                            TraceLine("Sensor[{0} type = {1}", i, DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].SensorConfiguration[i].SensorType.ToString());
                        }
                        
                        // An Update refresh, not a Rebuild, follows each sensor edit.
                        UpdateOverview(RebuildType.Update);
                        form.UpdateTree -= Event_form_UpdateTree;
                    }
                }
                else if (DeviceTypesHelper.IsMassSensor(theType))
                {
                    // Mass sensors follow the same select, subscribe, show, trace and refresh
                    // sequence as cameras, but with the BrinoRelController wizard and node type.
                    using (FormBrinoRelControllerWizard form = new FormBrinoRelControllerWizard(LaneIndex, InspectIndex, SensorIndex))
                    {
                        SelectNode(NodeType.BrinoRelControllerNode, LaneIndex, InspectIndex, SensorIndex);
                        form.UpdateTree += Event_form_UpdateTree;
                        form.ShowDialog(this);
                        TraceLine("Sensor count = {0}", DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].NumberOfSensors);
                        for (int i = 0; i < DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].NumberOfSensors; i++)
                        {
                            TraceLine("Sensor[{0} type = {1}", i, DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].SensorConfiguration[i].SensorType.ToString());
                        }

                        UpdateOverview(RebuildType.Update);
                        form.UpdateTree -= Event_form_UpdateTree;
                    }
                }
                else if (DeviceTypesHelper.IsSIM(theType))
                {
                    // SIM devices use the same sequence with the SIM wizard and the SIM node type.
                    using (FormSimWizard form = new FormSimWizard(LaneIndex, InspectIndex, SensorIndex))
                    {
                        SelectNode(NodeType.SIM, LaneIndex, InspectIndex, SensorIndex);
                        form.UpdateTree += Event_form_UpdateTree;
                        form.ShowDialog(this);
                        TraceLine("Sensor count = {0}", DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].NumberOfSensors);
                        for (int i = 0; i < DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].NumberOfSensors; i++)
                        {
                            TraceLine("Sensor[{0} type = {1}", i, DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].SensorConfiguration[i].SensorType.ToString());
                        }

                        UpdateOverview(RebuildType.Update);
                        form.UpdateTree -= Event_form_UpdateTree;
                    }
                }
                else if (DeviceTypesHelper.IsT4kInterface(theType) || 
                    (DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].ConfigurationNumber == 130))
                {
                    // Only the T4k path, after the usual Update refresh and unsubscription, also
                    // discards and rebuilds the whole tree.
                    using (FormT4kInterfaceWizard form = new FormT4kInterfaceWizard(LaneIndex, InspectIndex, SensorIndex))
                    {
                        SelectNode(NodeType.T4kInterfaceNode, LaneIndex, InspectIndex, SensorIndex);
                        form.UpdateTree += Event_form_UpdateTree;
                        form.ShowDialog(this);
                        TraceLine("Sensor count = {0}", DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].NumberOfSensors);
                        for (int i = 0; i < DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].NumberOfSensors; i++)
                        {
                            TraceLine("Sensor[{0} type = {1}", i, DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[InspectIndex].SensorConfiguration[i].SensorType.ToString());
                        }

                        UpdateOverview(RebuildType.Update);
                        form.UpdateTree -= Event_form_UpdateTree;

                        { 
                            // The nodes are cleared before BuildTree runs, so the tree is rebuilt
                            // starting from an empty node collection.
                            treeViewSystem.Nodes.Clear();
                            BuildTree();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }


        /// <summary>
        /// Opens the T4k interface wizard for one sensor directly. Unlike the T4k branch above, it
        /// refreshes with Rebuild rather than Update, and it clears and rebuilds the tree before
        /// detaching UpdateTree.
        /// </summary>
        void LoadEditT4kInterfaceForm(int LaneIndex, int InspectIndex, int SensorIndex)
        {
            try
            {
                using (FormT4kInterfaceWizard form = new FormT4kInterfaceWizard(LaneIndex, InspectIndex, SensorIndex))
                {
                    SelectNode(NodeType.T4kInterfaceNode, LaneIndex, InspectIndex, SensorIndex);
                    form.UpdateTree += Event_form_UpdateTree;
                    form.ShowDialog(this);
                    // Rebuild runs before the tree is cleared and rebuilt, and the wizard's
                    // UpdateTree handler stays attached until after BuildTree.
                    UpdateOverview(RebuildType.Rebuild);

                    treeViewSystem.Nodes.Clear();
                    BuildTree();

                    form.UpdateTree -= Event_form_UpdateTree;
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }


        private void Event_toolStripMenuItemAddLane_Click(object sender, EventArgs e)
        {
            try
            {
                // Initialize a new lane;
                // Set its ID;
                DiscoveryConfiguration.LaneConfiguration[DiscoveryConfiguration.NumberOfLanes] = new LaneDiscoveryConfiguration();
                DiscoveryConfiguration.LaneConfiguration[DiscoveryConfiguration.NumberOfLanes].Name = GetText("@Lane {0}", DiscoveryConfiguration.NumberOfLanes + 1);
                // The count is raised only after the slot is filled and named, so the new lane
                // becomes part of the configuration in a complete state.
                DiscoveryConfiguration.NumberOfLanes++;
                // Rebuilding before the wizard opens makes a node for the new lane, so SelectNode
                // below has something to select.
                UpdateOverview(RebuildType.Rebuild);
                // NumberOfLanes - 1 is the index of the lane just appended.
                using (FormLaneWizard form = new FormLaneWizard(DiscoveryConfiguration.NumberOfLanes - 1))
                {
                    SelectNode(NodeType.LaneNode, DiscoveryConfiguration.NumberOfLanes - 1, 0, 0);
                    form.UpdateTree += Event_form_UpdateTree;
                    if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        ReRegisterControl("@Lane added.", hlpContext);
                        UpdateOverview(RebuildType.Update);
                    }
                    else
                    {
                        // On cancel only the count is lowered. The lane object stays in its slot,
                        // and the next add overwrites it with a fresh instance.
                        DiscoveryConfiguration.NumberOfLanes--;
                        UpdateOverview(RebuildType.Rebuild);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }


        /// <summary>
        /// Renames the selected lane through FormEditNameV2, prefilled with the current name. A
        /// comma is added to the allowed characters so names may contain commas. The name is
        /// written back only when the dialog returns OK.
        /// </summary>
        private void Event_toolStripMenuItemEditLaneName_Click(object sender, EventArgs e)
        {
            try
            {
                using (PopupDialogLib.FormEditNameV2 form = new PopupDialogLib.FormEditNameV2(GetText("@Rename Lane"), DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Name, null))
                {
                    form.AddAllowedCharacters(",");
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Name = form._Text;
                        UpdateOverview(RebuildType.Update);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }


        /// <summary>
        /// Edits the selected lane in place. The wizard's result is ignored and the overview is
        /// refreshed with Update however the dialog was closed.
        /// </summary>
        private void Event_toolStripMenuItemEditLane_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormLaneWizard form = new FormLaneWizard(m_ndxSelectedLane))
                {
                    SelectNode(NodeType.LaneNode, m_ndxSelectedLane, 0, 0);
                    form.UpdateTree += Event_form_UpdateTree;
                    form.ShowDialog(this);
                    UpdateOverview(RebuildType.Update);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }


        private void Event_toolStripMenuItemInsertLane_Click(object sender, EventArgs e)
        {
            try
            {
                DiscoveryConfiguration.InsertLane(m_ndxSelectedLane);
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Name = GetText("@Lane {0}", m_ndxSelectedLane + 1);
                // Rebuild runs before the wizard opens because inserting shifts the later lanes,
                // and the tree has to match the new order before the lane can be selected.
                UpdateOverview(RebuildType.Rebuild);
                using (FormLaneWizard form = new FormLaneWizard(m_ndxSelectedLane))
                {
                    SelectNode(NodeType.LaneNode, m_ndxSelectedLane, 0, 0);
                    form.UpdateTree += Event_form_UpdateTree;
                    if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        ReRegisterControl("@Lane inserted.", hlpContext);
                        UpdateOverview(RebuildType.Update);
                    }
                    else
                    {
                        // On cancel the lane is deleted at the same index it was inserted at, so
                        // the earlier lanes return to their previous positions.
                        DiscoveryConfiguration.DeleteLane(m_ndxSelectedLane);
                        UpdateOverview(RebuildType.Rebuild);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }


        /// <summary>
        /// Deletes the selected lane once the user confirms.
        /// </summary>
        private void Event_toolStripMenuItemDeleteLane_Click(object sender, EventArgs e)
        {
            try
            {
                // The lane name is cast to Selmerix.Localization.Name so the message can show it
                // as the R0 argument.
                DialogResult result = PopupDialogLib.PMessageBox.Show(Msg.S(Str.Are_you_sure_you_want_to_delete_the_lane_R0_.Dflt, (Selmerix.Localization.Name)DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Name), Msg.F(Str.Confirm_Delete.Dflt), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                // The dialog is shown with OKCancel, and either Yes or OK counts as confirmation;
                // anything else leaves the configuration untouched.
                if ((result == DialogResult.Yes) || (result == DialogResult.OK))
                {
                    DiscoveryConfiguration.DeleteLane(m_ndxSelectedLane);
                    ReRegisterControl("@Lane deleted.", hlpContext);
                    // Both an Update and a Rebuild follow the deletion, in that order.
                    UpdateOverview(RebuildType.Update);
                    UpdateOverview(RebuildType.Rebuild);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// The selection dialog makes the part tracker assignment for the lane itself. This handler
        /// only posts the status text and refreshes when the dialog returns OK.
        /// </summary>
        private void Event_toolStripMenuItemSelectPartTracker_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormSelectPartTracker form = new FormSelectPartTracker(m_ndxSelectedLane))
                {
                    if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        ReRegisterControl("@Part tracker assignment changed.", hlpContext);
                        UpdateOverview(RebuildType.Update);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }


        /// <summary>
        /// Releases the lane's part tracker: its MAC address is returned to the unassigned device
        /// list, and then the lane's copy is cleared.
        /// </summary>
        private void Event_toolStripMenuItemUnselectPartTracker_Click(object sender, EventArgs e)
        {
            try
            {
                // Put it back in the list of unassigned devices;
                // Clear the MAC address for the Part tracker;
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].PartTracker_MACAddress);
                // The address is handed to AddUnassignedDevice while it still holds the lane's
                // value. Clearing it first would hand over an empty address.
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].PartTracker_MACAddress.Clear();
                ReRegisterControl("@Part tracker is now unassigned.", hlpContext);
                UpdateOverview(RebuildType.Update);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Starts a part tracker swap by recording the source lane and node type and setting
        /// m_SwapPending. The configuration is not changed here; the hint asks the user to click
        /// the other part tracker.
        /// </summary>
        private void Event_toolStripMenuItemSwapPartTracker_Click(object sender, EventArgs e)
        {
            m_SwapLane = m_ndxSelectedLane;
            m_SwapType = NodeType.PartTrackerNode;
            m_SwapPending = true;
            ReRegisterControl("@Click on the other part tracker to complete the swap.", hlpContext);
        }


        /// <summary>
        /// Opens the PDN I/O selection dialog for the selected lane. On OK it writes the status
        /// text directly to hlpContext.Text rather than through ReRegisterControl, then runs Update
        /// followed by Rebuild.
        /// </summary>
        private void Event_toolStripMenuItemSelectPDNIO_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormSelectPDNIO form = new FormSelectPDNIO(m_ndxSelectedLane))
                {
                    if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        hlpContext.Text = "@PDN I/O assignment changed.";
                        UpdateOverview(RebuildType.Update);
                        UpdateOverview(RebuildType.Rebuild);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }


        /// <summary>
        /// Releases the lane's PDN I/O device in the same order as the part tracker case: the
        /// address goes to the unassigned list first and is then cleared. An Update and a Rebuild
        /// follow.
        /// </summary>
        private void Event_toolStripMenuItemUnselectPDNIO_Click(object sender, EventArgs e)
        {
            try
            {
                // Put it back in the list of unassigned devices;
                // Clear the MAC address for the PDN I/O;
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].PDNIO_MACAddress);
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].PDNIO_MACAddress.Clear();
                hlpContext.Text = GetText("@PDN I/O is now unassigned.");
                UpdateOverview(RebuildType.Update);
                UpdateOverview(RebuildType.Rebuild);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// A PDN I/O swap is recorded with NodeType.RabbitIONode as the swap type.
        /// </summary>
        private void Event_toolStripMenuItemSwapPDNIO_Click(object sender, EventArgs e)
        {
            m_SwapLane = m_ndxSelectedLane;
            m_SwapType = NodeType.RabbitIONode;
            m_SwapPending = true;
            hlpContext.Text = GetText("@Click on the other PDN I/O to complete the swap.");
        }

        /// <summary>
        /// Assigns a servo gateway at lane level. The lane index is passed with -1 for the other
        /// two constructor arguments, and the dialog makes the assignment; this handler only
        /// refreshes on OK.
        /// </summary>
        private void Event_toolStripMenuItemSelectGatewayServo_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormSelectGateway form = new FormSelectGateway(m_ndxSelectedLane, -1, -1))
                {
                    if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        hlpContext.Text = GetText("@Servo Gateway assignment changed.");
                        UpdateOverview(RebuildType.Update);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Releases the lane's servo gateway: its MAC address is returned to the unassigned list
        /// before the lane's copy is cleared, and then the overview is refreshed with Update only.
        /// </summary>
        private void Event_toolStripMenuItemUnselectGatewayServo_Click(object sender, EventArgs e)
        {
            try
            {
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Gateway_MACAddress);
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Gateway_MACAddress.Clear();
                hlpContext.Text = GetText("@Servo Gateway is now unassigned.");
                UpdateOverview(RebuildType.Update);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }


        /// <summary>
        /// Starts a servo gateway swap by recording the lane and GatewayNode as the pending swap.
        /// As with the other swaps, nothing in the configuration changes yet.
        /// </summary>
        private void Event_toolStripMenuItemSwapGatewayServo_Click(object sender, EventArgs e)
        {
            m_SwapLane = m_ndxSelectedLane;
            m_SwapType = NodeType.GatewayNode;
            m_SwapPending = true;
            hlpContext.Text = GetText("@Click on the other Servo Gateway to complete the swap.");
        }

        /// <summary>
        /// Appends an inspection module to the selected lane. A preset is picked first; only on OK
        /// is the module count raised and the preset loaded into the new last slot. For example,
        /// with 3 modules the count becomes 4 and the preset fills index 3.
        /// </summary>
        private void Event_toolStripMenuItemAddInspectionModule_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormSelectInspectionModule form = new FormSelectInspectionModule(GetText("@Add Inspection Module")))
                {
                    if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].NumberOfInspectionModules += 1;
                        PresetDatabase.LoadPreset(form._PresetNumber, DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].NumberOfInspectionModules - 1]);
                        // Rebuild runs before the wizard so the new module has a tree node for
                        // SelectNode to select.
                        UpdateOverview(RebuildType.Rebuild);
                        using (FormInspectionModuleWizard wizard = new FormInspectionModuleWizard(m_ndxSelectedLane, DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].NumberOfInspectionModules - 1))
                        {
                            SelectNode(NodeType.InspectionModuleNode, m_ndxSelectedLane, DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].NumberOfInspectionModules - 1, 0);
                            wizard.UpdateTree += Event_form_UpdateTree;
                            if (wizard.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                            {
                                ReRegisterControl("@Inspection module added.", hlpContext);
                                UpdateOverview(RebuildType.Update);
                            }
                            else
                            {
                                // Cancelling the wizard lowers the count again, dropping the
                                // module that was appended, and rebuilds the tree.
                                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].NumberOfInspectionModules -= 1;
                                UpdateOverview(RebuildType.Rebuild);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }


        /// <summary>
        /// Edits the selected inspection module in place. The wizard's result is ignored and the
        /// overview is refreshed with Update however it closed.
        /// </summary>
        private void Event_toolStripMenuItemEditInspectionModule_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormInspectionModuleWizard form = new FormInspectionModuleWizard(m_ndxSelectedLane, m_ndxSelectedModule))
                {
                    SelectNode(NodeType.InspectionModuleNode, m_ndxSelectedLane, m_ndxSelectedModule, 0);
                    form.UpdateTree += Event_form_UpdateTree;
                    form.ShowDialog(this);
                    UpdateOverview(RebuildType.Update);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }


        /// <summary>
        /// Inserts an inspection module at the selected position. The preset dialog is shown first,
        /// and nothing is inserted unless it returns OK; the dialog uses the same title as the add
        /// handler.
        /// </summary>
        private void Event_toolStripMenuItemInsertInspectionModule_Click(object sender, EventArgs e)
        {
            try
            {                
                using (FormSelectInspectionModule form = new FormSelectInspectionModule(GetText("@Add Inspection Module")))
                {
                    if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // After the insert, the new module sits at m_ndxSelectedModule, which is
                        // why the preset is loaded and the wizard opened at that same index.
                        DiscoveryConfiguration.InsertInspectionModule(m_ndxSelectedLane, m_ndxSelectedModule);
                        PresetDatabase.LoadPreset(form._PresetNumber, DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule]);
                        UpdateOverview(RebuildType.Rebuild);
                        using (FormInspectionModuleWizard wizard = new FormInspectionModuleWizard(m_ndxSelectedLane, m_ndxSelectedModule))
                        {
                            SelectNode(NodeType.InspectionModuleNode, m_ndxSelectedLane, m_ndxSelectedModule, 0);
                            wizard.UpdateTree += Event_form_UpdateTree;
                            if (wizard.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                            {
                                ReRegisterControl("@Inspection module added.", hlpContext);
                                UpdateOverview(RebuildType.Update);
                            }
                            else
                            {
                                // On cancel the module is deleted at the index where it was
                                // inserted, so the later modules move back to their previous
                                // positions.
                                DiscoveryConfiguration.DeleteInspectionModule(m_ndxSelectedLane, m_ndxSelectedModule);
                                UpdateOverview(RebuildType.Rebuild);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }


        /// <summary>
        /// Deletes the selected inspection module after a confirmation that names both the module
        /// and its lane. Yes or OK proceed, and only a Rebuild follows the deletion.
        /// </summary>
        private void Event_toolStripMenuItemDeleteInspectionModule_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = PopupDialogLib.PMessageBox.Show(Msg.S(Str.Are_you_sure_you_want_to_delete_the_inspection_module_R0_from_lane_R1_.Dflt, (Selmerix.Localization.Name)DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].Name, (Selmerix.Localization.Name)DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].Name), Msg.F(Str.Confirm_Delete.Dflt), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if ((result == DialogResult.Yes) || (result == DialogResult.OK))
                {
                    DiscoveryConfiguration.DeleteInspectionModule(m_ndxSelectedLane, m_ndxSelectedModule);
                    ReRegisterControl("@Inspection module deleted.", hlpContext);
                    UpdateOverview(RebuildType.Rebuild);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

    } // end class FormDiscoveryOverview 

} // end namespace DiscoveryLib
