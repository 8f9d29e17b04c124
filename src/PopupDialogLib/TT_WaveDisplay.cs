/*
 * Draws an integer profile as a connected line over a light vertical gradient, spreading samples
 * across the control's width and mapping zero to the bottom and MaxValue to the top.
 * SetDataProfile replaces the samples and repaints at once; SetMarkers enables two full-height
 * vertical lines at chosen sample indices. Painting runs from a Paint event handler subscribed in
 * the constructor, and any exception raised while drawing is caught and written to the trace
 * output instead of propagating.
 */
using System;
using System.Windows.Forms;

using System.Diagnostics;

using System.Drawing;
using System.Drawing.Drawing2D;

namespace PopupDialogLib
{
    public class TT_WaveDisplay : PictureBox
    {
        /// <summary>
        /// Number of samples the paint loop reads; the DataCount setter changes it without resizing
        /// m_profile, so a value above the array length makes painting throw at the first missing
        /// index, which the catch logs.
        /// </summary>
        private int dataCount = 255;
        private double maxValue = 1000;
        private Color m_plotColor = Color.DarkBlue;   /* it's visually distracting if the wave color is white */
        public double MaxValue
        {
            set { maxValue = value; }
        }

        private bool markersHaveBeenInitialized = false; /* don't plot markers until we have the initial values of the markers passed through SetMarkers. */
        private int m_leftMarker = 0;
        private int m_rightMarker = 0;

        public void SetMarkers(int left, int right)
        {
            m_leftMarker = left;
            m_rightMarker = right;
            markersHaveBeenInitialized = true;
        }

        public int DataCount
        {
            set
            {
                dataCount = value;
            }
        }

        public Color _plotColor
        {
            get { return m_plotColor; }
            set { m_plotColor = value; }
        }

        private int[] m_profile;


        public TT_WaveDisplay()
        {
            this.Paint += new PaintEventHandler(OnPaint);

            m_profile = new int[dataCount];

            for (int i = 0; i < dataCount; i++)
            {
                m_profile[i] = 0;
            }
            this.BackColor = Color.White;

        }

        protected Color RGB(int iRed, int iGreen, int iBlue)
        {
            return Color.FromArgb((byte)iRed, (byte)iGreen, (byte)iBlue);
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                Color color1 = RGB(229, 229, 229);
                Color color2 = RGB(248, 248, 248);
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);

                using (LinearGradientBrush brush = new LinearGradientBrush(
                    rect, color2, color1, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }     

                // Example: Width 257 and dataCount 255 give one pixel per sample; the loop draws
                // dataCount - 1 segments, so the last point lands near x = 254.
                double horz_scale = ((double)this.Size.Width - 2) / dataCount;
                double horz = 0;
                double vert_scale = (double)(this.Size.Height - 1);
                // Value 0 maps to the bottom row and maxValue to y = 0; with Height 101 and
                // maxValue 1000, a sample of 500 gives 100 - 100 * 0.5 = 50. Samples above
                // maxValue fall above the top and are clipped.
                double vert = (m_profile != null ? vert_scale - (vert_scale) * ((double)m_profile[0] / maxValue) : 0);

                for (int i = 1; i < dataCount; i++)
                {
                    double vertnext = vert_scale - (vert_scale) * ((double)m_profile[i] / maxValue);
                    Point p = new Point((int)horz, (int)vert);
                    Point pnext = new Point((int)(horz + horz_scale), (int)vertnext);
                    using (Pen pen = new Pen(_plotColor))
                    {
                        e.Graphics.DrawLine(pen, p, pnext);
                    }
                    vert = vertnext;

                    if (markersHaveBeenInitialized)
                    {
                        // Checked while horz still holds the x of sample i - 1, so a marker at
                        // index i is drawn at the previous sample's position; a marker of 0, or of
                        // dataCount or more, never matches.
                        if (i == m_leftMarker || i == m_rightMarker)
                        {
                            using (Pen pen = new Pen(Color.DarkGreen, 2))
                            {
                                e.Graphics.DrawLine(pen, new Point((int)horz, 0), new Point((int)horz, this.Height));
                            }
                        }
                    }
                    horz += horz_scale;
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(String.Format("MassProfileBox error {0}", exc.Message));
            }
        }
        private string GetText(string ins)
        {
            return ins;
        }

        public void SetSize(int x, int y)
        {
            System.Drawing.Size s = new Size(x, y);
            this.Size = s;
        }

        /// <summary>
        /// Returns a copy sized to the array, filling at most dataCount entries; any remaining
        /// entries stay zero.
        /// </summary>
        public int[] GetDataProfile()
        {
            int L = m_profile.Length;
            int[] retval = new int[L];
            for (int i = 0; i < dataCount && i < L; i++)
            {
                retval[i] = m_profile[i];
            }
            return retval;
        }

        /// <summary>
        /// Reads the first size entries of theProfile, so a shorter array throws here uncaught;
        /// size 0 leaves an empty array, and the next paint throws on index 0, which is caught,
        /// leaving only the gradient.
        /// </summary>
        public void SetDataProfile(int[] theProfile, int size)
        {
            dataCount = size;
            m_profile = new int[size];
            for (int i = 0; i < size; i++)
            {
                m_profile[i] = theProfile[i];
            }
            this.Refresh();
        }
    }
}
