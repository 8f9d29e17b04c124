/*
 * A round 65 by 65 pixel indicator that shows one of four preloaded alarm images, chosen by
 * AlarmColor. The constructor clips the control to an ellipse and loads the images once. Setting
 * AlarmColor to a new value triggers a repaint, and OnPaint draws the image for the current
 * colour. The control is opaque and fully user painted, so no background is drawn and the image
 * alone fills the visible ellipse.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace OverviewControlsLib
{
    public class SixEyeAlarm : Control
    {

        #region Properties

        public enum enumAlarmColor
        {
            Green,
            Red,
            Yellow,
            Gray
        }

        private enumAlarmColor _AlarmColor;
        public enumAlarmColor AlarmColor
        {
            get
            {
                return _AlarmColor;
            }
            set
            {
                // Repaints only when the colour actually changes, so setting the same value
                // repeatedly costs nothing.
                enumAlarmColor old = _AlarmColor;
                _AlarmColor = value;
                if (old != value)
                {
                    Invalidate();
                }
            }
        }


        #endregion

        #region Declarations
        private Image m_GrayImage;
        private Image m_GreenImage;
        private Image m_YellowImage;
        private Image m_RedImage;


        #endregion

        #region General

        public SixEyeAlarm()
		{
            // Opaque skips background painting. AllPaintingInWmPaint with OptimizedDoubleBuffer
            // draws each frame off screen in one pass.
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.Opaque |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
			// The indicator starts gray until a colour is set.
			_AlarmColor = enumAlarmColor.Gray;
			this.Width = 65;
			this.Height = 65;

            SetFormShape();

            LoadImages();
		}

		private void SetFormShape()
		{
			using (GraphicsPath shape = new GraphicsPath())
			{
				// The 63 by 63 ellipse inside the 65 pixel control becomes the window region, so
				// the corners outside it are neither painted nor hit by the mouse.
				shape.AddEllipse(new Rectangle(0, 0, 63, 63));
				shape.Flatten();
				#pragma warning disable 168
				PointF[] shapePoints = shape.PathPoints;
				#pragma warning restore 168
				Region = new Region(shape);
			}
		}

        private void LoadImages()
        {

            #region Logo

            // Each image is requested by theme name, with a new blank 64 by 64 bitmap as the
            // second argument.
            m_GrayImage = Misc.GUI.ThemesHelper.GetSixiImage("pelbezoGrayAlarm", (Image)new Bitmap(64, 64));
            m_GreenImage = Misc.GUI.ThemesHelper.GetSixiImage("pelbezoGreenAlarm", (Image)new Bitmap(64, 64));
            m_YellowImage = Misc.GUI.ThemesHelper.GetSixiImage("pelbezoYellowAlarm", (Image)new Bitmap(64, 64));
            m_RedImage = Misc.GUI.ThemesHelper.GetSixiImage("pelbezoRedAlarm", (Image)new Bitmap(64, 64));

            #endregion

        }

        #endregion

        #region Paint

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            Image tmpImage;
            switch (this.AlarmColor)
            {
                case enumAlarmColor.Yellow:
                    tmpImage = m_YellowImage;
                    break;

                case enumAlarmColor.Red:
                    tmpImage = m_RedImage;
                    break;

                case enumAlarmColor.Green:
                    tmpImage = m_GreenImage;
                    break;

                // Covers Gray and any value outside the declared colours.
                default:
                    tmpImage = m_GrayImage;
                    break;
            }


            // Drawn at a fixed 64 by 64 size, whatever the control's current size.
            e.Graphics.DrawImage(tmpImage, new Rectangle(0, 0, 64, 64));

            base.OnPaint(e);
        }


        #endregion

    }

}
