using System;

using Selmerix.Localization;
using PopupDialogLib;
using Misc;
using Misc.Intellispec;
using Misc.Exceptions;
using Misc.ErrorReporting;
using OverviewControlsLib;

namespace DiscoveryLib
{
	public partial class FormDiscoveryOverview 
	{
		#region Event Handlers

		/// <summary>
		/// Replaces the selected module's settings with a chosen preset while keeping the hardware
		/// already assigned to it: it snapshots the sensor, gateway and controller MAC addresses,
		/// loads the preset into the same module object, then writes the addresses back into the
		/// slots that still exist. Addresses whose slot no longer exists go to the unassigned
		/// device list.
		/// </summary>
		void Event_toolStripMenuItemChangeInspectionModule_Click(object sender, EventArgs e)
		{

			try
			{

                // m is the live configuration object, not a copy, so LoadPreset below rewrites the
                // module in place.
                InspectionModuleDiscoveryConfiguration m = DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule];
                
                // The confirmation comes first so that cancelling leaves the module untouched; the
                // module name is passed as a Name argument so the localized message can show it.
                System.Windows.Forms.DialogResult result = PopupDialogLib.PMessageBox.Show(Msg.S(
                    Str.Do_you_want_to_discard_your_changes_to_module_R0_.Dflt
                    , (Selmerix.Localization.Name)m.Name)
                   , Msg.F(Str.Discard_All_Changes_.Dflt)
		           , System.Windows.Forms.MessageBoxButtons.OKCancel
                   , System.Windows.Forms.MessageBoxIcon.Question);

				// The box offers only OK and Cancel, so the user must choose OK to go on; Cancel,
				// which is also returned when the box is closed, ends the handler before any
				// change.
				if (result == System.Windows.Forms.DialogResult.No ||
					 result == System.Windows.Forms.DialogResult.Cancel)
					return;

                // Declining the preset dialog also returns without changes, even though the
                // discard prompt was accepted.
                using (FormSelectInspectionModule s = new FormSelectInspectionModule(GetText("@Replace Inspection Module")))
                {


                    if (s.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                        return;

                    // Both counts must be read before LoadPreset, because afterwards m reports the
                    // preset's counts and the old sizes would be lost.
                    int numberOfSensors = m.NumberOfSensors;
                    int numberOfControllers = m.NumberOfLightingControllerBoards;
                    // save the old mac addresses
                    MACAddress[] oldSensorMAC = new MACAddress[numberOfSensors];
                    // Gateway addresses are stored per sensor, so this array is sized by the old
                    // sensor count rather than by the number of gateways in use.
                    MACAddress[] oldGatewayMAC = new MACAddress[numberOfSensors];
                    // The four controller addresses are always saved, whatever numberOfControllers
                    // is, because the module has exactly four LCB address fields.
                    MACAddress oldController1MAC = new MACAddress();
                    MACAddress oldController2MAC = new MACAddress();
                    MACAddress oldController3MAC = new MACAddress();
                    MACAddress oldController4MAC = new MACAddress();

                    // Each old address is copied into its own MACAddress object so the restore
                    // step reads from these arrays instead of from m, which LoadPreset is about to
                    // overwrite.
                    for (int count = 0; count < numberOfSensors; count++)
                    {
                        oldSensorMAC[count] = new MACAddress();
                        oldSensorMAC[count].Copy(m.SensorConfiguration[count].MACAddress);

                        oldGatewayMAC[count] = new MACAddress();
                        oldGatewayMAC[count].Copy(m.SensorConfiguration[count].Gateway_MACAddress);
                    }
                    oldController1MAC.Copy(m.LCB1_MACAddress);
                    oldController2MAC.Copy(m.LCB2_MACAddress);
                    oldController3MAC.Copy(m.LCB3_MACAddress);
                    oldController4MAC.Copy(m.LCB4_MACAddress);

                    // load the new preset
                    // Copies PresetData Into m
                    PresetDatabase.LoadPreset(s._PresetNumber,m);

                    // scan the old mac addresses against the new sensors
                    // copy the mac addresses from the old sensors to any new sensors
                    if (m.NumberOfSensors >= numberOfSensors)
                    {

                        // there is more new sensors than old ones
                        for (int count = 0; count < numberOfSensors; count++)
                        {
                            // Example: old module had 2 sensors, preset has 3. Sensors 0 and 1 get
                            // their old addresses back and sensor 2 keeps whatever the preset gave
                            // it.
                            m.SensorConfiguration[count].MACAddress.Copy(oldSensorMAC[count]);

                            // The gateway address is restored only if the preset's sensor uses a
                            // gateway; otherwise the old gateway device would have no slot, so it
                            // is released to the unassigned list.
                            if (m.SensorConfiguration[count].UseGateway)
                            {
                                m.SensorConfiguration[count].Gateway_MACAddress.Copy(oldGatewayMAC[count]);
                            }
                            else
                            {
                                DiscoveryConfiguration.AddUnassignedDevice(oldGatewayMAC[count]);
                            }
                        }
                    }
                    else
                    {
                        // there are more old sensors than new ones
                        for (int count = 0; count < m.NumberOfSensors; count++)
                        {
                            // This branch mirrors the one above, but only over the sensors the
                            // preset kept.
                            m.SensorConfiguration[count].MACAddress.Copy(oldSensorMAC[count]);
                            // Gateway handling for kept sensors follows the same rule as in the
                            // first branch: restore if UseGateway, otherwise release.
                            if (m.SensorConfiguration[count].UseGateway)
                            {
                                m.SensorConfiguration[count].Gateway_MACAddress.Copy(oldGatewayMAC[count]);
                            }
                            else
                            {
                                DiscoveryConfiguration.AddUnassignedDevice(oldGatewayMAC[count]);
                            }
                        }
                        // Example: old 4 sensors, preset 2. Indices 2 and 3 no longer exist, so
                        // both their camera and gateway addresses are released here, after indices
                        // 0 and 1 were restored above.
                        for (int count = m.NumberOfSensors;count < numberOfSensors;count++)
                        {
                            DiscoveryConfiguration.AddUnassignedDevice(oldSensorMAC[count]);
                            DiscoveryConfiguration.AddUnassignedDevice(oldGatewayMAC[count]);
                        }
                    }

                    // scan the old mac addresses against the new controllers
                    m.LCB1_MACAddress.Copy(oldController1MAC);
                    // All four controller fields get their old addresses back whatever the new
                    // board count is; releasing the extra ones is decided below.
                    m.LCB2_MACAddress.Copy(oldController2MAC);
                    m.LCB3_MACAddress.Copy(oldController3MAC);
                    m.LCB4_MACAddress.Copy(oldController4MAC);
                    // Example: old 3 boards, preset 1. The tests for fewer than 4, 3 and 2 pass,
                    // so the saved LCB4, LCB3 and LCB2 addresses are released while LCB1 is kept.
                    if (numberOfControllers > m.NumberOfLightingControllerBoards)
                    {
                        // The cascade releases from the highest slot downward; each test releases
                        // one slot that lies beyond the preset's board count.
                        if (m.NumberOfLightingControllerBoards < 4)
                            DiscoveryConfiguration.AddUnassignedDevice(oldController4MAC);
                        if (m.NumberOfLightingControllerBoards < 3)
                            DiscoveryConfiguration.AddUnassignedDevice(oldController3MAC);
                        if (m.NumberOfLightingControllerBoards < 2)
                            DiscoveryConfiguration.AddUnassignedDevice(oldController2MAC);

                        if (m.NumberOfLightingControllerBoards < 1)
                            DiscoveryConfiguration.AddUnassignedDevice(oldController1MAC);
                    }
                    // A full rebuild is needed because the sensor and controller counts may have
                    // changed.
                    UpdateOverview(RebuildType.Rebuild);
                }
			}
			catch (Exception exc)
			{
				// When DefaultExceptionHandler.Handle returns true the exception is rethrown with
				// its original stack; otherwise the generic internal-error message is shown and
				// the handler returns. Each handler in this file that has a try block uses this
				// same pattern.
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
		}


        /// <summary>
        /// Turns on a gateway for the selected sensor.
        /// </summary>
        void Event_toolStripMenuItemAddGateway_Click(object sender, EventArgs e)
        {
			try
			{
                // The gateway address is cleared before UseGateway is set, so the new gateway
                // starts with no device assigned rather than keeping an old address.
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Gateway_MACAddress.Clear();
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].UseGateway = true;
				// ReRegisterControl is given the status text in its "@"-prefixed form, as in the
				// other camera and controller handlers, rather than setting hlpContext.Text
				// directly.
				ReRegisterControl("@Focus device added.", hlpContext);
				UpdateOverview(RebuildType.Rebuild);

			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
        }
		/// <summary>
		/// Renames the selected camera: the dialog opens with the current name, and the name is
		/// written back only when the user presses OK.
		/// </summary>
		void Event_toolStripMenuItemEditCameraName_Click(object sender, EventArgs e)
		{
			try
			{
                using (FormEditNameV2 dlg = new FormEditNameV2(GetText("@Rename Camera"),
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Name))
				{
                    // Commas are added to the characters the name editor accepts.
                    dlg.AddAllowedCharacters(",");
					if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Name =  dlg._Text;
						ReRegisterControl("@Camera renamed.", hlpContext);
						// A rename changes only labels, so Update is used rather than a full
						// rebuild.
						UpdateOverview(RebuildType.Update);

					}
				}

			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}

		}

