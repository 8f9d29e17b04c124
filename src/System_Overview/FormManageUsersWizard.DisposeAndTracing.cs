/*
 * Releases the resources of the user-management wizard form and sends its diagnostic output to a
 * shared trace sink. Dispose does its cleanup only once, guarded by the disposed flag. On an
 * explicit dispose it releases the designer container, stops the fingerprint-enrollment thread,
 * closes that thread's wait handle and disposes each wizard control. On either path it frees the
 * unmanaged enroll-operation buffer, then passes the call to the base wizard class. The tracing
 * helpers each pick a tracing flag and forward the format string and arguments to
 * DebugOut.TraceLine under the category "UsersWizard".
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Misc.Intellispec;
using PopupDialogLib;
using UserManagementLib;

namespace System_Overview
{
	/// <summary>
	/// Summary description for FormManageUsersWizard.
	/// </summary>
	public partial class FormManageUsersWizard : PopupDialogLib.ResizableWizardBase
	{
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Once disposed is set, later calls skip straight to the base class, so the handles
			// and the unmanaged buffer are not released twice.
			if (!disposed)
			{
				// Managed objects are touched only when disposing is true, meaning an explicit
				// Dispose rather than the finalizer path, where those objects may already have
				// been collected.
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}

					// This runs before the wait handle below is closed, so the handle is still
					// open while the enrollment thread is shut down.
					ShutDownEnrollFingerPrintThread();

					if (m_whExitEnrollFingerPrint != null)
					{
						m_whExitEnrollFingerPrint.Close();
					}

					// Each control is checked for null first, so a form whose initialization
					// stopped partway can still be disposed without a NullReferenceException.
					if (btnSelmerixTech != null) btnSelmerixTech.Dispose();
					if (btnAdministrator != null) btnAdministrator.Dispose();
					if (btnMechanic != null) btnMechanic.Dispose();
					if (btnOperator != null) btnOperator.Dispose();
					if (btnNone != null) btnNone.Dispose();
					if (btnLeftRemovePermission != null) btnLeftRemovePermission.Dispose();
					if (btnRightAddPermission != null) btnRightAddPermission.Dispose();
					if (lblStandardSetups != null) lblStandardSetups.Dispose();
					if (ucTransMultiPanel != null) ucTransMultiPanel.Dispose();
					if (panelUsers != null) panelUsers.Dispose();
					if (cmbUsers != null) cmbUsers.Dispose();
					if (btnRemoveUser != null) btnRemoveUser.Dispose();
					if (btnEditUser != null) btnEditUser.Dispose();
					if (btnAddUser != null) btnAddUser.Dispose();
					if (hlpUsers != null) hlpUsers.Dispose();
					if (lblPanelUsers != null) lblPanelUsers.Dispose();
					if (panelUserName != null) panelUserName.Dispose();
					if (lblPanelUserName != null) lblPanelUserName.Dispose();
					if (panelPassword != null) panelPassword.Dispose();
					if (lblConfirmPassword != null) lblConfirmPassword.Dispose();
					if (lblPassword != null) lblPassword.Dispose();
					if (kbdPassword != null) kbdPassword.Dispose();
					if (lblError_Password != null) lblError_Password.Dispose();
					if (hlpPassword != null) hlpPassword.Dispose();
					if (txtPassword != null) txtPassword.Dispose();
					if (txtConfirmPassword != null) txtConfirmPassword.Dispose();
					if (lblPanelPassword != null) lblPanelPassword.Dispose();
					if (panelBiometricLogin != null) panelBiometricLogin.Dispose();
					if (lblPanelBiometricLogin != null) lblPanelBiometricLogin.Dispose();
					if (panelSelectFinger != null) panelSelectFinger.Dispose();
					if (lblPanelSelectFinger != null) lblPanelSelectFinger.Dispose();
					if (panelReadFinger != null) panelReadFinger.Dispose();
					if (lblPanelReadFingers != null) lblPanelReadFingers.Dispose();
					if (panelPermissions != null) panelPermissions.Dispose();
					if (lblPanelPermissions != null) lblPanelPermissions.Dispose();
					if (panelFinished != null) panelFinished.Dispose();
					if (lblPanelFinished != null) lblPanelFinished.Dispose();
					if (lblEnrollmentDone != null) lblEnrollmentDone.Dispose();
					if (picPlaceFinger != null) picPlaceFinger.Dispose();
					if (picLiftFinger != null) picLiftFinger.Dispose();
					if (lblPlaceFinger != null) lblPlaceFinger.Dispose();
					if (lblLiftFinger != null) lblLiftFinger.Dispose();
					if (picFingerImage != null) picFingerImage.Dispose();
					if (btnStartEnroll != null) btnStartEnroll.Dispose();
					if (hlpReadFinger != null) hlpReadFinger.Dispose();
					if (btnSkipBiometric != null) btnSkipBiometric.Dispose();
					if (btnCreateEditBiometric != null) btnCreateEditBiometric.Dispose();
					if (hlpBiometricLogin != null) hlpBiometricLogin.Dispose();
					if (hlpSelectFinger != null) hlpSelectFinger.Dispose();
					if (lblRight != null) lblRight.Dispose();
					if (lblLeft != null) lblLeft.Dispose();
					if (rbFinger1 != null) rbFinger1.Dispose();
					if (rbFinger2 != null) rbFinger2.Dispose();
					if (rbFinger3 != null) rbFinger3.Dispose();
					if (rbFinger4 != null) rbFinger4.Dispose();
					if (rbFinger5 != null) rbFinger5.Dispose();
					if (rbFinger6 != null) rbFinger6.Dispose();
					if (rbFinger7 != null) rbFinger7.Dispose();
					if (rbFinger8 != null) rbFinger8.Dispose();
					if (rbFinger9 != null) rbFinger9.Dispose();
					if (rbFinger10 != null) rbFinger10.Dispose();
					if (picFingers != null) picFingers.Dispose();
					if (lblFinished != null) lblFinished.Dispose();
					if (hlpFinish != null) hlpFinish.Dispose();
					if (lblError_UserName != null) lblError_UserName.Dispose();
					if (kbdUserName != null) kbdUserName.Dispose();
					if (hlpUserName != null) hlpUserName.Dispose();
					if (txtUserName != null) txtUserName.Dispose();
					if (txtDesignerNotes != null) txtDesignerNotes.Dispose();
					if (ucUserPermissions != null) ucUserPermissions.Dispose();
					if (tlPassword != null) tlPassword.Dispose();
				}

				//// Release the unmanaged enroll operation buffer.
				if (m_pEnrollOperation != IntPtr.Zero)
				{
					// This is freed outside the disposing branch because the memory is unmanaged
					// and must be released on the finalizer path as well.
					Marshal.FreeHGlobal(m_pEnrollOperation);
					// Resetting the pointer to IntPtr.Zero makes the check above fail on any later
					// pass, so the same block is never freed twice.
					m_pEnrollOperation = IntPtr.Zero;
				}

				disposed = true;
			}

			// This is called on every invocation, even after disposed is set, which leaves the
			// handling of repeated calls to the base class.
			base.Dispose(disposing);
		}
		#endregion

		#region Tracing
		/// <summary>
		/// This is the default trace helper, and it passes TracingFlags.Display to the overload
		/// that takes flags.
		/// </summary>
		private void TraceLine(string fmt, params object[] args)
		{
			this.TraceLine(Misc.Intellispec.TracingFlags.Display, fmt, args);
		}

		/// <summary>
		/// This works like TraceLine but passes TracingFlags.All to the overload that takes flags.
		/// </summary>
		private void TraceLine_Forced(string fmt, params object[] args)
		{
			this.TraceLine(Misc.Intellispec.TracingFlags.All, fmt, args);
		}

		private void TraceLine(Misc.Intellispec.TracingFlags flags, string fmt, params object[] args)
		{
			// Output goes through DebugOut.TraceLine under the fixed category "UsersWizard", with
			// fmt and args passed along unchanged.
			Misc.Intellispec.DebugOut.TraceLine("UsersWizard", fmt, args);
		}
		#endregion
	}
}
