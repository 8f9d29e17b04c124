using System;
using System.Drawing;
using System.Windows.Forms;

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
