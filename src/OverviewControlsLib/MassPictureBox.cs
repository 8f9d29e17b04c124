/*
 * Draws a horizontal gauge for one measured value: a background picture with five zones, an arrow
 * over the zone the value falls in, the value as text and an optional units label. All layout is
 * given in a fixed 232 by 180 design grid and scaled to the control's current size by GetX and
 * GetY. Render first builds the zone rectangles and marker centers and keeps them in fields. It
 * then picks the background and arrow images by comparing value with the warning and fail limits.
 * The arrow goes either at a fixed marker or, in linear mode, where CalculateArrowLocation puts it
 * using those stored zones.
 */
using System.Windows.Forms;
using System.Drawing;
using Misc.Intellispec;
using Misc.Text;


namespace OverviewControlsLib
{
    public class MassPictureBox : PictureBox
    {
        /// <summary>
        /// Size of the design grid; every layout coordinate in Render is written in these units and
        /// scaled to the real control by GetY and GetX.
        /// </summary>
        const int referenceGraphHeight = 180;
        const int referenceGraphWidth = 232;

        private string _diagName;
        public string DiagName
        {
            get
            {
                return _diagName;
            }
            set
            {
                _diagName = value;
            }
        }

        /// <summary>
        /// Optional; when null, Render draws no units line.
        /// </summary>
        private Selmerix.Localization.Msg _units;
        public Selmerix.Localization.Msg units
        {
            get
            {
                return _units;
            }
            set
            {
                _units = value;
            }
        }


        /// <summary>
        /// Selects how Render prints value: doubleFormat with three decimals, integerFormat after
        /// truncating value to int.
        /// </summary>
        public enum dataFormat { integerFormat, doubleFormat }
        private dataFormat _dataFormat;
        public dataFormat DataFormat
        {
            get
            {
                return _dataFormat;
            }
            set
            {
                _dataFormat = value;
            }
        }

        /// <summary>
        /// Each state's numeric value indexes markerLocations. leftError through rightError (1 to
        /// 5) pin the arrow to the center of zones 0 to 4, linear places it by value, and off hides
        /// the arrow and both text lines.
        /// </summary>
        public enum arrowState { off, leftError, leftWarning, OK, rightWarning, rightError, linear }
        private arrowState _arrowState;
        public arrowState ArrowState
        {
            get
            {
                return _arrowState;
            }
            set
            {
                _arrowState = value;
            }
        }


        public enum passState { pass, warning, fail }

        private bool _drawBackground;
        public bool drawBackground
        {
            get
            {
                return _drawBackground;
            }
            set
            {
                _drawBackground = value;
            }
        }
        /// <summary>
        /// The four limits split values into zones; every zone test checks fail limits before
        /// warning limits, and the arrow layout runs left to right only when failLimitLow ≤
        /// warningLimitLow ≤ warningLimitHigh ≤ failLimitHigh.
        /// </summary>
        private double _warningLimitLow;
        public double warningLimitLow
        {
            get
            {
                return _warningLimitLow;
            }
            set
            {
                _warningLimitLow = value;
            }
        }

        private double _warningLimitHigh;
        public double warningLimitHigh
        {
            get
            {
                return _warningLimitHigh;
            }
            set
            {
                _warningLimitHigh = value;
            }
        }


        private double _failLimitLow;
        public double failLimitLow
        {
            get
            {
                return _failLimitLow;
            }
            set
            {
                _failLimitLow = value;
            }
        }

        private double _failLimitHigh;
        public double failLimitHigh
        {
            get
            {
                return _failLimitHigh;
            }
            set
            {
                _failLimitHigh = value;
            }
        }

        private double _value;
        public double value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Starts with the arrow and text hidden, background on and three-decimal formatting; the
        /// two bold fonts are created once here and reused on every paint.
        /// </summary>
        public MassPictureBox()
        {
            this.ArrowState = arrowState.off;
            this.drawBackground = true;
            this.BackColor = System.Drawing.Color.White;

            fnt = new Font(GUIElementsLib.ProjectFonts.SelmerixDefaultFontFamily,
                20f, FontStyle.Bold);
            fntSmaller = new Font(GUIElementsLib.ProjectFonts.SelmerixDefaultFontFamily,
                12f, FontStyle.Bold);

            this.DataFormat = dataFormat.doubleFormat;
        }


        /// <summary>
        /// Scales a design-grid Y to pixels, truncating toward zero; e.g. with Height 360, GetY(80)
        /// = 80/180·360 = 160.
        /// </summary>
        private int GetY(int relatY)
        {
            return ((int)(((double)relatY / (double)referenceGraphHeight) * this.Height));
        }

