/*
 * Implements the lane form's outward interface: queries and commands from other threads or remote
 * callers are marshalled onto the UI thread through the delegate fields set up by InitDelegates,
 * which therefore must run before those calls. Part program switching runs through
 * RemoteSetPartProgramSelection and UpdatePart; m_ppdUpdating marks a switch in progress, which
 * CanGoOnline vetoes and ClearPartProgramSelectionOnFailedLoad resets after a failure. Part rates
 * are read from shared memory into the header label and kept in m_lastPartRate_ppm and
 * m_lastBurstRate_ppm for LogLastPartRates. PrepareShutDown turns off lighting, notifies
 * subsystems, homes servos on the UI thread and saves the lane configuration.
 */
using ModelViewLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using OverviewControlsLib;
using PopupDialogLib;
using PermissionsLib;
using Misc;
using Misc.Intellispec;
using Selmerix.Localization;
using Misc.GUI;
using Misc.Collections;
using Misc.MemorySharing;
using Logging;
using InspectionManagerLib;
using InspectionAutoLearn;
using LaneConfigurationLib;
using GUIElementsLib;
using static LidorSystems.IntegralUI.Lists.TreeView;
using TreeViewLib;
using ChromaPulseLib;
using LimitsLib;
using RemoteClassLib;
using ImageLib;
using ThreadTiming;
using SupportPackaging;
using ISpecSharedMemory_GUI;
using MsgConnect;
using Misc.Exceptions;

namespace Lane_GUI {
    //
    public partial class frmLane : Form, IView, Misc.Intellispec.ILaneGUI, IBackground, ISharedCaller {

		/// <summary>
		/// Assigns each lane detail view a button index and fills the three punch panels. With
		/// machine parts the indices are trend 0, parts 1, statistics 2, reject images 3. Walk-by
		/// also takes 3, so the top panel shows reject images in that slot and the middle panel
		/// shows walk-by. The top and middle panels get four selections, the bottom three. Without
		/// machine parts, everything after trend shifts down by one and no machine parts button is
		/// created.
		/// </summary>
		void SetupLaneSelectionPanels() {
			punchPanel_LaneDetailsTopView.BeginUpdate();
			punchPanel_LaneDetailsMiddleView.BeginUpdate();
			punchPanel_LaneDetailsBottomView.BeginUpdate();
			// The machine parts buttons are only added in this branch, after NumberOfSelections
			// has been set.
			if (LaneConfiguration.Instance().NumberOfMachineParts > 0) {
				_LaneDetailsView_TrendGraphs = 0;
				_LaneDetailsView_MachineParts = 1;
				_LaneDetailsView_LaneStatisticsGrid = 2;
				_LaneDetailsView_LaneRejectImages = 3;
				_LaneDetailsView_WalkBy = 3;

				punchPanel_LaneDetailsTopView.NumberOfSelections = _LaneDetailsView_LaneRejectImages+1;
				punchPanel_LaneDetailsMiddleView.NumberOfSelections = _LaneDetailsView_LaneRejectImages+1;
				punchPanel_LaneDetailsBottomView.NumberOfSelections = _LaneDetailsView_LaneStatisticsGrid+1;

				punchPanel_LaneDetailsTopView.UpdateButton(_LaneDetailsView_MachineParts,  GetText("@Machine Parts"), LaneDetailsViewItem.MachineParts);
				punchPanel_LaneDetailsMiddleView.UpdateButton(_LaneDetailsView_MachineParts,  GetText("@Machine Parts"), LaneDetailsViewItem.MachineParts);
				punchPanel_LaneDetailsBottomView.UpdateButton(_LaneDetailsView_MachineParts,  GetText("@Machine Parts"), LaneDetailsViewItem.MachineParts);
			}
			else {
				_LaneDetailsView_TrendGraphs = 0;
				// No button is created for this index in this branch; it is set to
				// _AllSensorsView_COUNT.
				_LaneDetailsView_MachineParts = _AllSensorsView_COUNT;				//mch games does not have this
				_LaneDetailsView_LaneStatisticsGrid = 1;
				_LaneDetailsView_LaneRejectImages = 2;
				_LaneDetailsView_WalkBy = 2;

				punchPanel_LaneDetailsTopView.NumberOfSelections = _LaneDetailsView_LaneRejectImages+1;
				punchPanel_LaneDetailsMiddleView.NumberOfSelections = _LaneDetailsView_LaneRejectImages+1;
				punchPanel_LaneDetailsBottomView.NumberOfSelections = _LaneDetailsView_LaneStatisticsGrid+1;
			}

			punchPanel_LaneDetailsTopView.UpdateButton(_LaneDetailsView_TrendGraphs,  GetText("@Trend Graphs"), LaneDetailsViewItem.TrendGraphs);
			punchPanel_LaneDetailsTopView.UpdateButton(_LaneDetailsView_LaneStatisticsGrid,  GetText("@Statistics"), LaneDetailsViewItem.StatisticsGrid);
			punchPanel_LaneDetailsTopView.UpdateButton(_LaneDetailsView_LaneRejectImages,  GetText("@Reject Images"), LaneDetailsViewItem.RejectImages);
			punchPanel_LaneDetailsTopView.SelectedIndex = _LaneDetailsView_TrendGraphs;

			punchPanel_LaneDetailsMiddleView.UpdateButton(_LaneDetailsView_TrendGraphs,  GetText("@Trend Graphs"), LaneDetailsViewItem.TrendGraphs);
			punchPanel_LaneDetailsMiddleView.UpdateButton(_LaneDetailsView_LaneStatisticsGrid,  GetText("@Statistics"), LaneDetailsViewItem.StatisticsGrid);
			punchPanel_LaneDetailsMiddleView.UpdateButton(_LaneDetailsView_WalkBy,  GetText("@Walk-By"), LaneDetailsViewItem.WalkBy);
			punchPanel_LaneDetailsMiddleView.SelectedIndex = _LaneDetailsView_TrendGraphs;

			punchPanel_LaneDetailsBottomView.UpdateButton(_LaneDetailsView_TrendGraphs,  GetText("@Trend Graphs"), LaneDetailsViewItem.TrendGraphs);
			punchPanel_LaneDetailsBottomView.UpdateButton(_LaneDetailsView_LaneStatisticsGrid,  GetText("@Statistics"), LaneDetailsViewItem.StatisticsGrid);
			punchPanel_LaneDetailsBottomView.SelectedIndex = _LaneDetailsView_TrendGraphs;

			// Pairs with the BeginUpdate calls above, so each panel is updated once after all its
			// buttons are set.
			punchPanel_LaneDetailsTopView.EndUpdate();
			punchPanel_LaneDetailsMiddleView.EndUpdate();
			punchPanel_LaneDetailsBottomView.EndUpdate();
		}

