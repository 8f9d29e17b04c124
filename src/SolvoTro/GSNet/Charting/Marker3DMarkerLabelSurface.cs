/*
 * Computes and paints up to four corner labels for one panel of a 3D surface chart. The
 * constructor stores a second series and two flags, then GenerateMarkerLabel fills in label text
 * and positions. The back-left corner (points[0]) is labelled whenever the main series has labels
 * on, and the back-right corner (points[1]) only on the last stratum. For the last series only,
 * front-left (points[3]) and front-right (points[2], last stratum only) come from the second
 * series. PaintMarkerLabel applies the same conditions when drawing. Each label is the user label
 * if one is set, else the Y value at its data point index.
 */
using System;
using System.Data;

using System.Drawing;

using SolvoTro.GSNet.Engine3D;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Charting;
using SeriesData = SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Engine3D;

namespace SolvoTro.GSNet.Charting
{

	#region Class Marker3DMarkerLabelSurface

	/// <summary>
	/// Summary description for Marker3DMarkerLabelSurface.
	/// </summary>
	internal class Marker3DMarkerLabelSurface: Marker3DMarkerLabel
	{
		#region -- 3D surface specific properties
		
		/// <summary>
		/// Second series that supplies the front-corner labels; null turns them off.
		/// </summary>
		internal SeriesDrawing  seriesDrawingB;
		protected string backLeftLabel;
		private PointF backLeftPt;
		private string backRightLabel;
		private PointF backRightPt;
		private string frontRightLabel;
		private PointF frontRightPt;
		private string frontLeftLabel;
		private PointF frontLeftPt;
		#endregion

		#region -- added 11-3-2004 for detecting last stratum or last series
		/// <summary>
		/// When true, the right-hand corners are also labelled, using data point DataPoint + 1.
		/// </summary>
		internal  bool    isLastStratum = false;
		/// <summary>
		/// When true, front-corner labels are taken from seriesDrawingB.
		/// </summary>
		internal  bool    isLastSeries  = false;
		#endregion

		public Marker3DMarkerLabelSurface( Graphics g, PointF[] points, Surface surface, 
			SeriesDrawing seriesDrawing, int dataPoint, SeriesDrawing seriesDrawB, bool lastStratum, bool lastSeries)
			: base (g, points, surface, seriesDrawing, dataPoint)
			{
			this.seriesDrawingB = seriesDrawB;

			#region -- added 11-3-2004 for detecting last stratum or last series
			isLastStratum = lastStratum;
			isLastSeries  = lastSeries;
			#endregion


			// Runs last so that the flags and seriesDrawingB are already set when it reads them.
			GenerateMarkerLabel( g, points);
			}


		#region Marker3DMarker members: GenerateMarkerLabel(), PaintMarkerLabel(), GetLabelPoint(), GetMarkerLabel(),  SurfaceHasLabel(), AdjustForLabelGap()


		internal override void GenerateMarkerLabel( Graphics g, PointF[] points)
			{
			if (((this.SeriesDrawing != null) && (this.SeriesDrawing.MarkerLabelsOn)) && ( SurfaceHasLabel() ) )
				{
				this.backLeftLabel = GetMarkerLabel( this.DataPoint);
				// The corners are read by index: 0 back-left, 1 back-right, 2 front-right, 3
				// front-left; the indexes used depend on the flags.
				this.backLeftPt = GetLabelPoint( g, points[0], this.backLeftLabel);
				this.backLeftPt = this.AdjustForLabelGap( this.backLeftPt);

				#region -- 3D surface specific code: Paint() override comes only for surface markers...

				if (isLastStratum)
					{
					this.backRightLabel = GetMarkerLabel( this.DataPoint + 1);
					this.backRightPt = GetLabelPoint( g, points[1], this.backRightLabel);
					this.backRightPt = AdjustForLabelGap( this.backRightPt);
					}

				#endregion

				}

			#region -- labels for front corner points from the second series
			// Independent of the first block: the front labels depend on seriesDrawingB's own
			// MarkerLabelsOn, not on the main series.
			if (isLastSeries &&
				((seriesDrawingB != null) && (seriesDrawingB.MarkerLabelsOn)) && (SurfaceHasLabel() ) )
			{

				if (isLastStratum)
				{
					frontRightLabel = GetMarkerLabel( this.seriesDrawingB, DataPoint + 1);
					frontRightPt = GetLabelPoint( g, points[2], this.seriesDrawingB, frontRightLabel);
					frontRightPt = AdjustForLabelGap( this.seriesDrawingB, frontRightPt);
				}

				frontLeftLabel = GetMarkerLabel( this.seriesDrawingB, DataPoint);
				frontLeftPt = GetLabelPoint( g, points[3], this.seriesDrawingB, frontLeftLabel);
				frontLeftPt = AdjustForLabelGap( this.seriesDrawingB, frontLeftPt);
			}
			#endregion

			}

