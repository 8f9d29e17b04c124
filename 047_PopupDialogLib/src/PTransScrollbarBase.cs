using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransScrollbarBase : Control
	{
		public event System.EventHandler CustomPaint;
		public object Miminum { get; set; }
		public object SlideRectangle { get; set; }
		public object Value { get; set; }
	}
}
