namespace SolvoTro.IxsaVex.Charting
{
	using System;
	using System.Collections;
	using SolvoTro;
	using SolvoTro.IxsaVex.SeriesData;
	using SolvoTro.GSNet.Charting;


	/// <summary>
	///    <para>These charts plot purely on X and Y (only 2D)</para>
	///		<para>Supports area, bar, candlestick, highlow, line, range, stick charts</para>
	///		<para>Uses series X as categories, no grouping, no stacking, not in parallel and no drop lines</para>
	/// </summary>
	internal class ChartTypeCommon2DCategory : ChartType2DLinear
	{
		/// <summary>
		///		<para>This flag should be set to true by any derived class to indicate that the 
		///		drawing being described is performedin a horizontal manner, i.e. with a horizontal bars.</para>
		/// </summary>
		protected bool isHorizontalTypeChart = false; // default:vertical bars


		/// <summary>
		///  Constructor
		/// </summary>
		public ChartTypeCommon2DCategory() : base()
		{
		}


		/// <summary>
		///  Compares the marker type value passed as a parameter with
		///  the characteristics of the current Chart Type, returning a flag indicating
		///  whether the two are compatible.
		/// </summary>
		/// <param name="markerType">The marker type.</param>
		/// <returns>
		///  True if the markers can coexist.</returns>
		public override bool CanMarkerCoexist(MarkerType markerType)
		{
			// ReconcileSeriesDrawingProperties resets any type not listed here to CurChartType.
			// With this set, its Range, Bubble, CandleStick and HighLow branches are reached only
			// through a derived type's default marker type.
			bool retval = false;

			switch (markerType)
			{
				case MarkerType.CurChartType:
				case MarkerType.Bar:
				case MarkerType.Line:
				case MarkerType.Scatter:
				case MarkerType.Area:
				case MarkerType.Stick:
					retval = true;
					break;
			}
			return retval;
		}