		/// <summary>
		/// Opens the camera wizard for the selected sensor.
		/// </summary>
		void Event_toolStripMenuItemEditCamera_Click(object sender, EventArgs e)
		{

			try
			{
                using (FormCameraWizard s = new FormCameraWizard(m_ndxSelectedLane,m_ndxSelectedModule,m_ndxSelectedSensor))
                {
                    // The tree node is selected before the wizard opens, so the overview
                    // highlights the camera being edited.
                    SelectNode(NodeType.CameraNode, m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor);
                    // Subscribing to UpdateTree lets the wizard ask the form to refresh its tree
                    // while the wizard is still open.
                    s.UpdateTree += new EventHandler(Event_form_UpdateTree);

                    s.ShowDialog(this);
                    // The overview is refreshed whatever the wizard returns, because it may have
                    // changed settings before it closed.
                    UpdateOverview(RebuildType.Update);
                }
				
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
		}

        /// <summary>
        /// Lets the user pick which discovered camera fills the selected sensor slot.
        /// </summary>
        void Event_toolStripMenuItemSelectCamera_Click(object sender, EventArgs e)
        {
			try
			{
                using (FormSelectCamera s = new FormSelectCamera(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor))
                {
                    // This handler writes nothing to the configuration itself, so it only
                    // refreshes the view and status after OK.
                    if (s.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        ReRegisterControl("@Camera assignment changed.", hlpContext);
                        UpdateOverview(RebuildType.Update);
                    }
                }
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
        }

        /// <summary>
        /// Turns the selected sensor into the master of a dual-snap pair by inserting a slave copy
        /// of it right after it in the module's sensor array and increasing NumberOfSensors by one.
        /// </summary>
        void Event_toolStripMenuItemMakeDualSnapCamera_Click(object sender, EventArgs e)
        {
			try
			{

                bool needToMakeSpace = false;
                // This must be decided before the slot count changes, since the check depends on
                // the current last sensor.
                if (!IsLastSensorInModule(m_ndxSelectedSensor))
                {
                    needToMakeSpace = true;
                }
                 

                // Set  first Sensor to Dual Snap
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].DualSnapType = DualSnapTypes.Master;

                // clone first Sensors camera Lighting (so that the module and array types stay the same)
                ChromaPulseLib.CameraLightingModule clm1 = new ChromaPulseLib.CameraLightingModule(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].CameraLighting);

                // if first Sensor is already shared (has light on), true clone sensor that started the share
                int sharesSensor = DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].CameraLighting.SharesSensor;
                // A SharesSensor value other than -1 is the index of the sensor whose lighting
                // this one shares; in that case the lighting is cloned from that sensor instead of
                // from the selected one.
                if (sharesSensor != -1)
                {
                    // this sensor is already shared. clone lighting (which cleared the share) from sensor which started the share
                    clm1 = new ChromaPulseLib.CameraLightingModule(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[sharesSensor].CameraLighting);
                }


                // create the second sensor (clone first sensor...)
                SensorDiscoveryConfiguration newSensor = new SensorDiscoveryConfiguration(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor],clm1 );

