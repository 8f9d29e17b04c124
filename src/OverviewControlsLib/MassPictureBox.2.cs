/*
 * Draws a gauge for one measured value against low and high warning and fail limits, scaled to the
 * control's size. On each paint, Render stretches a background image from the assembly's embedded
 * resources over the control. The image depends on which limit band the value falls in. Positions
 * are mapped from a 232 by 180 reference layout through GetX and GetY. When ArrowState is not off,
 * Render also draws a colored arrow at a fixed marker or at a linearly interpolated spot, then the
 * formatted value and the optional translated units. GetPassState classifies the value with the
 * same limit tests used to pick the images.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Drawing.Imaging;
using Selmerix.Localization;

namespace OverviewControlsLib
{
    public class MassPictureBox : PictureBox
    {
        #region constants
        private const string projectName = "OverviewControlsLib";
        /// <summary>
        /// Size of the reference layout. Every coordinate literal in Render is in this space and is
        /// converted to pixels by GetX and GetY.
        /// </summary>
        private const int referenceGraphHeight = 180;
        private const int referenceGraphWidth = 232;
        #endregion


        #region private members
        private string _diagName;
        private Msg _units;
        private dataFormat _dataFormat;
        private arrowState _arrowState;
        private bool _drawBackground;
        private bool _showWarning;
        private double _warningLimitLow;
        private double _warningLimitHigh;
        private double _failLimitLow;
        private double _failLimitHigh;
        private double _value;

        /// <summary>
        /// Index 0 is never written and stays 0. Indices 1 to 5 hold the centers of areas[0] to
        /// areas[4], so arrowState values leftError through rightError index them directly.
        /// </summary>
        private int[] markerLocations;
        /// <summary>
        /// Five bands that CalculateArrowLocation treats, left to right, as left fail, left
        /// warning, OK, right warning and right fail. They are rebuilt on every Render, and
        /// CalculateArrowLocation reads them, so it is only called from Render after they are
        /// filled.
        /// </summary>
        private Rectangle[] areas;
        private Font fnt;
        private Font fntSmaller;
        #endregion

        #region public properties
        public string DiagName { get { return _diagName; } set { _diagName = value; } }
        public Msg units { get { return _units; } set { _units = value; } }
        public dataFormat DataFormat { get { return _dataFormat; } set { _dataFormat = value; } }
        public arrowState ArrowState { get { return _arrowState; } set { _arrowState = value; } }
        public bool drawBackground { get { return _drawBackground; } set { _drawBackground = value; } }
        public bool showWarning { get { return _showWarning; } set { _showWarning = value; } }
        public double warningLimitLow { get { return _warningLimitLow; } set { _warningLimitLow = value; } }
        public double warningLimitHigh { get { return _warningLimitHigh; } set { _warningLimitHigh = value; } }
        public double failLimitLow { get { return _failLimitLow; } set { _failLimitLow = value; } }
        public double failLimitHigh { get { return _failLimitHigh; } set { _failLimitHigh = value; } }
        public double value { get { return _value; } set { _value = value; } }
        #endregion


        public MassPictureBox()
            : base()
        {

            ArrowState = arrowState.off;
            drawBackground = true;
            
            // White is also the color key used when drawing images, so keyed-out pixels leave the
            // background visible.
            this.BackColor = Color.White;
            this.showWarning = true;
            // Created once per control: the large font is for the value and the smaller one for
            // the units.
            fnt = new System.Drawing.Font(GUIElementsLib.ProjectFonts.SelmerixDefaultFontFamily, 20.0F, FontStyle.Bold); ;
            fntSmaller = new System.Drawing.Font(GUIElementsLib.ProjectFonts.SelmerixDefaultFontFamily, 12.0F, FontStyle.Bold);
            DataFormat = dataFormat.doubleFormat;

        }

        private int GetY(int relatY)
        {
            // The division is done in double and then truncated. For example, relatY 80 with
            // Height 360 gives 80 / 180 * 360 = 160.
            return (int)(relatY / (double)OverviewControlsLib.MassPictureBox.referenceGraphHeight * this.Height);
        }

        private int GetX(int relatX)
        {
            return (int)(relatX / (double)OverviewControlsLib.MassPictureBox.referenceGraphWidth * this.Width);
        }

        public enum arrowState
        {
            off = 0,  //not visible at all
            leftError,  //left arrow red
            leftWarning, //left arrow yellow
            OK, // left arrow green
            rightWarning, //right arrow yellow
            rightError, //right arrow red
            linear //in linear position
        };

        public enum dataFormat
        {
            integerFormat = 0,
            doubleFormat
        };

        /// <summary>
        /// renders the content into a graph
        /// </summary>
        /// <param name="g"></param>
        public void Render(Graphics g)
        {
            Image img;
            Rectangle timageRectangle = new Rectangle();
            ImageAttributes ia = new ImageAttributes();
            int top;
            int height;
            int xPos;
            string txt;

            //add markers between all areas
            markerLocations = new int[6];

            //calculate areas in the picture
            areas = new Rectangle[5];
            // The bands span reference rows 80 to 110, and their height is measured in pixels
            // after scaling.
            top = GetY(80);
            height = GetY(110) - top;

            // Band boundaries in reference units are 17, 50, 77, 154, 181 and 212, so the OK band,
            // at 77 units, is the widest.
            int x1 = GetX(17);
            int x2 = GetX(50);
            int x3 = GetX(77);
            int x4 = GetX(104 + 50);
            int x5 = GetX(131 + 50);
            int x6 = GetX(212);

            // xs, xe, ys and ye bound the units text box, reference x 11 to 214 and y 140 to 169.
            int xs = GetX(11);
            int xe = GetX(214);

            int ys = GetY(0 + 140);
            int ye = GetY(169);

            areas[0] = new Rectangle(x1, top, x2 - x1, height);
            areas[1] = new Rectangle(x2, top, x3 - x2, height);
            areas[2] = new Rectangle(x3, top, x4 - x3, height);
            areas[3] = new Rectangle(x4, top, x5 - x4, height);
            areas[4] = new Rectangle(x5, top, x6 - x5, height);
            for (int i = 0; i < areas.Length; i++)
            {
                // Example at the reference size: areas[0] runs from 17 with width 33, so
                // markerLocations[1] = 17 + 33 / 2 = 33 with integer division.
                markerLocations[i + 1] = areas[i].X + areas[i].Width / 2;
            }


            Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            Stream stream = a.GetManifestResourceStream(GetBackgroundImageName());

            img = Image.FromStream(stream);

            ia = new ImageAttributes();
            // A color key from white to white makes pure white pixels of the image transparent.
            ia.SetColorKey(RGB(255, 255, 255), RGB(255, 255, 255));

            // The background is stretched to the full client size, unlike the arrow, which keeps
            // its native pixel size.
            timageRectangle = new Rectangle(System.Convert.ToInt32(0),
                0,
                this.Width,
                this.Height);
            g.DrawImage(img, timageRectangle,
                        0, 0, img.Width, img.Height, GraphicsUnit.Pixel, ia);
            img.Dispose();
            // With the arrow off, only the background is drawn, and the value text and units are
            // skipped as well.
            if (ArrowState != arrowState.off) { 
                //find proper arrow
                if (ArrowState == arrowState.linear)
                {
                    xPos = CalculateArrowLocation();
                }
                else
                {
                    // The enum value is the array index. For example, rightWarning is 4 and gives
                    // the center of areas[3].
                    xPos = markerLocations[(int)this.ArrowState];
                }

                a = System.Reflection.Assembly.GetExecutingAssembly();
                stream = a.GetManifestResourceStream(GetProperArrowName());
                img = Image.FromStream(stream);
                // The arrow is centered horizontally on xPos, and its top sits a quarter of the
                // band height below the band's top.
                timageRectangle = new Rectangle(
                    System.Convert.ToInt32(xPos - img.Width / 2),
                    top + (int)(height * 0.25),
                    img.Width,
                    img.Height
                    );

                ia = new ImageAttributes();
                ia.SetColorKey(RGB(255, 255, 255), RGB(255, 255, 255));

                g.DrawImage(img, timageRectangle,
                            0, 0, img.Width, img.Height, GraphicsUnit.Pixel, ia);

                img.Dispose();

                //draw actual value
                Rectangle rec = new Rectangle(GetX(18), GetY(17), GetX(212) - GetX(18), GetY(64) - GetY(17));
                txt = "";
                if (DataFormat == dataFormat.doubleFormat)
                {
                    // Shows three decimals, for example 2.5 becomes "2.500".
                    txt = Misc.Text.Number.Format(value, "{0:#0.000}");
                }
                else
                {
                    // The cast truncates toward zero, so 2.9 shows "2" and -2.9 shows "-2".
                    txt = string.Format("{0}", (int)value);
                }

                SizeF measure = g.MeasureString(txt, fnt);

                // Centers the measured text in rec. The extra 1 shifts it one pixel down.
                int pointLeft = (int)((rec.Width / 2.0) + rec.X - measure.Width / 2.0);
                int pointTop = (int)((rec.Height / 2.0) + 1 + rec.Y - measure.Height / 2.0);


                g.DrawString(txt, fnt, new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                    new Point(pointLeft, pointTop));

                //draw units
                if (units != null)
                {
                    txt = units.ToTranslatedString();

                    measure = g.MeasureString(txt, fntSmaller);
                    rec = new Rectangle(new Point(xs, ys), new Size(xe - xs, ye - ys));
                    pointLeft = (int)((rec.Width / 2.0) + rec.X - measure.Width / 2.0);
                    pointTop = (int)((rec.Height / 2.0) + 1 + rec.Y - measure.Height / 2.0);

                    g.DrawString(txt, fntSmaller, new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        new Point(pointLeft, pointTop));

                }

            }


        }



        /// <summary>
        /// Render does all the drawing, and base.OnPaint is not called.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Render(e.Graphics);
        }


        public passState GetPassState()
        {
            passState tret;

            // Fail limits are tested first, and values equal to a limit count as inside it. For
            // example, with fail 0 to 10 and warning 2 to 8, a value of 9 is warning, or fail when
            // showWarning is false.
            if (value < failLimitLow || value > failLimitHigh)
            {
                tret = passState.fail;
            }
            else if (value < warningLimitLow || value > warningLimitHigh)
            {
                if (showWarning)
                {
                    tret = passState.warning;
                }
                else
                {
                    tret = passState.fail;
                }
            }
            else
            {
                tret = passState.pass;
            }
            return tret;
        }

        private string GetProperArrowName()
        {
            string tret;

            // Uses the same tests as GetPassState, giving red for fail, yellow for warning and
            // green for pass. The color follows the value, not ArrowState.
            if (value < failLimitLow || value > failLimitHigh)
            {
                tret = "OverviewControlsLib.arrow-red.png";
            }
            else if (value < warningLimitLow || value > warningLimitHigh)
            {
                if (showWarning)
                {
                    tret = "OverviewControlsLib.arrow-yellow.png";
                }
                else
                {
                    tret = "OverviewControlsLib.arrow-red.png";
                }
            }
            else
            {
                tret = "OverviewControlsLib.arrow-green.png";
            }
            return tret;
        }

        /// <summary>
        /// With showWarning on, the bck_ images give three states. With it off, the bckRGR_ images
        /// have only fail and pass, and a value in a warning band gets the pass background.
        /// </summary>
        private string GetBackgroundImageName()
        {
            string tret = "";
            try
            {

                if (value < failLimitLow || value > failLimitHigh)
                {
                    if (showWarning)
                    {
                        tret = "OverviewControlsLib.bck_fail.png";
                    }
                    else
                    {
                        tret = "OverviewControlsLib.bckRGR_fail.png";
                    }
                }
                else if (value < warningLimitLow || value > warningLimitHigh)
                {
                    if (showWarning)
                    {
                        tret = "OverviewControlsLib.bck_warn.png";
                    }
                    else
                    {
                        tret = "OverviewControlsLib.bckRGR_pass.png";
                    }
                }
                else
                {
                    if (showWarning)
                    {
                        tret = "OverviewControlsLib.bck_pass.png";
                    }
                    else
                    {
                        tret = "OverviewControlsLib.bckRGR_pass.png";
                    }
                }
                return tret;
            }
            catch
            {
            }

            // Reached only when the try block throws, and falls back to the pass image.
            tret = "OverviewControlsLib.bck_pass.png";
            return tret;
        }


        /// <summary>
        /// Used for the linear arrow mode, where it interpolates the value's position between
        /// neighbouring limits within one band. Upper boundaries are exclusive here: a value equal
        /// to warningLimitHigh takes the right-warning branch with ratio 0.
        /// </summary>
        private int CalculateArrowLocation()
        {
            int tret = 0;
            double ratio = 0;

            try
            {
                if (value < failLimitLow) //left fail
                {
                    if (warningLimitLow == failLimitLow)
                    {
                        // When the two limits are equal, dividing by 2 replaces the zero-width
                        // interval.
                        ratio = (value - failLimitLow) / 2;
                    }
                    else
                    {
                        // In this branch the value is below failLimitLow, so the ratio is negative
                        // and the position lands left of areas[1]. For example, with fail low 0,
                        // warning low 2 and value -3 at the reference size, the ratio is -1.5 and
                        // gives (int)(50 - 40.5) = 9, which is clamped to areas[0].X = 17.
                        ratio = (value - failLimitLow) / (warningLimitLow - failLimitLow);
                    }
                    tret = (int)(ratio * areas[1].Width + areas[1].X);
                    if (tret < areas[0].X)
                    {
                        tret = areas[0].X;
                    }

                }
                else if (value < warningLimitLow)//left warning
                {
                    if (warningLimitLow == failLimitLow)
                    {
                        ratio = (value - failLimitLow) / 2;
                    }
                    else
                    {
                        // For example, with fail low 0, warning low 2 and value 1, the ratio is
                        // 0.5, which puts the arrow in the middle of areas[1].
                        ratio = (value - failLimitLow) / (warningLimitLow - failLimitLow);
                    }
                    tret = (int)(ratio * areas[1].Width + areas[1].X);
                }
                else if (value < warningLimitHigh) //center ok
                {
                    if (warningLimitHigh == warningLimitLow)
                    {
                        ratio = (value - warningLimitLow) / 2;
                    }
                    else
                    {
                        ratio = (value - warningLimitLow) / (warningLimitHigh - warningLimitLow);
                    }
                    tret = (int)(ratio * areas[2].Width + areas[2].X);
                }
                else if (value < failLimitHigh) //right warning
                {
                    if (failLimitHigh == warningLimitHigh)
                    {
                        ratio = (value - warningLimitHigh) / 2;
                    }
                    else
                    {
                        ratio = (value - warningLimitHigh) / (failLimitHigh - warningLimitHigh);
                    }
                    tret = (int)(ratio * areas[3].Width + areas[3].X);
                }
                else //right fail
                {
                    if (failLimitHigh == warningLimitHigh)
                    {
                        ratio = (value - warningLimitHigh) / 2;
                    }
                    else
                    {
                        // The value is at or above failLimitHigh, so the ratio is at least 1 and
                        // the position starts at areas[3].Right. It is clamped to the right edge
                        // of areas[4].
                        ratio = (value - warningLimitHigh) / (failLimitHigh - warningLimitHigh);
                    }
                    tret = (int)(ratio * areas[3].Width + areas[3].X);
                    if (tret > areas[4].Right)
                    {
                        tret = areas[4].Right;
                    }
                }
            }
            catch
            {
            }
            // Returns 0, the far left edge, if the try block threw.
            return tret;
        }

        protected Color RGB(int iRed, int iGreen, int iBlue)
        {
            // Casting to Byte keeps only the low 8 bits in the default unchecked context, so 256
            // would become 0.
            return Color.FromArgb((Byte)iRed, (Byte)iGreen, (Byte)iBlue);
        }

        public enum passState
        {
            pass,
            warning,
            fail
        }
    }
}
