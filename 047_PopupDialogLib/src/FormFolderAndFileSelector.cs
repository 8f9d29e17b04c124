using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class FormFolderAndFileSelector : PShadowForm
	{
		public void ShowDialog() { } // TODO this)
		public object _SelectedFileFullPath { get; set; }
	}
}