                // set dual snap as second camera, reset some parameters to slave default
                newSensor.DualSnapType = DualSnapTypes.Slave;
                // The slave's exposure is reset by camera model: 6000 when CameraModel contains
                // "1280", otherwise 13000.
                newSensor.Exposure =  newSensor.Exposure =  newSensor.CameraModel.Contains("1280") ?  6000 :13000;


                // deal with shared lighting.
                // because the clm1(individual) already had all the CameraLighting settings of the parent sensor,
                // but if the parent sensor of the newSensor is also image sharing, we have to strobe enable anything where the
                // is light...


                // re-strobe everything. Well, one is fine.
                for (int i = 0; i < 8; i++)
                {
                    // All 8 lighting arrays are scanned; within each array only the first
                    // NumberOfActiveZones zones are considered.
                    for (int j = 0; j < newSensor.CameraLighting.Arrays[i].NumberOfActiveZones; j++)
                    {
                        // A ZoneBoardNumber of -1 marks a zone with no board, so it is left alone;
                        // every zone with a board gets strobe number 1.
                        if (newSensor.CameraLighting.Arrays[i].ZoneBoardNumber[j] != -1)
                        {

                            newSensor.CameraLighting.Arrays[i].ZoneStrobeNumber[j] = 1;
                        }
                    }
                }



