/*
 * Moves a lane between online and offline: it updates the UI state and sends the remote go-offline
 * or go-online command. The parameterless GoOffline and GoOnline choose a path by correlation
 * forwarding role. With no forwarding they call the bool overloads directly. With forwarding, a
 * master and its slave (the lane numbered one lower) coordinate through named Windows events keyed
 * by lane ID, signalling each other and waiting for acknowledgements. The bool overloads move onto
 * the UI thread, send the command and wait on a per-lane gone-offline or gone-online event;
 * HasGoneOffline or HasGoneOnline then finish the transition.
 */
using System;
using System.Media;
using System.Runtime.Remoting.Channels;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using ModelViewLib;
using PopupDialogLib;
using Logging;
using RemoteClassLib;
using GUIElementsLib;
using InspectionManagerLib;
using LimitsLib;
using Misc;
using Misc.Intellispec;
using DefectDB;
using LaneConfigurationLib;
using DiscoveryLib;
using Lane_GUI.Properties;
using Selmerix.Localization;

namespace Lane_GUI
{
	/// <summary>
	/// ==============================================================
	/// !!!!  THIS SHOULD BE A STRAIGHT GUI. ALL SHOULD EXECUTE IN  !!!!
	/// !!!!  SERVER ON BOTH SIMULATORS AND TRUEHITS SYSTEMS        !!!!
	/// ==============================================================
	/// Summary description for frmLane.
	/// </summary>
	///
	public partial class frmLane : Form, IView, IBackground, ISharedCaller, Misc.Intellispec.ILaneGUI
	{

