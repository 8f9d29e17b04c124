/*
 * Maps numeric scale values to positions along a straight bar and paints that bar's ticks, labels
 * and filled value bands for derived devices such as Gauge. CalculateLayout computes the bar
 * rectangle, its two world extents and the pixels-per-unit ratio. TransformValueToScreenPoint and
 * GetScaleValue then convert values to points and back using that shared state, so layout has to
 * run before painting or hit-testing. PaintScaleDevice hands off to the derived
 * PaintLinearScaleDevice, which in Gauge fills the background, calls PaintFillConditions, draws
 * the border and then calls PaintScale. ScalePosition, ScaleThickness and ReverseScale are saved
 * to XML and read back after the base class's properties.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Widgets;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Widgets
{
    /// <summary>Defines a linear scale device and base class for the Gauge class</summary>
    [CLSCompliant(true)]
    [Description("Expand to see the linear gauge Options"), Browsable(true)]
    public abstract class LinearScaleDevice : ScaleDeviceBase
    {
        #region Private Members

        /// <summary>
        /// Decides the orientation through IsVertical, and which bar edge the ticks and labels
        /// attach to in every conversion and painting switch below.
        /// </summary>
        private ScalePosition propScalePosition;

        /// <summary>Sets the thickness of the scale.</summary>
        internal int propScaleThickness;

        /// <summary>Changes the direction of the scale/</summary>
        internal bool propReverseScale;


        #region Scale Fields

        /// <summary>The minimum extent of the scaleable drawing area</summary>
        protected float minWorldExtent;

        /// <summary>The maximum extent of the scaleable drawing area</summary>
        protected float maxWorldExtent;

        /// <summary>The transformation ration between the position and the value of a scale tick.</summary>
        protected float transformRatio;

        /// <summary>The rectangle for the linear scale area</summary>
        protected RectangleF scaleRect;

        /// <summary>The integer rectangle for the linear scale area</summary>
        protected Rectangle scaleRectInt;
        #endregion

        #region Fill Condition List Fields
        ///<summary>Controls the filling of the various areas of the scale</summary>
        internal ArrayList fillConditionList;
        #endregion

        #endregion

        #region Constructors

        /// <summary>Constructor used to initialize the device with a given device name.</summary>
        /// <param name="deviceName">The name used to identify the device.</param>
        protected LinearScaleDevice(string deviceName) : base(deviceName)
        {
            CommonConstructor();
        }

        #endregion

        #region Abstract Members

        /// <summary>Paints the linear scale device on screen.</summary>
        /// <param name="e">The PaintEventArgs passed in by the Winforms event handling mechanism.</param>
        protected abstract void PaintLinearScaleDevice(PaintEventArgs e);

        #endregion

        #region Public Properties

        /// <summary>Gets and sets the ScalePosition property - the location of the scale itself.</summary>
        [NotifyParentProperty(true)]
        [DefaultValue(ScalePosition.Right)]
        [Description("Defines the location of the scale labels.")]
        [Category("Scale")]
        virtual public ScalePosition ScalePosition
        {
            get
            {
                return(propScalePosition);
            }
            set
            {
                // Each assignment raises FireChangedEvent, even when the value is unchanged, so
                // loading from XML through this setter notifies listeners too.
                propScalePosition = value;
                FireChangedEvent();
            }
        }

        /// <summary>Gets and sets the thickness of the scale.</summary>
        [Browsable(true)]
        [Category("Scale")]
        [Description("Gets and sets the thickness of the scale.")]
        [NotifyParentProperty(true)]
        [DefaultValue(40)]
        virtual public int ScaleThickness
        {
            get
            {
                return(propScaleThickness);
            }
            set
            {
                // CalculateScaleRect centres a bar of this many pixels across the scale direction,
                // inside the margins.
                propScaleThickness = value;
                FireChangedEvent();
            }
        }



        /// <summary>Gets and sets the ReverseScale property - the direction of the scale.</summary>
        [DefaultValue(false)]        
        [NotifyParentProperty(true)]
        [Category("Scale")]
        [Description("Determines whether scale values draw in the reverse direction.")]
        virtual public bool ReverseScale
        {
            get
            {
                return(propReverseScale);
            }
            set
            {
                // Flips which end of the bar holds ScaleValueMin; every conversion and tick walk
                // below branches on this flag.
                propReverseScale = value;
                FireChangedEvent();
            }
        }

        /// <summary>The count of fill conditions</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int FillConditionCount
        {
            get
            {
                // Reads the list directly; GetFillConditionCount is the variant that returns 0 for
                // a null list.
                return(fillConditionList.Count);
            }
        }
        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// called from all constructors
        /// </summary>
        private void CommonConstructor()
        {
        }

        /// <summary>returns true if the scale is placed on the left or right side,
        /// i.e. the scale runs vertically.
        /// </summary>
        /// <returns></returns>
        protected bool IsVertical()
        {
            // Left and Right scales run along the Y axis; Top and Bottom run along X.
            if (propScalePosition == ScalePosition.Left || propScalePosition == ScalePosition.Right)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Calculates all the variables that are size dependent.
        /// </summary>
        protected override void CalculateLayout()
        {
            // Both branches end in OriginalReSizing. Any exception is swallowed, and whatever was
            // computed before the failure stays in the fields.
            try
            {
                if (this.AutoSize)
                {
                    AutoReSize();
                }
                else
                {
                    OriginalReSizing();
                }
            }
            catch(Exception)
            {
            }
        }
        /// <summary>
        /// The scale bar, ScaleThickness wide, centred across the device inside its margins and
        /// running along it; the world extents are its ends (top to bottom when vertical).
        /// </summary>
        protected void CalculateScaleRect()
        {
            // The area inside the margins: with margins of 10, a 100 x 300 device gives inner =
            // (10, 10, 80, 280).
            RectangleF inner = new RectangleF(MarginLeft, MarginTop,
                Size.Width - MarginLeft - MarginRight, Size.Height - MarginTop - MarginBottom);
            if (IsVertical())
            {
                // Vertical: a 40-wide bar is centred at X = 10 + (80 - 40) / 2 = 30 and takes the
                // full inner height, so the extents become 10 and 290.
                scaleRect = new RectangleF(inner.X + (inner.Width - propScaleThickness) / 2f, inner.Y, propScaleThickness, inner.Height);
                minWorldExtent = scaleRect.Top;
                maxWorldExtent = scaleRect.Bottom;
            }
            else
            {
                // Horizontal: the bar takes the full inner width and is centred vertically, so the
                // extents are its left and right edges.
                scaleRect = new RectangleF(inner.X, inner.Y + (inner.Height - propScaleThickness) / 2f, inner.Width, propScaleThickness);
                minWorldExtent = scaleRect.Left;
                maxWorldExtent = scaleRect.Right;
            }
            // Integer copy for painters that take a Rectangle; Gauge uses it for the background,
            // the fill conditions and the border.
            scaleRectInt = Rectangle.Round(scaleRect);
        }

        /// <summary>With AutoSize the scale follows the device's current size.</summary>
        protected void AutoReSize()
        {
            // With AutoSize on, the layout is the same as without it; the bar simply follows the
            // current Size.
            OriginalReSizing();
        }

        /// <summary>
        /// Original resizing for code for the gauge scale
        /// </summary>
        protected void OriginalReSizing()
        {

            // Sets scaleRect and both extents, which the ratio below depends on.
            CalculateScaleRect();
            // A bar with no area (margins or thickness larger than the device) sets the ratio to
            // 0. The converters and GetFirstTickPosition check the same condition and return
            // early.
            if (scaleRect.Width <= 0 || scaleRect.Height <= 0)
            {
                transformRatio = 0;
                return;
            }

            // Pixels per scale unit: with extents 10 and 290 and values 0 to 100, the ratio is 280
            // / 100 = 2.8.
            transformRatio = (maxWorldExtent - minWorldExtent) / (float)(propScaleValueMax - propScaleValueMin);
        }

        /// <summary>paints the scale into the Graphics object</summary>
        /// <param name="e"></param>
        protected override void PaintScaleDevice(PaintEventArgs e)
        {
            try
            {
                // Exceptions from the derived painter are caught here and not passed on.
                PaintLinearScaleDevice(e);
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Gets the scale value based on the device point.
        /// </summary>
        /// <param name="devicePoint"></param>
        /// <returns></returns>
		public override double GetScaleValue(PointF devicePoint)
        {
        
            double val = 0;

            // Returns 0 when the bar has no area.
            if (scaleRect.Width <= 0 || scaleRect.Height <= 0)
            {      
                return(val);
            }
            try
            {
                // Inverse of TransformValueToScreenPoint: the distance from the min extent divided
                // by the ratio gives scale units, counted from whichever end holds that value.
                if (propReverseScale && !IsVertical())
                {
                    val = (double)(propScaleValueMax - (devicePoint.X - minWorldExtent) / transformRatio);
                }
                else if (!propReverseScale && !IsVertical())
                {
                    val = (double)(propScaleValueMin + (devicePoint.X - minWorldExtent) / transformRatio);
                }
                else if (propReverseScale && IsVertical())
                {
                    // Vertical reversed: ScaleValueMin sits at the top, so values grow downward.
                    val = (double)(propScaleValueMin + (devicePoint.Y - minWorldExtent) / transformRatio);
                }
                else
                {
                    // Vertical normal: the top holds ScaleValueMax. In the example layout Y = 220
                    // gives 100 - (220 - 10) / 2.8 = 25.
                    val = (double)(propScaleValueMax - (devicePoint.Y - minWorldExtent) / transformRatio);
                }
            }
            catch(Exception)
            {
            }
            return val;
        }

        /// <summary>
        /// Gets the device point based on the dataset raw value.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        virtual public PointF TransformValueToScreenPoint(double val)
        {
            // Stays NaN when the bar has no area, when an exception occurs, or when ScalePosition
            // matches none of the four cases.
            PointF screenPoint = new PointF(Single.NaN, Single.NaN);
            
            if (scaleRect.Width <= 0 || scaleRect.Height <= 0)
            {
                return(screenPoint);
            }
            try
            {
                float point = 0;
            
    			// Horizontal reversed: ScaleValueMin maps to the right end, and values grow
    			// leftward.
    			if (propReverseScale && !IsVertical())
	    		{
					point = maxWorldExtent - (float)((val - ScaleValueMin) * transformRatio);
		    	}
			    else if (!propReverseScale && !IsVertical())
				{
					// Horizontal normal: ScaleValueMin maps to the left end.
					point = minWorldExtent + (float)((val - ScaleValueMin) * transformRatio);
				}
				else if (propReverseScale && IsVertical())
				{
					// Vertical reversed: ScaleValueMin maps to the top.
					point = minWorldExtent + (float)((val - ScaleValueMin) * transformRatio);
				}
				else
				{
					// Vertical normal: ScaleValueMin maps to the bottom. Value 25 in the example
					// gives 290 - 25 * 2.8 = 220.
					point = maxWorldExtent - (float)((val - ScaleValueMin) * transformRatio);
				}
				// The position along the bar becomes one coordinate. The other is the bar edge
				// facing the labels, so 25 on a Right scale becomes (70, 220).
				switch (propScalePosition)
				{
					case ScalePosition.Right:
						screenPoint = new PointF(scaleRect.Right,point);
						break;
					case ScalePosition.Left:
						screenPoint = new PointF(scaleRect.Left,point);
						break;
					case ScalePosition.Bottom:
						screenPoint = new PointF(point,scaleRect.Bottom);
						break;
					case ScalePosition.Top:
						screenPoint = new PointF(point,scaleRect.Top);
						break;
				}
            }
            catch(Exception)
            {
            }
            return(screenPoint); 
        }

        /// <summary>Paints the scale labels and ticks.</summary>
        protected void PaintScale(PaintEventArgs e)
        {
            // The spacing divides by MajorTicks - 1, so at least two major ticks are needed, one
            // at each end.
            if (propMajorTicks < 2)
            {
                return;
            }

            // The catch does not rethrow, so the smoothing mode is restored at the end whether or
            // not painting failed.
            SmoothingMode previousSetting = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            try
            {
                // Pixel gap between major ticks: 280 pixels with 5 ticks gives 280 / 4 = 70.
                float interval1 = (maxWorldExtent - minWorldExtent) / ((float)propMajorTicks - 1F);

                // Value step between labels: 0 to 100 with 5 ticks gives 25.
                double majorInc = (propScaleValueMax - propScaleValueMin) / ((double)propMajorTicks - 1);
                
                // calculate the interval for minor ticks, if minor ticks are activated.
                float interval2 = 0;
                if (propMinorTicks > 0)
                {
                    // Minor ticks split each gap into MinorTicks + 1 pieces: 4 minors in a
                    // 70-pixel gap are 14 apart.
                    interval2 = interval1 / ((float)propMinorTicks + 1.0F);
                }

                // The walk starts at the ScaleValueMin end. firstPoint is kept as the start of the
                // axis line.
                PointF majorPoint = GetFirstTickPosition();
                PointF firstPoint = majorPoint;

                if (propScaleLabelsOn)
                {
                    // Label alignment follows the scale side and is set once for all labels in
                    // this pass.
                    switch (propScalePosition)
                    {
                        case ScalePosition.Right:
                            propScaleLabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Right);
                            break;
                        case ScalePosition.Left:
                            propScaleLabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Left);
                            break;
                        case ScalePosition.Bottom:
                            propScaleLabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Bottom);
                            break;
                        case ScalePosition.Top:
                            propScaleLabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Top);
                            break;
                    }
                }
                // draw the major tick marks and their respective labels
                for(int ii = 0; ii < propMajorTicks; ii++)
                {
                    DrawTick(e, majorPoint, true);

                    // draw the scale label
                    if (propScaleLabelsOn)
                    {
                        // Each label's value is computed from its index, not from the walked
                        // point, and is placed through TransformValueToScreenPoint: 0, 25, 50, 75,
                        // 100 in the example.
                        double labelValue = ScaleValueMin + majorInc * (double)ii;
                        PointF ptLabel = GetLabelPoint(labelValue);
                        string sLabel = GetScaleLabel(labelValue);
                        
                        propScaleLabelProperties.DrawString(e,sLabel,ptLabel);
                    }

                    // draw the minor tick
                    if (ii < propMajorTicks - 1)
                    {
                        // Minor ticks fill the gap after each major tick, so none are drawn past
                        // the last one.
                        DrawMinorTicks(e, majorPoint, interval2);
                    }

                    // go to the next major tick value.
                    if (ii < propMajorTicks - 1)
                    {
                        // After the loop, majorPoint is the last tick, which is the far end of the
                        // axis line.
                        majorPoint = GetNextTickPosition(majorPoint, interval1);
                    }
                }
                // draw the line covering the length of ticks
                if (propTickScaleLineOn)
                {
                    // The finally block disposes the pen even if DrawLine throws.
                    Pen pen = new Pen(propTickLineProperties.Color,propTickLineProperties.Thickness);
                    try
                    {
                        pen.DashStyle = propTickLineProperties.DashStyle;
                        pen.EndCap = LineCap.Round;
                        pen.StartCap = LineCap.Round;
                        e.Graphics.DrawLine(pen,firstPoint,majorPoint);
                    }
                    finally
                    {
                        if (pen != null)
                        pen.Dispose();
                    }
                }
            }
            catch(Exception)
            {
            }
            e.Graphics.SmoothingMode = previousSetting;
        }

        /// <summary>Calculates the tick label point for a specific numeric value.</summary>
        protected PointF GetLabelPoint(double labelValue)
        {
            // A NaN point from the transform stays NaN after the offset.
            PointF ptScreenLabel = this.TransformValueToScreenPoint(labelValue);

            try
            {
                // Moves the label away from the bar edge by the label offset, outward on the
                // scale's side.
                switch(propScalePosition)
                {
                    case ScalePosition.Right:
                        ptScreenLabel = new PointF(ptScreenLabel.X + propScaleLabelOffset,ptScreenLabel.Y); 
                        break;
                    case ScalePosition.Left:
                        ptScreenLabel = new PointF(ptScreenLabel.X - propScaleLabelOffset,ptScreenLabel.Y); 
                        break;
                    case ScalePosition.Bottom:
                        ptScreenLabel = new PointF(ptScreenLabel.X,ptScreenLabel.Y + propScaleLabelOffset); 
                        break;
                    case ScalePosition.Top:
                        ptScreenLabel = new PointF(ptScreenLabel.X,ptScreenLabel.Y - propScaleLabelOffset); 
                        break;
                }
            }catch(Exception)
            {
            }
            return(ptScreenLabel);
        }

        /// <summary>Draws the scale's minor ticks</summary>
        protected void DrawMinorTicks(PaintEventArgs e, PointF pointMajorTick, float interval)
        {
            // this could happen if the user turns on the minor ticks to zero.
            if (propMinorTicks < 1)
            {
                return;
            }
            try
            {
                PointF pointMinorTick = pointMajorTick;

                // Paint the minor ticks
                for(int ii = 1; ii <= propMinorTicks; ii++)
                {
                    // Each minor tick is measured from the major tick in the same direction
                    // GetNextTickPosition steps. With an interval of 14 they land 14, 28, 42 and
                    // 56 pixels past it.
                    switch(propScalePosition)
                    {
                        case ScalePosition.Left:
                        case ScalePosition.Right:
                            if (propReverseScale)
                            {
                                // Reversed vertical scales walk downward (Y grows); normal ones
                                // walk upward toward ScaleValueMax.
                                pointMinorTick = new PointF(pointMajorTick.X,pointMajorTick.Y + (interval * ii));	   				
                            }
                            else
                            {
                                pointMinorTick = new PointF(pointMajorTick.X,pointMajorTick.Y - (interval * ii));	   				
                            }
                        break;
                        case ScalePosition.Top:
                        case ScalePosition.Bottom:
                            if (propReverseScale)
                            {
                                // Reversed horizontal scales walk leftward from the right end;
                                // normal ones walk rightward.
                                pointMinorTick = new PointF(pointMajorTick.X - (interval * ii),pointMajorTick.Y);	   				
                            }
                            else
                            {
                                pointMinorTick = new PointF(pointMajorTick.X + (interval * ii),pointMajorTick.Y);	   				
                            }
                        break;

                    }
                    DrawTick(e, pointMinorTick, false);
                }
            }
            catch(Exception)
            {
            }
        }
        
        /// <summary>Draws a single tick mark</summary>
        protected void DrawTick(PaintEventArgs e, PointF point, bool isMajorTick)
        {
            try
            {
                float tickSize = propTickSize;
                if (!isMajorTick)
                {
                    // Minor ticks are half the length of major ticks, e.g. 5 pixels when TickSize
                    // is 10.
                    tickSize = (float)propTickSize / 2.0F;
                }
                PointF pointMaxTick = point;
                PointF pointMinTick = point;
                // InsideAxis points the tick into the bar and OutsideAxis points it away toward
                // the labels. ThroughAxis centres it on the edge; only in that case does
                // pointMinTick move off the edge.
                switch (propScalePosition)
                {
                    case ScalePosition.Left:
                        switch(propTickDrawStyle)
                        {
                            case TickDrawStyle.InsideAxis:
                                pointMaxTick = new PointF(point.X + tickSize, point.Y); 
                                break;
                            case TickDrawStyle.OutsideAxis:
                                pointMaxTick = new PointF(point.X - tickSize, point.Y); 
                                break;
                            case TickDrawStyle.ThroughAxis:
                                pointMinTick = new PointF(point.X - tickSize / 2.0F, point.Y);
                                pointMaxTick = new PointF(point.X + tickSize / 2.0F, point.Y);
                                break;
                        }                        
                        break;
                    case ScalePosition.Right:
                        switch(propTickDrawStyle)
                        {
                            case TickDrawStyle.InsideAxis:
                                pointMaxTick = new PointF(point.X - tickSize, point.Y); 
                                break;
                            case TickDrawStyle.OutsideAxis:
                                pointMaxTick = new PointF(point.X + tickSize, point.Y); 
                                break;
                            case TickDrawStyle.ThroughAxis:
                                pointMinTick = new PointF(point.X - tickSize / 2.0F, point.Y);
                                pointMaxTick = new PointF(point.X + tickSize / 2.0F, point.Y);
                                break;
                        }
                        break;
                    case ScalePosition.Top:
                        switch(propTickDrawStyle)
                        {
                            case TickDrawStyle.InsideAxis:
                                pointMaxTick = new PointF(point.X, point.Y + tickSize); 
                                break;
                            case TickDrawStyle.OutsideAxis:
                                pointMaxTick = new PointF(point.X, point.Y - tickSize); 
                                break;
                            case TickDrawStyle.ThroughAxis:
                                pointMinTick = new PointF(point.X, point.Y - tickSize / 2.0F);
                                pointMaxTick = new PointF(point.X, point.Y + tickSize / 2.0F);
                                break;
                        }
                        break;
                    case ScalePosition.Bottom:
                        switch(propTickDrawStyle)
                        {
                            case TickDrawStyle.InsideAxis:
                                pointMaxTick = new PointF(point.X, point.Y - tickSize); 
                                break;
                            case TickDrawStyle.OutsideAxis:
                                pointMaxTick = new PointF(point.X, point.Y + tickSize); 
                                break;
                            case TickDrawStyle.ThroughAxis:
                                pointMinTick = new PointF(point.X, point.Y - tickSize / 2.0F);
                                pointMaxTick = new PointF(point.X, point.Y + tickSize / 2.0F);
                                break;
                        }
                        break;
                }
                // Draws the tick with the same line properties PaintScale uses for the axis line.
                propTickLineProperties.PaintLine(e, pointMinTick, pointMaxTick);
            }
            catch(Exception)
            {
            }
        }
        /// <summary>
        /// gets first tick position
        /// </summary>
        /// <returns></returns>
        protected virtual PointF GetFirstTickPosition()
        {
            PointF screenPoint = new PointF(Single.NaN, Single.NaN);

            // NaN is returned when the bar has no area.
            if (scaleRect.Width <= 0 || scaleRect.Height <= 0)
            {
                return(screenPoint);
            }
            
            try
            {
                // Returns the screen point of ScaleValueMin, matching TransformValueToScreenPoint:
                // the bottom for a normal vertical scale, the top when reversed, the left end for
                // a normal horizontal scale, the right end when reversed.
                switch (propScalePosition)
                {
                    case ScalePosition.Left:
                        if (propReverseScale)
                        {
                            screenPoint = new PointF(scaleRect.Left, minWorldExtent);
                        }
                        else
                        {
                            screenPoint = new PointF(scaleRect.Left, maxWorldExtent);
                        }
                        break;
                    case ScalePosition.Right:
                        if (propReverseScale)
                        {
                            screenPoint = new PointF(scaleRect.Right, minWorldExtent);
                        }
                        else
                        {
                            screenPoint = new PointF(scaleRect.Right, maxWorldExtent);
                        }
                        break;
                    case ScalePosition.Top:
                        if (propReverseScale)
                        {
                            screenPoint = new PointF(maxWorldExtent, scaleRect.Top);
                        }
                        else
                        {
                            screenPoint = new PointF(minWorldExtent, scaleRect.Top);
                        }
                        break;
                    case ScalePosition.Bottom:
                        if (propReverseScale)
                        {
                            screenPoint = new PointF(maxWorldExtent, scaleRect.Bottom);
                        }
                        else
                        {
                            screenPoint = new PointF(minWorldExtent, scaleRect.Bottom);
                        }
                        break;
                }
            }
            catch(Exception)
            {
            }
            return(screenPoint);
        }
        /// <summary>
        /// gets next tick position
        /// </summary>
        /// <param name="curPosition"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        protected virtual PointF GetNextTickPosition(PointF curPosition, float interval)
        {
            // Stays NaN for a ScalePosition outside the four cases.
            PointF screenPoint = new PointF(Single.NaN, Single.NaN);
            try
            {
                switch (propScalePosition)
                {
                    case ScalePosition.Left:
                    case ScalePosition.Right:
                        // Steps in the same directions as DrawMinorTicks. With an interval of 70,
                        // a normal vertical scale goes from Y 290 to 220, 150, 80 and 10.
                        if (propReverseScale)
                        {
                            screenPoint = new PointF(curPosition.X, curPosition.Y + interval);
                        }
                        else
                        {
                            screenPoint = new PointF(curPosition.X, curPosition.Y - interval);
                        }
                        break;
                    case ScalePosition.Top:
                    case ScalePosition.Bottom:
                        if (propReverseScale)
                        {
                            screenPoint = new PointF(curPosition.X - interval, curPosition.Y);
                        }
                        else
                        {
                            screenPoint = new PointF(curPosition.X + interval, curPosition.Y);
                        }
                        break;
                }
            }
            catch(Exception)
            {
            }

            return(screenPoint);
            
        }
       
        ///<summary>Writes the device properties to the XML node.</summary>
        ///<param name="doc">Owner document for all XmlNodes</param>
        ///<param name="flags"><see cref="WidgetFlags"/> for determining if default values 
        ///should be written/ignored./</param>
        ///<param name="element">The XmlElement node to place this objects properties into.</param>
        protected override void WriteDeviceToXmlNode(XmlDocument doc, 
            TemplateWidgetFlags flags, XmlElement element)
        {
            try
            {
                // The base class writes its elements first, then this level adds its three to the
                // same element.
                base.WriteDeviceToXmlNode(doc, flags, element);

                // XmlHelper.IgnoreDefaultValue, given the flags and the property name, decides
                // whether each element is omitted.
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "ScalePosition"))
                {
                    // The enum is written by name, and ReadDeviceFromXmlNode parses that name
                    // back.
                    XmlHelper.WriteElementString(doc, element, "scalePosition", this.ScalePosition.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "ScaleThickness"))
                {
                    XmlHelper.WriteElementString(doc, element, "scaleThickness", this.ScaleThickness.ToString());
                }

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "ReverseScale"))
                {
                    XmlHelper.WriteElementString(doc, element, "reverseScale", this.ReverseScale.ToString());
                }
 
            }catch(Exception)
            {
            }
        }

        ///<summary>Read the device properties from the xml node.</summary>
        ///<param name="node">XmlNode to read from.</param>
        ///<param name="flags">WidgetFlags to use in determining if default values were saved.</param>
        protected override void ReadDeviceFromXmlNode(XmlNode node, TemplateWidgetFlags flags)
        {
            try
            {
                // Base properties are read first, in the same order they were written.
                base.ReadDeviceFromXmlNode(node, flags);

                if (XmlHelper.DoesElementExist(node, "scalePosition"))
                {
                    // The parse ignores case. An unknown name throws, the catch swallows it, and
                    // the later elements are not read.
                    this.ScalePosition = (ScalePosition) Enum.Parse(typeof(ScalePosition), XmlHelper.ReadElementString(node, "scalePosition"), true);
                }

                if (XmlHelper.DoesElementExist(node, "scaleThickness"))
                {
                    // Assigned through the property setters, so each loaded value fires the
                    // changed event.
                    this.ScaleThickness = XmlHelper.ReadElementInt(node, "scaleThickness");
                }

                if (XmlHelper.DoesElementExist(node, "reverseScale"))
                {
                    this.ReverseScale = XmlHelper.ReadElementBoolean(node, "reverseScale");
                }
            }catch(Exception)
            {
            }
        }
        #endregion

        #region Public Methods

        /// <summary>Adds a new fill condition to the end of the list</summary>
        public int AddFillCondition(IFillCondition fillCondition)
        {
            // ArrayList.Add returns the new item's index, which equals the count before the add.
            int fillIndex = fillConditionList.Add(fillCondition);
            return(fillIndex);
        }

        /// <summary>Removes a fill condition from the given index</summary>
        public void RemoveFillCondition(int index)
        {
            try
            {
                // An index at or past Count is ignored. A negative index makes RemoveAt throw, and
                // the empty catch swallows that.
                if (index < fillConditionList.Count)
                {
                    fillConditionList.RemoveAt(index);
                }
            }catch
            {
            }
        }

        /// <summary>
        /// removes all fill conditions from the list.
        /// </summary>
        public void RemoveAllFillConditions()
        {
            // Removes every entry but keeps the list object itself.
            fillConditionList.RemoveRange(0, fillConditionList.Count);
        }

        /// <summary>returns a reference to a fill condition from the List</summary>
        public IFillCondition GetFillCondition(int index)
        {
            // An out-of-range index returns null instead of throwing.
            if (index >= 0 && index < fillConditionList.Count)
            {
                return((IFillCondition)fillConditionList[index]);
            }
            else
            {
                return(null);
            }
        }

        /// <summary>returns the number of fill conditions on the list.</summary>
        public int GetFillConditionCount()
        {
            // Returns 0 when the list is null.
            if (fillConditionList != null)
            {
                return(fillConditionList.Count);
            }
            return(0);
        }
		/// <summary>
		/// paint the fill conditions inside of the grid
		/// </summary>
		/// <param name="e"></param>
		/// <param name="rect"></param>
        internal void PaintFillConditions(PaintEventArgs e, Rectangle rect)
		{
			PointF maxPoint;
			PointF minPoint;
			PointF swapPoint;
			PointF location;
			SizeF size;
			double minValue;
			double maxValue;

			// Each fill condition becomes a band between the screen points of its MinValue and
			// MaxValue, spanning the full cross-size of rect.
			foreach (IFillCondition lnr in fillConditionList)
			{	
				maxValue = double.NaN;
				minValue = double.NaN;
				// Conditions whose IsVisible() is false are skipped.
				if (lnr.IsVisible() && minValue != double.NaN && maxValue != double.NaN)
				{
					location = new PointF(0,0);
					size = new SizeF(0,0);
					minPoint = PointF.Empty;
					maxPoint = PointF.Empty;
					switch (ScalePosition)
					{
						case ScalePosition.Top:
						case ScalePosition.Bottom:
							minPoint = TransformValueToScreenPoint(lnr.MinValue());
							maxPoint = TransformValueToScreenPoint(lnr.MaxValue());
							// A reversed horizontal scale puts MaxValue to the left of MinValue,
							// so the points are swapped to keep the width positive.
							if (ReverseScale)
							{
								swapPoint = maxPoint;
								maxPoint = minPoint;
								minPoint = swapPoint;
							}
							// The band spans the full height of rect; only its X range comes from
							// the values.
							location = new PointF(minPoint.X, (float)rect.Y);
							size = new SizeF(maxPoint.X - minPoint.X, (float)rect.Height);
							break;

						case ScalePosition.Left:
						case ScalePosition.Right:
							minPoint = TransformValueToScreenPoint(lnr.MinValue());
							maxPoint = TransformValueToScreenPoint(lnr.MaxValue());
							// A normal vertical scale puts MaxValue above MinValue. In the
							// example, 20..40 maps to Y 234 and 178; after the swap the band
							// starts at Y 178 and is 56 high.
							if (!ReverseScale)
							{
								swapPoint = maxPoint;
								maxPoint = minPoint;
								minPoint = swapPoint;
							}
							// The band spans the full width of rect; only its Y range comes from
							// the values.
							location = new PointF((float)rect.X, minPoint.Y);
							size = new SizeF((float)rect.Width, maxPoint.Y - minPoint.Y);
							break;
					}
                    // Each condition paints with its own BackgroundFill, in list order, so later
                    // conditions draw over earlier ones where they overlap.
                    lnr.BackgroundFill.FillRect(e, location, size);
				}
			}
		}

        #endregion	
    }
}
