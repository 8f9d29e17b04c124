using System;
using System.Collections;

namespace SolvoTro.IxsaVex.SeriesData
{
	/// <summary>Summary description for MemoryDataProvider.</summary>
	public class MemoryDataProvider : IDataProvider, IConnection, IDataRetrieve, IDataInsert
    {
		#region Properties
		/// <summary>
		/// Gets and Sets the ConnectionString
		/// </summary>
		public string ConnectionString
		{
			set
			{
				connectionString = value;
			}
			get
			{
				return connectionString;
			}
		}

		/// <summary>
		/// Gets and Sets the SelectString
		/// </summary>
		public string SelectString
		{
			set
			{
				selectString = value;
			}
			get
			{
				return selectString;
			}
		}

		private string connectionString = null;
		private string selectString = null;

		/// <summary>Gets datapoint values</summary>
		private Hashtable dataPointMap = new Hashtable();
		#endregion

		/// <summary>Constructor</summary>
		public MemoryDataProvider() 
        {
        }

		// Does nothing
		/// <summary>
		/// Dummy method, does nothing.
		/// </summary>
		/// <returns>void</returns>
		public void OpenConnection()
        {
		}
	
		// Does nothing
		/// <summary>
		/// Dummy methos, does nothing.
		/// </summary>
		/// <returns>void</returns>
		public void CloseConnection()
        {
		}
	
		// Does nothing
		/// <summary>
		/// Dummy method, does nothing.
		/// </summary>
		public void RefreshConnection()
        {
		}

		/// <summary>
		/// Always returns true.
		/// </summary>
		public bool IsConnected()
        {
			return true;
		}

		/// <summary>
		/// Always returns true.
		/// </summary>
		public bool DoesFieldSourceExist(object fieldSource) {
			return true;
		}

		// Find the number of points stored
		/// <summary>
		/// Checks how many item exist in the hashtable.
		/// </summary>
		/// <remarks>
		/// Used when the minimum and maximum values of the y-axis are set to auto.
		/// </remarks>
		public int DataPointCount(object fieldSource) {
			return dataPointMap.Count;
		}

		/// <summary>
		///  is the specified column a numerical data type.
		/// </summary>
		public bool IsNumberType(object fieldSource) {
			return true;
		}

		/// <summary>
		/// Checks the minimum and maximum data values in the specified window.
		/// </summary>
		public void FindMinMaxValues(object fieldSource, int startDataPoint, int endDataPoint, out double minValue, out double maxValue)
		{
			minValue = 0;
			maxValue = 0;

			// set the start and end
			int start;
			int end;
			if ((0 > startDataPoint) || (0 > endDataPoint))
			{
				start = 0;
				// The range assumes keys 0..Count-1; with gaps, keys at or above Count are never
				// scanned.
				end = dataPointMap.Count - 1;
			}
			else
			{
				start = startDataPoint;
				end = Math.Min(endDataPoint, (dataPointMap.Count - 1));
			}

			try
			{
				// If either end key is missing, no range is computed and the outputs stay at 0.
				if (dataPointMap.Contains(start) && dataPointMap.Contains(end))
				{
					minValue = Convert.ToDouble(dataPointMap[start]);
					maxValue = Convert.ToDouble(dataPointMap[start]);
	
					for (int i = start; i <= end; i++)
					{
						double val = Convert.ToDouble(dataPointMap[i]);
						if (maxValue < val)
						{
							maxValue = val;
						}
						if (minValue > val)
						{
							minValue = val;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// get the data at the specified data point, aka the row.
		/// </summary>
		/// <param name="fieldSource">A string or integer to use as an identifier.</param>
		/// <param name="dataPoint">The row index.</param>
		/// <returns>The value as a double at the specified dataPoint</returns>
		public double GetValue(object fieldSource, int dataPoint) {
			double dataPointValue = 0;
			try
			{
				// An absent key yields 0, indistinguishable from a stored 0.
				if (dataPointMap.Contains(dataPoint))
				{
					dataPointValue = Convert.ToDouble(dataPointMap[dataPoint]);
				}
			}
			catch(Exception)
			{
			}

			return dataPointValue;
		}

		/// <summary>
		/// Get the label at the specified row index.
		/// </summary>
		/// <param name="fieldSource">A string or integer for the column name or number.</param>
		/// <param name="dataPoint">The row index.</param>
		/// <returns>The value at the specified dataPoint as a string.</returns>
		public string GetLabel(object fieldSource, int dataPoint)
		{
			string returnString = null;

			try
			{
				if (dataPointMap.Contains(dataPoint))
				{
					// A stored null makes ToString throw; the exception is swallowed and null is
					// returned.
					returnString = dataPointMap[dataPoint].ToString();
				}
			}
			catch(Exception)
			{
			}
			return returnString;
		}
		
		/// <summary>
		/// Set the value at the specified row index.
		/// </summary>
		/// <param name="fieldSource">A string or integer for the column name or number.</param>
		/// <param name="dataPoint">The row index.</param>
		/// <param name="newValue">The new value.</param>
		public void SetValue(object fieldSource, int dataPoint, object newValue)
		{
			try
			{
				// Assigning to an existing key replaces it, so a repeated index overwrites instead
				// of throwing from Add.
				if (dataPointMap.Contains(dataPoint))
				{
					dataPointMap[dataPoint] = newValue;
				}
				else
				{
					dataPointMap.Add(dataPoint, newValue);
				}
			}
			catch (Exception)
			{
			}
		}

	}
}
