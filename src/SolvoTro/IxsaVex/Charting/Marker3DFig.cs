/*
 * Serves as the base for per-data-point figures in 3D charts: each instance pairs one data point
 * index with its SeriesDrawing and derives its tooltip, label, URL and extra string from that
 * pair. Each derivation prefers a per-point user value and falls back to a series-level or
 * computed one. CheckIfHorizontal and CheckIfStacked store in fields whether the series' chart
 * type is in the horizontal 3D bar group or the stacked group, so those fields are only meaningful
 * after the checks run. Marker3DFigHugged adds a Marker3DSingleFile reference and a flag that
 * starts true.
 */
using System;
using System.Drawing.Drawing2D;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker3DFig	
	{
		/// <summary>
		/// The protected constructor leaves the figure unbound, with no SeriesDrawing and DataPoint
		/// -1.
		/// </summary>
		protected Marker3DFig()
		{
			propSeriesDrawing=null;
			propDataPoint=-1;
		}
		
		internal SeriesDrawing propSeriesDrawing;
		public SeriesDrawing SeriesDrawing 
		{
			get{
				return propSeriesDrawing;
			}
		}
		internal int propDataPoint;
		public int DataPoint
		{
			get{
				return propDataPoint;
			}
		}

		/// <summary>
		/// A user tooltip for this point takes precedence. Otherwise the Y value, cast to float, is
		/// formatted with the default ToString, and if anything throws before a value is found the
		/// result is empty.
		/// </summary>
		internal string GetMarkerToolTip()
		{
			object toolTip = null;
			try{
				if (SeriesDrawing != null)
				{
					toolTip = SeriesDrawing.GetUserMarkerToolTip(DataPoint);
					if ((toolTip == null) && (SeriesDrawing.GetSeries() != null))
						toolTip = (((float)SeriesDrawing.GetSeries().GetValue(SeriesComponent.Y,DataPoint)).ToString());
				}
			}
			catch(Exception)
			{
			}

			if (toolTip != null)
				return toolTip.ToString();
			return "";
		}




		// ------------------------------------------------------------------

		// H/S
		internal bool isHorizontalChartType = false;
		/// <summary>
		/// SeriesDrawing must be set, because the chart type lookup is not guarded. The flag is
		/// true only for the five horizontal 3D bar types listed.
		/// </summary>
		protected void CheckIfHorizontal()
		{
			
			ChartType chartType = SeriesDrawing.chartTypeHelper.GetChartType();
			switch(chartType)
			{
				case ChartType.BarSimple3DHorizontal:							
				case ChartType.BarStacked3DHorizontal:							
				case ChartType.BarStackedFloating3DHorizontal:						
				case ChartType.BarStackedPercent3DHorizontal:					   
				case ChartType.BarZCluster3DHorizontal:
					isHorizontalChartType=true;
					return;
				default:
					break;
			}
			isHorizontalChartType=false;
			return;
			
		}

		internal bool isStackedChartType=false;
		/// <summary>
		/// Only the seventeen stacked area and bar types listed set the flag; any other chart type
		/// clears it.
		/// </summary>
		protected void CheckIfStacked()
		{
			
			ChartType chartType = SeriesDrawing.chartTypeHelper.GetChartType();
			switch(chartType)
			{
				case ChartType.AreaStacked2D:							
				case ChartType.AreaStacked3D:						
				case ChartType.AreaStackedFloating2D:					
				case ChartType.AreaStackedPercent2D:					
				case ChartType.AreaStackedPercent3D:				  
				case ChartType.BarStacked2D:						
				case ChartType.BarStacked2DHorizontal:				
				case ChartType.BarStacked3D:							
				case ChartType.BarStacked3DHorizontal:						
				case ChartType.BarStackedFloating2D:					
				case ChartType.BarStackedFloating2DHorizontal:				
				case ChartType.BarStackedFloating3D:				
				case ChartType.BarStackedFloating3DHorizontal:						
				case ChartType.BarStackedPercent2D:	
				case ChartType.BarStackedPercent2DHorizontal:				
				case ChartType.BarStackedPercent3D:			
				case ChartType.BarStackedPercent3DHorizontal:					   
					isStackedChartType=true;
					return;
				default:
					break;
			}
			isStackedChartType=false;
			return;
			
		}

		public Marker3DFig(SeriesDrawing seriesDrawing,int dataPoint)
		{
			propSeriesDrawing=seriesDrawing;
			propDataPoint=dataPoint;
		}
		/// <summary>
		/// The Y value is formatted with the 3D Y axis label mask when the context supplies one. A
		/// failure anywhere, such as a series that is null, gives the label 0.
		/// </summary>
		protected virtual string GetLabel(ImageMapContext imageMapContext)
		{
			
			string majorGridLabel;
			try{
				float curVal = (float)SeriesDrawing.GetSeries().GetValue(SeriesComponent.Y, DataPoint);

				if (imageMapContext != null &&
					imageMapContext.Grid != null &&
					imageMapContext.Grid.Axis3DY.LabelFormatMask != null)
				{
					majorGridLabel = curVal.ToString(imageMapContext.Grid.Axis3DY.LabelFormatMask);
				}
				else
				{
					majorGridLabel = curVal.ToString();
				}
			}
			catch(Exception)
			{
				majorGridLabel = "0";
			}
			return majorGridLabel;

		}
		/// <summary>
		/// Uses the same precedence as the internal GetMarkerToolTip, but the fallback goes through
		/// GetLabel, so it applies the axis format mask.
		/// </summary>
		protected string GetMarkerToolTip(ImageMapContext imageMapContext)
		{
			object toolTip=null;
			try{
				toolTip = SeriesDrawing.GetUserMarkerToolTip(DataPoint);
				if (toolTip == null)
					toolTip = GetLabel(imageMapContext);
			}
			catch(Exception)
			{
			}

			if (toolTip != null)
				return toolTip.ToString();
			return "";
		}



		/// <summary>
		/// A per-point URL takes precedence over the series-wide ImageMapUrl; on an exception the
		/// empty default is returned.
		/// </summary>
		protected string GetUrl()
		{
			string url = "";
			try{
				object retUrl = SeriesDrawing.GetUserMarkerUrl(DataPoint);
				if (retUrl != null)
				{
					url = retUrl.ToString();
				}
				else
				{
					url = SeriesDrawing.ImageMapUrl; // user set for the area
				}
			}
			catch(Exception)
			{
			}
			return url;
		}

		
		/// <summary>
		/// Uses the same precedence as GetUrl: the per-point extra string first, then the
		/// series-wide ImageMapExtraString.
		/// </summary>
		protected string GetExtraString()
		{
			string extraStr = "";
			try{
				object eStr = SeriesDrawing.GetUserMarkerExtraString(DataPoint);
				if (eStr != null)
				{
					extraStr = eStr.ToString();
				}
				else
				{
					extraStr = SeriesDrawing.ImageMapExtraString; // user set for the area
				}
			}
			catch(Exception)
			{
			}
			return extraStr;
		}
	}

	public class Marker3DFigHugged : Marker3DFig
	{
		protected Marker3DFigHugged()
		{
		}
		public Marker3DFigHugged(SeriesDrawing seriesDrawing, int dataPoint,Marker3DSingleFile cageHug) : base(seriesDrawing,dataPoint)
		{
			cageHugged = cageHug;
		}

		internal Marker3DSingleFile cageHugged;

		internal bool drawMarkerLabelsAfterAllMarkers = true;

	}
}