		/// <summary>
		///  Generates the Grid drawing objects.
		/// </summary>
		/// <param name="grid">The grid.</param>
		/// <param name="seriesDrawingList">List of series drawings.</param>
		/// <param name="axisMap">Mapping axes names to objects.</param>
		/// <param name="visualGridObjList">The visual grid object list.</param>
		/// <param name="startDataPoint">The start data point.</param>
		/// <param name="endDataPoint">The end data point.</param>
		public override void GenerateGridDrawingObjects(
			Grid grid,
			SeriesDrawingCollection seriesDrawingList, 
			Hashtable axisMap, 
			ArrayList visualGridObjList,
			int startDataPoint, int endDataPoint)
		{
			// Handle 2 special cases of pareto: ascending or descending based on Y-values
			// (Note that the SeriesDrawing object has already resolved the value and will always return the first one)
			AxisX axisX = (AxisX) axisMap [AxisTypes.X];

			// Pareto ordering sorts by the Y values of the first series only. It applies only in
			// Normal mode with at least one series. Once a sorted array is stored, later calls
			// reuse it instead of sorting again.
			if (axisX.IsPareto)
			{
				if (AxisMode.Category == axisX.AxisMode && seriesDrawingList.Count > 0)
				{
					if (axisX.IsSortedDataArrayNull())
					{
						// no sorted data points yet means we need to sort it
						int sortStartPt = 0;
						int sortEndPt = 0;
						// The sort range is taken from the first series' MaxDataPoints, 0 to
						// MaxDataPoints-1.
						int maxDataPoints = seriesDrawingList.GetSeriesDrawing(0).MaxDataPoints;

						int tmpStep;// dummy if Calc step makes no sense
						CalcDataPointRange(
								0,
								maxDataPoints - 1,
								maxDataPoints,
								out sortStartPt,
								out sortEndPt,
								out tmpStep);

						int [] height = null;
		
						DataPointSorter soterr = new DataPointSorter();
						height = soterr.Sort(seriesDrawingList.GetSeriesDrawing (0).GetSeries(), SeriesComponent.Y, sortStartPt, sortEndPt);
						// The sorted indices are stored with their starting point.
						// GetSortedDataPoint then maps axis positions to data indices for every
						// series.
						axisX.SetSortedDataPoints(height, sortStartPt);
					}
				}
			}

			// Separate the drawing types:
			ArrayList areaList = new ArrayList();
			ArrayList lineList = new ArrayList();
			ArrayList barList = new ArrayList();
			ArrayList symbolList = new ArrayList();

			// An exception here leaves the lists as filled so far, and drawing continues with
			// them.
			try
			{
				
				// Reconciled series are bucketed by resolved marker type. Sticks go with lines and
				// are drawn in the line pass. Types not listed are not drawn by this method.
				foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
				{
					if(seriesDrawing.IsReconciled)
					{
						MarkerType tempMarkerType = seriesDrawing.MarkerType;
		
						if (MarkerType.CurChartType == tempMarkerType)
							tempMarkerType = this.GetDefaultMarkerType();
			
						switch (tempMarkerType)
						{
							case MarkerType.Area:
								areaList.Add(seriesDrawing);
								break;
							case MarkerType.Bar:
								barList.Add(seriesDrawing);
								break;
							case MarkerType.Line:
							case MarkerType.Stick:
								lineList.Add(seriesDrawing);
								break;
							case MarkerType.Scatter:
								symbolList.Add(seriesDrawing);
								break;
						}
					}
				}
			}

			catch (Exception)
			{
			}
			

			//
			// generate the AREA markers
			//
			{
				// see if I want to do the non-stacked area markers
			  
				try
				{
					// Series counters are 1-based and count within each marker-type list.
					int seriesCounter = 1;
					// A derived type can draw the whole area list itself. When it returns true,
					// the per-series area loop is skipped.
					if(HandleAreaSeriesList(grid, areaList, axisMap, visualGridObjList,
							 startDataPoint, endDataPoint) == false)
					{
						foreach (SeriesDrawing seriesDrawing in areaList)
						{
							GenerateGridDrawingObjectForSeries(grid, axisMap,visualGridObjList, seriesDrawing, seriesCounter, areaList.Count, startDataPoint, endDataPoint);
							seriesCounter++;
						}
					}

					//
					// generate bar markers
					//

				
					if( HandleBarSeriesList(grid, barList, axisMap, visualGridObjList, startDataPoint, endDataPoint) == false )
					{
						// bars overlap
						AxisX theXAxis = (AxisX) axisMap [AxisTypes.X];
						// Overlapped bars that are not first-on-top are generated last to first.
						// The counter runs from Count down to 1 so each bar keeps its own
						// position; 3 bars give 3, 2, 1. Only this path goes through the
						// overridable GenerateBarGridDrawingObjectForSeries.
						if(theXAxis.BarOverlap != 0 && !theXAxis.IsOverlappedFirstOnTop)
						{
							seriesCounter = barList.Count;
							for (int i = barList.Count - 1; i >= 0; i--)
							{
								SeriesDrawing seriesDrawing = (SeriesDrawing) barList[i];
								GenerateBarGridDrawingObjectForSeries(grid, axisMap,visualGridObjList, seriesDrawing, seriesCounter, barList.Count, startDataPoint, endDataPoint);
								seriesCounter--;
							}
						}
						else 
						{
							seriesCounter = 1;
							foreach (SeriesDrawing seriesDrawing in barList)
							{
								GenerateGridDrawingObjectForSeries(grid, axisMap,visualGridObjList, seriesDrawing, seriesCounter, barList.Count, startDataPoint, endDataPoint);
								seriesCounter++;
							}
							
						}
					}

					//
					// generate the line markers
					//

					seriesCounter = 1;
					// Objects reach visualGridObjList in this order: areas, bars, lines and
					// sticks, then symbols. An exception in one pass skips the passes after it.
					foreach (SeriesDrawing seriesDrawing in lineList)
					{
						GenerateGridDrawingObjectForSeries(grid, axisMap,visualGridObjList, seriesDrawing, seriesCounter, lineList.Count, startDataPoint, endDataPoint);
						seriesCounter++;
					}

					//
					// generate the scatter markers
					//

					seriesCounter = 1;
					foreach (SeriesDrawing seriesDrawing in symbolList)
					{
						GenerateGridDrawingObjectForSeries(grid, axisMap,visualGridObjList, seriesDrawing, seriesCounter, symbolList.Count, startDataPoint, endDataPoint);
						seriesCounter++;
					}
          
				}

				catch (Exception)
				{
				}
			}
		}