		IntPtr IBackground.GetBackgroundBitmap() {
			return Bitmaps.hUniversal_Background;
		}

		internal Misc.Intellispec.OnlineState GetOnline() {
			return m_onlineState;
		}

        /// <summary>
        /// Checks the conditions in a fixed order and returns the first veto that applies. For
        /// example, an offline lane with no sensor enabled reports NoSensorsEnabled even if no part
        /// program is loaded.
        /// </summary>
        internal GoOnlineVetoReason CanGoOnline() {
            if (m_onlineState == Misc.Intellispec.OnlineState.Online || m_onlineState == Misc.Intellispec.OnlineState.Running) {
	            return GoOnlineVetoReason.AlreadyOnline;
	        }
            else if (!AnySensorIsEnabled()) {
	            return GoOnlineVetoReason.NoSensorsEnabled;
			}
	        else if (((Lane_GUI_SystemState.CheckForCurrentErrors() & SystemStateErrors.PartTrackerClosedCommPort) != 0) && !Lane_GUI_SystemState.IsLaneFullySimulated()) {
				return GoOnlineVetoReason.PartTrackerNotCommunicating;
	        }
            else if (m_ppdUpdating != null) {
                return GoOnlineVetoReason.LoadingPartProgram;
            }
            else if (InspectionManager.Instance()._CurrentPartProgram == null) {
                return GoOnlineVetoReason.NoPartProgramLoaded;
            }
            else if (m_bEditing) {
                return GoOnlineVetoReason.EditSessionOpen;
            }
            else if (m_ModalFormIsOpen) {
                return GoOnlineVetoReason.ADialogIsOpen;
            }
            else {
                return GoOnlineVetoReason.NoVeto;
            }
        }

		/// <summary>
		/// Control.Invoke runs the delegate synchronously on the UI thread and returns its boxed
		/// result, so this blocks the caller until the UI thread handles it.
		/// </summary>
		public int GetPartProgramSelection() {
			return (int)Invoke(_InternalGetPartProgramSelection);
		}

