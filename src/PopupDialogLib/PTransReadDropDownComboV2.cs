/*
 * Declares a combo box that adds nothing to PTransComboBox and behaves as its base.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class PTransReadDropDownComboV2 : PTransComboBox
	{

	}
}
