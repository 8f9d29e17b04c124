using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SolvoTro.IxsaVex.Charting;
using SeriesData = SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// WGSSeriesMarker3DPie class
	/// </summary>
	public class SeriesMarker3DPie : SeriesMarkerPieBase, System.Collections.IComparer
	{
		/// <summary>
		/// 
		/// </summary>
		internal float m_pieRatio=0f;

		/// <summary>
		/// 
		/// </summary>
		internal int m_pieThickness=1;

		/// <summary>
		/// 
		/// </summary>
		private Matrix clipMatrix = null;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="wrapper"></param>
		public SeriesMarker3DPie(Grid grid, SeriesDrawing wrapper, System.Collections.Hashtable axisMap)
			: 
			base(grid,wrapper, axisMap) 
		{
		}	//WGSSeriesMarker3DPie

		/// <summary>
		/// GenerateDrawingObjects subclasses Implementations
		/// </summary>
		/// <param name="startDataPoint"></param>
		/// <param name="endDataPoint"></param>
		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{	
            try
            {
                int startPtIndex = 0;
                int endPtIndex = 0;
                int numPts = 0;
                this.CalcDataPointRange(startDataPoint, endDataPoint, out startPtIndex, out endPtIndex, out numPts);
                // Test if we need to expand the viewport so we don't clip the exploded piece.
                float maxExplodeDist = this.GetMaxExplodeDistance(startPtIndex, endPtIndex);

                int pieRadius = ((AxisPie)this.m_axisPie).GetMaxPieRadius();
                // Test for circle size boundary condition
                if (pieRadius < 2)
                {
                    return;
                }

                PointF centerPoint = ((AxisPie)this.m_axisPie).GetCenterPoint();

                float realRadius = (float)(pieRadius * ((float)this.seriesDrawing.PieSize / 100f));

                // Compute the actual piece percent, angle, angleSpan and instantiate a
                // Marker3DPie object.  Also add to a marker list.
                // Then display the label with a label detection/removal algorithm to
                // prevent overlapping labels.

                // Get the data point y values and add them up.
                float[] adjustedDataPoints = new float[numPts];
                float[] slicePercents = new float[numPts];

                float totalY = 0;

                for (int i = 0; i < numPts; i++)
                {
                    adjustedDataPoints[i] = (float)this.seriesDrawing.GetSeries().GetValue(SeriesData.SeriesComponent.Y, i + startPtIndex);

                    // Check for negative Y values and replace with zeros
                    if (adjustedDataPoints[i] < 0f)
                    {
                        adjustedDataPoints[i] = 0f;
                    }

                    totalY += adjustedDataPoints[i];
                }

                // A rotation of 0 gives a ratio of 1 and a rotation of 45 gives 0.5; the ratio is
                // clamped to between 0.01 and 1.
                this.m_pieRatio = (90f - this.seriesDrawing.Pie3DRotation) / 90f;

                // Clamp values to (0 >= x <= 1) range
                if (1.0f < this.m_pieRatio)
                {
                    this.m_pieRatio = 1.0f;
                }
                else if (0.01f > this.m_pieRatio)
                {
                    this.m_pieRatio = 0.01f;
                }

                // The thickness shrinks with the cosine of the ratio times 90 degrees, for example
                // ratio 0.5 gives 20 times cos 45, which is 14; it never drops below one pixel.
                this.m_pieThickness = (int)(this.seriesDrawing.Pie3DThickness * Math.Cos(this.m_pieRatio * 90d * Math.PI / 180d));
                this.m_pieThickness = Math.Max(1, this.m_pieThickness);

                float curAngle = (float)((AxisPie)this.m_axisPie).GetStartAngle();
                float angleSpan = 0f;

                bool lastSlice = false;

                for (int i = 0; i < numPts; i++)
                {
                    // Only the clockwise direction marks the last point as the last slice; if that
                    // point is zero it is skipped, and no marker gets the flag.
                    if (i == numPts - 1 && ((AxisPie)this.m_axisPie).Direction == RotationDirection.Clockwise)
                    {
                        lastSlice = true;
                    }

                    slicePercents[i] = (adjustedDataPoints[i] / totalY) * 100f;

                    angleSpan = (slicePercents[i] / 100f) * 360f;

                    if (!(angleSpan > 0f))
                    {
                        continue;
                    }

                    if (((AxisPie)this.m_axisPie).Direction == RotationDirection.CounterClockwise)
                    {
                        curAngle -= angleSpan;
                    }

                    ArrayList labelText = new ArrayList();

                    this.CreateMarkerLabel(adjustedDataPoints[i], this.seriesDrawing, this.m_axisPie, labelText);

                    this.CreateMarkerLabel(slicePercents[i], this.seriesDrawing, this.m_axisPie, labelText);

                    string percentText = (string)labelText[1];
                    percentText += "%";
                    labelText[1] = percentText;

                    // Normalize negative angles so they are between 0 and 360
                    float startAngle = curAngle;
                    if (startAngle < 0f)
                    {
                        startAngle += 360f;
                    }
                    // Normalize angles greater than 360 so they are between 0 and 360
                    else if (startAngle >= 360f)
                    {
                        startAngle -= 360f;
                    }

                    // Graphics.FillPie is failing at angles close to zero (sliver)
                    // Handle our angle boundary condition.  
                    // Make it start at 0.1 degrees from scratch and not go higher than 359.9 degrees
                    float tmpSpan = angleSpan;
                    // A span that rounds to under 0.1 degree is drawn as 0.1; the start angle is
                    // kept at or below 359.9 so the drawn arc stays within the circle.
                    float tmp = (float)Math.Round(tmpSpan, 1);
                    if (tmp < 0.1f)
                    {
                        tmpSpan = 0.1f;
                        if ((float)Math.Round(startAngle,1) > 359.9f)
                        {
                            startAngle = 359.9f;
                        }
                    }

                    Marker3DPie markerObj = new Marker3DPie(
                        this.grid,
                        this.seriesDrawing,
                        i + startPtIndex,
                        centerPoint,
                        realRadius,
                        startAngle,
                        tmpSpan,
                        labelText,
                        adjustedDataPoints[i],
                        slicePercents[i],
                        lastSlice,
                        this.m_pieRatio,
                        this.m_pieThickness,
                        maxExplodeDist,
                        this.PieLabelPainter);

                    this.markerList.Add(markerObj);

                    if (((AxisPie)this.m_axisPie).Direction == RotationDirection.Clockwise)
                    {
                        // curAngle moves by the real span, not the widened one, so following
                        // slices keep their true positions.
                        curAngle += angleSpan;
                    }
                }

                // Sort markerList before drawing to simulate a Z value so
                // we can draw poro and edges in the correct order.
                this.markerList.Sort(this);

                base.GenerateDrawingObjects(startPtIndex, endPtIndex);

            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.Message);
            }
		}	//GenerateDrawingObjects

		// Compares two marker objects
		#region IComparer Members

		/// <summary>
		/// Primarily used for Z-value comparisons
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public int Compare(object x, object y)
		{
			// Markers with the same start angle compare as equal.
			int retVal = 0;

			try
			{
				Marker3DPie markerX = x as Marker3DPie;
				Marker3DPie markerY = y as Marker3DPie;

				float _startA = markerX.StartAngle;
				float _angleSpanA = markerX.AngleSpan;

				float _startB = markerY.StartAngle;
				float _angleSpanB = markerY.AngleSpan;

				// If start angles are different, differentiate by start angle
				int _startAdiff=0;
				if(_startA<_startB)
					_startAdiff = -1;
				else if(_startA>_startB)
					_startAdiff = 1;
				
				// Angles are judged against 270, which these rules treat as the dividing angle for
				// depth order.
				if(_startAdiff!=0)
				{

					
					// This is where the logic gets interesting

					// Find the logical start angles in the 0-360 degree
					// circle as not to confuse the lessthan and greater than
					// symbols that may get directions reversed in QBASIC.
					// Make workable copies.
					float _angleStartA = _startA%360;
					float _angleStartB = _startB%360;

						
					// If the start angle of one of them is 270 then it can't 
					// really be solved as a z- value because it's nearly a toss up
					// as to whether it should appear in front of or behind the 
					// other marker object and have the right behind edges show 
					// themselves.  Cross your fingers.
					if(Math.Round(_angleStartA,2)==Math.Round(270d,2))
					{
						// When one slice starts at 270, the other one's side of 270 alone decides
						// the order.
						if(_angleStartB < 270f)
							retVal = - _startAdiff;
						else
							retVal = _startAdiff;
					}
					else if(Math.Round(_angleStartB,2)==Math.Round(270d,2))
					{
						if(_angleStartA < 270f)
							retVal = - _startAdiff;
						else
							retVal = _startAdiff;
					}
					// if one of the two slices starts on or before 270
					// and doesn't complete a full 360 degree circle then
					// the one that starts on is in front on the one that is
					// not in front.
					else if
						(
						(_angleStartA<270f)
						&&
						(_angleStartA+_angleSpanA > 270f)
						)
					{
						// A slice that spans 270 is placed by comparing its start against the
						// other start.
						if(_angleStartA>_angleStartB)
							retVal = -_startAdiff;
						else
							retVal = _startAdiff;
					}
					else if
						(
						(_angleStartB<270f)
						&&
						(_angleStartB+_angleSpanB > 270f)
						)
					{
						if(_angleStartB>_angleStartA)
							retVal = -_startAdiff;
						else
							retVal = _startAdiff;
					}
					// As long as you don't start on 270 (tomorrow expect the
					// least complicated of the rules) then you are either in 
					// front of or behind the marker based on whether you start
					// before 270 or after 270.  (Not hard).
					else if
						(
						((_angleStartA<270f)&&(_angleStartB<270f))
						||
						((_angleStartA>270f)&&(_angleStartB>270f))
						)
					{
						// Both starts on the same side of 270 keep their plain start-angle order.
						retVal = _startAdiff;
					}
					else if
						(
						((_angleStartA<270f)&&(_angleStartB>270f))
						||
						((_angleStartA>270f)&&(_angleStartB<270f))
						)
					{
						// Starts on opposite sides of 270 reverse the start-angle order.
						retVal = -_startAdiff;
					}

				}
			}
			catch (Exception ex)
			{
				// A non-Marker3DPie argument gives null, and the failure is caught here so the
				// pair compares as equal.
				System.Diagnostics.Debug.Write(ex.Message);
			}

			return retVal;
		}

		#endregion

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		protected void Draw3DPie(System.Windows.Forms.PaintEventArgs e)
		{

			try
			{
				// The code at 0 degrees in the QBASIC version
				// is different than the other angles, I have emulated
				// that too because the graphic differences are interesting.
				Graphics graphics = e.Graphics; 

				// Periphery segments drawing logic
				this.DrawPeriphery180UpTo360(graphics);
				// The back periphery is drawn first, then the side edges, then the front periphery
				// and the tops last, so nearer parts cover farther ones; changing this order
				// changes what shows.
				this.DrawEdges270DownTo180(graphics);
				this.DrawEdges270UpTo360(graphics);
				this.DrawEdges0To180(graphics);
				this.DrawPeriphery0UpTo180(graphics);

				this.DrawTops(e);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Write(ex.Message);
			}
		}	//Draw3DPie

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		protected void DrawTops(System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				for(int i=0;i<this.markerList.Count;i++)
				{
					Marker3DPie markerObj = (Marker3DPie)this.markerList[i];

					if(Math.Round(markerObj.SlicePercent,1) > Math.Round(0d,1))
						markerObj.DrawTop(e);
				}

			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Write(ex.Message);
			}
		}	//DrawTops

		#region drawedges

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graphics"></param>
		protected void DrawEdges270DownTo180(Graphics graphics)
		{
			try
			{
				// The loop runs backward through the sorted list so that edges in this quarter are
				// drawn in reverse depth order.
				for(int i=this.markerList.Count - 1;i>=0;i--)
				{
					Marker3DPie markerObj = (Marker3DPie)this.markerList[i];

					// Draw Stop Edges From 270 down to 180
					if(
						Math.Round((double)((markerObj.EndAngle % 360)),2)==Math.Round(270d,2)
						||
						(
						(markerObj.EndAngle % 360) >= 180
						&& 
						((markerObj.EndAngle % 360) < 270)
						)
						)
						markerObj.DrawVisibleEndSide(graphics);

					if(
						Math.Round((double)((markerObj.StartAngle % 360)),2)==Math.Round(270d,2)
						||
						(
						(markerObj.StartAngle % 360) >= 180
						&& 
						((markerObj.StartAngle % 360) < 270)
						)
						)
						markerObj.DrawVisibleStartSide(graphics);
				}


			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Write(ex.Message);
			}
		}	//DrawEdges270DownTo180

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graphics"></param>
		protected void DrawEdges270UpTo360(Graphics graphics)
		{
		    try
		    {

                for (int i = 0; i <= this.markerList.Count - 1; i++)
                {
                    Marker3DPie markerObj = (Marker3DPie)this.markerList[i];

                    // Draw Start Edges From 270 Up To 360
                    if ((Math.Round((double)(markerObj.StartAngle % 360), 2) == Math.Round(0d, 2)
                        &&
                        Math.Round((double)(markerObj.StartAngle), 2) != Math.Round(0d, 2))
                        ||
                        (
                        (markerObj.StartAngle % 360) >= 270
                        &&
                        ((markerObj.StartAngle % 360) < 360)
                        )
                        )
                        markerObj.DrawVisibleStartSide(graphics);

                    // Draw Stop Edges From 270 Up To 360
                    if ((Math.Round((double)(markerObj.EndAngle % 360), 2) == Math.Round(0d, 2)
                        &&
                        Math.Round((double)(markerObj.EndAngle), 2) != Math.Round(0d, 2)
                        )
                        ||
                        (
                        (markerObj.EndAngle % 360) >= 270
                        &&
                        ((markerObj.EndAngle % 360) < 360)
                        )
                        )
                        markerObj.DrawVisibleEndSide(graphics);

                    // Handle 360 degree complete circles
                    if (Math.Round((double)(markerObj.StartAngle + markerObj.AngleSpan), 2) == Math.Round(360d, 2))
                        markerObj.DrawVisibleEndSide(graphics);

                    // Handle 0 degree complete circles
                    if (Math.Round((double)(markerObj.StartAngle), 2) == Math.Round(0d, 2))
                        markerObj.DrawVisibleStartSide(graphics);
                }

		    }
		    catch (Exception ex)
		    {
		        System.Diagnostics.Debug.Write(ex.Message);
		    }
		}	//DrawEdges270UpTo360

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graphics"></param>
		protected void DrawEdges0To180(Graphics graphics)
		{
			try
			{


				// This where the sorting order comes into play
				int q = this.markerList.Count -1;
				int j=0;

				// Two indexes move toward each other from both ends of the sorted list; each pass
				// draws the pair's near edges and then moves the end whose slice is farther away.
				while(j<q)
				{
					// From 270 to start angle
					Marker3DPie _M3P = (Marker3DPie)this.markerList[q];
					// Distance from the start angle back to 270, for example a start of 200 gives
					// 70.
					float _startAdj = (270f - (_M3P.StartAngle%360));

					Marker3DPie _M3P2= (Marker3DPie)this.markerList[j];
					// End angle turned by 90 degrees, for example an end of 200 gives 290.
					float _endAdj = ((_M3P2.EndAngle%360)+90f)%360;

					// The front slice's edges are drawn before the back slice's edges, so j moves
					// forward and the q slice stays for the next pass.
					if(_endAdj<_startAdj)
					{
						// Draw The End Edge
						if(
							(_M3P2.StartAngle % 360) >=0f
							&& 
							((_M3P2.StartAngle % 360) < 90)
							)
							_M3P2.DrawVisibleStartSide(graphics);

						if(
							(_M3P2.EndAngle % 360) >=0f
							&& 
							((_M3P2.EndAngle % 360) < 90)
							)
							_M3P2.DrawVisibleEndSide(graphics);

						if(
							((_M3P.StartAngle % 360) >=0f)
							&& 
							((_M3P.StartAngle % 360) < 90)
							)
							_M3P.DrawVisibleStartSide(graphics);

						if(
							((_M3P.EndAngle % 360) >=0f)
							&& 
							((_M3P.EndAngle % 360) < 90)
							)
							_M3P.DrawVisibleEndSide(graphics);

						if((_M3P2.EndAngle % 360) >=90
							&& 
							((_M3P2.EndAngle % 360) < 180))
							_M3P2.DrawVisibleEndSide(graphics);

						if((_M3P2.StartAngle % 360) >=90
							&& 
							((_M3P2.StartAngle % 360) < 180))
							_M3P2.DrawVisibleStartSide(graphics);

						if((_M3P.EndAngle % 360) >=90
							&& 
							((_M3P.EndAngle % 360) < 180))
							_M3P.DrawVisibleEndSide(graphics);
						
						if((_M3P.StartAngle % 360) >=90
							&& 
							((_M3P.StartAngle % 360) < 180))
							_M3P.DrawVisibleStartSide(graphics);
						
						j++;


					}
					else 
					{

						// Draw The Start Edge
						if(
							((_M3P.StartAngle % 360) >=0f)
							&& 
							((_M3P.StartAngle % 360) < 90)
							)
							_M3P.DrawVisibleStartSide(graphics);

						if(
							((_M3P.EndAngle % 360) >=0f)
							&& 
							((_M3P.EndAngle % 360) < 90)
							)
							_M3P.DrawVisibleEndSide(graphics);

						if(
							(_M3P2.StartAngle % 360) >=0f
							&& 
							((_M3P2.StartAngle % 360) < 90)
							)
							_M3P2.DrawVisibleStartSide(graphics);

						if(
							(_M3P2.EndAngle % 360) >=0f
							&& 
							((_M3P2.EndAngle % 360) < 90)
							)
							_M3P2.DrawVisibleEndSide(graphics);


						if((_M3P.EndAngle % 360) >=90
							&& 
							((_M3P.EndAngle % 360) < 180))
							_M3P.DrawVisibleEndSide(graphics);
						
						if((_M3P.StartAngle % 360) >=90
							&& 
							((_M3P.StartAngle % 360) < 180))
							_M3P.DrawVisibleStartSide(graphics);


						if((_M3P2.EndAngle % 360) >=90
							&& 
							((_M3P2.EndAngle % 360) < 180))
							_M3P2.DrawVisibleEndSide(graphics);
						
						if((_M3P2.StartAngle % 360) >=90
							&& 
							((_M3P2.StartAngle % 360) < 180))
							_M3P2.DrawVisibleStartSide(graphics);

						// Here the q slice is done and the next slice from the back end is used.
						q = q-1;
					}
				}


			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Write(ex.Message);
			}
		}	//DrawEdges0To180

		#endregion

		#region drawperiphery

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graphics"></param>
		protected void DrawPeriphery180UpTo360(Graphics graphics)
		{
			try
			{

				// Two passes are made over the same slices: first backward, then forward.
				for(int i=this.markerList.Count - 1;i>=0;i--)
				{
					Marker3DPie markerObj = (Marker3DPie)this.markerList[i];

					// Draw visible periphery which exists between 180 and 360
					if(Math.Round(markerObj.SlicePercent,1) > Math.Round(0d,1))
						markerObj.DrawVisiblePeriphery(graphics,AngleToDraw.Between180and360);
				}



				for(int i=0;i<=this.markerList.Count - 1;i++)
				{
					Marker3DPie markerObj = (Marker3DPie)this.markerList[i];

					// Draw visible periphery which exists between 180 and 360
					if(Math.Round(markerObj.SlicePercent,1) > Math.Round(0d,1))
						markerObj.DrawVisiblePeriphery(graphics,AngleToDraw.Between180and360);
				}

			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Write(ex.Message);
			}
		}	//DrawPeriphery180UpTo360

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graphics"></param>
		protected void DrawPeriphery0UpTo180(Graphics graphics)
		{
			try
			{

				// Logic for drawing pie countour from 0 to 180
				Marker3DPie markerObj = null;

				if(this.markerList.Count>0)
					markerObj = this.markerList[0] as Marker3DPie;

				// Draw visible periphery which exists between 0 and 180

				if(markerObj!=null)
				{
					// The first sorted slice gets an early front periphery when it starts by 180
					// and ends at or past 270, before the pass over all slices.
					if(markerObj.StartAngle <= 180f && markerObj.EndAngle >= 270f)
					{
						if(Math.Round(markerObj.SlicePercent,1) > Math.Round(0d,1))
							markerObj.DrawVisiblePeriphery(graphics,AngleToDraw.Between0and180);
					}
				}


				for(int i=0;i<=this.markerList.Count - 1;i++)
				{
					Marker3DPie _M3P3 = (Marker3DPie)this.markerList[i];

					// Draw visible periphery which exists between 0 and 180
					if(Math.Round(_M3P3.SlicePercent,1) > Math.Round(0d,1))
						_M3P3.DrawVisiblePeriphery(graphics,AngleToDraw.Between0and180);
				}

			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Write(ex.Message);
			}
		}	//DrawPeriphery0UpTo180

		#endregion

		/// <summary>
		/// the paint method
		/// </summary>
		/// <param name="e"></param>
		public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
                // Clipping is set to the grid area so exploded slices and edges are not cut at the
                // plot margin; it is put back to the margin region after painting.
                TurnOffClipping(e);

                if ((this.markerList != null) && (this.markerList.Count > 0))
                {
                    this.Draw3DPie(e);
                }

                base.Paint(e);

                RestoreClipping(e);
            }
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Write(ex.Message);
			}
		}	//Paint
        private void TurnOffClipping(System.Windows.Forms.PaintEventArgs e)
        {
            //turn off clip before painting the edges and other items that are associated with pie charts.

            clipMatrix = e.Graphics.Transform;
            // The clip region is set under the saved grid transform so it lines up in grid
            // coordinates, then the current transform is put back.
            e.Graphics.Transform = grid.matrixSaved;
            e.Graphics.SetClip(grid.curGridClipRegion, System.Drawing.Drawing2D.CombineMode.Replace);
            e.Graphics.Transform = clipMatrix;
        }
        private void RestoreClipping(System.Windows.Forms.PaintEventArgs e)
        {
            //restore clip to whatever was there when coming into this paint method
            e.Graphics.Transform = grid.matrixSaved;

            // The transform saved in TurnOffClipping is put back and then disposed, so the two
            // calls must always be made as a pair.
            e.Graphics.SetClip(grid.curMarginClipRegion, System.Drawing.Drawing2D.CombineMode.Replace);
            
            e.Graphics.Transform = clipMatrix;
            if(clipMatrix != null)
            {
                clipMatrix.Dispose();
            }
        }
	}	//WGSSeriesMarker3DPie
}
