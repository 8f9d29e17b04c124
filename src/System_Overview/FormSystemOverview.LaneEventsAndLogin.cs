/*
 * Runs a background loop that waits on named system-wide events: shutdown, alerts, home button,
 * garbage collection, environment change, and eight kinds of event for each lane. Each signal goes
 * to the form's UI thread through BeginInvoke, with the lane index for lane events. The lane
 * handlers refresh cached lane and sensor names, online state, language settings and OPC part
 * values, or forward alarm messages. The other methods serve the login control's menu. Each menu
 * action opens a modal dialog marked by m_ModalFormIsOpen, and when an action changes users or
 * permissions they are reloaded and pushed to every running lane. Errors go to
 * DefaultExceptionHandler, whose result decides whether they are rethrown.
 */
using System; 
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using Lane_GUI;
using DiscoveryLib;
using PermissionsLib;
using LaneConfigurationLib;
using Logging;
using Misc;
using Misc.Collections;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Text;
using static Misc.Text.Message;
using Misc.Threads;
using Misc.Win32;
using MiscLib;
using OverviewControlsLib;
using PopupDialogLib;
using Selmerix.Localization;
using UserManagementLib;

#pragma warning disable CA1416 // Windows only
#pragma warning disable CA1834 // Back compatibility

namespace System_Overview
{
	/// <summary>
	/// The form that provides the main interface for the System_Overview executable.
	/// </summary>
	public partial class FormSystemOverview : Form, IBackground, ISharedCaller, UserManagementLib.IBiometricClient, UserManagementLib.ILoginClient
	{
		//
		// Main Thread
		//
		public void DispatchGlobalEventsThread()
		{
			TraceLine("DispatchGlobalEventsThread START");

			// Named events are shared across processes, and creating one with an existing name
			// yields the same system event. Manual-reset events stay signalled until they are
			// reset; auto-reset events release one wait and then clear.
			EventWaitHandle GlobalEvent_SystemAlertsStateChanged = new EventWaitHandle(false, EventResetMode.ManualReset, "SystemAlertStateChangedEvent");
			// The per-lane arrays are sized for MaxNumberLanes, but only the first m_NumberOfLanes
			// entries are created and waited on.
			EventWaitHandle[] LaneEvent_LoginRequest = new EventWaitHandle[MaxNumberLanes];
			EventWaitHandle[] LaneEvent_AlarmChanged = new EventWaitHandle[MaxNumberLanes];
			EventWaitHandle[] LaneEvent_LaneNameChange = new EventWaitHandle[MaxNumberLanes];
			EventWaitHandle[] LaneEvent_LanguageSettingsChanged = new EventWaitHandle[MaxNumberLanes];
			EventWaitHandle[] LaneEvent_LanguageReloaded = new EventWaitHandle[MaxNumberLanes];
			EventWaitHandle[] LaneEvent_LanePartProgramChange = new EventWaitHandle[MaxNumberLanes];

			EventWaitHandle[] LaneEvent_OnlineTransitionComplete = new EventWaitHandle[MaxNumberLanes];
			EventWaitHandle[] LaneEvent_AlarmRaisedMessage = new EventWaitHandle[MaxNumberLanes];
			EventWaitHandle GlobalEvent_ShutDownSystem = new EventWaitHandle(false, EventResetMode.ManualReset, "Selmerix_IntellispecShutDown");
			EventWaitHandle LaneEvent_HomeButtonPressed = new EventWaitHandle(false, EventResetMode.AutoReset, "GUIHomeButtonPressed");
			EventWaitHandle GlobalEvent_GarbageCollection = new EventWaitHandle(false, EventResetMode.AutoReset, "LaneGCRequest" + GlobalSettings.LaneID);
			EventWaitHandle GlobalEvent_EnvironmentChanged = new EventWaitHandle(false, EventResetMode.AutoReset, "IntellispecEnvironmentChangedEvent");

			for (int i = 0; i < m_NumberOfLanes; i++)
			{
				// Event names number lanes from 1, so lane index 0 uses names such as
				// LaneLoginRequestEvent1.
				LaneEvent_LoginRequest[i] = new EventWaitHandle(false, EventResetMode.AutoReset, "LaneLoginRequestEvent" + (i + 1));
				LaneEvent_AlarmChanged[i] = new EventWaitHandle(false, EventResetMode.AutoReset, "LaneAlarmChangedEvent" + (i + 1));
				LaneEvent_LaneNameChange[i] = new EventWaitHandle(false, EventResetMode.AutoReset, "LaneNameChangeEvent" + (i + 1));
				LaneEvent_LanguageSettingsChanged[i] = new EventWaitHandle(false, EventResetMode.AutoReset, "LaneLanguageChangedEvent" + (i + 1));
				LaneEvent_LanguageReloaded[i] = new EventWaitHandle(false, EventResetMode.AutoReset, "LaneLanguageReloadEvent" + (i + 1));
				LaneEvent_LanePartProgramChange[i] = new EventWaitHandle(false, EventResetMode.AutoReset, "LanePartProgramChangeEvent" + (i + 1));
				LaneEvent_OnlineTransitionComplete[i] = new EventWaitHandle(false, EventResetMode.AutoReset, "LaneOnlineTransitionComplete" + (i + 1));
				LaneEvent_AlarmRaisedMessage[i] = new EventWaitHandle(false, EventResetMode.AutoReset, "LaneAlarmEvent_" + (i + 1));
			}

			// Called only after every handle above exists.
			Program.ExitThread_DispatchGlobalEventsStartup();

			// The wait array holds five single events at 0 to 4, then eight blocks of
			// m_NumberOfLanes slots. With two lanes the blocks are: login 5–6, alarm changed 7–8,
			// name 9–10, language settings 11–12, language reload 13–14, part program 15–16,
			// online 17–18, alarm raised 19–20. That makes 21 handles in all.
			int i0 = 0;
			int i_GlobalEvent_ShutDownSystem = i0++;
			int i_GlobalEvent_SystemAlertsStateChanged = i0++;
			int i_LaneEvent_HomeButtonPressed = i0++;
			int i_GlobalEvent_GarbageCollection = i0++;
			int i_GlobalEvent_EnvironmentChanged = i0++;

			int i_LaneEvent_LoginRequestStart = i0; i0 += m_NumberOfLanes;
			int i_LaneEvent_AlarmChangedStart = i0; i0 += m_NumberOfLanes;
			int i_LaneEvent_LaneNameChangeStart = i0; i0 += m_NumberOfLanes;
			int i_LaneEvent_LanguageSettingsChangedStart = i0; i0 += m_NumberOfLanes;
			int i_LaneEvent_LanguageReloadedStart = i0; i0 += m_NumberOfLanes;
			int i_LaneEvent_LanePartProgramChangeStart = i0; i0 += m_NumberOfLanes;
			int i_LaneEvent_OnlineTransitionStart = i0; i0 += m_NumberOfLanes;
			int i_LaneEvent_AlarmRaisedStart = i0; i0 += m_NumberOfLanes;

			EventWaitHandle[] events = new EventWaitHandle[i0];

			events[i_GlobalEvent_ShutDownSystem] = GlobalEvent_ShutDownSystem;
			events[i_GlobalEvent_SystemAlertsStateChanged] = GlobalEvent_SystemAlertsStateChanged;
			events[i_LaneEvent_HomeButtonPressed] = LaneEvent_HomeButtonPressed;
			events[i_GlobalEvent_GarbageCollection] = GlobalEvent_GarbageCollection;
			events[i_GlobalEvent_EnvironmentChanged] = GlobalEvent_EnvironmentChanged;

			for (int i = 0; i < m_NumberOfLanes; i++)
			{
				events[i_LaneEvent_LoginRequestStart + i] = LaneEvent_LoginRequest[i];
				events[i_LaneEvent_AlarmChangedStart + i] = LaneEvent_AlarmChanged[i];
				events[i_LaneEvent_LaneNameChangeStart + i] = LaneEvent_LaneNameChange[i];
				events[i_LaneEvent_LanguageSettingsChangedStart + i] = LaneEvent_LanguageSettingsChanged[i];
				events[i_LaneEvent_LanguageReloadedStart + i] = LaneEvent_LanguageReloaded[i];
				events[i_LaneEvent_LanePartProgramChangeStart + i] = LaneEvent_LanePartProgramChange[i];
				events[i_LaneEvent_OnlineTransitionStart + i] = LaneEvent_OnlineTransitionComplete[i];
				events[i_LaneEvent_AlarmRaisedStart + i] = LaneEvent_AlarmRaisedMessage[i];
			}

			try
			{
				while (true)
				{
					// Blocks until an event fires and returns its position in events; the branches
					// below map that position back to a handler and, for lane blocks, to the lane
					// index.
					int index = ThreadWaitHandler.WaitAny(events);
					if (index == i_GlobalEvent_ShutDownSystem)
					{
						// The caller is internal if this form has already started a shutdown and
						// external otherwise; a kill-tool event that is already signalled
						// overrides both.
						ShutDownCaller caller__ = m_shutDownSystemCalled ? ShutDownCaller.Internal_FormOverview : ShutDownCaller.External_IntellispecService;
						using (var killToolShutDown = new EventWaitHandle(false, EventResetMode.ManualReset, "Selmerix_KillToolShutDown"))
						{
							// WaitOne(0) only tests the event's state; it does not wait.
							if (killToolShutDown.WaitOne(0))
							{
									caller__ = ShutDownCaller.External_KillTool;
							}
						}

							// The shutdown runs later on the UI thread, and the loop ends at once
							// so the handles are closed below.
							BeginInvoke((Action<bool, ShutDownCaller, object[]>)ShutDownSystem, false, caller__, new object[0]);
						break;
					}
					else if (index >= i_LaneEvent_AlarmRaisedStart && index < i_LaneEvent_AlarmRaisedStart + m_NumberOfLanes)
					{
						// With two lanes, index 20 gives 20 - 19 = lane 1. The blocks do not
						// overlap, so the order of these tests does not change which handler runs.
						BeginInvoke((Action<int>)Event_LaneAlarmRaised, index - i_LaneEvent_AlarmRaisedStart);
					}
					else if (index >= i_LaneEvent_LanePartProgramChangeStart && index < i_LaneEvent_LanePartProgramChangeStart + m_NumberOfLanes)
					{
						BeginInvoke((Action<int>)Event_LaneEvent_LanePartProgramChange, index - i_LaneEvent_LanePartProgramChangeStart);
					}
					else if (index >= i_LaneEvent_OnlineTransitionStart && index < i_LaneEvent_OnlineTransitionStart + m_NumberOfLanes)
					{
						BeginInvoke((Action<int>)Event_LaneOnlineTransitionComplete, index - i_LaneEvent_OnlineTransitionStart);
					}
					else if (index >= i_LaneEvent_LaneNameChangeStart && index < i_LaneEvent_LaneNameChangeStart + m_NumberOfLanes)
					{
						BeginInvoke((Action<int>)Event_LaneEvent_LaneNameChange, index - i_LaneEvent_LaneNameChangeStart);
					}
					else if (index >= i_LaneEvent_LanguageSettingsChangedStart && index < i_LaneEvent_LanguageSettingsChangedStart + m_NumberOfLanes)
					{
						BeginInvoke((Action<int>)Event_LaneEvent_LanguageSettingsChanged, index - i_LaneEvent_LanguageSettingsChangedStart);
					}
					else if (index >= i_LaneEvent_LanguageReloadedStart && index < i_LaneEvent_LanguageReloadedStart + m_NumberOfLanes)
					{
						BeginInvoke((Action<int>)Event_LaneEvent_LanguageReloaded, index - i_LaneEvent_LanguageReloadedStart);
					}
					else if (index >= i_LaneEvent_AlarmChangedStart && index < i_LaneEvent_AlarmChangedStart + m_NumberOfLanes)
					{
						BeginInvoke((Action<int>)Event_LaneEvent_AlarmChanged, index - i_LaneEvent_AlarmChangedStart);
					}
					else if (index >= i_LaneEvent_LoginRequestStart && index < i_LaneEvent_LoginRequestStart + m_NumberOfLanes)
					{
						BeginInvoke((Action<int>)Event_LaneEvent_LoginRequest, index - i_LaneEvent_LoginRequestStart);
					}
					else if (index == i_GlobalEvent_SystemAlertsStateChanged)
					{
						BeginInvoke((Action)Event_GlobalEvent_SystemAlertsStateChanged);
					}
					else if (index == i_LaneEvent_HomeButtonPressed)
					{
						BeginInvoke((Action)Event_LaneHomeButtonPressed);
					}
					else if (index == i_GlobalEvent_GarbageCollection)
					{
						TraceLine_Forced("@Forced garbage collection requested.");
						// This runs directly on the waiting thread, not on the UI thread.
						GC.Collect();
					}
					else if (index == i_GlobalEvent_EnvironmentChanged)
					{
						BeginInvoke((Action)Event_EnviromentChanged);
					}
					else
					{
						// An index outside every block is traced and logged, and waiting
						// continues.
						TraceLine_Forced("@DispatchGlobalEvents: unexpected handle {0}", index);
						Log.writeIntErr(ISpecLog.Main, Msg.L("@DispatchGlobalEvents: unexpected handle {0}", (ArgBase)index));
					}
				}
			}
			catch (ThreadInterruptedException) // Never happens on .NET Core
			{
				// Do nothing.
			}
			catch (ThreadAbortException) // Never happens on .NET Core
			{
				TraceLine_Forced("DispatchGlobalEventsThread ABORTED!");
			}
			catch (Exception ex)
			{
				TraceLine_Forced("DispatchGlobalEventsThread ERROR: " + ex.Message);
				// If the handler does not ask for a rethrow, the thread falls through, closes its
				// handles and exits.
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw; // Never happens on .NET Core
				}
			}

