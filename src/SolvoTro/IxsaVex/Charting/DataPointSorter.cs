using System;
using System.Collections;
using SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Sorts sets of SeriesComponent data.
	/// </summary>
	[CLSCompliant(true)]
	public class DataPointSorter
	{
		#region SortObject Class
		/// <summary>
		/// class SortObject
		/// </summary>
		protected class SortObject : IComparable {
			internal int index;  // will be the index of the point's data in the series
			internal double val; // the value of the point's data in the series

			public SortObject(int i, double v) {	
				index = i;
				val = v;
			}

			/// <summary>
			/// Larger values compare as smaller, so Sort yields descending order.
			/// </summary>
			public int CompareTo(object obj) {
				if (this.val == ((SortObject)obj).val) {
					return 0;
				} else if (this.val < ((SortObject)obj).val) {
					return 1;
				} else {
					return -1; //this.val > other.val
				}
			}
		}
		#endregion

		/// <summary>
		/// Constructor for an object that can return a sorted list of indexes to points in a SeriesComponent.
		/// </summary>
		public DataPointSorter()
		{
		}

		/// <summary>
		/// This method returns an array of indexes into Series <c>s</c> component <c>comp</c>.
		/// </summary>
		/// <param name="s">Series to sort.</param>
		/// <param name="comp">SeriesComponent within the Series to sort by.</param>
		/// <param name="dpStart">Starting point index.</param>
		/// <param name="dpEnd">Ending point index.</param>
		/// <returns></returns>
		public int[] Sort(Series s, SeriesComponent comp, int dpStart, int dpEnd) {
			int len = dpEnd - dpStart + 1;

			ArrayList sortlist = new ArrayList();
			//populate the sortlist
			for (int i = dpStart; i <= dpEnd; i++) {
				// dpEnd is inclusive; dpEnd must be at least dpStart - 1, which yields an empty
				// array.
				sortlist.Add(new SortObject(i, s.GetValue(comp, i)));
			}

			// ArrayList.Sort is not stable, so points with equal values may come back in any
			// relative order.
			sortlist.Sort();; //sort it!

			//now return an array of indexes
			int[] ret = new int[len];
			for(int i=0; i < len; i++) {
				// The result holds point indexes, not values, with the largest value's index
				// first.
				ret[i] = ((SortObject)sortlist[i]).index;
			}
			return ret;
		}//Sort

	}//DataPointSorter

}//namespace
