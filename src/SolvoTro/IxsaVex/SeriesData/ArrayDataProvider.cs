/*
 * Wraps an in-memory Array as a chart data source and answers the provider interfaces from its
 * elements. Assigning the array, through the constructor or DataArray, inspects only the first
 * element and sets the date or string flags. GetValue, GetLabel and FindMinMaxValues read those
 * flags to choose between numbers, date ticks and labels. The indexer instead decides per element
 * and ignores the flags. The connection members are no-ops, because there is nothing to open.
 */
using System;

namespace SolvoTro.IxsaVex.SeriesData
{
	/// <summary>Summary description for ArrayDataProvider.</summary>
	public class ArrayDataProvider : IDataProvider, IConnection, IDataRetrieve, IDataInsert
	{
		/// <summary>
		/// Both flags come from element 0 alone, and at most one is set by a single assignment.
		/// They steer GetDataArrayValue, GetDataArrayStringValue and GetLabel.
		/// </summary>
		private bool isDateTime = false;
		private bool isString = false;
		#region Properties
		/// <summary>Gets/Sets the SelectString</summary>
		public string SelectString
		{
			// Writes are discarded and reads give an empty string, since an array has no query or
			// connection.
			set{}
			get {return String.Empty;}
		}

		/// <summary>Gets/Sets the ConnectionString</summary>
		public string ConnectionString
		{
			set{}
			get {return String.Empty;}
		}
		private Array propDataArray;
		/// <summary>Gets/Sets the Data Array</summary>
		public Array DataArray
		{
			get
			{
				if (propDataArray != null) return propDataArray;
				return null;
			}
			set
			{
				// A null assignment is ignored, so the previous array and flags stay in place.
				if (value != null) 
				{
					propDataArray = value;
					DataIsDateTime();
                    if (!isDateTime)
                        DataIsString();
				}
			}
		}
		#endregion
		/// <summary>
		/// Get and Set value from the array
		/// </summary>
		/// <remarks>
		/// Marked as an Index because it's handy...
		/// DataArray[5] = 3;
		/// ...is much more intuitive than
		/// DataArray.SetValue(3, 5);
		/// </remarks>
		public double this[int index]
		{
			get
			{
				// The indexer works per element: a numeric string such as "3" comes back as NaN
				// here, while GetValue on a numeric-flagged array returns 3.
				if (propDataArray != null && propDataArray.Length > index)
				{
					double doubleValue = double.NaN;
					try
					{
						// Numeric elements of any type convert to double; dates, strings and nulls
						// stay NaN.
						object element = propDataArray.GetValue(index);
						if (element != null && !(element is string))
							doubleValue = Convert.ToDouble(element);
					}
					catch{}
					DateTime timeValue = new DateTime(0);
					if (double.IsNaN(doubleValue))
					{
						try
						{
							// The cast reached here only when the numeric conversion gave nothing.
							// A DateTime element therefore returns its Ticks, while an unboxing
							// failure leaves Ticks at 0.
							timeValue = (DateTime)propDataArray.GetValue(index);
						}
						catch{}
					}
					string strValue = String.Empty;
					if (double.IsNaN(doubleValue) && timeValue.Ticks == 0)
					{
						strValue = Convert.ToString(propDataArray.GetValue(index));
					}
					if (timeValue.Ticks != 0)
						return timeValue.Ticks;
					else if (!double.IsNaN(doubleValue))
						return doubleValue;
					else if (strValue != String.Empty)
						return double.NaN;
					else
						return double.NaN;
				}
				else
					return double.NaN;
			}
			// Any exception from the cast or from Array.SetValue is swallowed, for example an
			// element type that cannot hold a double.
			set
			{
				if (value != double.NaN)
				{
					try
					{
						double xval = double.NaN;
						try
						{
							xval = (double)value;
						}
						catch(Exception)
						{
						}
						if(xval != double.NaN)
							propDataArray.SetValue(xval, index);
					}
					catch(Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// A null array is accepted and leaves both flags false.
		/// </summary>
		public ArrayDataProvider(Array array)
		{
			propDataArray = array;
			DataIsDateTime();
            if (!isDateTime)
                DataIsString();

		}
		/// <summary>
		/// DataArray must be assigned before DataPointCount or FindMinMaxValues, since they read
		/// its Length directly.
		/// </summary>
		public ArrayDataProvider()
		{
			
		}
		public bool IsNumberType(object fieldSource)
		{
			return true;
		}

		/// <summary>
		/// Only the first element decides. A null or empty array reports true, and a null, string
		/// or DateTime first element reports false.
		/// </summary>
		public bool IsNumericArray()
		{
			bool boolVal = true;
			if (propDataArray != null && propDataArray.Length > 0)
			{
				try
				{
					// Elements of any numeric type convert to double; strings and nulls count as
					// non-numeric here.
					object first = propDataArray.GetValue(0);
					if (first == null || first is string)
						boolVal = false;
					else
					{
						double d = Convert.ToDouble(first);
					}
				}
				catch
				{
					boolVal = false;
				}
				try
				{
					if (boolVal == false)
					{
						DateTime dt = (DateTime)propDataArray.GetValue(0);
					}
				}
				catch
				{
					boolVal = false;
				}
			}
			return boolVal;
		}
		public bool IsConnected()
		{
			return true;
		}

		public void OpenConnection()
		{
		}

		public bool DoesFieldSourceExist(object fieldSource)
		{
			return true;
		}

		public void CloseConnection()
		{
		}

		public void RefreshConnection()
		{
		}
		public double GetValue(object fieldSource, int dataPoint)
		{
			return GetDataArrayValue(dataPoint);
		}
		private double GetDataArrayValue(int dataPoint)
		{
			double rval = 0;
			try
			{
				if (propDataArray != null && propDataArray.Length > 0 && dataPoint < propDataArray.Length)
				{
					// In a numeric array, out-of-range indexes and failed conversions return 0,
					// not NaN. String arrays always give NaN.
					if (!isDateTime && !isString)
					{
						rval = Convert.ToDouble(propDataArray.GetValue(dataPoint));
					}
					else if (isDateTime)
					{
						rval = Convert.ToDouble(Convert.ToDateTime(propDataArray.GetValue(dataPoint)).Ticks);
					}
					else
					{
						rval = double.NaN;
					}
				}
			}
			catch(Exception)
			{
			}
			return rval;
		}
		private string GetDataArrayStringValue(int dataPoint)
		{
			string rval = string.Empty;
			try
			{
				if (propDataArray != null && propDataArray.Length > 0 && dataPoint < propDataArray.Length && isString == true)
				{
					rval = Convert.ToString(propDataArray.GetValue(dataPoint));
				}
			}
			catch(Exception)
			{
			}
			return rval;
		}

		/// <summary>Check to see if the the array is composed of date-time stamps</summary>
		private void DataIsDateTime()
		{
			isDateTime = false;
			if (propDataArray != null && propDataArray.Length > 0)
			{
				bool isBad = false;
				bool valGood = false;
				DateTime testTime = new DateTime(0);
				int i = 0;
				try
				{
					// A numeric string such as "3.5" converts here, so the array is treated as
					// numeric rather than as dates or strings.
					double testVal = Convert.ToDouble(propDataArray.GetValue(i));
				}
				catch
				{
					isBad = true;
				}
				if (isBad == true)
				{
					try
					{
						testTime = Convert.ToDateTime(propDataArray.GetValue(i));
						isBad = false;
						valGood = true;
					}
					catch
					{
						isBad = true;
					}
				}
				if (isBad == false)
				{
					if (valGood == true)
					{
						isDateTime = true;
					}
				}
			}
		}

		/// <summary>Check to see if the the array is composed of strings</summary>
		private void DataIsString()
		{
			isString = false;
			if (propDataArray != null && propDataArray.Length > 0)
			{
				bool isBad = false;
				bool valGood = false;
				string testStr = string.Empty;
				int i = 0;
				try
				{
					double testVal = Convert.ToDouble(propDataArray.GetValue(i));
				}
				catch
				{
					isBad = true;
				}
				if (isBad == true)
				{
					try
					{
						// Convert.ToString seldom throws, so any first element that fails the
						// double conversion ends up flagged as a string.
						testStr = Convert.ToString(propDataArray.GetValue(i));
						isBad = false;
						valGood = true;
					}
					catch
					{
						isBad = true;
					}
				}
				if (isBad == false)
				{
					if (valGood == true)
					{
						isString = true;
					}
				}
			}
		}
		public string GetLabel(object fieldSource, int dataPoint)
		{
			string rval = string.Empty;
			// Only string arrays yield labels; numeric and date arrays return an empty string.
			if (isString && dataPoint < this.DataArray.Length)
			{
				rval = GetDataArrayStringValue(dataPoint);
			}
			return rval;
		}
		public int DataPointCount(object fieldSource)
		{
			return propDataArray.Length;
		}

		public void FindMinMaxValues(object fieldSource, int startDataPoint, int endDataPoint, out double minValue, out double maxValue)
		{
			minValue = double.MaxValue;
			maxValue = double.MinValue;
			int start;
			int end;
			// A negative bound on either side means the whole array. Otherwise end is clamped, so
			// (-1, 5) over {4, -2, 7} scans indexes 0..2 and gives min -2 and max 7.
			if (startDataPoint < 0 || endDataPoint < 0)
			{
				start = 0;
				end = DataArray.Length - 1;
			}
			else
			{
				start = startDataPoint;
				end = Math.Min(endDataPoint, (DataArray.Length - 1));
			}
			try
			{
				lock(this)
				{
					for (int i = start; i <= end; i++)
					{
						double val = GetDataArrayValue(i);
						if (val < minValue) minValue = val;
						if (val > maxValue) maxValue = val;
					}
					// NaN values from string arrays never win a comparison, so the sentinels
					// survive and are reported as 0, as are empty ranges.
					if(minValue == double.MaxValue)
						minValue = 0;
					if(maxValue == double.MinValue)
						maxValue = 0;
				}
			}
			catch(Exception)
			{
			}
		}
		public void SetValue(object fieldSource, int dataPoint, object newValue)
		{
			if (propDataArray != null && propDataArray.Length > 0 && dataPoint < propDataArray.Length)
			{
				// The raw object is stored without conversion, and exceptions from Array.SetValue
				// are not caught here. The type flags are not recomputed after a write.
				propDataArray.SetValue(newValue, dataPoint);
			}
		}
		public void SetValue(int dataPoint, object newValue)
		{
			// The field source is ignored by this provider, so an empty string is passed.
			this.SetValue(string.Empty, dataPoint, newValue);
		}
	}
}
