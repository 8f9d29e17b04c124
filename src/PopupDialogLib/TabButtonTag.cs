/*
 * A mutable holder for a single page index, with no behaviour.
 */
using System.Windows.Forms;
using Misc;
using Misc.Collections;
using Misc.GUI;


namespace PopupDialogLib {
	internal class TabButtonTag {
		public	int		PageIndex;
	} //end class
}
