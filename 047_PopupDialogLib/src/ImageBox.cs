using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class ImageBox : PictureBox
	{
		public void ConfigureForTemplateROIEdit() { } // TODO )
		public bool EnableZoom { get; set; }
		public void SetZoomBox() { } // TODO this.zoomBox)
		public void SetZoomImage() { } // TODO )
	}
}