		/// <summary>
		///  Generates a single drawing object for the bar chart.
		/// </summary>
		/// <remarks>
		///  Calls the parent chart's GenerateGridDrawingObjectForSeries() passing 
		///  the n'th series and total series parameters.  The ChartTypeBarGrouped 
		///  version overloads this method to determine the appropriate value for 
		///  these two arguments.</remarks>
		/// <param name="grid">The grid.</param>
		/// <param name="axisMap">Mapping axes names to objects.</param>
		/// <param name="visualGridObjList">The visual grid object list.</param>
		/// <param name="seriesDrawing">The series drawing.</param>
		/// <param name="nthSeries">The n'th series.</param>
		/// <param name="totalSeries">The total series.</param>
		/// <param name="startDataPoint">The start data point.</param>
		/// <param name="endDataPoint">The end data point.</param>
		protected virtual void GenerateBarGridDrawingObjectForSeries( 
			Grid grid, 
			Hashtable axisMap, 
			ArrayList visualGridObjList,
			SeriesDrawing seriesDrawing, 
			int nthSeries, 
			int totalSeries,
			int startDataPoint, 
			int endDataPoint)
		{
			// Forwards unchanged; derived bar types override this to supply their own series
			// position and count.
			GenerateGridDrawingObjectForSeries(grid, axisMap, 
				visualGridObjList, seriesDrawing, nthSeries, totalSeries, 
				startDataPoint, endDataPoint);
		}


		/// <summary>
		///  Generates the Grid drawing object for the series.
		/// </summary>
		/// <param name="grid">The grid.</param>
		/// <param name="axisMap">Mapping axes names to objects.</param>
		/// <param name="visualGridObjList">The visual grid object list.</param>
		/// <param name="seriesDrawing">The series drawing.</param>
		/// <param name="nthSeries">The n'th series.</param>
		/// <param name="totalSeries">The total series.</param>
		/// <param name="startDataPoint">The start data point.</param>
		/// <param name="endDataPoint">The end data point.</param>
		protected virtual void GenerateGridDrawingObjectForSeries(
			Grid grid, 
			Hashtable axisMap, 
			ArrayList visualGridObjList,
			SeriesDrawing seriesDrawing, 
			int nthSeries, 
			int totalSeries,
			int startDataPoint, 
			int endDataPoint)
		{
			try
			{	
				// A marker type without a case leaves seriesMarker null, and nothing is added for
				// that series.
				MarkerType markerType = seriesDrawing.MarkerType;
		
				if (MarkerType.CurChartType == markerType)
					markerType = this.GetDefaultMarkerType();
				
				SeriesMarkerBase seriesMarker = null;

				switch (markerType)
				{
					case MarkerType.Area:
						seriesMarker = new SeriesMarker2DArea(grid, seriesDrawing, axisMap);
						break;
					case MarkerType.Bar:
						seriesMarker = CreateBarSeriesMarker(grid, seriesDrawing, axisMap, nthSeries, totalSeries);
						break;
					case MarkerType.Line:
						seriesMarker = new SeriesMarker2DLine(grid, seriesDrawing, axisMap);
						break;
					case MarkerType.Scatter:
						seriesMarker = new SeriesMarker2DScatter(grid, seriesDrawing, axisMap);
						break;
					case MarkerType.Stick:
						seriesMarker = new SeriesMarker2DStick(grid, seriesDrawing, axisMap);
						break;
				}

				if (seriesMarker != null)
				{
					// Drawing objects are generated before the marker is added. If generation
					// throws, the marker is not added to the list.
					seriesMarker.GenerateDrawingObjects(startDataPoint, endDataPoint);
					visualGridObjList.Add(seriesMarker);
				}
			}

			catch (Exception)
			{
			}
		}


