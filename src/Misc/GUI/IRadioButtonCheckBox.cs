/*
 * Extends a check box with a mode for radio-button behavior and a handler that is given the
 * control through CheckBoxChecked.
 */
using System.Windows.Forms;

namespace Misc.GUI {
	#region interface IRadioButtonCheckBox
	public interface IRadioButtonCheckBox : ICheckBox {
		CheckBoxMode _Mode { get; set; }
		void SetRadioButtonHandler(IRadioButtonHandler handler);
	}
	#endregion

	#region interface IRadioButtonHandler
	public interface IRadioButtonHandler {
		void CheckBoxChecked(Control chk);
	}
	#endregion
}
