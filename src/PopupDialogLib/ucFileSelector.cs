/*
 * Reload rebuilds the list from the folder whenever _Folder or _FilterPatterns is set or the
 * caller asks. It then recomputes the status and raises StatusChanged and SelectedFileChanged at
 * most once each. During the rebuild m_reloading mutes the list's own selection events, so a user
 * pick is the only other source of SelectedFileChanged. GetStatus and GetStatusText report the
 * state left by the latest reload or pick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Misc.Delegates;

namespace PopupDialogLib
{
	/// <summary>
	/// Lists the files of _Folder that match _FilterPatterns (and that _Filter lets through) and
	/// lets one be chosen. The name shown is the file name, without its extension when
	/// _HideExtension is set, or what _DisplayNameProvider gives.
	/// </summary>
	public class ucFileSelector : UserControl
	{
		/// <summary>
		/// Reload acts only on Hide, which drops the file; every other response lists it the same
		/// way.
		/// </summary>
		public enum FilterResponse
		{
			Show,
			Hide,
			NotZip,
			NoTInspex,
			ShowAs_TInspex
		}

		public enum FileStatus
		{
			NoFolder,
			FolderMissing,
			NoFiles,
			NoneSelected,
			Ready
		}

		public delegate FilterResponse FileFilter(string fullPath);

		private class Entry
		{
			public string FullPath;
			public string Text;
			public override string ToString() { return Text; }
		}

		private readonly ListBox m_list = new ListBox();
		private string m_folder;
		/// <summary>
		/// Never null, because the setter turns null into the match-all pattern.
		/// </summary>
		private string[] m_filterPatterns = new string[] { "*" };
		private FileStatus m_status = FileStatus.NoFolder;
		private bool m_reloading;

		public event EventHandler SelectedFileChanged;
		public event EventHandler StatusChanged;

		public ucFileSelector()
		{
			m_list.Dock = DockStyle.Fill;
			m_list.IntegralHeight = false;
			m_list.SelectedIndexChanged += Event_List_SelectedIndexChanged;
			Controls.Add(m_list);
		}

		public BackgroundMode _BackgroundMode { get; set; }
		public TextRenderingHint _TextRenderingHint { get; set; }
		public bool _UserPaint { get; set; }
		public int ScrollBarWidth { get; set; }
		public int ThumbLength { get; set; }
		public bool _HideExtension { get; set; }
		public GetDisplayNameForFile _DisplayNameProvider { get; set; }

		public FileFilter _Filter { get; set; }

		public string _Folder
		{
			get { return m_folder; }
			set { m_folder = value; Reload(); }
		}

		public string[] _FilterPatterns
		{
			get { return m_filterPatterns; }
			set { m_filterPatterns = value ?? new string[] { "*" }; Reload(); }
		}

		/// <summary>The chosen file, or null.</summary>
		public string _SelectedFileFullPath
		{
			get
			{
				Entry entry = m_list.SelectedItem as Entry;
				return entry != null ? entry.FullPath : null;
			}
		}

		public FileStatus GetStatus()
		{
			return m_status;
		}

		public string GetStatusText()
		{
			switch (m_status)
			{
				case FileStatus.NoFolder: return "No folder selected";
				case FileStatus.FolderMissing: return "The folder does not exist";
				case FileStatus.NoFiles: return "No files";
				case FileStatus.NoneSelected: return "No file selected";
				// Ready means a file is selected, so the text is that file's name with its
				// extension.
				default: return Path.GetFileName(_SelectedFileFullPath);
			}
		}

		/// <summary>Lists the folder's files again, keeping the choice when the file is still there.</summary>
		public void Reload()
		{
			// Remembered before the list is cleared, so the same path can be selected again below
			// and compared afterwards.
			string selected = _SelectedFileFullPath;
			m_reloading = true;
			m_list.BeginUpdate();
			m_list.Items.Clear();
			if (!string.IsNullOrEmpty(m_folder) && Directory.Exists(m_folder))
			{
				// Keyed by full path without regard to case, which drops a file matched by several
				// patterns and also sorts the list. For example, *.txt and * both matching a.txt
				// yield one entry.
				SortedDictionary<string, string> files = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (string pattern in m_filterPatterns)
				{
					// Each pattern is trimmed first, so an entry such as " *.txt" matches like
					// "*.txt".
					foreach (string file in Directory.GetFiles(m_folder, pattern.Trim()))
						files[file] = file;
				}
				foreach (string file in files.Keys)
				{
					FilterResponse response = _Filter != null ? _Filter(file) : FilterResponse.Show;
					if (response == FilterResponse.Hide)
						continue;
					Entry entry = new Entry();
					entry.FullPath = file;
					entry.Text = _DisplayNameProvider != null ? _DisplayNameProvider(file)
						: _HideExtension ? Path.GetFileNameWithoutExtension(file) : Path.GetFileName(file);
					m_list.Items.Add(entry);
					// Reselection compares paths with ordinal, case-sensitive equality.
					if (file == selected)
						m_list.SelectedItem = entry;
				}
			}
			m_list.EndUpdate();
			m_reloading = false;
			UpdateStatus();
			// The same file chosen again is no change.
			if (_SelectedFileFullPath != selected && SelectedFileChanged != null)
				SelectedFileChanged(this, EventArgs.Empty);
		}

		private void UpdateStatus()
		{
			FileStatus status;
			// Checks run from the coarsest state to the finest, so a missing folder wins over an
			// empty list; StatusChanged fires only when the status actually changes.
			if (string.IsNullOrEmpty(m_folder))
				status = FileStatus.NoFolder;
			else if (!Directory.Exists(m_folder))
				status = FileStatus.FolderMissing;
			else if (m_list.Items.Count == 0)
				status = FileStatus.NoFiles;
			else if (m_list.SelectedIndex < 0)
				status = FileStatus.NoneSelected;
			else
				status = FileStatus.Ready;
			if (status == m_status)
				return;
			m_status = status;
			if (StatusChanged != null)
				StatusChanged(this, EventArgs.Empty);
		}

		private void Event_List_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_reloading)
				return;
			UpdateStatus();
			if (SelectedFileChanged != null)
				SelectedFileChanged(this, EventArgs.Empty);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_list.Font = Font;
		}
	}
}