        /// <summary>
        /// Same scaling for X against the 232-wide grid; with Width 464, GetX(17) = 34.
        /// </summary>
        private int GetX(int relatX)
        {
            return ((int)(((double)relatX / (double)referenceGraphWidth) * this.Width));
        }
        /// <summary>
        /// Index 0 is never written, so indices 1 to 5 line up with the arrowState values leftError
        /// to rightError; filled by Render.
        /// </summary>
        private int[] markerLocations = new int[6];
        /// <summary>
        /// The five zone rectangles from left to right, rebuilt on each Render and read afterwards
        /// by CalculateArrowLocation.
        /// </summary>
        private System.Drawing.Rectangle[] areas = new Rectangle[5];
        private Font fnt;
        private Font fntSmaller;

        /// <summary>
        /// Draws three layers in order: background, then arrow, then text on top. showWarning is
        /// passed to the image pickers; when it is false, values in a warning zone get the pass
        /// images.
        /// </summary>
        public void Render(Graphics g, bool showWarning)
        {
            Rectangle r = new Rectangle(0, 0, this.Width, this.Height);
            // The zone band spans design Y 80 to 110; the arrow is drawn a quarter of this height
            // below its top.
            int areaTop = GetY(80);
            int areaH = GetY(110) - areaTop;
            // Fallback X, replaced whenever the arrow is actually drawn.
            int arrowLocation = 30;
            // determine the coordinates for the zones
            int y;
            int x1, x2, x3, x4, x5;
            int labelx1, labelx2, labely1, labely2;

            y = GetY(80);
            x1 = GetX(17);
            x2 = GetX(50);
            x3 = GetX(77);
            x4 = GetX(154);
            x5 = GetX(181);
            labelx1 = GetX(11);
            labelx2 = GetX(214);
            labely1 = GetY(140);
            labely2 = GetY(169);

            // At scale 1 (232x180) the zones span X 17–50, 50–77, 77–154, 154–181 and 181–212, all
            // 30 high from Y 80.
            areas[0] = new Rectangle(x1, y, x2 - x1, areaH);
            areas[1] = new Rectangle(x2, y, x3 - x2, areaH);
            areas[2] = new Rectangle(x3, y, x4 - x3, areaH);
            areas[3] = new Rectangle(x4, y, x5 - x4, areaH);
            areas[4] = new Rectangle(x5, y, (GetX(212) - x5), areaH);
            // Marker i+1 is the middle of zone i with integer halving; at scale 1 these are 33,
            // 63, 115, 167 and 196.
            for (int i = 0; i < areas.Length; i++)
                markerLocations[i + 1] = areas[i].X + areas[i].Width / 2;


            Image bgpic = null;
            Rectangle relatRect = new Rectangle(0, 0, Width, Height);

            // The image is stretched over the whole control; the color key makes pure white pixels
            // transparent, so whatever is already drawn shows through.
            bgpic = IntellispecResources.IconPool.GetImage(GetBackgroundIcon(showWarning));
            System.Drawing.Imaging.ImageAttributes attr1 = new System.Drawing.Imaging.ImageAttributes();
            using (attr1)
            {
                attr1.SetColorKey(RGB(255, 255, 255), RGB(255, 255, 255));
                g.DrawImage(bgpic, relatRect, 0, 0, bgpic.Width, bgpic.Height, GraphicsUnit.Pixel, attr1);
            }

            if (ArrowState != arrowState.off)
            {
                if (ArrowState == arrowState.linear)
                {
                    // Needs the areas filled above; the returned X is clamped only below
                    // failLimitLow and at or above failLimitHigh.
                    arrowLocation = CalculateArrowLocation();
                }
                else
                {
                    // Here the cast gives 1 to 5, so the arrow sits at a zone center.
                    arrowLocation = markerLocations[(int)ArrowState];
                }

                Image arrow = IntellispecResources.IconPool.GetImage(GetProperArrowIcon(showWarning));
                // The arrow is centered horizontally on arrowLocation and drawn at its own pixel
                // size, not scaled.
                Rectangle r1 = new Rectangle(arrowLocation - arrow.Width / 2, areaTop +(int) ((double)areaH * 0.25), arrow.Width, arrow.Height);
                System.Drawing.Imaging.ImageAttributes attr3 = new System.Drawing.Imaging.ImageAttributes();
                using(attr3)
                {
                    attr3.SetColorKey(RGB(255, 255, 255), RGB(255, 255, 255));
                    g.DrawImage(arrow, r1, 0, 0, arrow.Width, arrow.Height, GraphicsUnit.Pixel, attr3);
                }

                // Value text is centered in the design box X 18–212, Y 17–64.
                Rectangle relatCenter = new Rectangle(GetX(18), GetY(17), GetX(212) - GetX(18), GetY(64) - GetY(17));
                string val = "";
                if (DataFormat == dataFormat.doubleFormat)
                {
                    val = Number.Format(value, "{0:#0.000}");
                }
                else
                {
                    val = Number.Format((int)value, "{0}");
                }
                SizeF fontSize = g.MeasureString(val, fnt);
                // Centering is the box midpoint minus half the measured text size; writeY adds one
                // pixel downward.
                int writeX = (int)((relatCenter.Width / 2d) + relatCenter.X - fontSize.Width / 2d);
                int writeY = (int)((relatCenter.Height / 2d) + 1 + relatCenter.Y - fontSize.Height / 2d);

                g.DrawString(val, fnt, Brushes.Black, new Point(writeX, writeY));

                // The units line is centered in the design box X 11–214, Y 140–169, using the
                // smaller font.
                if(this.units != null)
                {

                    string unit = units.ToTranslatedString();
                    fontSize = g.MeasureString(unit, fntSmaller);
                    relatCenter = new Rectangle(new Point(labelx1, labely1), new Size(labelx2 - labelx1, labely2 - labely1));
                    writeX = (int)((relatCenter.Width / 2d) + relatCenter.X - fontSize.Width / 2d);
                    writeY = (int)((relatCenter.Height / 2d) + 1 + relatCenter.Y - fontSize.Height / 2d);
                    g.DrawString(unit, fntSmaller, Brushes.Black, new Point(writeX, writeY));
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint is not called, so the PictureBox's own Image is not drawn and Paint
            // handlers are not raised; the warning flag comes from a shared global option.
            Render(e.Graphics, Misc.Intellispec.WarningsOption._Enabled);
        }

        /// <summary>
        /// Comparisons are strict, so a value equal to a limit counts as inside it. E.g. with
        /// limits 0/1/9/10, value 0.5 gives warning, or pass when showWarning is false; 10.5 gives
        /// fail either way.
        /// </summary>
        public passState GetPassState(bool showWarning)
        {
            if (value < failLimitLow || value > failLimitHigh)
            {
                return passState.fail;
            }
            else if (value < warningLimitLow || value > warningLimitHigh)
            {
                if (showWarning)
                {
                    return passState.warning;
                }
                else
                {
                    return passState.pass;
                }
            }
            else
            {
                return passState.pass;
            }
        }
        /// <summary>
        /// Same three-way test as GetPassState, mapped to the red, yellow or green arrow.
        /// </summary>
        private IntellispecResources.PoolIcon GetProperArrowIcon(bool showWarning)
        {
            if (value < failLimitLow || value > failLimitHigh)
            {
                return IntellispecResources.PoolIcon.ArrowMassRed;
            }
            else if (value < warningLimitLow || value > warningLimitHigh)
            {
                if (showWarning)
                {
                    return IntellispecResources.PoolIcon.ArrowMassYellow;
                }
                else
                {
                    return IntellispecResources.PoolIcon.ArrowMassGreen;
                }
            }
            else
            {
                return IntellispecResources.PoolIcon.ArrowMassGreen;
            }
        }
        /// <summary>
        /// Same zone test, choosing the background picture. It starts from a default; when
        /// showWarning is false, the warning and pass zones keep that default while the fail zone
        /// gets its own image.
        /// </summary>
        private IntellispecResources.PoolIcon GetBackgroundIcon(bool showWarning)
        {
            IntellispecResources.PoolIcon selectedIcon = IntellispecResources.PoolIcon.GraphMassRedLeftNone2;
            if (value < failLimitLow || value > failLimitHigh)
            {
                if (showWarning)
                {
                    selectedIcon = IntellispecResources.PoolIcon.GraphMassRedLeftYell2;
                }
                else
                {
                    selectedIcon = IntellispecResources.PoolIcon.GraphMassRedLeftNone1;
                }

            }
            else if (value < warningLimitLow || value > warningLimitHigh)
            {
                if (showWarning)
                {
                    selectedIcon = IntellispecResources.PoolIcon.GraphMassYellowLeftGreen2;
                }
                else
                {
                    selectedIcon = IntellispecResources.PoolIcon.GraphMassRedLeftNone2;
                }
            }
            else
            {
                if (showWarning)
                {
                    selectedIcon = IntellispecResources.PoolIcon.GraphMassGreenNone;
                }
                else
                {
                    selectedIcon = IntellispecResources.PoolIcon.GraphMassRedLeftNone2;
                }
            }

            return selectedIcon;
        }

        /// <summary>
        /// Places the arrow by linear interpolation inside the zone holding value, using areas from
        /// the latest Render. The fraction (value − zone start)/(zone width in value units), times
        /// the zone's pixel width, is added to the zone's left X. E.g. at scale 1 with limits
        /// 0/1/9/10, value 5 gives (5−1)/8 = 0.5, so 0.5·77 + 77 = 115. When a zone's two limits
        /// are equal, the offset is halved instead of divided by zero.
        /// </summary>
        private int CalculateArrowLocation()
        {
            int relatPos = 0;
            double zoneMultiplier = 0;

            try
            {
                // Below failLimitLow the fraction is negative and measured from zone 1, so the
                // arrow moves left into zone 0. Value −1 gives −1·27 + 50 = 23, while −5 gives −85
                // and is clamped to 17.
                if (value < failLimitLow)
                {
                    if (warningLimitLow == failLimitLow)
                    {
                        zoneMultiplier = (value - failLimitLow) / 2;
                    }
                    else
                    {
                        zoneMultiplier = (double)(value - failLimitLow) / (double)(warningLimitLow - failLimitLow);

                    }
                    relatPos = (int)((double)zoneMultiplier * (double)areas[1].Width + areas[1].X);

                    if (relatPos < areas[0].X) // keep the value above the minimum line.
                    {
                        relatPos = areas[0].X;
                    }
                }
                else if (value < warningLimitLow)
                {
                    // Here value lies from failLimitLow up to warningLimitLow, so the fraction
                    // runs 0 to 1 across zone 1.
                    if (warningLimitLow == failLimitLow)
                    {
                        zoneMultiplier = (value - failLimitLow) / 2;
                    }
                    else
                    {
                        zoneMultiplier = (double)(value - failLimitLow) / (double)(warningLimitLow - failLimitLow);

                    }
                    relatPos = (int)((double)zoneMultiplier * (double)areas[1].Width + areas[1].X);
                }
                else if (value < warningLimitHigh)
                {
                    // Between the warning limits the arrow crosses the middle zone 2.
                    if (warningLimitHigh == warningLimitLow)
                    {
                        zoneMultiplier = (value - warningLimitLow) / 2;

                    }
                    else
                    {
                        zoneMultiplier = (double)(value - warningLimitLow) / (double)(warningLimitHigh - warningLimitLow);

                    }
                    relatPos = (int)((double)zoneMultiplier * (double)areas[2].Width + areas[2].X);
                }
                else if (value < failLimitHigh)
                {
                    // Between warningLimitHigh and failLimitHigh the arrow crosses zone 3.
                    if (failLimitHigh == warningLimitHigh)
                    {
                        zoneMultiplier = (value - warningLimitHigh) / 2;

                    }
                    else
                    {
                        zoneMultiplier = (double)(value - warningLimitHigh) / (double)(failLimitHigh - warningLimitHigh);

                    }
                    relatPos = (int)((double)zoneMultiplier * (double)areas[3].Width + areas[3].X);
                }
                else
                {
                    // At or above failLimitHigh the fraction from zone 3 is at least 1, so the
                    // arrow lands at or past zone 4's left edge. With limits 0/1/9/10, value 12
                    // gives 3·27 + 154 = 235, clamped to 212.
                    if (failLimitHigh == warningLimitHigh)
                    {
                        zoneMultiplier = (value - warningLimitHigh) / 2;
                    }
                    else
                    {
                        zoneMultiplier = (double)(value - warningLimitHigh) / (double)(failLimitHigh - warningLimitHigh);
                    }
                    relatPos = (int)((double)zoneMultiplier * (double)areas[3].Width + areas[3].X);
                    if (relatPos > areas[4].Right) // keep the value below the maximum line.
                    {
                        relatPos = areas[4].Right;
                    }
                }
            }
            catch
            {
            }

            // Any exception is swallowed and relatPos keeps its last assignment, or 0 if none,
            // which centers the arrow on the control's left edge.
            return relatPos;
        }

        /// <summary>
        /// Builds an opaque color; each channel is cast to byte, so inputs outside 0–255 wrap
        /// modulo 256.
        /// </summary>
        protected Color RGB(int iRed, int iGreen, int iBlue)
        {
            return Color.FromArgb((byte)(iRed), (byte)(iGreen), (byte)(iBlue));
        }


    }
}
