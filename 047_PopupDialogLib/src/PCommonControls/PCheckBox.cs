using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib.PCommonControls
{
	public class PCheckBox : PTransLabelV2
	{
		public bool Checked { get; set; }
		public event System.EventHandler CheckedChanged;
		public void SetRadioButtonHandler() { } // TODO this.m_radioButtonSelectionHandler)
		public IntellispecResources.PoolIcon _BackgroundImage_CheckedDisabled { get; set; }
		public IntellispecResources.PoolIcon _BackgroundImage_CheckedEnabled { get; set; }
		public IntellispecResources.PoolIcon _BackgroundImage_UncheckedDisabled { get; set; }
		public IntellispecResources.PoolIcon _BackgroundImage_UncheckedEnabled { get; set; }
		public PopupDialogLib.PCommonControls.PCheckBox.State _ButtonState { get; set; }
		public PopupDialogLib.PCommonControls.PCheckBox.State _DesignDisplayState { get; set; }
		public Misc.GUI.CheckBoxMode _Mode { get; set; }
		public enum State
		{
			Auto,
			Checked,
			CheckedEnabled,
			Disabled,
			TrueChecked,
			Unchecked,
			UncheckedDisabled,
			UncheckedEnabled,
			Unchecked_Enabled
		}
	}
}
