using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucFolderSelector : UserControl
	{
		public void Create() { } // TODO "Intellispec", | "Intellispec", "Log Reader", ProjectFileLocations.SystemLogD
		public void GetLastSelected() { } // TODO "Intellispec", settingsName,
		public event System.Action<PopupDialogLib.ucFolderSelector> SelectedFolderAvailableChanged;
		public event System.EventHandler SelectedFolderChanged;
		public void Settings() { } // TODO settingsName)
		public void StartWatchingForFolderPresent() { } // TODO 1000)
		public void StartWatchingForUSBStick() { } // TODO 1000)
		public void StopWatchingForFolderPresent() { } // TODO )
		public void StopWatchingForUSBStick() { } // TODO )
		public PopupDialogLib.BackgroundMode _BackgroundMode { get; set; }
		public object _CurrentDirectory { get; set; }
		public object _CurrentOrDefaultDirectory { get; set; }
		public object _IsCreated { get; set; }
		public PopupDialogLib.LayoutVisibility _LayoutVisibility { get; set; }
		public object _SelectedFolderAvailability { get; set; }
		public int _SensorIndex { get; set; }
		public object _ShowControl { get; set; }
		public System.Drawing.Text.TextRenderingHint _TextRenderingHint { get; set; }
		public bool _UserPaint { get; set; }
	}
}
