using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransLabel : Label
	{
		public void CreateComponent() { } // TODO typeof(Panel)) | typeof(PTransPanel))
		public bool _AutoAdjustFontSize { get; set; }
		public BackgroundMode _BackgroundMode { get; set; }
		public float _LineSkip_em { get; set; }
	}
}