                // make space for the second sensor, if it is not at the end
                if (needToMakeSpace)
                {
                    // Shifts sensors one place toward the end, from the end back to the slot after
                    // the selection. Example: 4 sensors, selected index 1: slot 4 takes slot 3,
                    // slot 3 takes slot 2, leaving slot 2 free for the slave. The array must have
                    // an element at index NumberOfSensors; otherwise the exception goes to the
                    // catch block.
                    for (int i = DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].NumberOfSensors;
                            i > m_ndxSelectedSensor+1; i--)
                                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[i] =
                                    DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[i-1];
                }

                // install the second sensor
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor+1] = newSensor;


                // add the sensorNumber
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].NumberOfSensors += 1;

                // A rebuild is needed because a sensor node was added to the module.
                UpdateOverview(RebuildType.Rebuild);
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
        }


        /// <summary>
        /// Undoes a dual-snap pair: it expects the selected sensor to be the master with its slave
        /// at the next index, removes that slave, closes the gap and lowers NumberOfSensors by one.
        /// </summary>
        void Event_toolStripMenuItemMakeSingleSnapCamera_Click(object sender, EventArgs e)
        {
			try
			{

                // go ahead and convert the selected sensor back to normal
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].DualSnapType = DualSnapTypes.None;

                // handle the second/slave sensor
                if (IsLastSensorInModule(m_ndxSelectedSensor + 1))
                {
                    // this is the last sensor, just clear it
                    DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor + 1] = new SensorDiscoveryConfiguration();
                }
                else
                {
                    // move all sensors up from selected + 2
                    int i;
                    // Shifts sensors one place toward the front, starting at the slave's slot.
                    // Example: 5 sensors, master at 1: slots 2 to 5 take slots 3 to 6, and the
                    // loop ends with i equal to 6. The array must therefore have an element at
                    // index NumberOfSensors + 1.
                    for (i = m_ndxSelectedSensor+1; i <= DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].NumberOfSensors; i++)
                    {
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[i] =
                            DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[i+1];
                    }
                    // The slot left over past the shifted sensors is reset to a default
                    // SensorDiscoveryConfiguration so no copy of a sensor is left behind.
                    DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[i] = new SensorDiscoveryConfiguration();
                }

                // and subtract one from the number of sensors in the module
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].NumberOfSensors -= 1;

                // Rebuild, because one sensor node has been removed from the module.
                UpdateOverview(RebuildType.Rebuild);
 			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
        }

        /// <summary>
        /// Releases the selected camera's device and clears its address, also handling both halves
        /// of a dual-snap pair.
        /// </summary>
        void Event_toolStripMenuItemUnselectCamera_Click(object sender, EventArgs e)
        {
            try
            {
                // The address is handed to the unassigned list before it is cleared further down,
                // so the device is not lost.
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].MACAddress);
                // For a master the single-snap handler removes the slave slot and calls its own
                // Rebuild; the selected index still points at the master, so the master's address
                // is cleared below.
                if (DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].DualSnapType == DualSnapTypes.Master)
                {
                    // trigger the make single snap camera event
                    Event_toolStripMenuItemMakeSingleSnapCamera_Click(sender,e);
                } else if (DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].DualSnapType == DualSnapTypes.Slave)
                {
                    // slaves clear their own, which we don't want them to do
                    DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor - 1].MACAddress.Clear();
                }
                // This clear runs for single, master and slave sensors alike.
                DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].MACAddress.Clear();
                // The status and a lighter Update run after any Rebuild done by the nested
                // single-snap handler.
                ReRegisterControl("@Camera is now unassigned.", hlpContext);
                UpdateOverview(RebuildType.Update);

            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
                CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Starts a camera swap: it stores the selected camera's position and node type and sets
        /// m_SwapPending, then prompts the user to click the second camera. It changes no
        /// configuration and has no try block.
        /// </summary>
        void Event_toolStripMenuItemSwapCamera_Click(object sender, EventArgs e)
        {
			m_SwapLane = m_ndxSelectedLane;
			m_SwapModule = m_ndxSelectedModule;
			m_SwapSensor = m_ndxSelectedSensor;
			m_SwapType = NodeType.CameraNode;
			m_SwapPending = true;
			ReRegisterControl("@Click on the other camera to complete the swap.", hlpContext);
        }


		/// <summary>
		/// Renames the selected mass sensor; it edits the same SensorConfiguration entry, and the
		/// same Name field, as the camera rename.
		/// </summary>
		void Event_toolStripMenuItemEditBrinoRelControllerName_Click(object sender, EventArgs e)
		{
			try
			{
                using (FormEditNameV2 dlg = new FormEditNameV2(GetText("@Rename Mass Sensor")
                        , DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Name))
				{
                    // Commas are allowed here too, as in the camera rename.
                    dlg.AddAllowedCharacters(",");
					if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Name =  dlg._Text;
						ReRegisterControl("@Mass sensor renamed.", hlpContext);
						UpdateOverview(RebuildType.Update);

					}
				}

			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}

		}

		/// <summary>
		/// Opens the mass-sensor wizard, with the same node selection, tree-refresh subscription
		/// and unconditional refresh as the camera wizard.
		/// </summary>
		void Event_toolStripMenuItemEditBrinoRelController_Click(object sender, EventArgs e)
		{

			try
			{
                using (FormBrinoRelControllerWizard s = new FormBrinoRelControllerWizard(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor))
                {
                    SelectNode(NodeType.BrinoRelControllerNode, m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor);
                    s.UpdateTree += new EventHandler(Event_form_UpdateTree);
                    s.ShowDialog(this);
                    UpdateOverview(RebuildType.Update);
                }
				
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
		}

        /// <summary>
        /// Lets the user pick the device for the selected mass-sensor slot; the view refreshes only
        /// after OK.
        /// </summary>
        void Event_toolStripMenuItemSelectBrinoRelController_Click(object sender, EventArgs e)
        {
			try
			{
                using (FormSelectBrinoRelController s = new FormSelectBrinoRelController(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor))
                {
                    if (s.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        ReRegisterControl("@Mass sensor assignment changed.", hlpContext);
                        UpdateOverview(RebuildType.Update);
                    }
                }
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
        }

        /// <summary>
        /// Releases the selected mass sensor's device. Unlike the camera version it has no
        /// dual-snap handling, so only this slot's address is released and cleared.
        /// </summary>
        void Event_toolStripMenuItemUnselectBrinoRelController_Click(object sender, EventArgs e)
        {
			try
			{
				DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].MACAddress);
				DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].MACAddress.Clear();
				ReRegisterControl("@Mass sensor is now unassigned.", hlpContext);
				UpdateOverview(RebuildType.Update);

			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
        }

        /// <summary>
        /// Starts a mass-sensor swap in the same way as the camera swap, but records
        /// BrinoRelControllerNode as the type.
        /// </summary>
        void Event_toolStripMenuItemSwapBrinoRelController_Click(object sender, EventArgs e)
        {
			m_SwapLane = m_ndxSelectedLane;
			m_SwapModule = m_ndxSelectedModule;
			m_SwapSensor = m_ndxSelectedSensor;
			m_SwapType = NodeType.BrinoRelControllerNode;
			m_SwapPending = true;
			ReRegisterControl("@Click on the other Mass sensor to complete the swap.", hlpContext);
        }


		
		


		/// <summary>
		/// Opens the sensor-interface wizard; unlike the other wizards, the overview is fully
		/// rebuilt afterwards.
		/// </summary>
		void Event_toolStripMenuItemEditT4KController_Click(object sender, EventArgs e)
		{
            try
            {

                using (FormT4kInterfaceWizard s = new FormT4kInterfaceWizard(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor))
                {
                    SelectNode(NodeType.T4kInterfaceNode, m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor);
                    s.UpdateTree += new EventHandler(Event_form_UpdateTree);
                        s.ShowDialog(this);
                    UpdateOverview(RebuildType.Rebuild);
                }
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
        }

        /// <summary>
        /// Lets the user pick the device for the selected sensor-interface slot.
        /// </summary>
        void Event_toolStripMenuItemSelectT4KController_Click(object sender, EventArgs e)
        {
			try
			{
                using (FormSelectT4KSensorInterface s = new FormSelectT4KSensorInterface(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedSensor))
                {
                    if (s.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // The sensor-interface handlers set hlpContext.Text directly with plain
                        // text instead of calling ReRegisterControl with an "@" string.
                        hlpContext.Text = "Sensor Interface assignment changed.";
                        UpdateOverview(RebuildType.Update);
                    }
                }
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
        }

        /// <summary>
        /// Releases the selected sensor interface's device and clears its address.
        /// </summary>
        void Event_toolStripMenuItemUnselectT4KController_Click(object sender, EventArgs e)
        {
			try
			{
				DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].MACAddress);
				DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].MACAddress.Clear();
				hlpContext.Text = "Sensor Interface is now unassigned.";
				UpdateOverview(RebuildType.Update);
				// After the refresh the whole system tree is expanded, which the other unassign
				// handlers do not do.
				treeViewSystem.ExpandAll();

					
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
        }

		/// <summary>
		/// Renames the selected sensor interface; the dialog title is passed as a literal string
		/// instead of through GetText.
		/// </summary>
		void Event_toolStripMenuItemEditT4KControllerName_Click(object sender, EventArgs e)
		{
			try
			{
                using (FormEditNameV2 dlg = new FormEditNameV2("Rename Sensor Interface"
                        , DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Name))
				{
                    dlg.AddAllowedCharacters(",");
					if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
                        DiscoveryConfiguration.LaneConfiguration[m_ndxSelectedLane].InspectionModuleConfiguration[m_ndxSelectedModule].SensorConfiguration[m_ndxSelectedSensor].Name = dlg._Text;
						hlpContext.Text = "Sensor Interface renamed.";
						UpdateOverview(RebuildType.Update);
					}
				}

			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
		}


        /// <summary>
        /// Starts a sensor-interface swap, recording T4kInterfaceNode as the type.
        /// </summary>
        void Event_toolStripMenuItemSwapT4KController_Click(object sender, EventArgs e)
        {
			m_SwapLane = m_ndxSelectedLane;
			m_SwapModule = m_ndxSelectedModule;
			m_SwapSensor = m_ndxSelectedSensor;
			m_SwapType = NodeType.T4kInterfaceNode; ;
			m_SwapPending = true;
			hlpContext.Text = "`Click on the other Sensor Interface to complete the swap.";
        }




        /// <summary>
        /// Lighting controllers are addressed by m_ndxSelectedLCB instead of the sensor index; the
        /// view refreshes only after OK.
        /// </summary>
        void Event_toolStripMenuItemSelectLCB_Click(object sender, EventArgs e)
        {
			try
			{
                using (FormSelectLightingControllerBoard s = new FormSelectLightingControllerBoard(m_ndxSelectedLane, m_ndxSelectedModule, m_ndxSelectedLCB))
                {
                    if (s.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        ReRegisterControl("@Lighting controller assignment changed.", hlpContext);
                        UpdateOverview(RebuildType.Update);
                    }
                }
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
        }

        /// <summary>
        /// Releases the selected lighting controller's device and clears its address.
        /// </summary>
        void Event_toolStripMenuItemUnselectLCB_Click(object sender, EventArgs e)
        {
			try
			{
				// Index 0 to 3 selects LCB1 to LCB4; any other value changes nothing, but the
				// status message and refresh below still run.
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
					default: break;
				}
				ReRegisterControl("@Lighting controller is now unassigned.", hlpContext);
				UpdateOverview(RebuildType.Update);

			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
        }

 
        /// <summary>
        /// Starts a lighting-controller swap: it stores the controller index in m_SwapLCB instead
        /// of m_SwapSensor, and, unlike the other swap handlers, runs inside a try block.
        /// </summary>
        void Event_toolStripMenuItemSwapLCB_Click(object sender, EventArgs e)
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
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
				CommonErrorReports.showInternalErrorMessage();
			}
       }
		
		#endregion

	}

}