		public bool GetAllXrayUnitsPowered() {
			return (bool)Invoke(_InternalGetAllXrayUnitsPowered);
		}

		/// <summary>
		/// If the error handler does not ask for a rethrow, the caller gets an empty list instead
		/// of an exception.
		/// </summary>
		public List<PartProgramDescriptor> GetPartProgramDescriptors() {
			try {
				return InspectionManager.Instance().ListPartProgramDescriptors();
			}
			catch (Exception ex) {
				if (DefaultExceptionHandler.Handle(ex)) {
					throw;
				}
				return new List<PartProgramDescriptor>();
			}
		}

		/// <summary>
		/// When called off the UI thread, posts itself back asynchronously and returns before the
		/// user is applied.
		/// </summary>
		internal void SetUser(Misc.Intellispec.User user) {
			if (InvokeRequired) {
                BeginInvoke((Action<User>)this.SetUser, user);
			}
			else {
               try {
			        m_Login.IsActive = true;
			        Enabled = true;

			        PartTreeView.Instance().EnableCopyPaste();
					// A null user shows an empty name and sends the NoUser ID as logon data.
					loginControl.UserName = user != null ? user.Name : "";
			        RemoteClassLib.RemoteCommands.Instance().SetLogonData(user != null ? user.ID : User.NoUser.ID);
			        FOD_RestoreImageMenuSettings();
			        TriggerPermissionsUpdateEvent();
			    }
                catch (Exception e) {
			        if (DefaultExceptionHandler.Handle(e)) {
				        throw;
			        }
			    }

			}
		}

		public int GetLoginSelection() {
			return (int)Invoke(_InternalGetLoginSelection);
		}

		public bool ModalFormIsOpen() {
			return m_ModalFormIsOpen;
		}

		public void ShutDown() {
			BeginInvoke(_CleanupAndExit);
		}

		/// <summary>
		/// For each sensor index for which IsMass is true, sends channels 0 to 2 of intensity row 0
		/// as zero to that sensor's controller.
		/// </summary>
		void TurnOffAllMassLighting() {
			MassLighting massLighting = new MassLighting();
			for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; ++ i) {
				if (IsMass(i)) {
					LightingIntensities intensities = new LightingIntensities();
                    for (int chan = 0; chan < 3; chan++) {
						intensities[0, chan] = 0;
					}
					massLighting.SendValuesToBrinorelController(i, intensities);
				}
			}
		}

		/// <summary>
		/// Starts from no drives and no default printer, then merges in whatever the reports
		/// component says it needs.
		/// </summary>
		public Misc.Computer.SystemResources PrepareShutDown_QueryResourcesNeeded() {
			Misc.Computer.SystemResources needed = new Misc.Computer.SystemResources();

			needed.Drives = new Misc.Computer.LetterDrives();
			needed.DefaultPrinter = false;

			Misc.Computer.SystemResources resources = m_Reports.PrepareForShutDown_QueryResourcesNeeded();
			needed.Join(resources);
			return needed;
		}

		public void PrepareShutDown() {

			// Lighting is switched off before the shutdown is logged and the other subsystems are
			// told to prepare.
			TurnOffAllMassLighting();

			Logging.Log.BeginMarkup(LogMarkup.Closing);
			Logging.Log.writeInfo(Msg.S(Str.Shutting_Down));
			timerSchedule.Enabled = false;

           Program.NotifyPrepareShutdown();
			m_Reports.PrepareForShutDown();
			Lane_GUI_RTThreadTiming.Instance().PrepareForShutDown();
            Lane_GUI_SnapshotSampling.Instance().PrepareForShutDown();
            RemoteCommands.Instance().PrepareForShutdown();

			//Must do this on thread
			IAsyncResult ar;
			// HomeServos must run on the UI thread. Off it, the call is posted and this thread
			// waits up to 5 * 60 * 1000 = 300000 ms (five minutes); the wait result is not
			// checked, so shutdown carries on after a timeout. On the UI thread it is called
			// directly, because waiting there for a posted call would block the thread that has to
			// run it.
			if (InvokeRequired) {
                ar = BeginInvoke(_HomeServos);
				ar.AsyncWaitHandle.WaitOne(5 * 60 * 1000);
			}
			else {
				HomeServos();
			}

			LaneConfigurationLib.DiverterConfiguration diverter = LaneConfigurationLib.LaneConfiguration.Instance().Diverter;
			// The diverter is only turned off when one is installed and is the SICK type.
			if (diverter.IsInstalled && diverter.Type == LaneConfigurationLib.DiverterType.SICK_Diverter) {
				frmForcedReject.EnableDiverter(false);
			}
			// Saves the lane configuration after the diverter and servo steps above.
			LaneConfigurationLib.LaneConfiguration.Instance().Save();

			Lane_GUI_Alarms.Instance().LogSystemErrorAlarms("system shut down");
		}

