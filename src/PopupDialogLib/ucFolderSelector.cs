/*
 * Create stores the settings, finds the ready removable drives and picks a starting folder;
 * FillList then rebuilds the combo box and SelectFolder selects that folder. Every real change of
 * selection goes through OnFolderChanged. It records the folder in the current user's registry,
 * raises SelectedFolderChanged and recomputes availability, which raises
 * SelectedFolderAvailableChanged only on a change. Two timers poll, one for removable drives,
 * which rebuilds the list, and one for whether the selected folder exists. Until Create runs,
 * nothing is remembered or suggested, and the control only offers what the browse dialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Misc.Delegates;

namespace PopupDialogLib
{
	/// <summary>
	/// Picks a folder: a list of the suggested folders (the last one used, the default, the USB
	/// sticks present and any extra ones) and a button that opens the folder dialog. The folder
	/// last chosen is kept in the registry under the program and settings names. It tells when the
	/// folder or its availability changes, and can watch for a USB stick or for the folder.
	/// </summary>
	public class ucFolderSelector : UserControl
	{
		/// <summary>What Create sets up.</summary>
		public class Settings
		{
			public Settings(string name) { _Name = name; }

			public readonly string _Name;
			/// <summary>
			/// Forms the first part of the registry path under which the last folder is stored.
			/// </summary>
			public string _MRUProgamName = "Intellispec";
			public string _DefaultDirectory = string.Empty;
			public FolderType _FolderType = FolderType.FT_Generic;
			public bool _USBIsDefaultWhenPresent;
			public bool _AutoSwitchToUSB;
			public bool _UseMRUDirectory = true;
			public bool _MustSelectFile;
			public bool _AllowCreateFolders;
			public bool _AllowRenameFolders;
			/// <summary>
			/// -1 means no sensor; the browse dialog always receives at least 0.
			/// </summary>
			public int _SensorIndex = -1;
			public GetDisplayNameForFile _DisplayNameProvider;
			/// <summary>
			/// Appended after the removable drives in the suggestion list.
			/// </summary>
			public List<string> _ExtraSuggestedFolders;
			public string _Title;
			public string[] _FilterPatterns = new string[] { "*" };
			public bool _HideExtensions;
		}

		private readonly PTransComboBox m_cmbFolder = new PTransComboBox();
		private readonly PTransTextButtonV2 m_btnBrowse = new PTransTextButtonV2();
		private readonly Timer m_usbTimer = new Timer();
		private readonly Timer m_folderTimer = new Timer();
		private Settings m_settings;
		/// <summary>
		/// Starts as NoneSelected, so a control that never gets a folder raises no availability
		/// event.
		/// </summary>
		private FolderAvailability m_availability = FolderAvailability.NoneSelected;
		/// <summary>
		/// Roots of the ready removable drives as last seen; the USB timer compares against this to
		/// notice changes.
		/// </summary>
		private string[] m_usbDrives = new string[0];
		/// <summary>
		/// Set while the list is rebuilt, so the selection events raised by Clear are not taken as
		/// a real change.
		/// </summary>
		private bool m_filling;

		public event Action<ucFolderSelector, string> SelectedFolderChanged;
		public event Action<ucFolderSelector> SelectedFolderAvailableChanged;

		public ucFolderSelector()
		{
			m_btnBrowse.AutoSize = false;
			m_btnBrowse.Text = "...";
			m_btnBrowse.Dock = DockStyle.Right;
			m_btnBrowse.Width = 60;
			m_btnBrowse.Click += Event_btnBrowse_Click;
			m_cmbFolder.Dock = DockStyle.Fill;
			m_cmbFolder.SelectedIndexChanged += Event_cmbFolder_SelectedIndexChanged;
			Controls.Add(m_cmbFolder);
			Controls.Add(m_btnBrowse);
			m_usbTimer.Tick += Event_UsbTimer_Tick;
			m_folderTimer.Tick += Event_FolderTimer_Tick;
		}

		public int _SensorIndex { get; set; }
		public BackgroundMode _BackgroundMode { get; set; }
		public TextRenderingHint _TextRenderingHint { get; set; }
		public bool _UserPaint { get; set; }

		public LayoutVisibility _LayoutVisibility
		{
			get { return Visible ? LayoutVisibility.Show : LayoutVisibility.Hide; }
			// Both Hide and Hidden hide the control; the getter reports only Show or Hide.
			set { Visible = value != LayoutVisibility.Hide && value != LayoutVisibility.Hidden; }
		}

		public ShowMode _ShowControl
		{
			get { return Visible ? ShowMode.DesignerAndRuntime : ShowMode.DontShow; }
			set { Visible = value != ShowMode.DontShow; }
		}

		public bool _IsCreated
		{
			get { return m_settings != null; }
		}

		public string _DefaultDirectory
		{
			get { return m_settings != null ? m_settings._DefaultDirectory : string.Empty; }
		}

		/// <summary>The folder chosen (empty when none).</summary>
		public string _CurrentDirectory
		{
			// Empty rather than null when nothing is selected, so callers can test Length.
			get { return m_cmbFolder.SelectedItem as string ?? string.Empty; }
			set { SelectFolder(value); }
		}

		public string _CurrentOrDefaultDirectory
		{
			get { return _CurrentDirectory.Length > 0 ? _CurrentDirectory : _DefaultDirectory; }
		}

		public FolderAvailability _SelectedFolderAvailability
		{
			get { return m_availability; }
		}

		public void Create(string programName, string settingsName, string defaultDirectory, FolderType folderType, bool allowCreateFolders)
		{
			// Same as the full overload with the last-used folder enabled, no switching to USB and
			// no extra folders.
			Create(programName, settingsName, defaultDirectory, true, folderType, allowCreateFolders);
		}

		public void Create(string programName, string settingsName, string defaultDirectory, bool useMRUDirectory,
			FolderType folderType, bool allowCreateFolders, bool autoSwitchToUSB = false,
			List<string> extraSuggestedFolders = null, List<string> extraSegmentsToPathsInOriginalOrder = null)
		{
			Settings settings = new Settings(settingsName);
			settings._MRUProgamName = programName;
			settings._DefaultDirectory = defaultDirectory;
			settings._UseMRUDirectory = useMRUDirectory;
			settings._FolderType = folderType;
			settings._AllowCreateFolders = allowCreateFolders;
			settings._AutoSwitchToUSB = autoSwitchToUSB;
			settings._ExtraSuggestedFolders = extraSuggestedFolders;
			if (extraSegmentsToPathsInOriginalOrder != null)
			{
				// Each segment also suggests that folder on every USB stick.
				settings._ExtraSuggestedFolders = new List<string>(extraSuggestedFolders ?? new List<string>());
				foreach (string usb in FindUsbDrives())
				{
					foreach (string segment in extraSegmentsToPathsInOriginalOrder)
						settings._ExtraSuggestedFolders.Add(Path.Combine(usb, segment.TrimStart('\\', '/')));
				}
			}
			Create(settings);
		}

		public void Create(Settings settings)
		{
			m_settings = settings;
			_SensorIndex = settings._SensorIndex;
			m_usbDrives = FindUsbDrives();
			// The last-used folder falls back to the default when none is stored. With
			// _USBIsDefaultWhenPresent, a present stick overrides both, and the first drive found
			// is taken.
			string start = settings._UseMRUDirectory
				? GetLastSelected(settings._MRUProgamName, settings._Name, settings._DefaultDirectory)
				: settings._DefaultDirectory;
			if (settings._USBIsDefaultWhenPresent && m_usbDrives.Length > 0)
				start = m_usbDrives[0];
			FillList(start);
		}

		/// <summary>The folder last chosen under these names, or the default.</summary>
		public static string GetLastSelected(string programName, string settingsName, string defaultDirectory)
		{
			// OpenSubKey returns null when the key was never written; an empty stored value also
			// falls back to the default.
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath(programName, settingsName)))
			{
				string last = key != null ? key.GetValue("LastFolder") as string : null;
				return string.IsNullOrEmpty(last) ? defaultDirectory : last;
			}
		}

		private static string RegistryPath(string programName, string settingsName)
		{
			// For example, program P and settings S give Software\P\FolderSelector\S under
			// HKEY_CURRENT_USER.
			return @"Software\" + programName + @"\FolderSelector\" + settingsName;
		}

		private static string[] FindUsbDrives()
		{
			List<string> drives = new List<string>();
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				// Only removable drives that are ready count. Their roots, such as E:\, come back
				// in the order GetDrives lists them.
				if (drive.DriveType == DriveType.Removable && drive.IsReady)
					drives.Add(drive.RootDirectory.FullName);
			}
			return drives.ToArray();
		}

		private void FillList(string select)
		{
			// The order is the folder to select, the default, the drives, then the extras. A
			// duplicate keeps only its first place, compared by exact string, so E:\ as both the
			// start and a stick shows once at the top.
			List<string> folders = new List<string>();
			if (!string.IsNullOrEmpty(select))
				folders.Add(select);
			if (m_settings != null && !string.IsNullOrEmpty(m_settings._DefaultDirectory))
				folders.Add(m_settings._DefaultDirectory);
			folders.AddRange(m_usbDrives);
			if (m_settings != null && m_settings._ExtraSuggestedFolders != null)
				folders.AddRange(m_settings._ExtraSuggestedFolders);
			m_filling = true;
			m_cmbFolder.Items.Clear();
			foreach (string f in folders)
			{
				if (!m_cmbFolder.Items.Contains(f))
					m_cmbFolder.Items.Add(f);
			}
			m_filling = false;
			// Clear has dropped the selection, so selecting a non-empty folder here always counts
			// as a change and goes through OnFolderChanged, even when it is the same folder as
			// before.
			SelectFolder(select);
		}

		private void SelectFolder(string folder)
		{
			// An empty folder clears the selection and reports the change directly.
			if (string.IsNullOrEmpty(folder))
			{
				m_cmbFolder.SelectedIndex = -1;
				OnFolderChanged();
				return;
			}
			// Added last: an insert before the selected item keeps its index under Mono, which then
			// selects the new folder without a change.
			if (!m_cmbFolder.Items.Contains(folder))
				m_cmbFolder.Items.Add(folder);
			// Reselecting the current folder raises no combo box event, so only availability is
			// checked. Any other folder is selected, and the combo box's event runs
			// OnFolderChanged.
			if ((m_cmbFolder.SelectedItem as string) == folder)
				UpdateAvailability();
			else
				m_cmbFolder.SelectedItem = folder;
		}

		private void OnFolderChanged()
		{
			string folder = _CurrentDirectory;
			// Nothing is stored before Create or for an empty selection; CreateSubKey makes the
			// key path when it is missing.
			if (m_settings != null && folder.Length > 0)
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath(m_settings._MRUProgamName, m_settings._Name)))
					key.SetValue("LastFolder", folder);
			}
			// Listeners see the new folder before availability is recomputed.
			if (SelectedFolderChanged != null)
				SelectedFolderChanged(this, folder);
			UpdateAvailability();
		}

		private void UpdateAvailability()
		{
			string folder = _CurrentDirectory;
			// For example, a folder on a stick that was pulled turns DoesNotExist on the next
			// check, and the event fires only for that transition.
			FolderAvailability availability = folder.Length == 0 ? FolderAvailability.NoneSelected
				: Directory.Exists(folder) ? FolderAvailability.Exists : FolderAvailability.DoesNotExist;
			if (availability == m_availability)
				return;
			m_availability = availability;
			if (SelectedFolderAvailableChanged != null)
				SelectedFolderAvailableChanged(this);
		}

		public void StartWatchingForUSBStick(int interval_ms)
		{
			// The interval is in milliseconds; both watches poll on the UI thread through Windows
			// Forms timers.
			m_usbTimer.Interval = interval_ms;
			m_usbTimer.Start();
		}

		public void StopWatchingForUSBStick()
		{
			m_usbTimer.Stop();
		}

		public void StartWatchingForFolderPresent(int interval_ms)
		{
			m_folderTimer.Interval = interval_ms;
			m_folderTimer.Start();
		}

		public void StopWatchingForFolderPresent()
		{
			m_folderTimer.Stop();
		}

		private void Event_UsbTimer_Tick(object sender, EventArgs e)
		{
			string[] drives = FindUsbDrives();
			// Any difference in the set or order of drives counts as a change.
			if (string.Join("|", drives) == string.Join("|", m_usbDrives))
				return;
			// A longer list counts as a plugged-in stick; drives[0] is the first removable drive
			// in drive order, not necessarily the new one. Otherwise the list is rebuilt around
			// the current folder, which stays selected even if its drive is gone. Either way the
			// rebuild raises SelectedFolderChanged again.
			bool newStick = drives.Length > m_usbDrives.Length;
			m_usbDrives = drives;
			// A stick that is plugged in becomes the folder when the settings ask for it.
			FillList(newStick && m_settings != null && m_settings._AutoSwitchToUSB ? drives[0] : _CurrentDirectory);
		}

		private void Event_FolderTimer_Tick(object sender, EventArgs e)
		{
			UpdateAvailability();
		}

		private void Event_cmbFolder_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_filling)
				OnFolderChanged();
		}

		private void Event_btnBrowse_Click(object sender, EventArgs e)
		{
			// After Create, the dialog takes over the folder rules from the settings. It starts at
			// the current or default folder and lets only folders be picked.
			FormSelectReportFolder.Settings settings = new FormSelectReportFolder.Settings();
			if (m_settings != null)
			{
				settings._FolderType = m_settings._FolderType;
				settings._AllowCreateFolders = m_settings._AllowCreateFolders;
				settings._AllowRenameFolders = m_settings._AllowRenameFolders;
				settings._SensorIndex = Math.Max(0, m_settings._SensorIndex);
				settings._DisplayNameProvider = m_settings._DisplayNameProvider;
			}
			settings._StartingDirectory = _CurrentOrDefaultDirectory;
			settings._FileSelectionMode = FileSelectionMode.FSM_OnlyAllowDirectories;
			using (FormSelectReportFolder dlg = new FormSelectReportFolder(settings))
			{
				// A cancelled dialog or an empty path leaves the selection alone; a new path is
				// added to the list and selected.
				if (dlg.ShowDialog(FindForm()) == DialogResult.OK && !string.IsNullOrEmpty(dlg.SelectedPath))
					SelectFolder(dlg.SelectedPath);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposing the timers also ends any polling.
				m_usbTimer.Dispose();
				m_folderTimer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
