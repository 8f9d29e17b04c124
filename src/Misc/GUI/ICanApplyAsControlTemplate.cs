/*
 * Applies the implementing object as a template to a target Windows Forms Control.
 */
using System.Windows.Forms;

namespace Misc.GUI {
	#region interface ICanApplyAsControlTemplate
	public interface ICanApplyAsControlTemplate {
		void ApplyAsControlTemplate(Control target);
	}
	#endregion
}