		/// <summary>
		/// Only forced reject and snapshot sampling changes have an effect; other features are
		/// ignored.
		/// </summary>
		internal void NotifyFeatureSelectionChanged(WhichFeature feature, bool enabled) {
			if (feature == WhichFeature.ForcedReject) {
                if (m_ForcedRejectForm != null) {
                    m_ForcedRejectForm.NotifyConfigurationChanged();
                }
			}
            else if (feature == WhichFeature.SnapshotSampling) {
                UpdatePermissions();
            }
		}

		/// <summary>
		/// Appends the current part rates to the rate log first, so they are included before the
		/// support package is prepared.
		/// </summary>
		public void NotifyPreparingSupportPackage(int laneID) {
			LogLastPartRates();
			Lane_GUI_SupportPackage.NotifyPreparingSupportPackage(laneID);
		}
		

		/// <summary>
		/// Posted asynchronously, so the log alert icon appears once the UI thread processes the
		/// message.
		/// </summary>
		public void SystemAlertStateChanged() {
			BeginInvoke(_InternalSystemAlertStateChanged);
		}

		public bool IsInAlarm() {
            return m_Alarms.IsInAlarm;
		}

		public DateTime GetStatisticsLastReset() {
			return RemoteClassLib.StatisticsCommands.Instance().GetTimeLastReset();
		}

		public string GetLaneName() {
			return LaneConfiguration.Instance().Name;
		}

		public GroupPartTypeID GetPartType() {
			if (InspectionManager.Instance()._CurrentPartProgram != null) {
				return InspectionManager.Instance()._CurrentPartProgram._ConfiguredPartType;
			}
			return GroupPartTypeID.NotInitialized;
		}

		/// <summary>
		/// An index outside 0 to NumberOfSensors - 1 returns an empty string instead of throwing.
		/// </summary>
		public string GetSensorName(int SensorIndex) {
			if (SensorIndex >= 0 && SensorIndex < LaneConfiguration.Instance().NumberOfSensors) {
				return LaneConfiguration.Instance().SensorConfiguration[SensorIndex].Name;
			}
			return "";
		}

		public void SetUPSAlarmState(bool value) {
			BeginInvoke(_InternalSetUPSAlarmState, value);
		}

		public void SetTemperatureAlarmState(bool value) {
			BeginInvoke(_InternalSetTemperatureAlarmState, value);
		}

		public LaneAlarmState GetAlarmState() {
			return m_Alarms.AlarmState;
		}

		/// <summary>
		/// Reports the reject-disabled state from whether the rejecter picture box is visible.
		/// </summary>
		public bool GetRejectDisabled() {
			return transPictureBoxRejecter.Visible;
		}

		/// <summary>
		/// Caches method groups as delegate fields so Invoke and BeginInvoke calls can reuse them;
		/// the calls that use these fields depend on this having run first.
		/// </summary>
		void InitDelegates() {
			_InternalGetPartProgramSelection = InternalGetPartProgramSelection;
			_InternalGetAllXrayUnitsPowered = InternalGetAllXrayUnitsPowered;
			_InternalGetLoginSelection = InternalGetLoginSelection;
			_CleanupAndExit = CleanupAndExit;
			_InternalSystemAlertStateChanged = InternalSystemAlertStateChanged;
			_InternalSetUPSAlarmState = InternalSetUPSAlarmState;
			_InternalSetTemperatureAlarmState = InternalSetTemperatureAlarmState;
			_InitServos = InitServos;
			_HomeServos = HomeServos;
		}

		/// <summary>
		/// Calls itself again through Invoke when off the UI thread, so the walk-by control is only
		/// read on the UI thread. If the error handler does not rethrow, NoImages is returned.
		/// </summary>
		public GroupStatusType GetWalkByGroupStatus(int GroupIndex) {
            try {
                if (this.InvokeRequired) {
                    return (GroupStatusType)this.Invoke(new Func<int, GroupStatusType>(this.GetWalkByGroupStatus), GroupIndex);
                }
                else {
		            return walkByGraphicLane1.GetGroupStatus(GroupIndex);
                }
            }
            catch (Exception e) {
		        if (DefaultExceptionHandler.Handle(e)) {
			        throw;
		        }
                else {
		            return GroupStatusType.NoImages;
                }
            }
		}

