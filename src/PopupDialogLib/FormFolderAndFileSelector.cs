/*
 * A form built in code: a title, a folder selector, a file list for the current folder and an
 * OK/Cancel strip. Its Settings, which extend the folder selector's settings, configure both
 * selectors. The constructor starts in the folder of the first default selection when there is
 * one. A folder change points the file list at the new folder. Every folder or file change enables
 * OK only while _SelectedFileFullPath has a value. OK or Cancel sets DialogResult and closes, and
 * the caller reads _SelectedFileFullPath afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// The file dialog: a folder selector above the files of the folder; OK returns the chosen
	/// file (or, with _AllowSelectFolder, the folder when no file is chosen) in
	/// _SelectedFileFullPath.
	/// </summary>
	public class FormFolderAndFileSelector : PShadowForm
	{
		public class Settings : ucFolderSelector.Settings
		{
			public Settings(string name) : base(name) { }

			/// <summary>
			/// Only the first entry is used, and only its folder; the file itself is not
			/// preselected.
			/// </summary>
			public string[] _DefaultSelection;
			public bool _AllowSelectFolder;
			/// <summary>
			/// With this off, only Cancel is shown, so the buttons can't end the dialog with OK.
			/// </summary>
			public bool _ShowOKButton = true;
			public bool _ShowFilter;
			public Size _MinimumSize;
			public FileModifications _AllowedFileModifications;
			public FileModificationCallback _FileModificationCallback;

			public void SetAllowedFileModifications(FileModifications modifications, FileModificationCallback callback)
			{
				_AllowedFileModifications = modifications;
				_FileModificationCallback = callback;
			}
		}

		private readonly Settings m_settings;
		private readonly PTransLabelV2 lblTitle = new PTransLabelV2();
		private readonly ucFolderSelector ucFolderSelector = new ucFolderSelector();
		private readonly ucFileSelector ucFileSelector = new ucFileSelector();
		private readonly ucTransControlButtonStrip ucControlButtons = new ucTransControlButtonStrip();

		public FormFolderAndFileSelector(Settings settings)
		{
			m_settings = settings;
			SuspendLayout();
			ClientSize = new Size(700, 600);
			// An empty size, the default, keeps the form's own minimum.
			if (settings._MinimumSize != Size.Empty)
				MinimumSize = settings._MinimumSize;
			lblTitle.Text = settings._Title ?? string.Empty;
			lblTitle.Bounds = new Rectangle(12, 9, 676, 45);
			lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			ucFolderSelector.Bounds = new Rectangle(12, 60, 676, 52);
			ucFolderSelector.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			ucFileSelector.Bounds = new Rectangle(12, 118, 676, 380);
			ucFileSelector.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			ucFileSelector._HideExtension = settings._HideExtensions;
			ucFileSelector._DisplayNameProvider = settings._DisplayNameProvider;
			ucFileSelector._FilterPatterns = settings._FilterPatterns;
			ucControlButtons._ShowButtons = settings._ShowOKButton ? ControlButtons.OKCancel : ControlButtons.Cancel;
			ucControlButtons.AutoSize = true;
			// Placed from the strip's current width so that its right edge sits 12 pixels in from
			// the 700-pixel client width.
			ucControlButtons.Location = new Point(ClientSize.Width - 12 - ucControlButtons.Width, 510);
			ucControlButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ucControlButtons.ButtonClicked += Event_ucControlButtons_ButtonClicked;
			Controls.Add(lblTitle);
			Controls.Add(ucFolderSelector);
			Controls.Add(ucFileSelector);
			Controls.Add(ucControlButtons);
			ucFolderSelector.SelectedFolderChanged += Event_FolderChanged;
			ucFileSelector.SelectedFileChanged += Event_FileChanged;
			ResumeLayout(false);
			new Misc.GUI.MoveHandle(lblTitle, Color.Red);

			string start = null;
			// For example, a default of dir\a.txt starts the dialog in dir.
			if (settings._DefaultSelection != null && settings._DefaultSelection.Length > 0 && !string.IsNullOrEmpty(settings._DefaultSelection[0]))
				start = Path.GetDirectoryName(settings._DefaultSelection[0]);
			ucFolderSelector.Create(settings);
			// Set after Create, so the folder Create chooses is replaced only when a start folder
			// was found.
			if (!string.IsNullOrEmpty(start))
				ucFolderSelector._CurrentDirectory = start;
			// The file list gets the folder once here; after that, Event_FolderChanged keeps it in
			// step.
			ucFileSelector._Folder = ucFolderSelector._CurrentDirectory;
			// Run once at the start, so OK begins disabled when nothing is chosen.
			UpdateOK();
		}

		/// <summary>The file chosen, or the folder when folders may be chosen and no file is.</summary>
		public string _SelectedFileFullPath
		{
			get
			{
				string file = ucFileSelector._SelectedFileFullPath;
				// When folders may be chosen and no file is, a non-empty current folder is
				// returned and OK is enabled. An empty folder gives null, which leaves OK
				// disabled.
				if (file == null && m_settings._AllowSelectFolder && ucFolderSelector._CurrentDirectory.Length > 0)
					return ucFolderSelector._CurrentDirectory;
				return file;
			}
		}

		private void UpdateOK()
		{
			ucControlButtons.EnableButton(ControlButton.OK, _SelectedFileFullPath != null);
		}

		private void Event_FolderChanged(ucFolderSelector sender, string folder)
		{
			// Takes the folder from _CurrentDirectory rather than from the event's folder
			// argument.
			ucFileSelector._Folder = ucFolderSelector._CurrentDirectory;
			UpdateOK();
		}

		private void Event_FileChanged(object sender, EventArgs e)
		{
			UpdateOK();
		}

		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{
			// Only OK and Cancel are handled; any other button is ignored.
			switch (e.ButtonClicked)
			{
				case ControlButton.OK:
					DialogResult = DialogResult.OK;
					Close();
					break;
				case ControlButton.Cancel:
					DialogResult = DialogResult.Cancel;
					Close();
					break;
			}
		}
	}
}
