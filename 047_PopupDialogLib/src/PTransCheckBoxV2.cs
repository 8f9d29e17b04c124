using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransCheckBoxV2 : PCommonControls.PCheckBox
	{
		public System.Windows.Forms.AutoSizeMode AutoSizeMode { get; set; }
		public bool Checked { get; set; }
		public event System.EventHandler CheckedChanged;
		public void GetLength() { } // TODO 0)
		public int _BoxToTextGap { get; set; }
		public Misc.GUI.CheckBoxMode _CheckBoxMode { get; set; }
		public int _CheckboxSize { get; set; }
		public PopupDialogLib.PCommonControls.PCheckBox.State _DesignDisplayState { get; set; }
		public object _FontSpecs { get; set; }
		public IntellispecResources.PoolIcon _ImageCheckedDisabled { get; set; }
		public IntellispecResources.PoolIcon _ImageCheckedEnabled { get; set; }
		public IntellispecResources.PoolIcon _ImageUncheckedDisabled { get; set; }
		public IntellispecResources.PoolIcon _ImageUncheckedEnabled { get; set; }
		public string _Text { get; set; }
		public bool _UserPaint { get; set; }
		public bool _WordWrapWorksLikeHTML { get; set; }
	}
}
