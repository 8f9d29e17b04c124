using System;
using System.Data;

namespace SolvoTro.IxsaVex.SeriesData
{
	[CLSCompliant(true)]
	public class DataViewDataProvider : IDataProvider, IConnection, IDataRetrieve
    {
		#region Properties
		/// <summary>Sets the ConnectionString</summary>
		public string ConnectionString
		{
			set {connectionString = value;}
			get {return connectionString;}
		}

		/// <summary>Gets/Sets the SelectString</summary>
		public string SelectString
		{
			set {selectString = value;}
			get {return selectString;}
		}

		/// <summary>Gets or sets the DataView</summary>
		public DataView DataView
		{
			// The property setter and the constructor both only store the view; no column check
			// happens until first use.
			set {InitializeDataView(value);}
			get {return dataView;}
		}
		#endregion

		private string connectionString = null;
		private string selectString = null;
		private DataView dataView = null;

		/// <summary>Constructor</summary>
		public DataViewDataProvider() 
        {
        }

		/// <summary>Constructor</summary>
		/// <param name="dv">The DataView object.</param>
		public DataViewDataProvider(DataView dv) 
        {
			InitializeDataView(dv);
		}

		/// <summary>
		/// Initializes the Provider
		/// </summary>
		/// <param name="dv">The DataView</param>
		public void InitializeDataView(DataView dv)
        {
			// save state variables
			dataView = dv;
		}

		// Does nothing
		/// <summary>
		/// Does nothing.
		/// </summary>
		/// <returns>void</returns>
		public void OpenConnection()
        {
		}
	
		// Does nothing
		/// <summary>
		/// Does nothing.
		/// </summary>
		/// <returns>void</returns>
		public void CloseConnection()
        {
		}
	
		// Does nothing
		/// <summary>
		/// Does nothing.
		/// </summary>
		/// <returns>void</returns>
		public void RefreshConnection()
        {
		}

