/*
 * Builds a legend entry for funnel charts whose text and color come either from a marker condition
 * or from the series. The four-argument constructor stores the condition and leaves
 * marker-condition mode on, while the three-argument one turns that mode off. GetName, PaintBoxes
 * and GetColor each branch on that mode. Painting and color also require the marker icon to be a
 * funnel icon before they use the condition.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class LegendObjectFunnel : LegendObject
	{

		IMarkerCondition markerCondition = null;
		bool useMarkerConditions = true;

		public LegendObjectFunnel(Legend newLegend,  SeriesDrawing newSeriesDrawing, ChartTypeBase chartTypeHelper, IMarkerCondition mc) 
							  : base(newLegend,  newSeriesDrawing, chartTypeHelper)
		{
			this.markerCondition = mc;
 
		}
		
		public LegendObjectFunnel(Legend newLegend,  SeriesDrawing newSeriesDrawing, ChartTypeBase chartTypeHelper) 
							  : base(newLegend,  newSeriesDrawing, chartTypeHelper)
		{
			useMarkerConditions = false;
 
		}

		public override String GetName()
		{
			string name = string.Empty;

			if(useMarkerConditions)
				name = this.markerCondition.Name;
			else
				name = this.GetSeries().SeriesName;

			return name;

		}

		public override void PaintBoxes(PaintEventArgs e)
		{
			try
			{
			// In marker-condition mode the funnel icon paints itself. Any exception thrown while
			// painting is caught and discarded.
			if(this.markerIcon is MarkerIconFunnel && useMarkerConditions)
				this.markerIcon.Paint(e);
			else
				base.PaintBoxes(e);

			        
			}
			catch (Exception) { }
        
   		}

        	public override Color GetColor()
        	{
			if(!(this.markerIcon is MarkerIconFunnel) || !useMarkerConditions)
                return base.GetColor();


			Color col;

			// Alpha starts fully opaque, and image, texture and unknown fill types keep it, so
			// they give opaque black.
			int a = 0xff;
			switch (this.markerCondition.MarkerFill.BackgroundType)
			{
				case BackgroundType.Simple:
					col = this.markerCondition.MarkerFill.Color;
					// Transparency is a percentage that maps inversely to alpha. For example, 40
					// gives (100 - 40) * 255 / 100 = 153 in integer arithmetic.
					a = (100 - this.markerCondition.MarkerFill.Transparency) * 0xff / 100;
					break;
				case BackgroundType.Pattern:
					col = this.markerCondition.MarkerFill.PatternForegroundColor;
					a = (100 - this.markerCondition.MarkerFill.Transparency) * 0xff / 100;
					break;
				case BackgroundType.Gradient:
					col = this.markerCondition.MarkerFill.GradientEndColor;
					a = (100 - this.markerCondition.MarkerFill.Transparency) * 0xff / 100;
					break;
				case BackgroundType.Image:
				case BackgroundType.Texture:
					col = Color.Black;
					break;
				default:
					col = Color.Black;
					break;
			}
		
			col = Color.FromArgb(a, col.R, col.G, col.B);			
			return col;

				
            
        	}


		/// <summary>
		/// Returns null when the entry was built without a marker condition.
		/// </summary>
		internal IMarkerCondition GetMarkerCondition()
		{
			if(useMarkerConditions)
				return this.markerCondition;
			else
				return null;
		}


	}

    
}
