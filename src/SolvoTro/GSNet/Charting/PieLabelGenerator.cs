/*
 * Base for the pie label layout strategies, sharing the marker list, the largest pie bounds, the
 * grid and the series settings. Generate runs the three hooks in a fixed order (prepare, label
 * point, line points), and each hook does nothing unless a subclass overrides it.
 */
using System.Collections;
using System.Drawing;
using System.Web;

namespace SolvoTro.GSNet.Charting
{
	internal class PieLabelGenerator
	{
        protected ArrayList   m_markerList;
		protected RectangleF  m_maxBoundingRect;
        protected Grid        m_grid;
        protected SeriesDrawing m_seriesDrawing;

		public PieLabelGenerator(ArrayList markerList, RectangleF maxBoundingRect, Grid grid, SeriesDrawing seriesDrawing)
		{
			m_markerList  = markerList;
			m_maxBoundingRect = maxBoundingRect;
            m_grid    = grid;
            m_seriesDrawing = seriesDrawing;
		}

        virtual protected void GenerateLabelLinePoints() {}
        virtual protected void GenerateLabelPoint() {}
        virtual protected void PrepareForLabelGeneration() {}

        public void Generate()
        {
            // Preparation runs first because subclasses compute shared state there that the later
            // steps read. Label points come before line points because lines may depend on them.
            PrepareForLabelGeneration();
            GenerateLabelPoint();
			GenerateLabelLinePoints(); 
        }

    }
}