		/// <summary>
		///  Constructs a bar Series Marker object, using vertical or horizontal bars in 
		///  a particular (single) mode.
		/// </summary>
		/// <remarks>
		///  Bar charts of vertical or horizontal variety in all modes draw using 
		///  the same methodology, with different class implementations.</remarks>
		/// <param name="grid">The grid.</param>
		/// <param name="seriesDrawing">The series drawing.</param>
		/// <param name="axisMap">Mapping axes names to objects.</param>
		/// <param name="nthSeries">The n'th series.</param>
		/// <param name="totalSeries">The total series.</param>
		/// <returns>
		///  Instance of SeriesMarkerBase.</returns>
		protected SeriesMarkerBase CreateBarSeriesMarker(Grid grid, 
			SeriesDrawing seriesDrawing, 
			Hashtable axisMap, 
			int nthSeries, 
			int totalSeries)
		{
			SeriesMarkerBase marker = null;

			// isHorizontalTypeChart is set by derived types and selects the horizontal bar class.
			if (isHorizontalTypeChart)
			{
				marker = new SeriesMarker2DBarHorz(grid, seriesDrawing, axisMap, nthSeries, totalSeries);
			}
			else
			{
				marker = new SeriesMarker2DBar(grid, seriesDrawing, axisMap, nthSeries, totalSeries);
			}
			return marker;
		}


		/// <summary>
		///  Validates the current data and adjusts values as necessary to make them valid.	
		/// </summary>
		/// <remarks>
		///		<para>You must call this method prior to SeriesDrawing.Validate().</para>
		/// </remarks>
		/// <param name="seriesDrawing">A SeriesDrawing object.</param>
		/// <param name="index">The series drawing index.</param>
		public override bool ReconcileSeriesData(SeriesDrawing seriesDrawing, int index)
		{
			// Passes straight through to the base reconciliation.
			return base.ReconcileSeriesData (seriesDrawing, index);
		}


