/*
 * Base for pie series markers. The constructor takes the pie axis from the axis map and builds a
 * label painter from the series' marker label settings. GenerateDrawingObjects then bounds the
 * slice markers already in markerList and, when labels are on, hands them to the generator for the
 * chosen label location. Paint sets the Graphics clip to the grid region around the base paint,
 * then to the margin region afterwards.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for MarkerPieBase.
	/// </summary>
	public partial class SeriesMarkerPieBase : SeriesMarkerBase
	{
		private		TextPainter		m_PieLabelPainter = null;
		protected RectangleF m_maxBoundingRect;
		/// <summary>
		/// Null when the axis map has no pie entry, since Hashtable returns null for a missing key.
		/// </summary>
		internal AxisBase m_axisPie = null;

      internal TextPainter PieLabelPainter
      {
         get
         {
            return m_PieLabelPainter;
         }
      }


		/// <summary>
		/// The transform saved by TurnOffClipping; RestoreClipping reapplies it and then disposes
		/// it, so the two must run as a pair in that order.
		/// </summary>
		private Matrix clipMatrix = null;

		public SeriesMarkerPieBase(Grid grid, SeriesDrawing wrapper, Hashtable axisMap):
			base(grid, wrapper)
		{
			this.m_axisPie = (AxisBase)axisMap[AxisTypes.Pie];
			this.PopulatePieLabelPainter();
		}

		private void PopulatePieLabelPainter()
		{
			m_PieLabelPainter = new TextPainter();
			m_PieLabelPainter.Color = this.seriesDrawing.MarkerLabelProperties.Color;
			m_PieLabelPainter.DrawShadow = this.seriesDrawing.MarkerLabelProperties.DrawShadow;
			using (Font itemFont = seriesDrawing.MarkerLabelProperties.Font)
			{
				Font fontClone = m_PieLabelPainter.Font = itemFont.Clone() as Font;
				if (fontClone != null) fontClone.Dispose();
			}
			
			m_PieLabelPainter.HorizontalAlignment = this.seriesDrawing.MarkerLabelProperties.HorizontalAlignment;
			m_PieLabelPainter.RotateAngle = this.seriesDrawing.MarkerLabelProperties.RotateAngle;
			m_PieLabelPainter.TextRenderingMode = this.seriesDrawing.MarkerLabelProperties.TextRenderingMode;
			m_PieLabelPainter.TextTransparency = this.seriesDrawing.MarkerLabelProperties.TextTransparency;
			m_PieLabelPainter.TextTrimmingMode = this.seriesDrawing.MarkerLabelProperties.TextTrimmingMode;
			m_PieLabelPainter.VerticalAlignment = this.seriesDrawing.MarkerLabelProperties.VerticalAlignment;
		}

		/// <summary>
		/// The clip is set under grid.matrixSaved so the region is read in the grid's saved
		/// coordinates, and then the caller's transform is put back.
		/// </summary>
		private void TurnOffClipping(PaintEventArgs e)
		{
			this.clipMatrix = e.Graphics.Transform;
			e.Graphics.Transform = grid.matrixSaved;
			e.Graphics.SetClip(this.grid.curGridClipRegion, CombineMode.Replace);
			e.Graphics.Transform = this.clipMatrix;
		}

		private void RestoreClipping(PaintEventArgs e)
		{
			// Restore the clipping -- need to turn off clipping in the grid to draw the series marker in the margins
			e.Graphics.Transform = grid.matrixSaved;
			e.Graphics.SetClip(grid.curMarginClipRegion, CombineMode.Replace);
			e.Graphics.Transform = this.clipMatrix;
			if (this.clipMatrix != null) this.clipMatrix.Dispose();
		}

		/// <summary>
		/// Largest explode distance over the inclusive point range. Returns 0 when the range is
		/// empty.
		/// </summary>
		/// <summary>
		/// The rectangle that holds every slice at its largest explode: the union of the slices'
		/// PieRectMaxExplode. The labels are placed around it.
		/// </summary>
		protected void GetMaxBoundingRect()
		{
			m_maxBoundingRect = RectangleF.Empty;
			// Markers that are not MarkerPieBase are skipped; with no pie markers the rectangle
			// stays Empty.
			foreach (object marker in markerList)
			{
				MarkerPieBase markerPie = marker as MarkerPieBase;
				if (markerPie == null)
					continue;
				m_maxBoundingRect = m_maxBoundingRect.IsEmpty ? markerPie.PieRectMaxExplode
					: RectangleF.Union(m_maxBoundingRect, markerPie.PieRectMaxExplode);
			}
		}

		/// <summary>
		/// The search starts at 0, so the result is never negative. Example: explodes of 0, 5 and 3
		/// over points 2 to 4 give 5.
		/// </summary>
		protected float GetMaxExplodeDistance(int startDataPoint, int endDataPoint)
		{
			float distance = 0.0f;
			for(int i = startDataPoint; i <= endDataPoint; i++)
			{
				float curPointDistance = this.seriesDrawing.GetDataPointExplode(i);
				if(distance < curPointDistance)
					distance = curPointDistance;
			}
			return distance;
		}	

		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
			// This reads markerList, so slice markers must be in it before this runs, or the
			// labels are placed around an empty rectangle.
			GetMaxBoundingRect();

			PieLabelGenerator pieLabelGen = null;
			if(this.seriesDrawing.MarkerLabelsOn == true)
			{
				// A location other than the three handled leaves no generator, so no labels are
				// made; only SmartLabels also gets the pie label painter.
				switch(this.seriesDrawing.PieLabelLocation)
				{
					case (PieLabelLocation.Inside):
						pieLabelGen = new PieLabelGeneratorInside(this.markerList, m_maxBoundingRect, this.grid, this.seriesDrawing);
						break;
					case (PieLabelLocation.Outside):
						pieLabelGen = new PieLabelGeneratorOutside(this.markerList, m_maxBoundingRect, this.grid, this.seriesDrawing);
						break;
					case (PieLabelLocation.SmartLabels):
						pieLabelGen = new PieLabelGeneratorSmartLabelMidPoint(this.markerList, m_maxBoundingRect, this.grid, this.seriesDrawing, this.m_PieLabelPainter);
						break;
				}
			}
			if(pieLabelGen != null)
			{
				pieLabelGen.Generate();
			}
		}

		public override void Paint(PaintEventArgs e)
		{
			TurnOffClipping(e);
			base.Paint(e);
			RestoreClipping(e);
		}	
	}	
}