		/// <summary>
		/// Callers GoOffline calls are serialized for two lane
		/// </summary>
		private void GoOffline()
		{
			// Without correlation forwarding the lane goes offline alone; with it, master and
			// slave exchange named events so that both lanes change state together.
			if (LaneConfiguration.Instance().HasCorrelationForwarding)
			{
				if (LaneConfiguration.Instance().IsCorrelationForwardingMaster)
				{
					TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Begin GoOffline as Master ...");

					// Signals the slave lane (this lane's ID minus one) to start going offline;
					// for master lane 2 the event name ends in 1. The handle is disposed right
					// after Set, because only the signal matters here.
					using (EventWaitHandle lfwdOffE = new EventWaitHandle(false, EventResetMode.AutoReset,
					                                                     LANE_GUI_CORRELATION_FORWARDING_OFFLINE + (GlobalSettings.LaneID - 1)))
					{
						TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Set event Offline Lane #{0} GoOffline()", GlobalSettings.LaneID - 1);
						lfwdOffE.Set();
					}

					{
						// The master waits for the slave to acknowledge the offline request before
						// it goes offline itself.
						EventWaitHandle lfwdOffAckE = new EventWaitHandle(false, EventResetMode.AutoReset,
						                                                 LANE_GUI_CORRELATION_FORWARDING_OFFLINE_ACK + (GlobalSettings.LaneID - 1));
						try
						{
							// The wait budget is in milliseconds: an OfflineTimeout of 10 gives
							// (10 + 5) * 1000 = 15000.
							var waitTimeout = (LaneConfiguration.Instance().OfflineTimeout + 5) * 1000;
							// A missing acknowledgement is only traced; the master goes offline
							// anyway.
							if (!lfwdOffAckE.WaitOne(waitTimeout))
							{
								TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Timeout of {0} seconds waiting for Offline Event ACK lane #{1} to go offline", 
									waitTimeout, GlobalSettings.LaneID - 1);
							}
							else
							{
								TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Offline Event ACK Lane #{0} GoOffline()", GlobalSettings.LaneID - 1);
							}
						}
						finally
						{
							if (lfwdOffAckE != null)
							{
								lfwdOffAckE.Dispose();
							}
						}
						{
							// This lane's gone-offline event is opened before GoOffline(false)
							// sends the remote command, so the named event already exists when it
							// is signalled. With correlation forwarding, a local GoOffline(false)
							// neither waits nor calls HasGoneOffline, so this block does both.
							EventWaitHandle goneOffGuiE = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_GONE_OFFLINE + GlobalSettings.LaneID);
							try
							{
								GoOffline(false);

								var waitTimeout = (LaneConfiguration.Instance().OfflineTimeout + 5) * 1000;
								if (!goneOffGuiE.WaitOne(waitTimeout))
								{
									TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Timeout of {0} seconds waiting for GoneOffline Event lane#{1} in GoOffline()..",
											  waitTimeout, GlobalSettings.LaneID);
								}
								else
								{
									TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Received GoneOffline Event Lane #{0} in GoOffline(). ", GlobalSettings.LaneID);
								}
								// Runs even after a timeout, so the offline transition is
								// completed whether or not the event arrived.
								HasGoneOffline(false);
							}
							finally
							{
								if (goneOffGuiE != null)
								{
									goneOffGuiE.Dispose();
								}
							}
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "END GoOffline as Master.");
						}
					}
				}
				else
				{
					// Slave
					TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Begin GoOffline as Slave ...");
					// The slave takes itself offline first; the master does the reverse and
					// signals its slave before going offline itself.
					EventWaitHandle GoneOff = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_GONE_OFFLINE + GlobalSettings.LaneID);
					try
					{
						GoOffline(false);

						var waitTimeout = (LaneConfiguration.Instance().OfflineTimeout + 5) * 1000;
						if (!GoneOff.WaitOne(waitTimeout))
						{
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Timeout of {0} seconds waiting for GoneOffline Event lane#{1} in GoOffline()..",
							          waitTimeout, GlobalSettings.LaneID);
						}
						else
						{
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Received GoneOffline Event Lane #{0} in GoOffline(). ", GlobalSettings.LaneID);
						}
						HasGoneOffline(false);
					}
					finally
					{
						if (GoneOff != null)
						{
							GoneOff.Dispose();
						}
					}

					{
						// Held open until the master's ack, so the master's wait for this lane's
						// has-gone-offline event finds it signalled.
						EventWaitHandle hasGoneOffE = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_HAS_GONE_OFFLINE + GlobalSettings.LaneID);
						// A master running GoOffline(true) waits on the has-gone-offline event of
						// its slave's ID, which is this lane.
						hasGoneOffE.Set();
						// Tells the master (this lane's ID plus one) to go offline, now that this
						// lane is already offline.
						EventWaitHandle lfwdOffE = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_CORRELATION_FORWARDING_OFFLINE + (GlobalSettings.LaneID + 1));
						try
						{
							lfwdOffE.Set();
						}
						finally
						{
							if (lfwdOffE != null)
							{
								lfwdOffE.Dispose();
							}
						}

						EventWaitHandle lfwdOffAckE = new EventWaitHandle(false, EventResetMode.AutoReset,
						                                                 LANE_GUI_CORRELATION_FORWARDING_OFFLINE_ACK + (GlobalSettings.LaneID + 1));
						try
						{
							var waitTimeout = (LaneConfiguration.Instance().OfflineTimeout + 5) * 1000;
							// With fewer than two lanes there is no master to answer, so
							// WaitOne(0) only tests the event and returns at once instead of
							// blocking for the full timeout.
							if (GlobalSettings.LaneCount < 2)
							{
								// If not two lanes there is no correlation
								waitTimeout = 0;
							}
							if (!lfwdOffAckE.WaitOne(waitTimeout))
							{
								TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Timeout of {0} seconds waiting for Offline Event ACK Lane#{1} to go offline", 
									waitTimeout, (GlobalSettings.LaneID + 1));
							}
							else
							{
								TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Offline Event ACK Lane #{0} GoOffline()", GlobalSettings.LaneID + 1);
							}
						}
						finally
						{
							if (lfwdOffAckE != null)
							{
								lfwdOffAckE.Dispose();
							}
							hasGoneOffE.Dispose();
						}
						TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "END GoOffline as Slave.");
					}
				}
			}
			else
			{
				// Non correlation
				GoOffline(false);
			}
		}


		/// <summary>
		/// Performs this lane's own offline transition. Off the UI thread it re-posts itself with
		/// BeginInvoke and returns at once, so the caller does not wait for the transition.
		/// isRemoteCall decides whether this call also waits for the gone-offline event and, for a
		/// master, first waits for its slave's has-gone-offline event.
		/// </summary>
		internal void GoOffline(bool isRemoteCall)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action<bool>(GoOffline), isRemoteCall);
				return;
			}

			try
			{
				LogLastPartRates();

				var cor = "";
				if (LaneConfiguration.Instance().HasCorrelationForwarding)
				{
					cor = LaneConfiguration.Instance().IsCorrelationForwardingMaster ? " as Master" : " as Slave";
				}

				TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "GoOffline ({0}){1}", isRemoteCall ? "Remote" : "Local", cor);

				InspectionManager inspectionManager = InspectionManager.Instance();
				// Records the part program in use at offline time; GoOnline compares against it to
				// decide whether first parts are rejected again.
				m_PPidAtOffline = inspectionManager._CurrentPartProgramID;

				m_onlineState = OnlineState.GOING_OFFLINE;
				partProgramControl1.Enabled = false;
				trafficLight1.Enabled = false;
				trafficLight1.OnLineState = OnlineState.GOING_OFFLINE;

				// Resets the offline countdown and stamps the start time; HasGoneOffline resets
				// both again.
				m_OfflineTimeoutCount = 5;
				m_goOfflineTime_ms = m_stopwatch.ElapsedMilliseconds;

				var ts = (LaneConfiguration.Instance().OfflineTimeout + 5) * 1000;

				// A master reached remotely waits for its slave (ID minus one) to report it has
				// gone offline before sending its own command, so the slave leaves first. The
				// result of that wait is only traced.
				if (LaneConfiguration.Instance().IsCorrelationForwardingMaster)
				{
					if (isRemoteCall)
					{
						using (EventWaitHandle slaveOffE = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_HAS_GONE_OFFLINE + (GlobalSettings.LaneID - 1)))
						{
							var halfTs = (LaneConfiguration.Instance().OfflineTimeout + 5) * 1000;

							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Waiting {0} milliseconds for offline event on Slave (Lane {1})...", halfTs, GlobalSettings.LaneID-1);

							var slaveTimedOut = !slaveOffE.WaitOne(halfTs);
							
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Offline event wait result: {0}", slaveTimedOut ? "TIMEOUT!" : "signaled (OK)");
						}
					}
				}

				//GoOffline
				long goOfflineTime = m_stopwatch.ElapsedMilliseconds;
				// Sends the offline command to the lane's remote side; the waits below then look
				// for this lane's gone-offline event.
				RemoteCommands.Instance().GoOffline();

				long goWaitTime = m_stopwatch.ElapsedMilliseconds;
				// -9999 marks timestamps not yet taken. waitedAt records which branch waited: 0
				// for none, 1 for a correlated remote call, 2 for no correlation.
				long goneWaitStart = -9999;
				long goneWaitTime = -9999;
				int waitedAt = 0;
				bool timedOut = false;


				// With correlation forwarding, a local call skips the wait here because the
				// parameterless GoOffline waits on the same event itself. A remote call waits,
				// then finishes with HasGoneOffline(true), which also sets this lane's
				// has-gone-offline event.
				if (LaneConfiguration.Instance().HasCorrelationForwarding)
				{
					if (isRemoteCall)
					{
						using (EventWaitHandle goneOffGuiE = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_GONE_OFFLINE + GlobalSettings.LaneID))
						{
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Waiting {0} milliseconds for offline event (this lane) ...", ts);
							goneWaitStart = m_stopwatch.ElapsedMilliseconds;
							timedOut = !goneOffGuiE.WaitOne(ts);
							goneWaitTime = m_stopwatch.ElapsedMilliseconds;
							waitedAt = 1;
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Offline event wait result: {0}", timedOut ? "TIMEOUT!" : "signaled (OK)");
							HasGoneOffline(true);
						}
					}
				}
				else
				{
					using (EventWaitHandle goneOffGuiE = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_GONE_OFFLINE + GlobalSettings.LaneID))
						{
						TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Waiting {0} milliseconds for offline event ...", ts);

						goneWaitStart = m_stopwatch.ElapsedMilliseconds;

						timedOut = !goneOffGuiE.WaitOne(ts);

						goneWaitTime = m_stopwatch.ElapsedMilliseconds;

						waitedAt = 2;


						TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Offline event wait result: {0}", timedOut ? "TIMEOUT!" : "signaled (OK)");

						HasGoneOffline(false);
					}
				}

				// Only a wait that actually ran can time out. The diagnostic gives each timestamp
				// relative to the moment just before the command was sent: a command at 1000 ms
				// and a wait ending at 16000 ms logs After Wait = 15000ms.
				if (timedOut)
				{
					var gooffElapsed = goWaitTime - goOfflineTime;
					var gowaitElapsed = goneWaitStart - goOfflineTime;
					var gonewaitElapsed = goneWaitTime - goOfflineTime;
					Log.writeDiagnostic (Msg.L (
							"@After GoOffline = {0}ms - Before Wait = {1}ms -  Waited At {2} - After Wait = {3}ms", gooffElapsed, gowaitElapsed, waitedAt, gonewaitElapsed));
					// The message differs when a simulator sensor is combined with part tracker
					// simulation; both exceptions go to the catch below.
					if (this.KnowBadSimConfig ())
						{
						throw new InvalidOperationException("Smart Offline: timeout - system is in an invalid mode.");
						}
					throw new InvalidOperationException("Smart Offline: unexpected timeout - system is likely in an invalid state.");
				}
			}
			catch (Exception e)
			{
				// The handler decides whether an exception propagates; when it returns false, the
				// timeout exception above is swallowed here.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(e))
					throw;
			}
		}

		/// <summary>
		/// True when at least one sensor is a simulator and the part tracker simulation type is not
		/// NONE.
		/// </summary>
		private bool KnowBadSimConfig()
		{
			return this.AnySIMs() && !(LaneConfigurationLib.LaneConfiguration.Instance().PartTrackerSimulationType == PartTrackerCommands.PartTrackerHWSimulationTypes.NONE);
		}

		//called back on this thread, but may be called on a different thread
		internal void HasGoneOffline(bool setEventWhenDone)
		{
			// Re-posts to the UI thread and returns; the work runs later on that thread.
			if (InvokeRequired)
			{
				BeginInvoke(new Action<bool>(HasGoneOffline), setEventWhenDone);
				return;
			}

			try
			{
				TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Begin HasGoneOffline...");

				// Restarts the offline countdown and timestamp; the timestamp is taken again at
				// the end of the block, so it reflects when these steps finished.
				m_OfflineTimeoutCount = 5;
				m_goOfflineTime_ms = m_stopwatch.ElapsedMilliseconds;

				// In order: external IO state is cleared, the inspection manager goes offline,
				// lighting adjustment pauses, reject statistics refresh and the change is logged,
				// and only then is IsOnLine cleared.
				PartTrackerCommandsHelpers.SetSystemStateExtIO(false);

				InspectionManagerLib.InspectionManager.Instance().GoOffline();

				Lane_GUI_LightMeter.LightingAdjuster.Instance().Pause();

				// There may have been some changes for reject statistics occurring between off/on transitions
				// We need to refresh our copy
				Lane_GUI_PartTrackerRejectStatistics.Instance().OnOffline();

				//Log off line
				Log.writeSystemChange(ISpecLog.Main, StateParam.OnLine(false));

					{
					GlobalSettings.IsOnLine = false;
					}

				m_goOfflineTime_ms = m_stopwatch.ElapsedMilliseconds;
			}
			catch (Exception e)
			{
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(e))
					throw;
			}

			// These UI updates run after the catch. They happen even when a step above failed and
			// the handler swallowed the exception; a rethrow skips them.
			m_onlineState = OnlineState.OFFLINE;
			partProgramControl1.Enabled = true;
			trafficLight1.Enabled = true;
			trafficLight1.OnLineState = OnlineState.OFFLINE;

			//if we were in the background, we need to notify foreground system that the web of permissions may have changed state
			TriggerPermissionsUpdateEvent();

			// A master's remote GoOffline waits for its slave's event of this name. The
			// parameterless slave path sets that event itself and passes false here.
			if (setEventWhenDone)
			{
				var eventName = LANE_GUI_HAS_GONE_OFFLINE + GlobalSettings.LaneID;
				using (EventWaitHandle goneOffE = new EventWaitHandle(false, EventResetMode.AutoReset, eventName))
				{
					TraceLine(TracingFlags.SmartOffline_ProcessingState, "Set Event: {0}", eventName);
					goneOffE.Set();
				}
			}

			// Set on every offline transition that gets this far, and also by GoOnline when it
			// refuses to start during a part program switch.
			var satEventName = "LaneOnlineTransitionComplete" + GlobalSettings.LaneID;
			using (EventWaitHandle satE = new EventWaitHandle(false, EventResetMode.AutoReset, satEventName))
			{
				TraceLine(TracingFlags.SmartOffline_ProcessingState, "Set Event: {0}", satEventName);
				satE.Set();
			}

			// Pending lighting is saved last, after all events have been signalled.
			InspectionManager.Instance()._AutoLightingSaver.SavePendingLighting();
			TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "END HasGoneOffline.");
		}

		private void GoOnline()
		{
			// The online order mirrors the offline one. The master goes online before releasing
			// its slave; the slave first tells the master, waits for its acknowledgement, then
			// goes online itself.
			if (LaneConfiguration.Instance().HasCorrelationForwarding)
			{
				if (LaneConfiguration.Instance().IsCorrelationForwardingMaster)
				{
					TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Begin GoOnline as Master ...");

					// Opened before GoOnline(false) so the named event exists before the online
					// command is sent. With correlation forwarding, a local GoOnline(false)
					// neither waits nor calls HasGoneOnline, so this block does both.
					using (EventWaitHandle goneOnGuiE = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_GONE_ONLINE + GlobalSettings.LaneID))
					{
						GoOnline(false);

						var waitTimeout = (LaneConfiguration.Instance().OfflineTimeout + 5) * 1000;
						if (!goneOnGuiE.WaitOne(waitTimeout))
						{
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Timeout of {0} seconds waiting for GoneOnline Event lane#{1} in GoOnline()..",
									  waitTimeout, GlobalSettings.LaneID);
						}
						else
						{
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Received GoneOnline Event Lane #{0} in GoOnline(). ", GlobalSettings.LaneID);
						}

						HasGoneOnline(false);
					}

					{
						// Tells the slave (ID minus one) to go online, only after this lane has
						// finished its own transition.
						using (EventWaitHandle onLineAckE = new EventWaitHandle(false, EventResetMode.AutoReset,
						                                                       LANE_GUI_CORRELATION_FORWARDING_ONLINE + (GlobalSettings.LaneID - 1)))
						{
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Set Event Slave Lane #{0} GO ONLINE", GlobalSettings.LaneID - 1);
							onLineAckE.Set();
						}

						EventWaitHandle lfwdOnLineAckE = new EventWaitHandle(false, EventResetMode.AutoReset,
						                                                     LANE_GUI_CORRELATION_FORWARDING_ONLINE_ACK + (GlobalSettings.LaneID - 1));
						try
						{
							var waitTimeout = (LaneConfiguration.Instance().OfflineTimeout + 5) * 1000;
							// A missing acknowledgement is only traced; the master stays online.
							if (!lfwdOnLineAckE.WaitOne(waitTimeout))
							{
								TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Timeout of {0} seconds waiting for onlineAck Event lane#{1} in GoOnline().",
										  waitTimeout, GlobalSettings.LaneID - 1);
							}
							else
							{
								TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Received onlineAck Event Lane #{0} in GoOnline()", GlobalSettings.LaneID - 1);
							}
						}
						finally
						{
							if (lfwdOnLineAckE != null)
							{
								lfwdOnLineAckE.Dispose();
							}
						}
						TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "END GoOnline as Master.");
					}
				}
				else
				{
					// Slave
					TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Begin GoOnline as Slave ...");

					// Tells the master (ID plus one) to go online before this slave starts its own
					// transition.
					using (EventWaitHandle lfwdOnLineE = new EventWaitHandle(false, EventResetMode.AutoReset,
					                                                        LANE_GUI_CORRELATION_FORWARDING_ONLINE + (GlobalSettings.LaneID + 1)))
					{
						TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Set event Master Online Lane #{0} GoOnline()", GlobalSettings.LaneID + 1);
						lfwdOnLineE.Set();
					}

					EventWaitHandle lfwdOnLineAckE = new EventWaitHandle(false, EventResetMode.AutoReset,
					                                                     LANE_GUI_CORRELATION_FORWARDING_ONLINE_ACK + (GlobalSettings.LaneID + 1));
					try
					{
						var waitTimeout = (LaneConfiguration.Instance().OfflineTimeout + 5) * 1000;
						// With fewer than two lanes the wait becomes a zero-length test, so the
						// slave does not block on a master that does not exist.
						if (GlobalSettings.LaneCount < 2)
						{
							// If not two lanes there is no correlation
							waitTimeout = 0;
						}
						if (!lfwdOnLineAckE.WaitOne(waitTimeout))
						{
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Timeout of {0} seconds waiting for Online Event ACK lane#{1} to go online\n",
							          waitTimeout, GlobalSettings.LaneID + 1);
						}
						else
						{
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Online Event ACK Lane #{0} GoOnline()", GlobalSettings.LaneID + 1);
						}
					}
					finally
					{
						if (lfwdOnLineAckE != null)
						{
							lfwdOnLineAckE.Dispose();
						}
					}

					// The slave goes online only after the master's acknowledgement or its
					// timeout.
					using (EventWaitHandle goneOnGuiE = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_GONE_ONLINE + GlobalSettings.LaneID))
					{
						GoOnline(false);

						var ts = (LaneConfiguration.Instance().OfflineTimeout + 5) * 1000;

						if (!goneOnGuiE.WaitOne(ts))
						{
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Timeout of {0} seconds waiting for GoneOnline Event lane#{1} in GoOnline()..",
							          ts, GlobalSettings.LaneID);
						}
						else
						{
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Received GoneOnline Event Lane #{0} in GoOnline(). ", GlobalSettings.LaneID);
						}

						HasGoneOnline(false);
					}

					TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "END GoOnline as Slave.");
				}
			}
			else
			{
				GoOnline(false);
			}
		}
		/// <summary>
		/// Returns true at the first sensor of type SIM, and false when there are none or zero
		/// sensors. From another thread it uses the blocking Invoke, unlike the transition methods'
		/// BeginInvoke, because the caller needs the result.
		/// </summary>
		public bool AnySIMs()
		{
			if (this.InvokeRequired)
			{
				return (bool)this.Invoke(new Func<bool>(this.AnySIMs));
			}
			for (int lane = 0; lane < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; lane++)
			{
				if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[lane].SensorType == SensorTypes.SIM)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Performs this lane's own online transition. Like GoOffline(bool), it re-posts itself off
		/// the UI thread and returns at once. isRemoteCall decides whether it waits for the
		/// gone-online event and, for a slave, first waits for its master's has-gone-online event.
		/// </summary>
		internal void GoOnline(bool isRemoteCall)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action<bool>(GoOnline), isRemoteCall);
				return;
			}

			try
			{
				// Check for no sensors enabled
				if (!AnySensorIsEnabled())
				{
					// When no sensor is enabled, nothing changes state: the user gets a warning
					// and the method returns before any trace or command.
					var rmsg = new RecursiveMsgList ();
					rmsg.Add (SpacingMsg.NewLine);
					rmsg.Add(Msg.S(Str.No_sensors_are_enabled_.Dflt));
					rmsg.Add (SpacingMsg.NewLine);
					rmsg.Add (SpacingMsg.NewLine);
					PMessageBox.Show(rmsg,
									 Msg.F (Str.Warning.Dflt),
									 MessageBoxIcon.Warning);

					return;
				}

				var cor = "";
				if (LaneConfiguration.Instance().HasCorrelationForwarding)
				{
					cor = LaneConfiguration.Instance().IsCorrelationForwardingMaster ? " as Master" : " as Slave";
				}
				
				TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "GoOnline ({0}){1}", isRemoteCall ? "Remote" : "Local", cor); 
				
				// Reject-first-parts settings are sent only for series versions above 5.4. If
				// m_PPidAtOffline holds 7 and the current program is 8, RejectFirstParts takes the
				// configured value and 8 is stored, so a second online with program 8 sends false.
				// This runs before the duplicate-call check.
				if (Misc.Intellispec.SeriesVersion.Version > SeriesVersion.V5_4)
				{
					// Configure Reject First Parts
					var inspectionManager = InspectionManager.Instance();
					RemoteCommands.RejectFirstPartsData rejFirstP = new RemoteCommands.RejectFirstPartsData();
					rejFirstP.NumberOfFirstPartsToReject = LaneConfiguration.Instance().NumberOfFirstPartsToReject;
					rejFirstP.RejectFirstPartsRejecter = LaneConfiguration.Instance().RejectFirstPartsRejecter_0;
					if (m_PPidAtOffline != inspectionManager._CurrentPartProgramID)
					{
						m_PPidAtOffline = inspectionManager._CurrentPartProgramID;
						rejFirstP.RejectFirstParts = LaneConfiguration.Instance().RejectFirstParts;
					}
					else
						rejFirstP.RejectFirstParts = false;
					RemoteCommands.Instance().SetRejectFirstParts(rejFirstP);
				}
				// A call made while already going online or online only logs a warning; the
				// GOING_OFFLINE and OFFLINE states both proceed.
				if (m_onlineState == OnlineState.GOING_ONLINE || m_onlineState == OnlineState.ONLINE)
				{
					Log.writeIntWrn (Msg.L ("@Ignore duplicate call to GoOnline."));
					return;
				}

				// While a part program switch is in progress the lane refuses to go online, yet it
				// still sets the transition-complete event even though no transition happened.
				if (m_ppdUpdating != null)
				{
					Log.writeIntErr (Msg.L ("@Cannot currently go online: lane is switching part program"));
					//smart online correlation sat begin...
					using (EventWaitHandle satE = new EventWaitHandle(false, EventResetMode.AutoReset, "LaneOnlineTransitionComplete" + GlobalSettings.LaneID))
					{
						satE.Set();
					}
					//...smart online correlation sat end.
					return;
				}

				m_onlineState = OnlineState.GOING_ONLINE;
				partProgramControl1.Enabled = false;
				trafficLight1.Enabled = false;
				trafficLight1.OnLineState = OnlineState.GOING_ONLINE;

				var ts = (LaneConfiguration.Instance().OfflineTimeout + 5) * 1000;

				// A master copies correlation mappings from its slave (ID minus one) before going
				// online.
				if (LaneConfiguration.Instance().HasCorrelationForwarding && LaneConfiguration.Instance().IsCorrelationForwardingMaster)
				{
					int gpid = GlobalSettings.LaneID - 1;
					CopyCorrelationMappingsFromSlave(gpid);
				}

				if (LaneConfiguration.Instance().HasCorrelationForwarding && !LaneConfiguration.Instance().IsCorrelationForwardingMaster)
				{
					// A slave reached remotely waits for its master (ID plus one) to report it has
					// gone online before sending its own command; with fewer than two lanes the
					// wait is zero. The result is only traced.
					if (isRemoteCall)
					{
						using (EventWaitHandle masterOnE = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_HAS_GONE_ONLINE + (GlobalSettings.LaneID + 1)))
						{
							var halfTs = (LaneConfiguration.Instance().OfflineTimeout + 5) * 1000;
							if (GlobalSettings.LaneCount < 2)
							{
								// If not two lanes there is no correlation
								halfTs = 0;
							}
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Waiting {0} milliseconds for online event on Master (Lane {1})...", halfTs, GlobalSettings.LaneID+1);

							var slaveTimedOut = !masterOnE.WaitOne(halfTs);

							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Offline event wait result: {0}", slaveTimedOut ? "TIMEOUT!" : "signaled (OK)");
						}
					}
				}

				// Go online
					{
					// Sends the online command; the waits below look for this lane's gone-online
					// event.
					RemoteCommands.Instance().GoOnline();
					}

				// As in GoOffline(bool), a correlated local call leaves the wait to the
				// parameterless GoOnline. Unlike the offline path, a timeout here is only traced:
				// HasGoneOnline still runs and nothing is thrown.
				if (LaneConfiguration.Instance().HasCorrelationForwarding)
				{
					if (isRemoteCall)
					{
						using (EventWaitHandle goneOnGuiE = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_GONE_ONLINE + GlobalSettings.LaneID))
						{
							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Waiting {0} milliseconds for online event (this lane) ...", ts);

							bool timedOut = !goneOnGuiE.WaitOne(ts);

							TraceLine(TracingFlags.LaneGui_OnlineOfflineDetails, "Online event wait result: {0}", timedOut ? "TIMEOUT!" : "signaled (OK)");

							HasGoneOnline(true);
						}
					}
				}
				else
				{
					using (EventWaitHandle goneOnGuiE = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_GONE_ONLINE + GlobalSettings.LaneID))
					{
						TraceLine(TracingFlags.SmartOffline_ProcessingState, "Waiting {0} milliseconds for online event ...", ts);

						bool timedOut = !goneOnGuiE.WaitOne(ts);

						TraceLine(TracingFlags.SmartOffline_ProcessingState, "Online event wait result: {0}", timedOut ? "TIMEOUT!" : "signaled (OK)");

						HasGoneOnline(false);
					}
				}
			}
			catch (Exception e)
			{
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(e))
					throw;
			}
		}

		/// <summary>
		/// Returns the oldest alarm message, or an empty string when reading it throws; the error
		/// is traced, not rethrown.
		/// </summary>
		public string GetAlarmMessageFromAlarms()
		{
			string alarmMessage = "";
			try
			{
				alarmMessage = m_Alarms.GetOldestAlarmMessage();
			}
			catch (Exception ex)
			{
				TraceLine_Forced(" Error in Lane_GUI:GetAlarmMessageFromAlarms {0}", ex.Message);
			}
			return alarmMessage;
		}
	}
}