			// Reached after a shutdown signal or a handled error; every handle in the wait array
			// is closed.
			for (int i = 0; i < events.Length; i++)
			{
				events[i].Close();
			}

			TraceLine("DispatchGlobalEventsThread EXIT");
		}

		private void Event_LaneEvent_LaneNameChange(int ndxLane)
		{
			try
			{
				// The discovery configuration is reloaded first and saved at the end, so the new
				// lane and sensor names are written over the current stored configuration.
				DiscoveryConfiguration.Load();
				LaneDiscoveryConfiguration discoLane = DiscoveryConfiguration.LaneConfiguration[ndxLane];
				string newName_Lane = m_LaneRemoteObject[ndxLane].GetLaneName();
				discoLane.Name = newName_Lane;

				m_LaneName[ndxLane] = newName_Lane;
				m_LaneButtons[ndxLane].Text = newName_Lane;

				// Sensor names are fetched with one running index across all modules. With 3
				// sensors in module 0 and 2 in module 1, module 1's sensors get indices 3 and 4.
				int newSensor_Index = 0;
				for (int m = 0; m < discoLane.NumberOfInspectionModules; m++)
				{
					InspectionModuleDiscoveryConfiguration discoModule = discoLane.InspectionModuleConfiguration[m];
					for (int s = 0; s < discoModule.NumberOfSensors; s++)
					{
						SensorDiscoveryConfiguration discoSensor = discoModule.SensorConfiguration[s];
						discoSensor.Name = m_LaneRemoteObject[ndxLane].GetSensorName(newSensor_Index++);
					}
				}
			
				DiscoveryConfiguration.Save();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_LaneEvent_LanguageSettingsChanged(int laneIndex)
		{
			try
			{
				// Both settings come from the lane's remote object and are applied to that lane
				// only.
				m_LaneRemoteObject[laneIndex].GetLanguageSettings(out LanguageSettings lang_Name, out LanguageSettings lang_DisplayOther);
				this.UpdateLanguageSettings(lang_Name, lang_DisplayOther, laneIndex);
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_LaneEvent_LanguageReloaded(int laneIndex)
		{
			try
			{
				this.ReloadLanguages(laneIndex);
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_LaneOnlineTransitionComplete(int laneIndex)
		{
			try
			{
				// A lane that cannot be accessed is shown as Offline without asking its remote
				// object.
				if (this.CanAccessLane(laneIndex) == true)
				{
					m_LaneOnlineState[laneIndex] = m_LaneRemoteObject[laneIndex].GetOnline();
				}
				else
				{
					m_LaneOnlineState[laneIndex] = OnlineState.Offline;
				}

				m_TrafficLights[laneIndex].OnLineState = m_LaneOnlineState[laneIndex];
				// After the traffic light shows the new state, the remote update ends and the
				// permissions are recomputed.
				this.EndRemoteUpdate(laneIndex);
				UpdatePermissions();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_LaneAlarmRaised(int LaneIndex)
		{
			// Once a shutdown has started, alarm messages are left unread.
			if (m_shutDownSystemCalled)
			{
				return;
			}

			// Without the network API, the lane is not asked for messages at all.
			if (SystemConfiguration.Instance().AllowNetworkAPI)
			{
				bool done = false;

				while (!done)
				{
					// Messages are read until the lane returns an empty string; each one goes to
					// m_networkRAI when that exists and is dropped otherwise.
					string message = m_LaneRemoteObject[LaneIndex].GetAlarmMessage();

					done = (message == "");

					if (!done)
					{
						bool showOnScreen = ThemesHelper.DonsPC;

						if (m_networkRAI != null)
						{
							m_networkRAI.SendAlarm(message);
						}
					}
				}
			}
		}

		private void Event_LaneEvent_LanePartProgramChange(int LaneIndex)
		{
			try
			{
				// Nothing is published while the OPC server is disabled.
				if (Program.IsOPCServerEnabled())
				{
					// Build the current selected program and indexed program list name strings
					string currentPartName = "";
					int partNamesCount = 0;
					string partNamesString = "";

					// Get partNamesCount, currentPartName
					List<PartProgramDescriptor> partProgramDescriptors = this.GetPartProgramDescriptors(m_LaneRemoteObject[LaneIndex]);
					// A null or empty descriptor list leaves the count at 0 and both strings
					// empty. A selection out of range leaves only the current part empty, while
					// the count and names are still published.
					if (partProgramDescriptors != null)
					{
						partNamesCount = partProgramDescriptors.Count;
						if (partNamesCount > 0)
						{
							int selectedPartIndex = m_LaneRemoteObject[LaneIndex].GetPartProgramSelection();
							if (0 <= selectedPartIndex && selectedPartIndex < partNamesCount)
							{
								currentPartName = partProgramDescriptors[selectedPartIndex]._Name;
							}

							// Build the part names string
							partNamesString = "\"" + partProgramDescriptors[0]._Name;
							// The names are quoted and comma-separated: parts A and B give "A","B"
							// with the quotes included.
							for (int i = 1; i < partNamesCount; i++)
							{
								partNamesString = partNamesString + "\",\"" + partProgramDescriptors[i]._Name;
							}
							partNamesString = partNamesString + "\"";
						}
					}
					
					// Register the value with the OPC server					
					string opcPath;
					// Paths use the 1-based lane number, so lane index 0 writes Lane1.CurrentPart,
					// Lane1.PartCount and Lane1.PartNames.
					opcPath = "Lane" + (LaneIndex + 1).ToString() + ".";
					opcPath = opcPath + "CurrentPart";
					Misc.OPCInterface.OPCInterface.SetValue(opcPath, currentPartName);
					opcPath = "Lane" + (LaneIndex + 1).ToString() + ".";
					opcPath = opcPath + "PartCount";
					Misc.OPCInterface.OPCInterface.SetValue(opcPath, partNamesCount);
					opcPath = "Lane" + (LaneIndex + 1).ToString() + ".";
					opcPath = opcPath + "PartNames";
					Misc.OPCInterface.OPCInterface.SetValue(opcPath, partNamesString);
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		//
		// Event Handling
		//
		private void Event_loginControl1_LoginPressed(object sender, EventArgs e)
		{
			try
			{
				this.DoPasswordLogin(this);
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void Event_loginControl1_MenuSelected(object sender, EventArgs e)
		{
			try
			{
				// Logout is the fallback when no menu entry's display name matches the selected
				// item.
				LoginControl.Menu u = LoginControl.Menu.Logout;
				foreach (LoginControl.Menu selection in Enum.GetValues(typeof(LoginControl.Menu)))
				{
					string menuItem = EnumGUITools.EnumGetItemDisplayName(selection);
					// Both sides are lower-cased before comparing; if several entries match, the
					// last one in enum order wins.
					if (menuItem.ToLower() == loginControl1.Items._SelectedItem.ToString().ToLower())
					{
						u = selection;
					}
				}
				this.DoLoginAction(u, this);
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void DoLoginAction(LoginControl.Menu MenuItem, IWin32Window owner)
		{
			try
			{
				// Menu values without a case here do nothing; _ForeignLaneDialogOpen is cleared
				// after any action that returns normally.
				switch (MenuItem)
				{
					case LoginControl.Menu.Logout:
						{
							this.ChangeUser(null);
							break;
						}
					case LoginControl.Menu.SwitchUser:
						{
							this.DoPasswordLogin(owner);
							break;
						}
					case LoginControl.Menu.ChangePassword:
						{
							this.DoChangePassword(owner);
							break;
						}
					case LoginControl.Menu.ManageUsers:
						{
							this.DoManageUsers(owner);
							break;
						}
					case LoginControl.Menu.ExportUsers:
						{
							this.DoImportExportUsers(ImportOrExport.Export, owner);
							break;
						}
					case LoginControl.Menu.ImportUsers:
						{
							this.DoImportExportUsers(ImportOrExport.Import, owner);
							break;
						}
					case LoginControl.Menu.ManagePermissions:
						{
							this.DoManagePermissions(owner);
							break;
						}
					case LoginControl.Menu.AutoLogoutSetup:
						{
							this.DoAutoLogoffSetup(owner);
							break;
						}
				}
				_ForeignLaneDialogOpen = false;
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		private void DoAutoLogoffSetup(IWin32Window owner)
		{
			try
			{
				loginControl1.CloseMenu();
				SystemConfiguration systemConfig = SystemConfiguration.Instance();
				// The current timeout settings seed the dialog. When it closes, its values are
				// written back and saved, and the automatic logout is restarted.
				using (FormAutoLogout autoFrm = new FormAutoLogout(systemConfig.LogoutTimeInMinutes, systemConfig.LogoutOnTimer))
				{
					autoFrm.TopMost = true;
					autoFrm.ShowDialog(owner);
					SystemConfiguration.Instance().LogoutOnTimer = autoFrm.LogoutOnTimer;
					SystemConfiguration.Instance().LogoutTimeInMinutes = autoFrm.Minutes;
					SystemConfiguration.Instance().Save();
					m_userLogin.RestartAutoLogout();
				}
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
		/// Returns the lane window belonging to a lane, or this window if the lane index is negative.
		/// </summary>
		/// <param name="laneIndex">The lane index, 0..n. If negative, meaning not a lane, it returns itself.</param>
		private IWin32Window GetWindowForLane(int laneIndex)
		{
			// A negative index means the overview window itself.
			if (laneIndex < 0)
			{
				return this;
			}

			Process laneProcess = null;
			if (0 <= laneIndex && laneIndex < Program.LaneProcess.Length)
			{
				laneProcess = Program.LaneProcess[laneIndex];
			}

			// An index past Program.LaneProcess, or a lane with no process, yields a wrapper
			// around a zero handle.
			IntPtr hwnd = laneProcess != null ? laneProcess.MainWindowHandle : IntPtr.Zero;
			return new Win32Window(hwnd);
		}

		private void SetVisionEngineeringMode()
		{
			// Switches the login to the built-in User.SelmerixTech.
			ChangeUser(User.SelmerixTech);
		}

		private void DoPasswordLogin(IWin32Window owner)
		{
			try
			{
				// Prevents a second modal login from opening while one is already open.
				if (m_ModalFormIsOpen)
				{
					return;
				}
				m_ModalFormIsOpen = true;
				this.loginControl1.CloseMenu();

				//
				// Actual login-with-keyboard logic.
				//
				this.m_userLogin.DoKeyboardLogIn(owner);

				WindowsActivation.ForceForegroundWindow(owner.Handle);
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
			// The flags are reset after the try block, so this also happens after a handled
			// exception.
			m_ModalFormIsOpen = false;
			_ForeignLaneDialogOpen = false;
		}

		private void DoChangePassword(IWin32Window owner)
		{
			m_ModalFormIsOpen = true;
			loginControl1.CloseMenu();
			using (var frm = new FormChangePassword())
			{
				DialogResult result = frm.ShowDialog(owner);
				if (result == DialogResult.OK)
				{
					// The new password is set only when the old one matches the current user's
					// stored password; otherwise a message is shown and nothing changes.
					if (frm.GetOldPassword() == m_userLogin.UserDatabase.GetPassword(CurrentUser._User))
					{
						m_userLogin.UserDatabase.SetPassword(CurrentUser._User, frm.GetNewPassword());
					}
					else
					{
						PMessageBox.Show(Msg.F(Str.Invalid_old_password_Password_was_not_changed_.Dflt),
							Msg.F(Str.Change_Password.Dflt));
					}
				}
			}
			m_ModalFormIsOpen = false;
		}

		private static void DoUserSettings(IWin32Window owner)
		{
			PMessageBox.Show(Msg.S("`The users settings will be implemented here."), Msg.F("`User Settings"));
		}

		private void DoManageUsers(IWin32Window owner)
		{
			m_ModalFormIsOpen = true;
			loginControl1.CloseMenu();

			DialogResult result;
			using (var frm = new FormManageUsersWizard(m_userLogin, CurrentUser._User))
			{
				// The result is kept so it can be checked after the wizard has been disposed.
				result = frm.ShowDialog(owner);
			}

			m_ModalFormIsOpen = false;

			if (result == DialogResult.OK) // Then assume the user database was modified.
			{
				Recorder msgs_1 = new Recorder();
				// Permissions are reloaded and their messages processed. The new instance then
				// replaces the old one before the current user's SelmerixTech role and the running
				// lanes are updated from it.
				Permissions permissionsTmp = Permissions.Load(msgs_1);
				this.ProcessMessageRecorder(msgs_1);

				Permissions.SetInstance(permissionsTmp);
				CurrentUser.SetHasSelmerixTechRole(Permissions.Instance().HasSelmerixTechRole(CurrentUser._User));
				RefreshPermissions();
			}
		}

		private void ProcessMessageRecorder(Recorder msgs)
		{
			// An empty recorder does nothing; otherwise every message is logged, and a message box
			// appears only when there are error messages.
			if (msgs.Count > 0)
			{
				msgs.writeToLog();

				if (msgs.getHasErrorMessages())
				{
					msgs.showMessageBox(this);
				}
			}
		}

		private void DoImportExportUsers(ImportOrExport importOrExport, IWin32Window owner)
		{
			using (var frm = new FormImportExportUsersV2(importOrExport))
			{
				m_ModalFormIsOpen = true;
				loginControl1.CloseMenu();

				frm.ShowDialog(owner);
				if (frm.DialogResult == DialogResult.OK)
				{
					Recorder msgs_2 = new Recorder();
					// After OK, users, permissions and the user database are reloaded in that
					// order; a failed database load is added to the same recorder, so it is logged
					// with the rest.
					Users.ReloadInstance(msgs_2);
					Permissions.ReloadInstance(msgs_2);
					bool loaded = m_userLogin.UserDatabase.Load();
					if (!loaded)
					{
						msgs_2.add(Msg.F(Str.Failed_to_load_user_database_.Dflt));
					}

					this.ProcessMessageRecorder(msgs_2);
				}
				m_ModalFormIsOpen = false;
			}
		}

		private void DoManagePermissions(IWin32Window owner)
		{
			loginControl1.CloseMenu();

			m_ModalFormIsOpen = true;
			using (var frm = new FormPermissionsEditor())
			{
				Recorder msgs_3 = new Recorder();

				List<User> allUsers = new List<User>(Users.Instance().GetAllUsers());
				// The editor gets the current user and a copy of all users, and it writes its
				// messages to the recorder that the reload below also uses.
				frm.Create(msgs_3, CurrentUser._User, allUsers);

				frm.ShowDialog(owner);
				if (frm.DialogResult == DialogResult.OK)
				{
					/* 
					 * @design_decision We are opting for the simple approach of just re-reading all permissions files.
					 * The alternative is to consolidate all the permissions into the singleton instance and save when we
					 * click "OK". Some considerations:
					 * - no dramatic complications or impact on size of the code.
					 * - acceptable performance worst-case scenario: maybe 40 ms locally, maybe 0.5 seconds accross a network path.
					 * - simplifies maintenance as change logic is confined to one location.
					 * 
					 */
					Permissions permissionsTmp = Permissions.Load(msgs_3);
					this.ProcessMessageRecorder(msgs_3);

					Permissions.SetInstance(permissionsTmp);
					CurrentUser.SetHasSelmerixTechRole(Permissions.Instance().HasSelmerixTechRole(CurrentUser._User));
					RefreshPermissions();
				}
			}
			m_ModalFormIsOpen = false;
		}

		private void UserHasInteractedDirectly()
		{
			_ForeignLaneDialogOpen = false;
		}

		private void RefreshPermissions()
		{
			UpdatePermissions();
			// Only running lanes are told to reload; stopped lanes are skipped.
			for (int i = 0; i < m_NumberOfLanes; i++)
			{
				if (m_LaneIsRunning[i])
				{
					m_LaneRemoteObject[i].ReloadUsersAndPermissions();
				}
			}
		}

		private void ChangeUser(User user)
		{
			m_userLogin.ChangeUser(user);
		}

		private void Event_UserLogin_UserChanged(object sender, EventArgs e)
		{
			try
			{
				// Permissions are refreshed before the new user's ID and name are sent to each
				// running lane.
				RefreshPermissions();

				for (int i = 0; i < m_NumberOfLanes; i++)
				{
					if (m_LaneIsRunning[i])
					{
						m_LaneRemoteObject[i].SetUser((int)CurrentUser._ID, CurrentUser._UserName);
					}
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}
	}
}
