using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// This is a helper class that does stuff that don't quite fit inside classes like
	/// AxisType or AxisListType.
	/// </summary>
	public class AxisTypeListHelper
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public AxisTypeListHelper()
		{
		}

		#region Axis Drawing related methods

		/// <summary>
		/// For each axis in the axisMap, there should only be one kind of axis that can be
		/// in the map at a time: AxisY or AxisYPrime or AxisX or AxisXPrime. This method prepares the
		/// 'AxisCoordinateSystem' member for this axis which is stored in the Axis2DLinear class.
		/// </summary>
		/// <param name="axis">An axis type member in the axisMap hashtable.</param>
		/// <param name="rect">Rectangle bounds for the each machine axis.</param>
		public void PrepareAxisCoordinateSystem(AxisBase axis, Rectangle rect,
			AxisYList axisListY, AxisXList axisListX, AxisYPrimeList axisListYPrime, AxisXPrimeList axisListXPrime)
		{
			// Every exception from any list is swallowed, so one failing axis stops the remaining
			// lists from being prepared without any trace. The axis argument is not read here; all
			// four lists are walked regardless of its type.
			try
			{
				// Only active axes get a coordinate system; ActivateOptionalAxis decides which
				// ones are active, so it should run before this.
				foreach (AxisY axisObj in axisListY)
				{
					if (axisObj.IsActive)
						axisObj.PrepareAxisCoordinateSystem(rect);
				}

				// X lists are prepared after Y lists, but each axis uses only the shared rect, so
				// the order between lists carries no dependency here.
				foreach (AxisX axisObj in axisListX)
				{
					if (axisObj.IsActive)
						axisObj.PrepareAxisCoordinateSystem(rect);
				}

				foreach (AxisYPrime axisObj in axisListYPrime)
				{
					if (axisObj.IsActive)
						axisObj.PrepareAxisCoordinateSystem(rect);
				}

				foreach (AxisXPrime axisObj in axisListXPrime)
				{
					if (axisObj.IsActive)
						axisObj.PrepareAxisCoordinateSystem(rect);
				}
			}
			catch (Exception )
			{
			}
		}

		/// <summary>
		///  Called by the chart class. This method will adjust the axis values in the supplied map so that
		/// the drawing range of the axes will encompass the data that should be present. The data
		/// that should be present is defined by the two arguments: startDataIndex and endDataIndex.
		/// </summary>
		/// <param name="axis">An axis type member in the axisMap hashtable.</param>
		/// <param name="seriesDrawingList">The list of chart data</param>
		/// <param name="chartTypeHelper">Class instance for the ChartType enumeration</param>
		/// <param name="startDataPoint">Index into first value in each array for each chart series to plot.</param>
		/// <param name="endDataPoint">Index into last+1 value in each array for each chart series to plot.</param>
		public void ReconcileAxisToData(AxisBase axis, SeriesDrawingCollection seriesDrawingList,
			ChartTypeBase chartTypeHelper, int startDataPoint, int endDataPoint,
			AxisYList axisListY, AxisXList axisListX, AxisYPrimeList axisListYPrime, AxisXPrimeList axisListXPrime)
		{
			// Like PrepareAxisCoordinateSystem, this walks all four lists whatever the axis
			// argument is, and a thrown exception silently skips every axis after it.
			try
			{
				// The data range is half-open: startDataPoint is the first index and endDataPoint
				// is one past the last, so start 0 and end 10 covers points 0 through 9.
				foreach (AxisY axisObj in axisListY)
				{
					if (axisObj.IsActive)
						axisObj.ReconcileAxisToData(seriesDrawingList, chartTypeHelper, startDataPoint, endDataPoint);
				}

				foreach (AxisX axisObj in axisListX)
				{
					if (axisObj.IsActive)
						axisObj.ReconcileAxisToData(seriesDrawingList, chartTypeHelper, startDataPoint, endDataPoint);
				}

				foreach (AxisYPrime axisObj in axisListYPrime)
				{
					if (axisObj.IsActive)
						axisObj.ReconcileAxisToData(seriesDrawingList, chartTypeHelper, startDataPoint, endDataPoint);
				}

				foreach (AxisXPrime axisObj in axisListXPrime)
				{
					if (axisObj.IsActive)
						axisObj.ReconcileAxisToData(seriesDrawingList, chartTypeHelper, startDataPoint, endDataPoint);
				}
			}
			catch (Exception )
			{
			}
		}

		/// <summary>
		/// This method generates a number of drawing objects for the grid lines & the axes.
		/// </summary>
		/// <param name="axis">The axis whose axis type selects the list to draw.</param>
		public void GenerateDrawingObjects(ArrayList visualGridObjListClip, ArrayList visualAxisList, 
			Hashtable axisListHash, AxisBase axis, AxisYList axisListY, AxisXList axisListX,
			AxisYPrimeList axisListYPrime, AxisXPrimeList axisListXPrime, 
			SeriesDrawingCollection seriesDrawingList)
		{
			// Only the list matching the type of the axis argument is drawn on each call, so the
			// caller must call once per axis type to get every axis.
			try
			{
				// The index i counts every axis in the list, active or not, because series map to
				// an axis by its position in the whole list.
				int i = 0;
				if (axis.GetAxisType() == AxisTypes.Y)
				{
					i = 0;
					foreach (AxisY axisObj in axisListY)
					{
						if (axisObj.IsActive)
						{
							// An AxisY is paired with an X or X prime axis through the series that
							// map to it; if no series names a valid partner, the overload without
							// a partner axis is used.
							Axis2DLinear correspondingAxis = GetCorrespondingAxis(axisObj.GetType(), i, 
								seriesDrawingList, axisListX, axisListXPrime);

							if ( correspondingAxis != null)
								axisObj.GenerateDrawingObjects(visualGridObjListClip, visualAxisList, axisListHash, correspondingAxis);
							else
								axisObj.GenerateDrawingObjects(visualGridObjListClip, visualAxisList, axisListHash);
						}
						// This stays outside the IsActive check so i keeps matching list positions
						// when some axes are inactive.
						i++;
					}
				}

				if (axis.GetAxisType() == AxisTypes.X)
				{
					i = 0;
					foreach (AxisX axisObj in axisListX)
					{
						if (axisObj.IsActive)
						{
							// An X axis is paired with a Y or Y prime axis, so the Y lists are
							// passed in the main and prime slots.
							Axis2DLinear correspondingAxis = GetCorrespondingAxis(axisObj.GetType(), i, 
								seriesDrawingList, axisListY, axisListYPrime);

							if ( correspondingAxis != null)
								axisObj.GenerateDrawingObjects(visualGridObjListClip, visualAxisList, axisListHash, correspondingAxis);
							else
								axisObj.GenerateDrawingObjects(visualGridObjListClip, visualAxisList, axisListHash);
						}
						i++;
					}
				}

				if (axis.GetAxisType() == AxisTypes.YPrime)
				{
					i = 0;
					foreach (AxisYPrime axisObj in axisListYPrime)
					{
						if (axisObj.IsActive)
						{
							// A Y prime axis looks for its partner among the X lists, the same as
							// a plain Y axis.
							Axis2DLinear correspondingAxis = GetCorrespondingAxis(axisObj.GetType(), i, 
								seriesDrawingList, axisListX, axisListXPrime);

							if (correspondingAxis != null)
								axisObj.GenerateDrawingObjects(visualGridObjListClip, visualAxisList, axisListHash, correspondingAxis);
							else
								axisObj.GenerateDrawingObjects(visualGridObjListClip, visualAxisList, axisListHash);
						}
						i++;
					}
				}

				if (axis.GetAxisType() == AxisTypes.XPrime)
				{
					i = 0;
					foreach ( AxisXPrime axisObj in axisListXPrime)
					{
						if (axisObj.IsActive)
						{
							// An X prime axis looks for its partner among the Y lists, the same as
							// a plain X axis.
							Axis2DLinear correspondingAxis = GetCorrespondingAxis(axisObj.GetType(), i, 
								seriesDrawingList, axisListY, axisListYPrime);

							if (correspondingAxis != null)
								axisObj.GenerateDrawingObjects(visualGridObjListClip, visualAxisList, axisListHash, correspondingAxis);
							else
								axisObj.GenerateDrawingObjects(visualGridObjListClip, visualAxisList, axisListHash);
						}
						i++;
					}
				}
			}
			catch (Exception )
			{
			}
		}

		/// <summary>
		/// Since the plotting doesn't do plotting against known values, it is important to correctly
		/// identify which series map to which axis.  IXSAVEX supports having several Y, X prime
		/// and X, Y prime axes. Since Y and X both have the same attributes, they must each identify
		/// the the correct axis in support their sibling axis. This routine, given information about 
		/// the axisType, index, and axis list, along with a series drawing list will return the corresponding axis.
		/// </summary>
		/// <param name="axisType">the of the axis being checked in the calling routine.</param>
		/// <param name="axisIndex">the index of the axis</param>
		/// <param name="seriesDrawingList">the userdefine drawing list the represents the series identifiers.</param>
		/// <param name="axisList">the main axis list (including x or y)</param>
		/// <param name="axisPrimeList">The prime axis list ( including x' or y'</param>
		/// <returns>The corresponding axis, or null if none is found.</returns>
		private Axis2DLinear GetCorrespondingAxis(System.Type axisType, int axisIndex,
			SeriesDrawingCollection seriesDrawingList, AxisTypeListBase axisList,
			AxisTypeListBase axisPrimeList)
		{
			Axis2DLinear axis = null;
			// Matching is done on the full type name, so renaming or moving these classes to
			// another namespace makes every lookup fall through and return null.
			switch (axisType.ToString())
			{
				case "SolvoTro.IxsaVex.Charting.AxisY" :
					// Only the first series mapped to this axis index decides the partner; later
					// series mapped to the same axis are ignored.
					foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
					{
						if (seriesDrawing.MapToYList == axisIndex)
						{
							// The prime partner is chosen either when the series asks for it with
							// MapToXPrime, or when it has no plain X mapping at all (MapToXList
							// below 0). In both cases the prime index must lie within the prime
							// list.
							if ( (seriesDrawing.MapToXPrimeList >= 0 && seriesDrawing.MapToXPrime && axisPrimeList.Count > seriesDrawing.MapToXPrimeList ) ||
								(seriesDrawing.MapToXPrimeList >= 0 && seriesDrawing.MapToXList < 0  && axisPrimeList.Count > seriesDrawing.MapToXPrimeList))
							{
								axis = axisPrimeList[seriesDrawing.MapToXPrimeList] as AxisXPrime;
							}
							else
							{
								// This is the fallback to the plain partner list, and it stays
								// null when the index is negative or past the end.
								if (seriesDrawing.MapToXList >= 0 && axisList.Count > seriesDrawing.MapToXList)
									axis  = axisList[seriesDrawing.MapToXList] as AxisX;
							}
							// The loop stops at the first matching series even if no partner was
							// found for it, so a later series cannot supply one.
							break;
						}
					}
					break;
				case "SolvoTro.IxsaVex.Charting.AxisX" :
					foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
					{
						if (seriesDrawing.MapToXList == axisIndex)
						{
							// This is the mirror of the AxisY case, with the Y prime list
							// preferred under the same two conditions.
							if ( (seriesDrawing.MapToYPrimeList >= 0 && seriesDrawing.MapToYPrime && axisPrimeList.Count > seriesDrawing.MapToYPrimeList ) ||
								(seriesDrawing.MapToYPrimeList >= 0 && seriesDrawing.MapToYList < 0  && axisPrimeList.Count > seriesDrawing.MapToYPrimeList))
							{
								axis  = axisPrimeList[seriesDrawing.MapToYPrimeList] as AxisYPrime;
							}
							else
							{
								if (seriesDrawing.MapToYList >= 0 && axisList.Count > seriesDrawing.MapToYList)
									axis = axisList[seriesDrawing.MapToYList] as AxisY;
							}
							break;
						}
					}
					break;
				case "SolvoTro.IxsaVex.Charting.AxisYPrime" :
					foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
					{
						if (seriesDrawing.MapToYPrimeList == axisIndex)
						{
							if ( (seriesDrawing.MapToXPrimeList >= 0 && seriesDrawing.MapToXPrime && axisPrimeList.Count > seriesDrawing.MapToXPrimeList ) ||
								(seriesDrawing.MapToXPrimeList >= 0 && seriesDrawing.MapToXList < 0  && axisPrimeList.Count > seriesDrawing.MapToXPrimeList))
							{
								axis = axisPrimeList[seriesDrawing.MapToXPrimeList] as AxisXPrime;
							}
							else
							{
								if (seriesDrawing.MapToXList >= 0 && axisList.Count > seriesDrawing.MapToXList)
									axis = axisList[seriesDrawing.MapToXList] as AxisX;
							}
							break;
						}
					}
					break;
				case "SolvoTro.IxsaVex.Charting.AxisXPrime" :
					foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
					{
						if (seriesDrawing.MapToXPrimeList == axisIndex)
						{
							if ( (seriesDrawing.MapToYPrimeList >= 0 && seriesDrawing.MapToYPrime && axisPrimeList.Count > seriesDrawing.MapToYPrimeList ) ||
								(seriesDrawing.MapToYPrimeList >= 0 && seriesDrawing.MapToYList < 0  && axisPrimeList.Count > seriesDrawing.MapToYPrimeList))
							{
								axis = axisPrimeList[seriesDrawing.MapToYPrimeList] as AxisYPrime;
							}
							else
							{
								if (seriesDrawing.MapToYList >= 0 && axisList.Count > seriesDrawing.MapToYList)
									axis = axisList[seriesDrawing.MapToYList] as AxisY;
							}
							break;
						}
					}
					break;
			}
			return axis;
		}

		/// <summary>
		/// Will look at the seriesDrawingList in Grid and pair up which Y axis is mapped to which X axis.
		/// This is important since there should not be any available axis left around if it doesn't
		/// have a paired axis. The user should be able to see when a axis is on and off depending on user's
		/// specification.
		/// Also when the plotting is to be done, it is important that the correct Axis can find information from the
		/// data structures for drawing information (color, style, various drawing properties). Details on mapping
		/// two axis is found in Axis2DLinear::DoesSeriesBelonglToAxis
		/// </summary>
		/// <param name="seriesDrawingList">Collection of each drawing component</param>
		/// <param name="grid">Grid</param>
		public void ActivateOptionalAxis(SeriesDrawingCollection seriesDrawingList, Grid grid)
		{
			// The pass clears every active flag and then turns back on only the axes that a
			// reconciled series points to, so an axis with no reconciled series stays hidden.
			try
			{
				int i;
				// Null or empty lists are skipped, so their flags are left as they were.
				if (grid.AxisYList != null && grid.AxisYList.Count > 0)
				{
					for (i = 0; i < grid.AxisYList.Count; i++)
					{
						((AxisY)grid.AxisYList[i]).IsActive = false;
					}

					foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
					{
						if (seriesDrawing.IsReconciled)
						{
							// This index is not checked against Count; if it is past the end, the
							// cast throws and the catch ends the whole pass, leaving later lists
							// untouched.
							int v = seriesDrawing.MapToYList;
							if (v >= 0)
							{
								((AxisY)grid.AxisYList[v]).IsActive = true;
							}
						}
					}
				}

				if (grid.AxisXList != null && grid.AxisXList.Count > 0)
				{
					for (i = 0; i < grid.AxisXList.Count; i++)
					{
						((AxisX)grid.AxisXList[i]).IsActive = false;
					}

					foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
					{
						if (seriesDrawing.IsReconciled)
						{
							int v = seriesDrawing.MapToXList;
							if (v >= 0)
							{
								((AxisX)grid.AxisXList[v]).IsActive = true;
							}
						}
					}
				}

				if (grid.AxisYPrimeList != null && grid.AxisYPrimeList.Count > 0)
				{
					for (i = 0; i < grid.AxisYPrimeList.Count; i++)
					{
						((AxisYPrime)grid.AxisYPrimeList[i]).IsActive = false;
					}

					foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
					{
						if (seriesDrawing.IsReconciled)
						{
							int v = seriesDrawing.MapToYPrimeList;
							if (v >= 0)
							{
								((AxisYPrime)grid.AxisYPrimeList[v]).IsActive = true;
							}
						}
					}
				}

				if (grid.AxisXPrimeList != null && grid.AxisXPrimeList.Count > 0)
				{
					for (i = 0; i < grid.AxisXPrimeList.Count; i++)
					{
						((AxisXPrime)grid.AxisXPrimeList[i]).IsActive = false;
					}

					foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
					{
						if (seriesDrawing.IsReconciled)
						{
							int v = seriesDrawing.MapToXPrimeList;
							if (v >= 0)
							{
								((AxisXPrime)grid.AxisXPrimeList[v]).IsActive = true;
							}
						}
					}
				}
			}
			catch (Exception)
			{
				return;
			}
		}

		/// <summary>
		/// Make sure the reference to the grid chart objects get initialized and set properly.
		/// </summary>
		/// <param name="grid">The grid that owns the axis lists.</param>
		public void GridInit(Grid grid)
		{
			// Each list needs its grid back-reference because ClearAllMapping, UpdateMapping and
			// ArrangeEvenly read grid.chart or grid. This method has no try block, so a null list
			// throws to the caller.
			grid.propAxisYList.grid = grid;
			grid.propAxisXList.grid = grid;
			grid.propAxisYPrimeList.grid = grid;
			grid.propAxisXPrimeList.grid = grid;
		}

		#endregion

		#region AxisMapping

		/// <summary>
		/// This method will assign an AxisY in the AxisYList for one series in the SeriesDrawingList.
		/// </summary>
		/// <param name="axisY">To receive the mapped AxisY obj.</param>
		/// <param name="serDraw">SeriesDrawing obj.</param>
		/// <param name="grid">Grid Obj</param>
		/// <returns>false if fail.</returns>
		public bool MappingToYList(ref AxisY axisY, SeriesDrawing serDraw, Grid grid)
		{
			bool bRet = false;

			try
			{
				// The prime axis wins when the series asks for it, or when it has a valid prime
				// index but no plain Y index. Because AxisYPrime is assigned to an AxisY
				// reference, it must derive from AxisY.
				if((serDraw.MapToYPrime && (serDraw.MapToYPrimeList >= 0) && grid.AxisYPrimeList.Count > serDraw.MapToYPrimeList) || (serDraw.MapToYPrimeList >= 0 && grid.AxisYPrimeList.Count > serDraw.MapToYPrimeList && serDraw.MapToYList < 0)) 
				{
					axisY = (AxisYPrime) grid.AxisYPrimeList[serDraw.MapToYPrimeList];
					bRet = true;
				}
				else
				{
					if((serDraw.MapToYList >= 0) && grid.AxisYList.Count > serDraw.MapToYList)
					{
						axisY = (AxisY) grid.AxisYList[serDraw.MapToYList];
						bRet = true;
					}
				}
			}
			catch(Exception)	//ex handler
			{
			}
			// When false is returned, axisY keeps the value the caller passed in.
			return bRet;
		}


		/// <summary>
		/// This method will assign an AxisX in the AxisXList for one series in the SeriesDrawingList.
		/// </summary>
		/// <param name="axisX">To receive the mapped AxisX obj.</param>
		/// <param name="serDraw">SeriesDrawing obj.</param>
		/// <param name="grid">Grid Obj</param>
		/// <returns>false if fail.</returns>
		public bool MappingToXList(ref AxisX axisX, SeriesDrawing serDraw, Grid grid)
		{
			bool bRet = false;
			try
			{
				// Bar and stacked bar series are never mapped to an X axis while the main X axis
				// is in Category mode, even if they have valid indexes.
				if((serDraw.MarkerType == MarkerType.Bar || serDraw.MarkerType == MarkerType.Bar)
					&& grid.AxisX.AxisMode == AxisMode.Category)
				{
					bRet = false;
				}
				else if((serDraw.MapToXPrime && (serDraw.MapToXPrimeList >= 0) && grid.AxisXPrimeList.Count > serDraw.MapToXPrimeList)  || (serDraw.MapToXPrimeList >= 0 && grid.AxisXPrimeList.Count > serDraw.MapToXPrimeList && serDraw.MapToXList < 0))
				{
					// AxisXPrime derives from AxisX, so a prime axis can be handed back through
					// the AxisX reference.
					axisX = (AxisXPrime) grid.AxisXPrimeList[serDraw.MapToXPrimeList];
					bRet = true;
				}
				else
				{
					if((serDraw.MapToXList >= 0) && grid.AxisXList.Count > serDraw.MapToXList)
					{
						axisX = (AxisX) grid.AxisXList[serDraw.MapToXList];
						bRet = true;
					}
				}
			}
			catch(Exception)	//ex handler
			{
			}
			return bRet;
		}
		#endregion
	}
}
