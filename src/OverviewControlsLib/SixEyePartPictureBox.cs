using System;
using System.Drawing;
using Misc.Intellispec;
using Misc;
using Misc.GUI;
using System.Windows.Forms;

namespace OverviewControlsLib
{
    public class SixEyePartPictureBox : System.Windows.Forms.Control
    {
        #region Members

        private int m_LanePartType;
        private Image m_Image;
        string[] imageFiles = new String[] {"_48x48_help_pressed", 
            "", "",
            "PelbezoFullBottle",
            "PelbezoLabel",
            // There is no overview graphics for SFC_PERM_BOTTOM.
            "",
            "PelbezoBlower",
            // There is no overview graphics for SFC_BUTIV.
            "",
            "",
            "PelbezoClosure",
            "PelbezoBlower", "PelbezoBlower", 
            "", "", "", "", 
            "PelbezoFullBottle",
            "", "", "", "", "" };

        // The image associated with this part.  This bitmap just contains the fore ground image on a transparent background.
        // The background image drawn at the same position is drawn under this.

        protected int _OffsetX = 0; // this is how much the image is shifted to the right so that it overlaps with the background Image.
        protected int _OffsetY = 0; // this is how much the image is shifted down so that it overlaps with the background Image.
        #endregion

        public SixEyePartPictureBox() 
        {
            // Opaque with UserPaint means nothing erases the control first, so OnPaint must cover
            // every pixel, which the full-size BitBlt does.
            SetStyle(ControlStyles.UserPaint
                   | ControlStyles.Opaque
                   | ControlStyles.AllPaintingInWmPaint
                   | ControlStyles.OptimizedDoubleBuffer, true);

            Width = 185;
            Height = 185;

            LoadImage();
        }
        #region Properties

        /// <summary>
        /// This properrty returns the LanePartType converted into a GroupPartTypeID,
        /// and allows the LanePartType to be accessed via a GroupPartTypeID instead
        /// of int.
        /// </summary>
        public GroupPartTypeID LaneWalkbyType
        {
            get { return GroupPartTypeID.FromIndex(LanePartType); }
            set { LanePartType = value.Index; }
        }

        /// <summary>
        /// The index of the part type shown; setting it reloads the part image.
        /// </summary>
        public int LanePartType
        {
            get { return m_LanePartType; }
            set
            {
                m_LanePartType = value;
                LoadImage();
            }
        }

        #endregion 
        #region Functions

        // Loads only the part image, without the background.
        void LoadImage()
        {
            try
            {
                // Cleared first so a failed or skipped load never leaves the previous part's
                // picture showing.
                m_Image = null;

				// Only indexes 1 through imageFiles.Length - 1 pick a picture; index 0 holds the
				// help image used as the fallback, so type 0 shows no part image and is not
				// logged.
				if (m_LanePartType > 0 && m_LanePartType < imageFiles.Length)
				{
					string imageFile = imageFiles[m_LanePartType];
					// An empty entry means the part has no picture of its own, so the help image
					// at index 0 is drawn instead.
					if (imageFile == "")
					{
						TraceLine_Forced("imageFiles[{0}] has no system overview graphics for 6i", m_LanePartType);
                        // There is no overview graphics for that part.  In Classic land, they
                        // paint 48x48_help on top of the background image.  Let's just use that
                        // to tell the folks.
						imageFile = imageFiles[0];
					}

					m_Image = ThemesHelper.GetSixiImage(imageFile, (Image)null);

					// A null image is logged only when ThemesHelper.Is6i is set; otherwise the
					// control just draws the background.
					if (m_Image == null && ThemesHelper.Is6i)
					{
						TraceLine_Forced("Can't load imageFiles[{0}] ({1})", m_LanePartType, imageFile);
					}
				}
				else if (m_LanePartType != 0) // 0 = bottle
				{
					TraceLine_Forced("m_LanePartType is out of range [{0}]", m_LanePartType);
				}

            }
            catch (Exception ex)
            {
                TraceLine_Forced(" Exception loading {0}; {1}", imageFiles[m_LanePartType], ex.Message);
            }
        }


        // Added to handle Windows Forms Paint event.
        protected override void OnPaint(PaintEventArgs e)
        {
            // Do the logic here to draw the background and then the image on the forground.

            // This does the background drawing.
            IntPtr memDC = e.Graphics.GetHdc();
            IntPtr compatibleDC = GDI.CreateCompatibleDC(memDC);
            IntPtr tmpHandle = GDI.SelectObject(compatibleDC, ImageLib.Bitmaps.hUniversal_Background);
            // The source point is this control's Location plus the offsets, so the copied slice is
            // the part of the shared background lying under the control.
            GDI.BitBlt(memDC, 0, 0, Width, Height, compatibleDC, Location.X + _OffsetX, Location.Y + _OffsetY, GDI.TernaryRasterOperations.SRCCOPY);

            // Cleanup
            GDI.SelectObject(compatibleDC, tmpHandle);
            GDI.DeleteDC(compatibleDC);
            // The HDC must be released before the Graphics object is used again for DrawImage.
            e.Graphics.ReleaseHdc();
            //This draws the image on top of the background image.
            if (m_Image != null)
            {
                // The part image is stretched to the control's full size.
                e.Graphics.DrawImage(m_Image, new RectangleF(0, 0, Width, Height));
            }
        }
        #endregion

        #region Diagnostic Dump

        private static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.WALK, fmt, args);
        }
        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            // UINT64_MAX always passes the check below, so these lines are written whatever
            // tracing flags are set.
            TraceLine(TracingFlags.UINT64_MAX, fmt, args);
        }
        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.UINT64_MAX)
            {
                DebugOut.TraceLine("6i PicBox", fmt, args);
            }
        }
        #endregion
    }
}
