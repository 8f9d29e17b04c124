using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public partial class ucStatisticsButton : Control
	{
		/// <summary>The button's size class (System_Overview's lanes: smaller with more lanes).</summary>
		public ButtonSize _ButtonSize { get; set; }

	}
}
