/*
 * Magnifies part of an image in one of two layouts. Magnifier_6X is a round 300x300 lens that
 * shows a 50x50 patch enlarged six times. The Full modes use a 1020x770 panel that shows a
 * 1000x750 view at 2, 4 or 6 times, with pan arrows, a close icon and a right-click menu for the
 * factor. Callers pass an image copy to SetImageBitmap, the image area's position in the parent to
 * SetImageLocation, and then call SetCenter. The inner PictureBox shows _ZoomBitmap, which
 * SetCenter, UpdateFullZoom and the Mode setter redraw or replace. _CenterX and _CenterY carry the
 * view center between pans, clicks and menu changes, and hiding the control returns it to lens
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Selmerix.Localization;
using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;

using GUIElementsLib;

using PopupDialogLib.Properties;

namespace PopupDialogLib
{
	public class ZoomBox : PictureBox
	{
		public enum ZoomMode
		{
			Magnifier_6X,
			Full_2X,
			Full_4X,
			Full_6X
		}

		/// <summary>
		/// The Full view size; the panel is 20 pixels larger to leave a 10-pixel border on each
		/// side.
		/// </summary>
		private const int ZoomHeight = 750;
		private const int ZoomWidth = 1000;

		/// <summary>
		/// Edge of one cell in the 3x3 grid at the top left that holds the four pan arrows.
		/// </summary>
		private const int ButtonSize = 36;

		private ZoomMode _ZoomMode;
		/// <summary>
		/// Position of the image area in the parent's coordinates, set by SetImageLocation and used
		/// to place the lens and the Full panel.
		/// </summary>
		private int _OffsetX;
		private int _OffsetY;

		private Bitmap _ImageBitmap;
		private Bitmap _ZoomBitmap;

		/// <summary>
		/// Current view center in bitmap pixels, kept within the image by UpdateFullZoom.
		/// </summary>
		private int _CenterX;
		private int _CenterY;

		/// <summary>
		/// Set when an arrow is pressed and consumed by OnUp, which pans once and clears it.
		/// </summary>
		private bool _LeftButtonPressed;
		private bool _RightButtonPressed;
		private bool _UpButtonPressed;
		private bool _DownButtonPressed;

		private PPopupMenu _PopupMenu;
		private PictureBox _PictureBox;
		
		private readonly StrDict m_text = new StrDict();
		private readonly LanguageListener m_languageListener = new LanguageListener();

		public ZoomMode Mode
		{
			get {return _ZoomMode;}
			set
			{
				// _ZoomMode is assigned before the resize because OnSizeChanged reads it to choose
				// the corner radius.
				_ZoomMode = value;

				if (_ZoomMode == ZoomMode.Magnifier_6X)
				{
					Size = new Size(300, 300);
					_PictureBox.Size = new Size(300, 300);
					_PictureBox.Location = new Point(0, 0);
					_ZoomBitmap = new Bitmap(300, 300);
				}
				else
				{
					// The panel's bottom lines up with the bottom of a 480-high image area. With
					// _OffsetY 103, Top is -177 and the inner view spans -167 to 583, where 583 is
					// 103+480.
					Size = new Size(1020, 770);
					Left = _OffsetX - 10;
					Top = _OffsetY - ZoomHeight - 10 + 480;

					_PictureBox.Size = new Size(ZoomWidth, ZoomHeight);
					_PictureBox.Location = new Point(10, 10);
					_ZoomBitmap = new Bitmap(ZoomWidth, ZoomHeight);
				}

				Invalidate();
			}
		}

		public ZoomBox()
		{
			DoubleBuffered = true;
			// With these styles OnPaint does all the drawing; OnPaintBackground is empty to match.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint,
				true);

			_OffsetX = 0;
			_OffsetY = 0;

			_CenterX = 0;
			_CenterY = 0;

			_LeftButtonPressed = false;
			_RightButtonPressed = false;
			_UpButtonPressed = false;
			_DownButtonPressed = false;

			BackgroundImage = null;

			// Created before Mode is set, because the Mode setter resizes this box.
			_PictureBox = new PictureBox();
			_PictureBox.SizeMode = PictureBoxSizeMode.Normal;
			_PictureBox.MouseDown += PictureBox_OnMouseDown;
			_PictureBox.MouseUp += PictureBox_OnMouseUp;
			_PictureBox.MouseLeave += PictureBox_OnMouseLeave;

			Mode = ZoomMode.Magnifier_6X;

		    Controls.Add(_PictureBox);

			_ImageBitmap = null;

            SetText();

            m_languageListener.LanguageSettingsChanged +=
                Event_LanguageSettingsChanged;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (!Visible)
			{
				// Hiding resets to lens mode, so the next showing starts as a magnifier; the check
				// avoids resizing when already in lens mode.
				if (Mode != ZoomMode.Magnifier_6X)
				{
					Mode = ZoomMode.Magnifier_6X;
				}
			}

			base.OnVisibleChanged(e);
		}

		public void SetImageBitmap(Image image)
		{
			// Releases the previous copy, then keeps a private copy so the caller may dispose its
			// own image.
			if (_ImageBitmap != null)
			{
				_ImageBitmap.Dispose();
			}

			_ImageBitmap = new Bitmap(image);
		}

		public void SetImageLocation(int X, int Y)
		{
			_OffsetX = X;
			_OffsetY = Y;
		}

		/// <summary>
		/// X and Y place the lens relative to the image area, while ImageX and ImageY select the
		/// source pixels. For ImageX 100 and ImageY 40 the source is (75,15,50,50), drawn into
		/// 300x300, which is six times larger. The Full modes pass X and Y on to UpdateFullZoom.
		/// </summary>
		public void SetCenter(int X, int ImageX, int Y, int ImageY)
		{
			switch (this._ZoomMode)
			{
				case ZoomMode.Magnifier_6X:
					// 150 is half the lens size, so the lens is centered on the point.
					this.Left = this._OffsetX + X - 150;
                    this.Top = this._OffsetY + Y - 150;

                    Graphics zoomExtent = Graphics.FromImage(this._ZoomBitmap);

                    zoomExtent.DrawImage(_ImageBitmap,
                                         new Rectangle(0, 0, 300, 300),
                                         new Rectangle(ImageX - 25, ImageY - 25, 50, 50),
                                         GraphicsUnit.Pixel);

                    Pen pen = new Pen(ProjectColors.LightBlueBackColor);
                    pen.Width = 2.0F;

                    // Outlines the lens circle that OnSizeChanged's 150 radius cuts out of the
                    // 300x300 control.
                    zoomExtent.DrawEllipse(pen, new Rectangle(0, 0, 300, 300));
					zoomExtent.Dispose();

					_PictureBox.Image = _ZoomBitmap;
					break;

				case ZoomMode.Full_2X:
				case ZoomMode.Full_4X:
				case ZoomMode.Full_6X:
					UpdateFullZoom(X, Y);
					break;
			}
		}
        private void Event_LanguageSettingsChanged(object sender, EventArgs e)
        {
            ReSetText();
        }
	    private void SetText()
	    {
            m_text.Clear();

            m_text.Add("@Zoom 6X", Str.Zoom_6X.Dflt);
            m_text.Add("@Zoom 4X", Str.Zoom_4X.Dflt);
            m_text.Add("@Zoom 2X", Str.Zoom_2X.Dflt);
            m_text.Add("@Normal Resolution", "`Normal Resolution");

            ReSetText();
	    }

        private void ReSetText()
        {
            // When called from another thread, it queues itself on the control's thread and
            // returns.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ReSetText));
                return;
            }

            // The keys 0 to 3 match the cases in PopupMenu_ItemClicked, which switches on the
            // clicked item's Tag, so both must change together.
            Dictionary<Int32, String> dict
                = new Dictionary<int, string>();
            dict.Add(0,
                     GetText("@Zoom 6X"));
            dict.Add(1,
                     GetText("@Zoom 4X"));
            dict.Add(2,
                     GetText("@Zoom 2X"));
            dict.Add(3,
                     GetText("@Normal Resolution"));

            if (_PopupMenu != null)
            {
                // The old menu is unhooked before it is replaced, so only the new menu routes
                // clicks.
                _PopupMenu.ItemClicked -= PopupMenu_ItemClicked;
            }

            _PopupMenu = new PPopupMenu(dict,
                                        null,
                                        0,
                                        12f);
            _PopupMenu.ItemClicked += PopupMenu_ItemClicked;

            Invalidate();
        }

        private String GetText(String sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

		public override Cursor Cursor
		{
			get
			{
                // Reads always return the clickable cursor, whatever was assigned.
                return PCursors.Clickable();
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (_ZoomMode == ZoomMode.Magnifier_6X)
			{
				// In lens mode only the circular Region is filled; the inner picture box covers
				// the rest.
				SolidBrush brush = new SolidBrush(BackColor);
				e.Graphics.FillRegion(brush, Region);
				return;
			}

            IntPtr hdc = e.Graphics.GetHdc();

            // Drawn in a memory DC and copied to the paint DC, so the bitmap can be deselected
            // and deleted at the end of each paint.
            IntPtr hBitmap = GDI.CreateCompatibleBitmap(hdc, Width, Height);
            IntPtr hMemDC = GDI.CreateCompatibleDC(hdc);
            IntPtr oldBitmap = GDI.SelectObject(hMemDC, hBitmap);

            GDI.BITMAP bitmap = new GDI.BITMAP();
            GDI.GetObject(hBitmap, GDI.BITMAP._SizeOf, ref bitmap);

            GDI.TRIVERTEX[] vertex = new GDI.TRIVERTEX[2];
            // Both vertices carry BackColor, so the gradient fill gives one flat color before
            // RaisedEdge adds the edge.
            vertex[0] = new GDI.TRIVERTEX(0, 0, BackColor);
            vertex[1] = new GDI.TRIVERTEX(Width, Height, BackColor);

            GDI.GRADIENT_RECT[] gradient_rect = new GDI.GRADIENT_RECT[] { 
                new GDI.GRADIENT_RECT(0, 1) };

            GDI.GdiGradientFill(hMemDC, vertex, 2, gradient_rect, 1,
                1);

            RaisedEdge.Instance().AddEdge(bitmap.bmBits, Width, Height, true);

            GDI.BitBlt(hdc, 0, 0, Width, Height, hMemDC, 0, 0, GDI.TernaryRasterOperations.SRCCOPY);
            GDI.SelectObject(hMemDC, oldBitmap);
            GDI.DeleteDC(hMemDC);
            e.Graphics.ReleaseHdc();
            GDI.DeleteObject(hBitmap);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			int cornerRadius;
		    // A 150 radius on the 300x300 lens turns the rounded rectangle into a circle. The
		    // Region clips both drawing and mouse hits.
		    cornerRadius = this._ZoomMode == ZoomMode.Magnifier_6X ? 150 : 10;

			GraphicsPath path = RoundedRectangles.CreateBorder(
				ClientRectangle, cornerRadius);
			
            this.Region = new Region(path);

			base.OnSizeChanged (e);
		}
		private void PictureBox_OnMouseDown(object sender, MouseEventArgs e)
		{
			try
			{
                if (e.Button == MouseButtons.Left)
                {
                    // In lens mode any left click just hides the lens, and hiding also resets the
                    // mode.
                    if (_ZoomMode == ZoomMode.Magnifier_6X)
                        Visible = false;
                    else
                    {
                        // The flags are cleared first, so at most one arrow is pending for OnUp.
                        _LeftButtonPressed = false;
                        _RightButtonPressed = false;
                        _UpButtonPressed = false;
                        _DownButtonPressed = false;

                        // The strict comparisons hit-test the arrow grid: left (0-36, 36-72),
                        // right (72-108, 36-72), up (36-72, 0-36) and down (36-72, 72-108). Clicks
                        // on cell borders fall through to Recenter.
                        if (e.X < ButtonSize && e.Y > ButtonSize && e.Y < (ButtonSize * 2))
                        {
                            _LeftButtonPressed = true;
                            ChangeButton(Buttons.PanLeft, true);
                        }
                        else if (e.X > (ButtonSize * 2) && e.X < (ButtonSize * 3) && e.Y > ButtonSize && e.Y < (ButtonSize * 2))
                        {
                            _RightButtonPressed = true;
                            ChangeButton(Buttons.PanRight, true);
                        }
                        else if (e.X > ButtonSize && e.X < (ButtonSize * 2) && e.Y < ButtonSize)
                        {
                            _UpButtonPressed = true;
                            ChangeButton(Buttons.PanUp, true);
                        }
                        else if (e.X > ButtonSize && e.X < (ButtonSize * 2) && e.Y > (ButtonSize * 2) && e.Y < (ButtonSize * 3))
                        {
                            _DownButtonPressed = true;
                            ChangeButton(Buttons.PanDown, true);
                        }
                        else if (e.X > (ZoomWidth - 50) && e.Y > (ZoomHeight - 50))
                        {
                            Visible = false;
                            Mode = ZoomMode.Magnifier_6X;
                        }
                        else
                            Recenter(e.X, e.Y);
                    }
                }
                else if (e.Button == MouseButtons.Right && _ZoomMode != ZoomMode.Magnifier_6X)
					_PopupMenu.Show(this, e.X, e.Y);
			}
			catch (Exception ex)
			{
				// The exception is rethrown only when the handler returns true; otherwise it is
				// swallowed.
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		private void PictureBox_OnMouseUp(object sender, MouseEventArgs e)
		{
            OnUp();
		}

		private void PictureBox_OnMouseLeave(object sender, EventArgs e)
		{
			// Leaving the box counts as a release, so a held arrow pans when the pointer leaves.
			OnUp();
		}

		private void OnUp()
		{
			try
			{
				if (_LeftButtonPressed)
				{
					// Each arrow recenters 100 display pixels from the view center; left calls
					// Recenter(400,375).
					int center50 = ZoomWidth / 2 - 100;
					int center25 = ZoomHeight / 2;
					_LeftButtonPressed = false;
					Recenter(center50, center25);
				}

				if (_RightButtonPressed)
				{
					int center50 = ZoomWidth / 2 + 100;
					int center25 = ZoomHeight / 2;
					_RightButtonPressed = false;
					Recenter(center50, center25);
				}

				if (_UpButtonPressed)
				{
					int center50 = ZoomWidth / 2;
					int center25 = ZoomHeight / 2 - 100;
					_UpButtonPressed = false;
					Recenter(center50, center25);
				}

				if (_DownButtonPressed)
				{
					int center50 = ZoomWidth / 2;
					int center25 = ZoomHeight / 2 + 100;
					_DownButtonPressed = false;
					Recenter(center50, center25);
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		/// <summary>
		/// Turns a display offset from the view center into bitmap pixels by dividing by the zoom
		/// factor, truncating toward zero. At Full_4X a click at (600,375) moves the center 25
		/// pixels right; a 100-pixel pan at Full_2X moves it 50.
		/// </summary>
		private void Recenter(int X, int Y)
		{
			int halfWidth = X - ZoomWidth / 2;
			int halfHeight = Y - ZoomHeight / 2;

			switch (_ZoomMode)
			{
				case ZoomMode.Full_6X:
					halfWidth /= 6;
					halfHeight /= 6;
					break;
				case ZoomMode.Full_4X:
					halfWidth /= 4;
					halfHeight /= 4;
					break;
				case ZoomMode.Full_2X:
					halfWidth /= 2;
					halfHeight /= 2;
					break;
			}

			UpdateFullZoom(_CenterX + halfWidth, _CenterY + halfHeight);
		}

		private void UpdateFullZoom(int X, int Y)
		{
			Graphics zoomExtent = Graphics.FromImage(_ZoomBitmap);
			
			int width = 0;
			int height = 0;

			// The source window is about the view size divided by the factor, e.g. 500x375 at 2X.
			switch (_ZoomMode)
			{
				case ZoomMode.Full_6X:
					width = 166;
					height = 125;
					break;
				case ZoomMode.Full_4X:
					width = 250;
					height = 187;
					break;
				case ZoomMode.Full_2X:
					width = 500;
					height = 375;
					break;
			}

			_CenterX = X;
			// Clamping keeps the source window inside the bitmap. For a 640x480 image at 2X,
			// _CenterX stays in 250..389 and _CenterY in 187..292.
			if (_CenterX < width / 2)
				_CenterX = width / 2;

            if (_CenterX >= (_ImageBitmap.Width - width / 2))
                _CenterX = _ImageBitmap.Width - width / 2 - 1;

			_CenterY = Y;
			if (_CenterY < height / 2)
				_CenterY = height / 2;

			if (_CenterY >= (_ImageBitmap.Height - height / 2))
				_CenterY = _ImageBitmap.Height - height / 2 - 1;

			zoomExtent.DrawImage(_ImageBitmap,
				new Rectangle(0, 0, ZoomWidth, ZoomHeight),
				new Rectangle(_CenterX - width / 2, _CenterY - height / 2,
					width, height),
				GraphicsUnit.Pixel);

			// Redrawn on each update because the zoomed image overwrites the whole bitmap.
			zoomExtent.DrawImage(Resources.Cancel_SM,
                (ZoomWidth - 50), (ZoomHeight - 50));

			// Arrows are always drawn unpressed here, which clears any pressed look drawn by
			// ChangeButton.
			PaintButton(zoomExtent, Buttons.PanLeft, false);
			PaintButton(zoomExtent, Buttons.PanRight, false);
			PaintButton(zoomExtent, Buttons.PanUp, false);
			PaintButton(zoomExtent, Buttons.PanDown, false);

			zoomExtent.Dispose();
			_PictureBox.Image = _ZoomBitmap;
		}

		private void ChangeButton(Buttons Button, bool Pressed)
		{
			// Draws straight onto the box's screen surface, not into _ZoomBitmap, so the pressed
			// look lasts only until the next redraw.
			Graphics graphics = _PictureBox.CreateGraphics();

			PaintButton(graphics, Button, Pressed);

			graphics.Dispose();
		}

		private void PaintButton(Graphics graphics, Buttons Button, bool Pressed)
		{
			switch (Button)
			{
				case Buttons.PanLeft:
					if (Pressed)
						graphics.DrawImage(Resources.SliderLeftButton_pressed, 0, ButtonSize);
					else
						graphics.DrawImage(Resources.SliderLeftButton, 0, ButtonSize);
					break;
				case Buttons.PanRight:
					if (Pressed)
						graphics.DrawImage(Resources.SliderRightButton_pressed, ButtonSize * 2, ButtonSize);
					else
						graphics.DrawImage(Resources.SliderRightButton, ButtonSize * 2, ButtonSize);
					break;
				case Buttons.PanUp:
					if (Pressed)
						graphics.DrawImage(Resources.CPSliderUp_pressed, ButtonSize, 0);
					else
						graphics.DrawImage(Resources.CPSliderUp, ButtonSize, 0);
					break;
				case Buttons.PanDown:
					if (Pressed)
						graphics.DrawImage(Resources.CPSliderDown_pressed, ButtonSize, ButtonSize * 2);
					else
						graphics.DrawImage(Resources.CPSliderDown, ButtonSize, ButtonSize * 2);
					break;
			}
		}

		private void PopupMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			try
			{
				switch ((int) e.ClickedItem.Tag)
				{
					case 0:
						// _ZoomMode is set directly rather than through Mode, leaving size and
						// bitmap unchanged, which works because all Full modes share the 1000x750
						// view.
						_ZoomMode = ZoomMode.Full_6X;
						break;
					case 1:
						_ZoomMode = ZoomMode.Full_4X;
						break;
					case 2:
						_ZoomMode = ZoomMode.Full_2X;
						break;
					case 3:
						// Hiding also resets to lens mode through OnVisibleChanged.
						Visible = false;
						break;
				}

				// The same center is reused, and UpdateFullZoom clamps it again for the new window
				// size.
				UpdateFullZoom(_CenterX, _CenterY);
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		/// <summary>
		/// Identifies the four pan arrows for ChangeButton and PaintButton.
		/// </summary>
		private enum Buttons
		{
			PanLeft,
			PanRight,
			PanUp,
			PanDown
		}
	}
}