		public bool OpenLaneWalkByView() {
            try {
                if (this.InvokeRequired) {
                    return (bool)this.Invoke(new Func<bool>(this.OpenLaneWalkByView));
                }
                else {
			        // The specific sensor view is closed first, so the all-sensors panel selection
			        // applies.
			        if (m_ShowSpecificSensor) {
				        ReturnFromSensorView();
			        }
					
					// The index moves up by one for each machine part: 5 with none, 6 with one.
					punchPanel_AllSensorsView.SelectedIndex = 9 + LaneConfiguration.Instance().NumberOfMachineParts - 4;
					// The selection handler is called directly with null event args, so the view
					// switches even if setting SelectedIndex does not raise it.
					Event_AllSensorsView_SelectionChanged(punchPanel_AllSensorsView, null);
					
                    return true;
                }
            }
            catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) {
                    throw;
                }
                else {
                    return false;
                }
			}
		}

		int InternalGetPartProgramSelection() {
			try {
				return partProgramControl1.Items._SelectedIndex;
			}
			catch (Exception ex) {
				if (DefaultExceptionHandler.Handle(ex)) {
					throw;
				}
                return -1;
			}
		}

		bool InternalGetAllXrayUnitsPowered() {
			return true;
		}

        /// <summary>
        /// Returns the lane to a state with no part program after a failed load. It clears the
        /// selection in both the control and the inspection manager, clears m_ppdUpdating so
        /// CanGoOnline no longer reports LoadingPartProgram, and re-enables the controls that
        /// UpdatePart disabled.
        /// </summary>
        void ClearPartProgramSelectionOnFailedLoad(EditLock editLock, PartProgramID idFailed) {
			AutoLearnManager.Instance().Reset();
			partProgramControl1.PartProgram = null;
			InspectionManager.Instance().SelectPart(editLock, null);
			InspectionManager.Instance().ClearOnFailLoad(idFailed);
			PartTreeView.Instance().RefreshCurrentPart();
			m_OfflineTimeoutCount = 1;
            m_ppdUpdating = null;
            trafficLight1.Enabled = true;
            statisticsButton1.Enabled = true;
            partProgramControl1.Enabled = true;
            partProgramControl1._OverrideText = null;
			UpdatePermissions();
        }

		/// <summary>
		/// Off the UI thread, posts itself back and returns right away. Selecting the index that is
		/// already selected does nothing. idNew ends up as the program actually in effect: it falls
		/// back to idOld when no edit lock can be taken or UpdatePart refuses the switch. The
		/// changed notification then carries identical old and new IDs.
		/// </summary>
		public void RemoteSetPartProgramSelection(int Selection) {
			PartProgramID idOld;
			PartProgramID idNew;
			Misc.Intellispec.PartProgramDescriptor newPart;

			PartProgramID failPartID = PartProgramID.Undefined;
			idNew = failPartID;

			try {
				if (InvokeRequired) {
					BeginInvoke(new Action<int>(RemoteSetPartProgramSelection), Selection);
					return;
				}
				if (Selection != partProgramControl1.Items._SelectedIndex) {
                    PartProgramDescriptor oldPart = (PartProgramDescriptor)partProgramControl1.Items._SelectedItem;
					newPart = (PartProgramDescriptor) partProgramControl1.Items[Selection];
					idOld = oldPart != null ? oldPart._ID : PartProgramID.Undefined;
                    idNew = newPart!=null ? newPart._ID : PartProgramID.Undefined;

                    // The edit lock is disposed at the end of the using block, whether or not the
                    // switch succeeds.
                    using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.GUI)) {
                        try {
                            if (editLock != null) {
                                SystemRemoteProxy.NotifyPartProgramChanging(ActionSource.Local, PartProgramChangeType.Select, idOld.Value, idNew.Value);
			                    // The control's selection must change before UpdatePart, which
			                    // loads whatever program the control now holds.
			                    partProgramControl1.Items._SelectedIndex = Selection;
                                if (!UpdatePart(editLock, false)) {
                                    idNew = idOld;
                                }
                            }
                            else {
                                idNew = idOld;
                            }
                        }
                        catch (Exception ex) {
                            if (DefaultExceptionHandler.Handle(ex)) {
                                throw;
                            }
                            // Recovery errors are swallowed unless fatal, so a failed cleanup does
                            // not hide the original failure.
                            try {
                                ClearPartProgramSelectionOnFailedLoad(editLock, idNew);
                            }
                            catch (Exception ex2) {
                                if (DefaultExceptionHandler.IsFatalException(ex2)) {
                                    throw;
                                }
                            }
                        }
                    }

                    // Sent after the lock is released. It is also sent when the switch was refused
                    // or failed and handled in the inner catch.
                    SystemRemoteProxy.NotifyPartProgramChanged(ActionSource.Local, PartProgramChangeType.Select, new int[] { idOld.Value, idNew.Value });
                }

			}
            catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) {
                    throw;
                }

                // Takes a separate lock with the recovery caller to clear the selection after a
                // failure outside the inner block; only fatal recovery errors propagate.
                try {
                    using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.GUI_RecoverFailedLoad)) {
                        ClearPartProgramSelectionOnFailedLoad(editLock, idNew);
                    }
                }
                catch (Exception ex2) {
                    if (DefaultExceptionHandler.IsFatalException(ex2)) {
                        throw;
                    }
                }
			}
		}

        void InternalSystemAlertStateChanged() {
			transPictureBoxLogAlert.Visible = true;
        }

		/// <summary>
		/// True shows the UPS icon and raises a system error alarm; false hides it and clears that
		/// alarm as normal operation restored.
		/// </summary>
		void InternalSetUPSAlarmState(bool value) {
			transPictureBoxUPSAlarm.Visible = value;
			if (value) {

				Alarms.RaiseLaneAlarms(LaneAlarmTypes.SystemError);

			}
			else {
				Alarms.ClearLaneAlarm(LaneAlarmType.SystemError, AlarmCommands.AlarmUserNormalOperationRestored);
			}
		}

		void InternalSetTemperatureAlarmState(bool value) {
			transPictureBoxTemperatureAlarm.Visible = value;
		}

        /// <summary>
        /// Sleeps only when the forced UI hang test setting is on. Any exception, including from
        /// reading the setting, is ignored, so the caller always continues.
        /// </summary>
        static void OptionalTestDelay() {
			try {
				if (Environment.SeriesV.Testing.AllowForceUIHang.On) {
					System.Threading.Thread.Sleep(DiagnosticsHooks.s_optionalTimerDelay_ms);
				}
			}
			catch (Exception) {
			}
        }

		/// <summary>
		/// Refreshes the shared statistics and pushes the latest sample into the recent history
		/// before reading the rate. The rate is per second and shown per minute: 2.5 parts/s
		/// becomes 150 ppm.
		/// </summary>
		void UpdatePartRateDisplay() {
			m_sensorSharedStatisticsQueue.Update();
			PartRateStatistics latestStatistics = m_sensorSharedStatisticsQueue._Statistics;
			RecentPartRateStatistics recentStatistics = m_sensorSharedStatisticsQueue._RecentStatistics;
			recentStatistics.Push(latestStatistics);

			double partRate = latestStatistics.PartRate_perSecond;

            BurstRateField burstRateField = MemorySharedGenericStructure.ReadBurstRateField(ISpecSharedMemory_GUI.SharedLaneObjects.GENERIC_SHARED_STRUCTURE);

			uint burstRate = burstRateField.BurstRate_ppm;
			// Caps the burst rate at four digits to match the "###0" format; for example, 12000 is
			// shown and stored as 9999.
			if (burstRate > 9999)
				burstRate = 9999;

            string strpartRatePerSecond = Misc.Text.Number.Format(60.0 * partRate, "{0:###0}");
			string strBurstRate = Misc.Text.Number.Format(burstRate, "{0:###0}");
            string partRateLabel = strpartRatePerSecond + Selmerix.Localization.TextHelper.Space + GetText("@ppm");
            string burstRateLabel = strBurstRate + Selmerix.Localization.TextHelper.Space + Selmerix.Localization.TextHelper.SurroundWith_Parens(GetText("@max"));
            // On gate leak detector lanes the header stays empty, though the rates are still
            // stored below.
            labelHeader.Text = isGateLeakDetectorLane() ? "" : partRateLabel + "\r\n" + burstRateLabel;
			// Kept for LogLastPartRates, which writes these last shown values.
			m_lastBurstRate_ppm = (int)burstRate;
			m_lastPartRate_ppm = (int)(60.0 * partRate);

		}

		/// <summary>
		/// Appends one line with the last shown average and burst rates, and only while the lane is
		/// Online, not Running or Offline. Each lane writes to its own file named with its lane ID.
		/// Any error is logged and swallowed, so callers such as the reset handler and support
		/// package preparation continue.
		/// </summary>
		void LogLastPartRates() {
            if (GetOnline() != Misc.Intellispec.OnlineState.Online) {
		        return;
            }

            try {
                string filename = System.IO.Path.Combine(ProjectFileLocations.SystemLogDirectory, "LastPartRates-L" + GlobalSettings.LaneID + ".log");
                bool fileBecomingTooBig = false;
                DateTime now = DateTime.Now;
                long MaxLogSize_bytes = 5*1024*1024; // 5 MB
                using (StreamWriter sw = new StreamWriter(filename, true)) {
                    // The "s" format yields a sortable timestamp; replacing 'T' with a space makes
                    // it read as date then time. Both rates are padded to four characters so the
                    // columns line up.
                    sw.WriteLine("[" + now.ToString("s").Replace('T', ' ') + "] (ppm)  " + "Avg = " + m_lastPartRate_ppm.ToString().PadLeft(4) + " " + "Max = " + m_lastBurstRate_ppm.ToString().PadLeft(4));
                    // Given the rate of logging, checking the file size each time is wasteful, but this is a very lightly weight operation. 
                    fileBecomingTooBig = sw.BaseStream.Length >= MaxLogSize_bytes;
                }

                // Trims the log once it reaches 5 MB. The file is renamed to .tmp and rewritten
                // from it in two passes. The first writer reads lines until its written length
                // reaches the tmp length minus 4 MB (about 1 MB for a 5 MB file). The second
                // writer opens the same path again, which truncates it, and copies the remaining
                // lines. The file therefore keeps only the lines the reader had not yet reached,
                // and the oldest entries are dropped.
                if (fileBecomingTooBig) {
                    string tempFilename = System.IO.Path.ChangeExtension(filename, "tmp");
                    bool renamedOk = true;
                    try {
                        if (File.Exists(tempFilename))
                            File.Delete(tempFilename);
                        System.IO.File.Move(filename, tempFilename);
                    }
                    catch (Exception) {
                        // If the rename fails, the trim is skipped and the large file is left as
                        // it is until the next call.
                        renamedOk = false;
                    }
                    if (renamedOk) {
                        using (System.IO.StreamReader sr = new StreamReader(tempFilename)) {
                            const long CutAttemptFileSize_bytes = (long)4 * 1024 * 1024;   // 4 MB
                            long maxSizeOfCutAttempt_bytes = sr.BaseStream.Length - CutAttemptFileSize_bytes;
                            using (System.IO.StreamWriter newSW = new StreamWriter(filename)) {
                                while (!sr.EndOfStream && newSW.BaseStream.Length < maxSizeOfCutAttempt_bytes) {
                                    newSW.WriteLine(sr.ReadLine());
                                }
                            }

                            using (System.IO.StreamWriter newSW = new StreamWriter(filename)) {
                                while (!sr.EndOfStream) {
                                    newSW.WriteLine(sr.ReadLine());
                                }
                            }
                        }
                        File.Delete(tempFilename);    
                    }
                }
            }
            catch (Exception ex) {
                Logging.Log.writeException(ex);

            }
        }

		/// <summary>
		/// Logs the current rates before resetting them, so the values up to the reset are kept.
		/// The label is then set to zero directly, without waiting for the next display update.
		/// </summary>
		void Event_tsmiResetPartRate_Click(object sender, System.EventArgs e) {
			try {
				LogLastPartRates();
				m_sensorSharedStatisticsQueue.Reset();
				PartTrackerCommands.Instance().ResetBurstRate();
				
				string strpartRatePerSecond = Misc.Text.Number.Format(0, "{0:###0}");
				string strBurstRate = Misc.Text.Number.Format(0, "{0:###0}");
				string partRateLabel = strpartRatePerSecond + Selmerix.Localization.TextHelper.Space + GetText("@ppm");
				string burstRateLabel = strBurstRate + Selmerix.Localization.TextHelper.Space + Selmerix.Localization.TextHelper.SurroundWith_Parens(GetText("@max"));
				labelHeader.Text = partRateLabel + "\r\n" + burstRateLabel;
			}
			catch (Exception ex) {
				if (DefaultExceptionHandler.Handle(ex)) {
					throw;
				}
			}
		}

		/// <summary>
		/// Both objects may be null, for example before they are created, so each one is only
		/// notified if it exists.
		/// </summary>
		void InitializePartChange() {
			if (m_timerManager != null) {
				m_timerManager.BeginPartProgramChange();
			}
			if (m_ForcedRejectForm != null) {
				m_ForcedRejectForm.BeginPartProgramChange();
			}
		}

		void CompletePartChange() {
			if (m_timerManager != null) {
				m_timerManager.EndPartProgramChange();
			}
			if (m_ForcedRejectForm != null) {
				m_ForcedRejectForm.EndPartProgramChange();
			}
		}

		/// <summary>
		/// Returns a disposable counter built with this form; UpdatePart uses it in a using block
		/// around the program switch.
		/// </summary>
		BeginPartChangeCounter BeginPartChange() {
			return new BeginPartChangeCounter(this);
		}

        /// <summary>
        /// Switches the lane to the program held by partProgramControl1 and returns false if the
        /// switch is refused. Outside startup it is refused unless the lane is Offline, and then
        /// the control is reset to the current program. It is also refused while a switch to a
        /// different program is under way. If a step throws, m_ppdUpdating stays set and the
        /// controls stay disabled until ClearPartProgramSelectionOnFailedLoad restores them.
        /// </summary>
        bool UpdatePart(EditLock editLock, bool startupInitialization) {
			if (!startupInitialization) {
				// Don't allow part program changes after the lane is online but before it is running
				if (m_onlineState != Misc.Intellispec.OnlineState.Offline) {
					Logging.Log.writeIntErr(Msg.L("@Part program cannot currently be switched: lane is online or in transition (state:{0})",m_onlineState));
					var ipp = InspectionManager.Instance()._CurrentPartProgram;
					if (ipp != null) {
						partProgramControl1.PartProgram = new PartProgramDescriptor(ipp._PartProgramName, ipp._PartProgramID);
					}
					return false;
				}
			}
            // Requesting the same program that is already loading passes this check.
            if (m_ppdUpdating != null && m_ppdUpdating != this.partProgramControl1.PartProgram) {
				Logging.Log.writeIntErr(Msg.L("@Part program cannot currently be switched: lane is already switching to a different part program."));
                partProgramControl1.PartProgram = m_ppdUpdating;
				return false;
            }
			using (BeginPartChange()) {

                // Setting this makes CanGoOnline return LoadingPartProgram until it is cleared
                // below.
                m_ppdUpdating = this.partProgramControl1.PartProgram;

                // These controls stay disabled while the switch is in progress, so the user cannot
                // start another switch or change state.
                trafficLight1.Enabled = false;
                statisticsButton1.Enabled = false;
                partProgramControl1.Enabled = false;
                partProgramControl1._OverrideText = Msg.F(Str.In_Progress).ToTranslatedString();

				// The changeover print check is skipped during startup initialization.
				if (!startupInitialization) {
					CheckPrintOnChangeover();
				}

				// Auto-learn is reset before the new part is selected, so it does not carry over
				// from the previous program.
				AutoLearnManager.Instance().Reset();
				InspectionManager.Instance().SelectPart(editLock, this.partProgramControl1.PartProgram);
				

				PartTreeView.Instance().RefreshCurrentPart();
				UpdatePartConfiguration(startupInitialization);
				RemoteClassLib.InspectionEditCommands.Instance().ClearMassData();
				RemoteClassLib.InspectionEditCommands.Instance().ClearGenericSensorData();
				// Resets the offline timeout count to 1, as ClearPartProgramSelectionOnFailedLoad
				// also does.
				m_OfflineTimeoutCount = 1;

                UpdateStatisticsDisplay(true);
                m_ppdUpdating = null;
                trafficLight1.Enabled = true;
                statisticsButton1.Enabled = true;
                partProgramControl1.Enabled = true;
                partProgramControl1._OverrideText = null;
			}


			// Mass acquisition timing is loaded after the change block has been disposed and the
			// controls have been re-enabled.
			MassCommands massCommands = new MassCommands();
			massCommands.LoadMassAcqTiming();
			return true;
        }

	} // end of frmLane definition
}
