using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class FormEditNameV2 : FormEditName
	{
		public void AddAllowedCharacters() { } // TODO ",")
		public object EditedSettings { get; set; }
		public event FormClosedEventHandler FormClosed;
		public object InspectIndex { get; set; }
		public object LaneIndex { get; set; }
		public void ShowDialog() { } // TODO m_TreeControl) | this)
		public bool TopMost { get; set; }
		public event EventHandler UpdateTree;
		public bool _AllowCancel { get; set; }
		public bool _AllowLeadingSpace { get; set; }
		public string _DisabledCharacters { get; set; }
		public int _MaxLength { get; set; }
		public object _Name { get; set; }
		public object _PresetNumber { get; set; }
		public object _Preview { get; set; }
		public object _SelectedItem { get; set; }
		public object _Settings { get; set; }
		public object _SettingsForReports { get; set; }
		public object _Text { get; set; }
	}
}
