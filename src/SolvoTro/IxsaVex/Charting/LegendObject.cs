using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
    /// <summary> LegendObject is the object that describes the color and name of each "plot" or "series" 
	/// in the Legend used by a <i>XYGraph</i>. </summary>
	public class LegendObject : VisualObject
	{
        protected MarkerIconBase markerIcon;

        private SeriesDrawing	seriesDrawing;
        private Legend			legend;
        /// <summary>
        /// This stays 0 for the per-series constructor and is only meaningful for per-data-point
        /// legends.
        /// </summary>
        internal int			datapointIndex;

        /// <summary> Constructs a legend object corresponding to a normal one-color-per-series legend. The
        /// ChartTypeHelper parameter is used to figure out what MarkerIcon to create. </summary>
        public LegendObject(Legend newLegend, SeriesDrawing newSeriesDrawing, ChartTypeBase chartTypeHelper)
        {
            CommonConstructor(newLegend, newSeriesDrawing, chartTypeHelper);
        }

		/// <summary> Constructs a legend object corresponding to a one-color-per-data-point legend. The index
		/// parameter is used to select the correct Color for the box and text. The ChartTypeHelper parameter is used
		/// to figure out what MarkerIcon to create. </summary>
		public LegendObject(Legend newLegend, SeriesDrawing newSeriesDrawing, ChartTypeBase chartTypeHelper,
			int newDatapointIndex)
		{
			// The index is stored before CommonConstructor, so it is already set when the marker
			// icon is created with this object.
			datapointIndex = newDatapointIndex;
			CommonConstructor(newLegend, newSeriesDrawing, chartTypeHelper);
		}

		private void CommonConstructor(Legend newLegend, SeriesDrawing newSeriesDrawing, ChartTypeBase chartTypeHelper)
		{
			legend 			= newLegend;
			seriesDrawing		= newSeriesDrawing;

			// Get the correct marker type
			MarkerType thisMarkerType = seriesDrawing.MarkerType;
			// A Default marker takes the chart's default marker type. That value is set by
			// ReconcileLegend before any legend object is built.
			if (thisMarkerType == MarkerType.CurChartType)
			{
				thisMarkerType = legend.chartMarkerType;
			}
			// Use our ChartTypeBase to create the proper MarkerIcon
            markerIcon = chartTypeHelper.CreateMarkerIcon(this, thisMarkerType);
		}

		 
		public override void Paint(PaintEventArgs e)
		{
            try
            {
                base.Paint(e);
                Graphics g = e.Graphics;

                using (Matrix prevTransform = g.Transform)
                {
                    // Coordinates become relative to this item inside the legend, which has
                    // already been translated to its own location.
                    g.TranslateTransform(this.Location.X, this.Location.Y); // account for legend's location

                    // Display name for the series along the rest of the width
                    Rectangle localRect = this.GetLegend().textRectangle;
                    // The rectangle location has been already determined, set to the size we need
                    localRect = new Rectangle(localRect.Location, localRect.Size);

                    // This saved transform is put back after the text is drawn, so the box or icon
                    // draws without the text offsets.
                    Matrix txtPrevTransform = g.Transform;
                    int verticalTextVertOffset;
                    try
                    {
                        // Early on, select a translate that will be independent of the Rotate and Scale below.
                        verticalTextVertOffset = 0;
                        // Because older versions of .NET did not use the correct GraphicsPath or Matrix transformation to
                        // translate text when it was scaled and rotated, we have this little extra transformation here
                        // to move the text down for Center and Right vertical alignments (the default Top has no additional
                        // translation)
                        switch (this.GetLegend().TextFormat.VerticalAlignment)
                        {
                            // Each case moves the origin to the anchor row and uses the offset to
                            // bring the draw rectangle back to the top. For example, with a height
                            // of 20, Center translates to top + 10 and uses an offset of -10.
                            case StringAlignment.Near:
                                g.TranslateTransform(localRect.Left, localRect.Top);
                                verticalTextVertOffset = 0;
                                break;
                            case StringAlignment.Center:
                                g.TranslateTransform(localRect.Left, localRect.Top + (localRect.Height / 2));
                                // Adjust for the rotation
                                verticalTextVertOffset = -localRect.Height / 2;
                                break;
                            case StringAlignment.Far:
                                g.TranslateTransform(localRect.Left, localRect.Bottom);
                                verticalTextVertOffset = -localRect.Height;
                                break;
                        }

                        // Now we determine the texts rotated width in the box based on its rotation:
                        // a = d * cos(theta)   -- where d is the actual width of the text from the MeasuringString and theta is the angle the text is rotated to
                        // theta is known to us in deagrees (RotateAngle), and is converted to radians below:
                        double angle = GetLegend().textPainter.RotateAngle;
                        // All of the rotation shifts are in the 0 - 360 range, but the functions, and calcualtions use 0 - 180
                        angle = angle % 180;
                        if (angle > 90)
                        {
                            // Note that this works because cos() works the same way for negative angles as well
                            angle = 180 - angle;
                        }
                        int widthInBox;
                        // At 90 degrees the cosine is zero, so the text height is used as the
                        // width instead of dividing by zero.
                        if (angle == 90)
                        {
                            widthInBox = localRect.Height;
                        }
                        else
                        {
                            // Calculate the actual width of that line with the new rotated width
                            double rads = (angle / 360) * 2 * Math.PI;
                            // Get the cosine of that
                            double cosVal = Math.Cos(rads);
                            // Divide the width by that
                            widthInBox = (int)((double)localRect.Size.Width / cosVal);
                        }
                        // The origin is 0,0 because the translate above has already moved it to
                        // the text anchor.
                        localRect = new Rectangle(new Point(0, 0), new Size(widthInBox, localRect.Size.Height));


                        // If we're in BoxMode we need to account for the right portion of a rotated box moving
                        //  up or down, allowing the text to lie closer or further away.  This only applies if the
                        //  box was right aligned.

                        // Number of points between box and text
                        int innerBoxMargin = 3;
                        int extraRotatedWidth = 0;
                        // The text is shifted only when boxes are right-aligned. The shift is
                        // clamped to the range from 0 up to the box diagonal. For example, for 27
                        // x 20 the diagonal is about 33.6, which gives 33.
                        if (GetLegend().BoxAlignment == LegendBoxAlignment.RightCenter)
                        {
                            // We figure out the extra distance generated by rotation of the box, where the width
                            //  of the box is always positive, and the height portion is purely the Tangent
                            //  times the width to give us the amount of the width of the box that is opposite of
                            //  the angle.
                            extraRotatedWidth = innerBoxMargin + (int)(GetLegend().BoxSize.Height * Math.Tan((double)(GetLegend().textPainter.RotateAngle / 360)) * 2 * Math.PI);

                            // Negative widths are clamped to zero.
                            if (extraRotatedWidth < 0)
                            {
                                extraRotatedWidth = 0;
                            }
                            // Use the Pythagorean theorem to limit the width to the diagonal of the box.

                            // a^2 + b^2 = c^2 when solving for c -- where c is the hypotenuse (or in this case the
                            // largest possible distance)
                            if (extraRotatedWidth > Math.Sqrt(Math.Pow(GetLegend().BoxSize.Width, 2) + Math.Pow(GetLegend().BoxSize.Height, 2)))
                            {
                                extraRotatedWidth = (int)Math.Sqrt(
                                    Math.Pow(GetLegend().BoxSize.Width, 2) +
                                    Math.Pow(GetLegend().BoxSize.Height, 2)
                                    );
                            }
                        }

                        // Do the paint
                        if (GetLegend().AutoTextColor)
                        {
                            GetLegend().textPainter.DrawString(e, GetName(),
                                new Rectangle(
                                    new Point(extraRotatedWidth, verticalTextVertOffset),
                                    localRect.Size
                                    ),
                                this.GetColor());
                        }
                        else
                        {
                            GetLegend().textPainter.DrawString(e, GetName(),
                                new Rectangle(
                                    new Point(extraRotatedWidth, verticalTextVertOffset),
                                    localRect.Size
                                    )
                                );
                        }

                        g.Transform = txtPrevTransform;
                    }
                    finally
                    {
                        if (txtPrevTransform != null)
                        {
                            txtPrevTransform.Dispose();
                        }
                    }

                    // Now display the box or the icon
                    switch (GetLegend().BoxMode)
                    {
                        case LegendBoxMode.IconsOn:
                            markerIcon.Paint(e);
                            break;
                        case LegendBoxMode.BoxesOn:
                            PaintBoxes(e);
                            break;
                        case LegendBoxMode.Off:
                            break;
                    }

                    g.Transform = prevTransform;
                }
            }
            catch (Exception )
            {
            }
		}

		 /// <summary> Paints the legend object as a simple filled box. </summary>
		public virtual void PaintBoxes(PaintEventArgs e)
		{
            try
            {
                Size boxSize = GetLegend().BoxSize;
                Point boxLocation = GetLegend().boxLocation;
                Rectangle boxRect = new Rectangle(boxLocation, boxSize);
                Color fillColor = Color.White;
                // A pie icon supplies its own colour, presumably per data point. Other icons use
                // the series' primary colour.
                if (markerIcon is MarkerIconPie)
                {
                    fillColor = markerIcon.GetColor();
                }
                else
                {
                    fillColor = GetColor();
                }

                // Fill in a solid color and outline the box with black
                using (Brush fillBrush = new SolidBrush(fillColor))
                {
                    // The fill and the optional 1-pixel black outline share the same rectangle. In
                    // GDI+, DrawRectangle reaches one pixel past the fill on the right and bottom.
                    e.Graphics.FillRectangle(fillBrush, boxRect);
                }
                if (GetLegend().IconOutlineEnabled)
                {
                    using (Pen p = new Pen(Color.Black, 1))
                    {
                        e.Graphics.DrawRectangle(p, boxRect);
                    }
                }
            }
            catch (Exception )
            {
            }
		}

		 /// <summary> Returns the name of the Series this legend object belongs to. </summary>
		public virtual String GetName()
		{
			// Per-data-point objects also return the series name unless a subclass overrides this
			// method.
			return seriesDrawing.SeriesName;
		}
		
		/// <summary> Returns the <i>primary</i> Color of the Series this LegendObject belongs to. </summary>
		public virtual Color GetColor()
		{
			return seriesDrawing.GetMarkersPrimaryColor();
		}

		internal SeriesDrawing GetSeries()
		{
			return seriesDrawing;
		}

		internal Legend GetLegend()
		{
			return legend;
		}

		internal int GetDataPointIndex()
		{
			return datapointIndex;
		}
	}
}
