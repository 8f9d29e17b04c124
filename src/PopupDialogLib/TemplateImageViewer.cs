/*
 * Shows an image file in a top-most dialog that sizes itself to the image and closes through its
 * OK button. Both constructors run SetupImageViewer. It builds the controls and records the
 * designed form size as the base for later resizing. It then loads the file, calls
 * ConfigureForTemplateROIEdit on the image box and applies the localized header text. The header
 * label also serves as a drag handle for moving the dialog while _AllowWindowMove is true.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GUIElementsLib;

namespace PopupDialogLib
{
	public class TemplateImageViewer : PShadowForm
	{
		private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

		private System.ComponentModel.IContainer components;

		protected PTransOKButton buttonOK;
		private PTransLabel transLabelHeader;
		private ImageBox pbTemplateImage;
		private ZoomBox zoomBox;

		// user32 (ReleaseCapture, SendMessage WM_NCLBUTTONDOWN) is not there under Mono: the header drag
		// moves the form by the distance the mouse went since the last move.
		private Point m_lastDragPoint = Point.Empty;
		/// <summary>
		/// The first move of a drag only records the cursor; later moves add the cursor's travel to
		/// Location, e.g. last (100,100) and now (110,95) moves the form by +10,-5. A call with
		/// buttonDown false clears the point, so the next drag starts fresh.
		/// </summary>
		private void DragWindow(bool buttonDown)
		{
		    Point now = Cursor.Position;
		    if (buttonDown && m_lastDragPoint != Point.Empty)
		        Location = new Point(Location.X + now.X - m_lastDragPoint.X, Location.Y + now.Y - m_lastDragPoint.Y);
		    m_lastDragPoint = buttonDown ? now : Point.Empty;
		}
		/// <summary>
		/// The default image size matches the image box's designed 640x480 size. The control
		/// defaults are replaced by the real form size in SetupImageViewer. The maxima cap the
		/// image area, not the whole window.
		/// </summary>
		int m_defaultImageWidth = 640;
		int m_defaultImageHeight = 480;
		int m_defaultControlWidth = 800;
		int m_defaultControlHeight = 600;
		int m_maxControlWidth = 1600;
		int m_maxControlHeight = 1060;

		bool m_allowWindowMove;

		Bitmap m_ImageBitmap;

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Appearance")]
		public string Title
		{
			get 
			{
				return this.transLabelHeader.Text;
			}
			set
			{
				this.transLabelHeader.Text = value;
			}

		}
		public bool _AllowWindowMove
		{
			get { return m_allowWindowMove; }
			set { m_allowWindowMove = value; }
		}

		#region Constructors
		public TemplateImageViewer(string TemplatePathName)
		{
			SetupImageViewer(TemplatePathName);
		}
		public TemplateImageViewer(string TemplatePathName, string DialogTitle)
		{
			SetupImageViewer(TemplatePathName);
			// The title is set after SetupImageViewer because its SetText call overwrites the
			// header with the localized default.
			this.transLabelHeader.Text = DialogTitle;
		}
		#endregion

		private void SetupImageViewer(string TemplatePathName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			//just prefer it's on top
			TopMost = true;
			_AllowWindowMove = true;

			// Read after InitializeComponent so ResizeImageDisplay measures the margin around the
			// image from the laid-out form.
			m_defaultControlWidth = this.Size.Width;
			m_defaultControlHeight = this.Size.Height;

			LoadImageFromFile(TemplatePathName);
			this.pbTemplateImage.ConfigureForTemplateROIEdit();

            SetText();
		}

		public void LoadImageFromFile(string TemplatePathName)
		{
			// For a missing file nothing is loaded and the window keeps its designed size, but the
			// zoom wiring below still runs.
			if (File.Exists(TemplatePathName))
			{
				using (FileStream fileStream = new FileStream(TemplatePathName, FileMode.Open, FileAccess.Read))
				{
					using (Bitmap loadedBitmap = new Bitmap(fileStream))
					{
						// Copying into a new Bitmap detaches the image from the stream, so both
						// the stream and the loaded bitmap can be closed here.
						m_ImageBitmap = new Bitmap(loadedBitmap);
					}
				}

				if (m_ImageBitmap != null)
				{
					ResizeImageDisplay(m_ImageBitmap.Width, m_ImageBitmap.Height);
					this.pbTemplateImage.Image = m_ImageBitmap;
				}
			}

			// Zoom is wired to the zoom box but left switched off.
			pbTemplateImage.SetZoomBox(this.zoomBox);
			pbTemplateImage.EnableZoom = false;
			pbTemplateImage.SetZoomImage();
		}

		public ImageBox GetImage()
		{
			return this.pbTemplateImage;
		}

        private void SetText()
        {
            m_text.Clear();

            m_text.Add("@Template Image Viewer", Selmerix.Localization.Str.Template_Image_Viewer.Dflt);
            
            ReSetText();
        }

        private void ReSetText()
        {
            transLabelHeader.Text = GetText("@Template Image Viewer");
        }

        private string GetText(
            string sKeyFormat,
            params Selmerix.Localization.ArgBase[] args
            )
        {
            return m_text.GetText(sKeyFormat, args);
        }

		protected virtual void OnOK(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
 
            // Hides instead of disposing, so the caller can still reach the image box through
            // GetImage.
            this.Hide();
		}

		private void transLabelHeader_MouseMove(object sender, MouseEventArgs e)
		{
			DragWindow(e.Button == MouseButtons.Left && this._AllowWindowMove);
		}

		/// <summary>
		/// The window keeps the same margin around the image as in the default layout. With an
		/// 800x600 form and a 640x480 default image, the margin is 160x120. A 2000x900 image is
		/// capped to 1600x900, giving a 1760x1020 client area and a 1600x900 image box.
		/// </summary>
		public void ResizeImageDisplay(int XSize, int YSize)
		{	
			//difference between the window size and the image area
			int XDiff = m_defaultControlWidth - m_defaultImageWidth;
			int YDiff = m_defaultControlHeight - m_defaultImageHeight;
			int revSize = 0;

			//limit the image size to the maximum control size
			if (XSize > m_maxControlWidth)
			{
				XSize = m_maxControlWidth;
			}
			if (YSize > m_maxControlHeight)
			{
				YSize = m_maxControlHeight;
			}
			
			//new resized window size will be the size of XDiff + image width
			int newWindowWidth = XSize + XDiff;
			int newWindowHeight = YSize + YDiff;

			this.ClientSize = new Size(newWindowWidth, newWindowHeight);
		        
			this.pbTemplateImage.Size = new System.Drawing.Size(XSize, YSize);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.transLabelHeader = new PTransLabel();
            this.buttonOK = new PTransOKButton();
            this.pbTemplateImage = new ImageBox();
            this.zoomBox = new ZoomBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbTemplateImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomBox)).BeginInit();
            this.SuspendLayout();
            // 
            // transLabelHeader
            // 
            this.transLabelHeader._BackgroundMode = BackgroundMode.UseParentImage;
            this.transLabelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.transLabelHeader.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.transLabelHeader.ForeColor = System.Drawing.Color.Black;
            this.transLabelHeader.Location = new System.Drawing.Point(12, 18);
            this.transLabelHeader.Name = "transLabelHeader";
            this.transLabelHeader.Size = new System.Drawing.Size(776, 40);
            this.transLabelHeader.TabIndex = 2;
            this.transLabelHeader.Text = "`Template Image Viewer";
            this.transLabelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.transLabelHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transLabelHeader_MouseMove);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DisabledImage = global::PopupDialogLib.Properties.Resources.OkayDisabled;
            this.buttonOK.HoldDown = false;
            this.buttonOK.IsPressed = false;
            this.buttonOK.Location = new System.Drawing.Point(724, 519);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.PressedImage = global::PopupDialogLib.Properties.Resources.OkayPressed;
            this.buttonOK.Size = new System.Drawing.Size(64, 64);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.UnpressedImage = global::PopupDialogLib.Properties.Resources.Okay;
            this.buttonOK.ButtonPressed += new System.EventHandler(this.OnOK);
            // 
            // pbTemplateImage
            // 
            this.pbTemplateImage.EnableZoom = false;
            this.pbTemplateImage.BackColor = System.Drawing.Color.Black;
            this.pbTemplateImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbTemplateImage.Location = new System.Drawing.Point(28, 103);
            this.pbTemplateImage.Name = "pbTemplateImage";
            this.pbTemplateImage.Size = new System.Drawing.Size(640, 480);
            this.pbTemplateImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbTemplateImage.TabIndex = 3;
            this.pbTemplateImage.TabStop = false;
            // 
            // zoomBox
            // 
            this.zoomBox.BackColor = System.Drawing.Color.Green;
            this.zoomBox.Location = new System.Drawing.Point(126, 511);
            this.zoomBox.Mode = PopupDialogLib.ZoomBox.ZoomMode.Magnifier_6X;
            this.zoomBox.Name = "zoomBox";
            this.zoomBox.Size = new System.Drawing.Size(640, 480);
            this.zoomBox.TabIndex = 8;
            this.zoomBox.TabStop = false;
            this.zoomBox.Visible = false;
            // 
            // TemplateImageViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.pbTemplateImage);
            this.Controls.Add(this.zoomBox);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.transLabelHeader);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "TemplateImageViewer";
            this.Text = "`TemplateImageViewer";
            ((System.ComponentModel.ISupportInitialize)(this.pbTemplateImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomBox)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
