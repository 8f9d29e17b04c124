using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucFileSelector : UserControl
	{
		public void GetStatus() { } // TODO ) | ) != ucFileSelector.FileStatus.Ready) && m_chkUseAutoExtract
		public void GetStatusText() { } // TODO )
		public int ScrollBarWidth { get; set; }
		public event System.EventHandler SelectedFileChanged;
		public event System.EventHandler StatusChanged;
		public int ThumbLength { get; set; }
		public BackgroundMode _BackgroundMode { get; set; }
		public object _DisplayNameProvider { get; set; }
		public object _Filter { get; set; }
		public object _FilterPatterns { get; set; }
		public string _Folder { get; set; }
		public bool _HideExtension { get; set; }
		public object _SelectedFileFullPath { get; set; }
		public System.Drawing.Text.TextRenderingHint _TextRenderingHint { get; set; }
		public bool _UserPaint { get; set; }
		public enum FileStatus
		{
			Ready
		}
		public enum FilterResponse
		{
			NoTInspex,
			NotZip,
			Show,
			ShowAs_TInspex
		}
	}
}
