using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// 
	/// </summary>
	public class SeriesMarker2DRadar : SeriesMarkerBase
    {
        internal AxisRadar axisRadar = null;
        internal PointF[] radarPts = null;
          
        /// <summary>
		/// 
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="wrapper"></param>
		public SeriesMarker2DRadar(Grid grid, SeriesDrawing wrapper, System.Collections.Hashtable axisMap) : base(grid, wrapper)
        {
            this.axisRadar = (AxisRadar)axisMap[AxisTypes.Radar];
        }	//WGSSeriesMarker2DRadar

		/// <summary>
		/// the paint method
		/// </summary>
		/// <param name="e"></param>
		public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
            try
            {
                // The filled shape is painted before base.Paint so the markers are drawn on top of
                // it.
                if (this.seriesDrawing.RadarFillEnabled == true)
                {
                    using (GraphicsPath radarPath = new GraphicsPath())
                    {
                        // radarPts is handed to AddPolygon as it stands, so it must be filled
                        // before painting with fill turned on.
                        this.CreateRadarPath(radarPath);
                        this.seriesDrawing.MarkerFill.FillPath(e, radarPath);
                    }
                }
                base.Paint(e);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.Message);
            }
        }	//Paint
		#region (protected and private methods )

		/// <summary>
        /// This method should only be called when the series type is an area series
		/// </summary>
		/// <param name="radarPath"></param>
        private void CreateRadarPath(GraphicsPath radarPath)
        {
            if (radarPath != null)
            {
                // The path is reset first so that reuse never joins old figures to the new
                // polygon.
                radarPath.Reset();
                radarPath.StartFigure();
                radarPath.AddPolygon(radarPts);
                radarPath.CloseFigure();
            }
        }	//CreateRadarPath

        #endregion
    }	//WGSSeriesMarkerRadar
}
