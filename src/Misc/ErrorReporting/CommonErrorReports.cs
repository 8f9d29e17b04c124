/*
 * Shows one internal-error message box at a time. The box text is built from a localized message
 * list, with hard-coded English text as a fallback, and the message is logged when one is given.
 * The static form reference is guarded by a lock and holds the box that is currently open. Each
 * new call closes any older box first. The FormClosed handler clears the reference only when it
 * still points at the form that closed.
 */
using System;
using System.Windows.Forms;
using Selmerix.Localization;
using Logging;
using Misc.GUI;
using Misc.Intellispec;

namespace Misc.ErrorReporting
{
	public static class CommonErrorReports
	{
		/// <summary>
		/// Guards s_openForm, which both internalError and the close handler read and write.
		/// </summary>
		private static readonly object s_lockObj = new Object();

		private static Form s_openForm = null;

		public static void showInternalErrorMessage()
		{
			internalError(null, null);
		}

		public static void internalError(Log log)
		{
			internalError(log, null);
		}

		public static void internalError(Log log, LocalizableMsg msg)
		{
			// Let's not allow more than one at the same time.
			lock (s_lockObj)
			{
				// Close raises FormClosed on this thread, and the handler can take this lock again
				// because Monitor locks are re-entrant.
				if (s_openForm != null)
				{
					s_openForm.Close();
					s_openForm = null;
				}

				// get and save the context message before generating the message box
				string str;
				string sTitle;
				try
				{
					var stringList = new Msg.MsgList();
					if (msg != null)
					{
						stringList.add(Msg.S(Str.An_internal_error_occured_.Colon));
						stringList.add(msg);
					}
					else
					{
						stringList.add(Msg.S(Str.An_internal_error_occured_.Period));
					}
					// Logging happens only when both a message and a log are supplied.
					if (msg != null && log != null)
						Log.writeError(log, msg);
					stringList.add(Msg.S(Str.Please_contact_Selmerix_Tech_Support_.Dflt));
					str = stringList.makeHumanReadableString(Msg.Mode.enMptId_allDefaults, 0x4);
					sTitle = Msg.F(Str.Internal_Error.Dflt).ToTranslatedString();
				}
				catch (Exception)
				{
					// Used when building the localized text throws, so a box is still shown.
					str = "An internal error occured.\r\nPlease Contact Selmerix Tech Support.";
					sTitle = "Internal Error";
				}

				// Display the message box and set up the 'open forms'
				s_openForm = FormMessageBox.Show(GlobalSettings.MainControl, sTitle, str, false);
				s_openForm.FormClosed += Event_OpenForm_FormClosed;
			}
		}

		private static void Event_OpenForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			Form f = (Form)sender;
			f.FormClosed -= Event_OpenForm_FormClosed;
			lock (s_lockObj)
			{
				// The identity check stops a late close of an older box from clearing the
				// reference to a newer one.
				if (ReferenceEquals(s_openForm, f))
					s_openForm = null;
			}
		}
	}
}
