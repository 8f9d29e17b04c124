using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class ImageBox : PictureBox
	{
		private ZoomBox m_zoomBox;

		/// <summary>Shows the whole image stretched, as the template ROI editor needs it.</summary>
		public void ConfigureForTemplateROIEdit()
		{
			SizeMode = PictureBoxSizeMode.StretchImage;
			EnableZoom = false;
		}
		public bool EnableZoom { get; set; }
		/// <summary>The sensor whose image is shown (Lane_GUI's sensor view).</summary>
		public int _SensorIndex { get; set; }
		public string _SensorName { get; set; }
		/// <summary>Takes the magnifier (the zoom box) off the screen.</summary>
		public void RemoveMagnifier()
		{
			if (m_zoomBox != null)
				m_zoomBox.Visible = false;
		}
		public void SetZoomBox(ZoomBox zoomBox)
		{
			m_zoomBox = zoomBox;
		}
		/// <summary>Hands the shown image to the zoom box.</summary>
		public void SetZoomImage()
		{
			if (m_zoomBox != null)
				m_zoomBox.SetImageBitmap(Image);
		}
	}
}
