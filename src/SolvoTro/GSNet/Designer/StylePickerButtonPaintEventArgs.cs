/*
 * Extends paint arguments with an untyped Painter object, which button-paint handlers cast to the
 * style type they draw.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SolvoTro.GSNet.Designer
{
	public class StylePickerButtonPaintEventArgs : PaintEventArgs
	{
		private object painter;
	
		public object Painter
		{
			get { return painter; }
			set { painter = value; }
		}
	
		public StylePickerButtonPaintEventArgs(Graphics g, Rectangle clipRect) : base(g, clipRect)
		{}
	}
}
