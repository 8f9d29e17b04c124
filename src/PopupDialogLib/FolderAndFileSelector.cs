/*
 * Constructor subscribes to the folder selector's folder and availability events and to the file
 * selector's file event; Dispose removes those handlers. Folder events go through Update, which
 * points the file selector at the folder selector's current directory before rechecking; file
 * events recheck directly. CheckSelection is the one place that sets the validity, the three label
 * texts and both events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// Joins a folder selector and a file selector: the file list follows the chosen folder, and
	/// the chosen file is checked by the owner's FileChecker. The three labels show the status, the
	/// folder and the checker's text for the file. _IsValid is true while the chosen file passed.
	/// </summary>
	public class FolderAndFileSelector : IDisposable
	{
		public class ValidOrSelectionEventArgs : EventArgs
		{
			public ValidOrSelectionEventArgs(bool lastIsValid) { LastIsValid = lastIsValid; }
			/// <summary>Whether the selection was valid before this change.</summary>
			public bool LastIsValid { get; private set; }
		}

		private readonly ucFolderSelector m_folderSelector;
		private readonly ucFileSelector m_fileSelector;
		private readonly Control m_lblStatus;
		private readonly Control m_lblSelectedFolder;
		private readonly Control m_lblFileSelection;
		/// <summary>
		/// May be null; then every selected file counts as Passed.
		/// </summary>
		private readonly FileChecker m_checker;
		/// <summary>
		/// Starts false and is written only in CheckSelection.
		/// </summary>
		private bool m_isValid;

		public event EventHandler IsValidChanged;
		/// <summary>
		/// Raised on every check, even when neither validity nor file changed; IsValidChanged is
		/// raised only when validity flips.
		/// </summary>
		public event EventHandler<ValidOrSelectionEventArgs> IsValidOrSelectionChanged;

		public FolderAndFileSelector(ucFolderSelector folderSelector, ucFileSelector fileSelector,
			Control lblStatus, Control lblSelectedFolder, Control lblFileSelection, FileChecker checker)
		{
			m_folderSelector = folderSelector;
			m_fileSelector = fileSelector;
			m_lblStatus = lblStatus;
			m_lblSelectedFolder = lblSelectedFolder;
			m_lblFileSelection = lblFileSelection;
			m_checker = checker;
			m_folderSelector.SelectedFolderChanged += Event_FolderChanged;
			m_folderSelector.SelectedFolderAvailableChanged += Event_FolderAvailableChanged;
			m_fileSelector.SelectedFileChanged += Event_FileChanged;
			// Runs before any caller can subscribe, so the initial validity raises no event seen
			// outside; callers read _IsValid instead.
			Update(false);
		}

		public bool _IsValid
		{
			get { return m_isValid; }
		}

		public string _SelectedFileFullPath
		{
			get { return m_fileSelector._SelectedFileFullPath; }
		}

		/// <summary>Lists the folder again (initial: the first time) and checks the chosen file.</summary>
		public void Update(bool initial)
		{
			string folder = m_folderSelector._CurrentDirectory;
			// Without initial, the folder is assigned only when it differs, so a repeated event
			// for the same folder only rechecks the selection.
			if (initial || m_fileSelector._Folder != folder)
				m_fileSelector._Folder = folder;
			if (m_lblSelectedFolder != null)
				m_lblSelectedFolder.Text = folder;
			CheckSelection();
		}

		private void CheckSelection()
		{
			bool lastIsValid = m_isValid;
			string file = m_fileSelector._SelectedFileFullPath;
			string displayText = string.Empty;
			bool valid = false;
			// With no file selected the result is invalid, and the status label shows the file
			// selector's own status text.
			if (file != null)
			{
				List<string> log = new List<string>();
				FileCheckStatus status = m_checker != null ? m_checker(file, out displayText, log) : FileCheckStatus.Passed;
				// Warning counts as valid, so a file that only warns still enables the selection;
				// any other status besides Passed makes it invalid.
				valid = status == FileCheckStatus.Passed || status == FileCheckStatus.Warning;
				// The checker left no display text, so its log lines are shown, one per line.
				if (displayText == null)
					displayText = string.Join(System.Environment.NewLine, log.ToArray());
			}
			if (m_lblFileSelection != null)
				m_lblFileSelection.Text = file != null ? Path.GetFileName(file) : string.Empty;
			if (m_lblStatus != null)
				m_lblStatus.Text = file != null ? displayText : m_fileSelector.GetStatusText();
			// Stored before the events are raised, so handlers reading _IsValid see the new value.
			m_isValid = valid;
			if (valid != lastIsValid && IsValidChanged != null)
				IsValidChanged(this, EventArgs.Empty);
			if (IsValidOrSelectionChanged != null)
				IsValidOrSelectionChanged(this, new ValidOrSelectionEventArgs(lastIsValid));
		}

		private void Event_FolderChanged(ucFolderSelector sender, string folder)
		{
			Update(false);
		}

		private void Event_FolderAvailableChanged(ucFolderSelector sender)
		{
			Update(false);
		}

		private void Event_FileChanged(object sender, EventArgs e)
		{
			CheckSelection();
		}

		public void Dispose()
		{
			// Only the handlers are detached; the selectors and labels are not disposed here.
			m_folderSelector.SelectedFolderChanged -= Event_FolderChanged;
			m_folderSelector.SelectedFolderAvailableChanged -= Event_FolderAvailableChanged;
			m_fileSelector.SelectedFileChanged -= Event_FileChanged;
		}
	}
}