		// checks if the dataview object has been properly set up
		/// <summary>
		/// Checks if everything is correctly set up.
		/// </summary>
		/// <remarks>
		/// in other words, verify that the
		/// connection members of this class are non-null. Returns true if they are, false otherwise.
		/// </remarks>
		/// <returns>bool</returns>
		public bool IsConnected()
        {
			// A view with no Table still counts as connected; the column lookups then fail and
			// fall back to their defaults.
			if (dataView == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Checks if a specified column exists by name or integer index.
		/// </summary>
		/// <param name="fieldSource">A string or an integer used for the column name or index respectively.</param>
		/// <returns>bool</returns>
		public bool DoesFieldSourceExist(object fieldSource) {
			if (fieldSource == null || !IsConnected())
				return false;
			bool retVal = true;

			try
			{
				DataColumn col = GetDataColumn(fieldSource);
				if (col == null)
					retVal = false;
			}
			catch(Exception)
			{
				retVal = false;
			}

			return retVal;
		}

		// Find number of rows
		/// <summary>
		/// check how how many datapoint ,rows, are in the specified column, by name or number.
		/// </summary>
		/// <returns>The number of rows in the column.</returns>
		public int DataPointCount(object fieldSource) {
			int totalCount = 0;

			try
			{
				// Count follows the view's current filter and sort, so the row indexes used here
				// are view positions, not table rows.
				totalCount = dataView.Count;
			}
			catch(Exception)
			{
			}

			return totalCount;
		}

		/// <summary>
		/// Checks the type of the specified column, by name or number.
		/// </summary>
		/// <returns>True when the specified column is a numeric value.</returns>
		/// <remarks>
		/// Return true when the column is non-string e.g. a type of float, int
		/// or some other numeric value.
		/// </remarks>
		public bool IsNumberType(object fieldSource) {
			bool retVal = false;

			try
			{
				DataColumn col = GetDataColumn(fieldSource);
				if (col != null)
				{
					Type t = col.DataType;
					// Same list as the DataSet provider: DateTime counts as numeric, Byte does
					// not.
					if (t.FullName == "System.Decimal" ||
						t.FullName == "System.Double" ||
						t.FullName == "System.Int16" ||
						t.FullName == "System.Int32" ||
						t.FullName == "System.Int64" ||
						t.FullName == "System.Single" ||
						t.FullName == "System.UInt16" ||
						t.FullName == "System.UInt32" ||
						t.FullName == "System.UInt64" ||
						t.FullName == "System.DateTime")
						{
							retVal = true;
						}
				}
			}
			catch(Exception)
			{
			}

			return retVal;
		}

		/// <summary>
		/// Get the numerical data at a specified row in the indetified column name or number.
		/// </summary>
		/// <param name="fieldSource">A string or number indentifying the column name or number.</param>
		/// <param name="dataPoint">The index of the row</param>
		/// <returns>The value of the data at the specified row.</returns>
		public double GetValue(object fieldSource, int dataPoint) {
			double dataPointValue = 0;

			try
			{
				int columnIndex = GetDataColumnIndex(fieldSource);
				// Column access goes by index here, while IsNumberType and DoesFieldSourceExist
				// use the DataColumn.
				if (columnIndex != -1 && dataPoint >= 0 && dataPoint < dataView.Count)
				{
					object val = dataView[dataPoint][columnIndex];
					if (!(val is DBNull))
					{
						if (val is DateTime)
						{
							dataPointValue = ((DateTime)val).Ticks;
						}
						else
						{
							dataPointValue = Convert.ToDouble(val);
						}
					}
				}
			}
			catch(Exception)
			{
			}

			return dataPointValue;
		}

		/// <summary>
		/// gets the label at the specified row in the identified column name or number.
		/// </summary>
		/// <param name="fieldSource">A string or number indentifying the column name or number.</param>
		/// <param name="dataPoint">The index of the row</param>
		/// <returns>The label at the carfesian coorindiate.</returns>
		public string GetLabel(object fieldSource, int dataPoint)
		{
			string returnString = null;

			try
			{
				int columnIndex = GetDataColumnIndex(fieldSource);
				if (columnIndex != -1 && dataPoint >= 0 && dataPoint < dataView.Count)
				{
					object val = dataView[dataPoint][columnIndex];
					if (!(val is DBNull))
					{
						returnString = val.ToString();
					}
				}
			}
			catch(Exception)
			{
			}

			return returnString;
		}

		/// <summary>
		/// Get's the column object fromteh identified columne name or number.
		/// </summary>
		/// <param name="fieldSource">A string or number indentifying the column name or number.</param>
		/// <returns>The DataColumn object, otherwise null.</returns>
		private DataColumn GetDataColumn(object fieldSource) {
			DataColumn col = null;

			try
			{
				if (fieldSource is string)
				{
					col = dataView.Table.Columns[(string)fieldSource];
				}
				else if (fieldSource is int)
				{
					col = dataView.Table.Columns[(int)fieldSource];
				}
			}
			catch(Exception)
			{
			}

			return col;
		}

		/// <summary>
		/// Get the index of the column for the specified name or integer id.
		/// </summary>
		/// <param name="fieldSource">A string or integer indentifying the column name or number.</param>
		/// <returns>A number representing the column's index, -1 otherwise.</returns>
		private int GetDataColumnIndex(object fieldSource)
		{
			int index = -1;

			try
			{
				if (fieldSource is string)
				{
					// return the index of the column with the given string name
					index = dataView.Table.Columns.IndexOf((string)fieldSource);
				}
				else if (fieldSource is int && (int)fieldSource < dataView.Table.Columns.Count)
				{
					// return the index of the column
					index = (int)fieldSource;
				}
			}
			catch(Exception)
			{
			}
			return index;
		}

		/// <summary>
		/// Gets the min and max values inthe column in the range start to end.
		/// </summary>
		/// <param name="fieldSource">A string or integer indetifying the column name or number.</param>
		/// <param name="startDataPoint">The first row index.</param>
		/// <param name="endDataPoint">The last row index.</param>
		/// <param name="minValue">The output value for the minimium value found.</param>
		/// <param name="maxValue">The output value for the maximum value found.</param>
		/// <remarks>The minValue and maxValue parameters are resest for each call to this method.  The values returned are the ranges from the rows inclusively between startDataPoint and endDataPoint</remarks>
		public void FindMinMaxValues(object fieldSource, int startDataPoint, int endDataPoint, out double minValue, out double maxValue)
		{
			minValue = 0;
			maxValue = 0;

			// set the start and end
			int start;
			int end;
			if (dataView == null)
				return;
			if (startDataPoint < 0 || endDataPoint < 0)
			{
				start = 0;
				end = dataView.Count - 1;
			}
			else
			{
				start = startDataPoint;
				end = Math.Min(endDataPoint, (dataView.Count - 1));
			}

			try
			{
				// get the column
				int colIndex = this.GetDataColumnIndex(fieldSource);
				if (colIndex != -1 && dataView.Count > 0)
				{
					// An all-DBNull range leaves both outputs at 0.
					bool firstItem = false;
					for (int i = start; i <= end; i++)
					{
						object val = dataView[i][colIndex];
						if (!(val is DBNull))
						{
							double dval;
							if (val is DateTime)
							{
								dval = ((DateTime)val).Ticks;
							}
							else
							{
								dval = Convert.ToDouble(val);
							}
							if (!firstItem)
							{
								firstItem = true;
								maxValue = dval;
								minValue = dval;
							}
							else
							{
								if (maxValue < dval) maxValue = dval;
								if (minValue > dval) minValue = dval;
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