		protected virtual PointF GetLabelPoint( Graphics g, PointF verticePt, string label)
			{
				return GetLabelPoint( g, verticePt, this.SeriesDrawing, label);
			}

		/// <summary>
		/// Centres the text horizontally on the vertex and puts its bottom edge on it; e.g. vertex
		/// (200, 80) with a label 40 wide and 14 high gives (180, 66). Any exception leaves the
		/// result at (0, 0).
		/// </summary>
		protected virtual PointF GetLabelPoint( Graphics g, PointF verticePt, SeriesDrawing seriesDrawing, string label)
			{
				PointF labelPt = new PointF(0.0f, 0.0f);

				try
				{
					using (Font markerLabelFont = seriesDrawing.MarkerLabelProperties.Font)
					{
						SizeF labelSize = g.MeasureString(label, markerLabelFont);
						labelPt = new PointF(verticePt.X - labelSize.Width/2.0f, verticePt.Y - labelSize.Height);
					}
				}
				catch (Exception)
				  {}
				return labelPt;
			}


		protected override PointF AdjustForLabelGap( PointF labelPt)
			{
				return AdjustForLabelGap( this.SeriesDrawing, labelPt);
			}


		/// <summary>
		/// A non-zero gap moves the point up by that amount (down if negative); zero returns the
		/// point unchanged.
		/// </summary>
		protected virtual PointF AdjustForLabelGap( SeriesDrawing seriesDrawing, PointF labelPt)
			{

				if (seriesDrawing.MarkerLabelGap != 0) //  0 indicates auto-space in code
				{
					float labelGap = seriesDrawing.MarkerLabelGap;
					labelPt = new PointF( labelPt.X, labelPt.Y - labelGap);
				}

				return labelPt;
			}


		/// <summary>
		/// Returns the user label for the index if one is set, else the series Y value at that
		/// index as text. Any exception returns "0", the string form of YSeriesValue.
		/// </summary>
		public virtual string GetMarkerLabel( SeriesDrawing seriesDrawing, int dataPointIndex)
			{
				string formattedLabel;
				float YSeriesValue = 0;

				try
				{
					object userDefinedLabel 
						= seriesDrawing.GetUserMarkerLabel( dataPointIndex);
					if (userDefinedLabel != null)
					{
						formattedLabel = userDefinedLabel.ToString();
					}
					else
					{
						var series = seriesDrawing.GetSeries();
						
						
						formattedLabel = series.GetValue( SeriesData.SeriesComponent.Y, dataPointIndex).ToString();
					}
				}
				catch (Exception)
				{
					formattedLabel= YSeriesValue.ToString();
				}

				return formattedLabel;
			}


		/// <summary>
		/// Each group is drawn with its own series' MarkerLabelProperties, so the front labels take
		/// seriesDrawingB's styling.
		/// </summary>
		public override void PaintMarkerLabel( Graphics g)
			{

			if (((this.SeriesDrawing != null) && (this.SeriesDrawing.MarkerLabelsOn))	 && ( SurfaceHasLabel() ) )
				{
				this.SeriesDrawing.MarkerLabelProperties.DrawString( g, this.backLeftLabel, this.backLeftPt);


				#region -- 3D surface specific code: labels for back and right corner points

					if (this.isLastStratum)
					{
					this.SeriesDrawing.MarkerLabelProperties.DrawString( g, this.backRightLabel, this.backRightPt);
					}
				#endregion

				}


			#region -- labels for front corner points from the second series
			if (isLastSeries && 
				((seriesDrawingB != null) && (seriesDrawingB.MarkerLabelsOn))	 && ( SurfaceHasLabel() ) )
			{
				if (isLastStratum)
				{
						this.seriesDrawingB.MarkerLabelProperties.DrawString( g, this.frontRightLabel, this.frontRightPt);
				}
						this.seriesDrawingB.MarkerLabelProperties.DrawString( g, this.frontLeftLabel, this.frontLeftPt);
			}
			#endregion
			}


		/// <summary>
		/// Always true, so only the series and flag checks decide which labels exist.
		/// </summary>
		public override bool SurfaceHasLabel()
			{
 			return true;
			}


		#endregion
	}

	#endregion
}