		/// <summary>
		///  Reconciles the chart drawing state of the SeriesDrawing object to be characteristic of 
		///  the object being charted in this type.
		/// </summary>
		/// <remarks>
		///  Marker Type is converted from curChartType, this flags are changed to reflect current type chart type. 
		///  A marker type that cannot coexist with the chart type is reset to the current chart type.</remarks>
		public override void ReconcileSeriesDrawingProperties(SeriesDrawing seriesDrawing)
		{
			
			try 
			{
				// An incompatible type is written back to the series as CurChartType, so the
				// stored MarkerType changes before being resolved to the default.
				MarkerType markerType = seriesDrawing.MarkerType;

				if(!CanMarkerCoexist(markerType))
				{
					seriesDrawing.MarkerType = MarkerType.CurChartType;
					markerType = MarkerType.CurChartType;
				}

				if (MarkerType.CurChartType == markerType)
					markerType = this.GetDefaultMarkerType();

				// Marker labels are turned off for every marker type in this family.
				seriesDrawing.MarkerLabelsOn = false;


				switch (markerType)
				{
					// Area and Bar change only SymbolsOn; LinesOn and SticksOn keep their earlier
					// values.
					case MarkerType.Area:
						seriesDrawing.SymbolsOn = false;
						break;
					case MarkerType.Bar:
						seriesDrawing.SymbolsOn = false;
						break;
					case MarkerType.Line:
						seriesDrawing.LinesOn = true;
						seriesDrawing.SymbolsOn = false;
						seriesDrawing.SticksOn = false;
						break;
					case MarkerType.Scatter:
						seriesDrawing.LinesOn = false;
						seriesDrawing.SymbolsOn = true;
						seriesDrawing.SticksOn = false;
						break;
					case MarkerType.Stick:
						seriesDrawing.LinesOn = false;
						seriesDrawing.SymbolsOn = false;
						seriesDrawing.SticksOn = true;
						break;
					case MarkerType.Range:
						seriesDrawing.LinesOn = true;
						seriesDrawing.SymbolsOn = false;
						seriesDrawing.SticksOn = false;
						break;
					case MarkerType.Bubble:
						seriesDrawing.SymbolsOn = false;
						break;
					case MarkerType.CandleStick:
						seriesDrawing.SymbolsOn = false;
						break;
					case MarkerType.HighLow:
						seriesDrawing.SymbolsOn = false;
						break;
				}
			}

			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Gives derived chart types the chance to generate the bar markers themselves.
		/// Returns false if no bars or if we do not handle overlaps or overlays
		/// </summary>
		/// <param name="grid">Grid object which is the parent of the 3d2D object</param>
        /// <param name="barList">list of bar series drawings</param>
		/// <param name="axisMap">Mapping axes names to objects.</param>
		/// <param name="visualGridObjList">The visual grid object list.</param>
		/// <param name="startDataPoint">The start data point.</param>
		/// <param name="endDataPoint">The end data point.</param>
		protected virtual bool HandleBarSeriesList(Grid grid, 
			ArrayList barList, 
			Hashtable axisMap, 
			ArrayList visualGridObjList,
			int startDataPoint, int endDataPoint)
		{
			return false;
		}


		/// <summary>
		///  Gives derived chart types the chance to generate the area markers themselves.
		///  Returns false if the areas were not handled.
		/// </summary>
		/// <param name="grid">Grid object which is the parent of the 3d2D object</param>
		/// <param name="areaList">list of areaList</param>
		/// <param name="axisMap">Mapping axes names to objects.</param>
		/// <param name="visualGridObjList">The visual grid object list.</param>
		/// <param name="startDataPoint">The start data point.</param>
		/// <param name="endDataPoint">The end data point.</param>
		protected virtual bool HandleAreaSeriesList(Grid grid, 
			ArrayList areaList, 
			Hashtable axisMap, 
			ArrayList visualGridObjList,
			int startDataPoint, int endDataPoint)
		{
			return false;
		}


		/// <summary>
		///  Determines whether the enumerated AxisType contains any series that
		///  will be represented as bars.
		/// </summary>
		/// <remarks>
		///  This method is called by the Grid object, passing the index into
		///  an array list of axes.  The axis object encapsulated in the
		///  array list slot is an AxisBase-derived object.
		///  Also called by Grid to determine if the area layer is a candlestick or high-low chart.
		/// </remarks>
		/// <param name="axis">Axis object.</param>
		/// <param name="seriesDrawingList">List of series drawings.</param>
		/// <returns>
		///  True if the axis contains any series to be represented as bars.</returns>
		public override bool DoesContainSideBySideBars(AxisBase axis, SeriesDrawingCollection seriesDrawingList)
		{
			// Only a MarkerType stored as Bar counts; CurChartType is not resolved to the default
			// here.
			bool retval = false;

			try
			{
				foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
				{
					if (seriesDrawing.IsReconciled)
					{
						if ((axis.DoesSeriesBelongToAxis(seriesDrawing)) &&
							(MarkerType.Bar == seriesDrawing.MarkerType))
						{
							retval = true;
							break;
						}
					}
				}
			}

			catch (Exception)
			{
			}

			return retval;
		}


		/// <summary>
		///  Activates any axes that the ChartType needs.
		/// </summary>
		/// <remarks>
		///  By default, activates the AxisType.XPrime and YPrime, if needed by
		///  any series drawing object.  
		///  ChartType-derived objects can override this method to update or modify
		///  any axis type that they require.</remarks>
		/// <param name="seriesDrawingList">List of series drawings.</param>
		/// <param name="grid">The grid.</param>
		public override void ActivateOptionalAxis(SeriesDrawingCollection seriesDrawingList, Grid grid)
		{
			try
			{
				// Each prime axis is activated when any reconciled series maps to it and
				// deactivated otherwise, so every call resets both. The helper runs afterwards
				// with the same list.
				bool activateXPrime = false;
				bool activateYPrime = false;

				foreach (SeriesDrawing series in seriesDrawingList)
				{
					if (series.IsReconciled)
					{
						if (series.MapToXPrime)
							activateXPrime = true;

						if (series.MapToYPrime)
							activateYPrime = true;
					}
				}

				if (activateXPrime)
					grid.ActivateAxis(AxisTypes.XPrime);
				else
					grid.DectivateAxis(AxisTypes.XPrime);
				
				if (activateYPrime)
					grid.ActivateAxis(AxisTypes.YPrime);
				else
					grid.DectivateAxis(AxisTypes.YPrime);

				AxisTypeListHelper theHelper = new AxisTypeListHelper();
				theHelper.ActivateOptionalAxis(seriesDrawingList, grid);
			}

			catch (Exception)
			{
			}
		}


		/// <summary>
		///  Create MarkerIconBase-derived object for the enumerated MarkerType.  The
		///  characteristics of the derived MarkerIconBase object are adjusted
		///  based on the drawing characteristics of the chart type.
		/// </summary>
		/// <remarks>
		///  The detailed MarkerIcon object creation is performed in a derived object by 
		///  overriding this implementation.
		/// </remarks>
		/// <param name="legendObjPtr">
		///  LegendObject into which the MarkerIcon object is placed.</param>
		/// <param name="seriesMarkerType">
		///  Marker Type from SeriesDrawing object.</param>
		/// <returns>
		///  MarkerIconBase-derived object.</returns>
		public override MarkerIconBase CreateMarkerIcon(
			LegendObject legendObjPtr, 
			MarkerType seriesMarkerType)
		{
			MarkerIconBase markerIcon;

			// Stick, CurChartType and any other unlisted type fall back to a plain MarkerIconBase.
			switch (seriesMarkerType)
			{
				case MarkerType.Area:
					markerIcon = new MarkerIconArea(legendObjPtr);
					break;
				case MarkerType.Bar:
					markerIcon = new MarkerIconBar(legendObjPtr);
					break;
				case MarkerType.Bubble:
					markerIcon = new MarkerIconBubble(legendObjPtr);
					break;
				case MarkerType.CandleStick:
					markerIcon = new MarkerIconCandleStick(legendObjPtr);
					break;
				case MarkerType.HighLow:
					markerIcon = new MarkerIconHighLow(legendObjPtr);
					break;
				case MarkerType.Line:
					markerIcon = new MarkerIconLine(legendObjPtr);
					break;
				case MarkerType.Pie:
					markerIcon = new MarkerIconPie(legendObjPtr);
					break;
				case MarkerType.Range:
					markerIcon = new MarkerIconRange(legendObjPtr);
					break;
				case MarkerType.Scatter:
					markerIcon = new MarkerIconScatter(legendObjPtr);
					break;
				default:
					markerIcon = new MarkerIconBase(legendObjPtr);
					break;
			}
			return markerIcon;
		}
	
	
		/// <summary>
		///  Reconciles the axis properties overriding the default behavior.
		/// </summary>
		/// <param name="axisMap">Mapping axes names to objects.</param>
		public override void ReconcileAxisProperties(Hashtable axisMap)
		{
			// X axes are forced horizontal and Y axes vertical, none reversed. The same variable
			// is reused for the prime axes, and missing axes are skipped.
			AxisX xAxis = (AxisX) axisMap[AxisTypes.X];

			if (xAxis != null)
			{
				xAxis.SetAxisHorizontal(true);
				xAxis.ReverseValueDirection = false;
			}

			xAxis = (AxisX) axisMap[AxisTypes.XPrime];

			if (xAxis != null)
			{
				xAxis.SetAxisHorizontal(true);
				xAxis.ReverseValueDirection = false;
			}

			AxisY yAxis = (AxisY) axisMap[AxisTypes.Y];

			if (yAxis != null)
			{
				yAxis.SetAxisHorizontal(false);
				yAxis.ReverseValueDirection = false;
			}

			yAxis = (AxisY) axisMap[AxisTypes.YPrime];

			if (yAxis != null)
			{
				yAxis.SetAxisHorizontal(false);
				yAxis.ReverseValueDirection = false;
			}
		}
	}
}
