/*
 * Creates a new Control for a given row and column from a template control.
 */
using System.Windows.Forms;

namespace Misc.GUI {
	#region interface ITemplateControl
	public interface ITemplateControlFactory {
		Control NewControl(int row, int column, Control ctrlTemplate);
	}
	#endregion
}
