using System;
using System.Data;

namespace SolvoTro.IxsaVex.SeriesData
{
	/// <summary>Summary description for DataSetProvider.</summary>
	[CLSCompliant(true)]
	public class DataSetDataProvider : IDataProvider, IConnection, IDataRetrieve, IDataInsert
    {
		#region Properties
		/// <summary>Gets/Sets the ConnectionString</summary>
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

		/// <summary>Gets/Sets the DataSet</summary>
		public DataSet DataSet
		{
			set {InitializeDataSet(value);}
			get {return dataset;}
		}
		#endregion

		private string connectionString = null;
		private string selectString = null;
		private DataSet dataset = null;
		private DataTable table = null;
		private DataRowCollection rows = null;

		/// <summary>Constructor</summary>
		public DataSetDataProvider() 
        {
        }

		/// <summary>Constructor</summary>
		/// <param name="ds">The DataSet object.</param>
		public DataSetDataProvider(DataSet ds) 
        {
			// A DataSet with no tables leaves table null; the exception is swallowed, and
			// IsConnected then reports false.
			InitializeDataSet(ds);
		}

        /// <summary>Constructor</summary>
        /// <param name="ds">The DataSet object.</param>
        /// <param name="tableName">the name of the table</param>
        public DataSetDataProvider(DataSet ds, string tableName)
        {
            InitializeDataSet(ds);
            InitializeTable(tableName);
        }

		// Initialize internal members given the DataSet object.
		/// <summary>
		/// Initializes the dataset.
		/// </summary>
		/// <param name="ds">The DataSet object.</param>
		public void InitializeDataSet(DataSet ds)
        {
			// save state variables
			this.dataset = ds;
			// Table and rows are cleared first, so a failed lookup does not leave the previous
			// DataSet's table in use.
			this.table = null;
			this.rows = null;

			try
			{
				InitializeTable(0);
			}
			catch(Exception){}
		}

		// Initialize internal members given the DataTable object.
		/// <summary>
		/// Initializes the table based from the tableNumber and
		/// the DataSet specified as a parameter in InitializeDataSet();
		/// </summary>
		/// <param name="tableNumber">The table to use from the assigned DataSet object.</param>
		public void InitializeTable(int tableNumber)
		{
			try
			{
				DataTableCollection colTables = dataset.Tables;
				// tableNumber must be below Count; for example, 2 tables allow 0 and 1.
				if (colTables.Count < tableNumber + 1)
				{
					DPConnectionException ex = new DPConnectionException("specified tableNumber does not exist in the table collection.");
					throw ex;
				}
				table = colTables[tableNumber];
				rows = table.Rows;
			}
			catch(DPConnectionException dpcex)
			{
				throw dpcex;
			}
			catch(System.Data.OleDb.OleDbException oledbex)
			{
				DPConnectionException internalConnectException = new DPConnectionException(oledbex.ToString());
				throw internalConnectException;
			}
			catch(ArgumentException argex)
			{
				DPConnectionException internalConnectException = new DPConnectionException(argex.ToString());
				throw internalConnectException;
			}
			catch(Exception e)
			{
				// throw e resets the stack trace of non-provider exceptions.
				throw e;
			}
		}

		// Initialize internal members given the DataSet object.
		/// <summary>
		/// Initializes the table based from the tableName and
		/// the DataSet specified as a parameter in InitializeDataSet();
		/// </summary>
		/// <param name="tableName">The table to use from the assigned DataSet object.</param>
		public void InitializeTable(string tableName)
		{
			try
			{
				// The DataTableCollection string indexer returns null for an unknown name, which
				// is turned into the provider exception below.
				table = dataset.Tables[tableName];
				if (table != null)
                {
					rows = table.Rows;
				}
				else
				{
					DPConnectionException ex = new DPConnectionException("Specified table does not exist in the DataSet");
					throw ex;
				}
			}
			catch(DPConnectionException dpcex)
			{
				throw dpcex;
			}
			catch(System.Data.OleDb.OleDbException oledbex)
			{
				DPConnectionException internalConnectException = new DPConnectionException(oledbex.ToString());
				throw internalConnectException;
			}
			catch(ArgumentException argex)
			{
				DPConnectionException internalConnectException = new DPConnectionException(argex.ToString());
				throw internalConnectException;
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		// Does nothing
		/// <summary>
		/// Not used in this context.
		/// </summary>
		/// <returns>void</returns>
		public void OpenConnection()
        {
		}
	
		// Does nothing
		/// <summary>
		/// Not used in this context.
		/// </summary>
		/// <returns>void</returns>
		public void CloseConnection()
        {
		}
	
		// Does nothing
		/// <summary>
		/// Not used in this context.
		/// </summary>
		/// <returns>void</returns>
		public void RefreshConnection()
        {
		}

		// checks if teh DataSet and Table object has been properly set up
		/// <summary>
		/// Tells if the provider is has been successfully connected and it's data to a DataSet.
		/// </summary>
		/// <returns>True if connected, false otherwise.</returns>
		public bool IsConnected()
        {
			// Only the table is checked; the DataSet and the rows are not.
			if (table == null)
				return false;

			return true;
		}

		/// <summary>
		/// Tells if the specified column exists in the data provider.
		/// </summary>
		/// <returns>True if the field exists, false otherwise.</returns>
		/// <param name="fieldSource">Either a string or an integer to use as a column name or index.</param>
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

		/// <summary>
		/// Get the value at the datapoint.
		/// </summary>
		/// <param name="fieldSource">Either a string or an integer to use as a column name or index</param>
		/// <param name="dataPoint">The index into the column</param>
		/// <returns>The numerical value contained in the column data, if any.</returns>
		public double GetValue(object fieldSource, int dataPoint)
		{
			double dataPointValue = 0;

			try
			{
				DataColumn col = GetDataColumn(fieldSource);
				if (col != null && dataPoint >= 0 && dataPoint < rows.Count)
				{
					// Indexing the row by DataColumn reads that column in this row.
					object val = rows[dataPoint][col];
					if (!(val is DBNull))
					{
						if (val is DateTime)
						{
							// Dates are plotted as tick counts, so their scale is 100 ns units.
							dataPointValue = ((DateTime)val).Ticks;
						}
						else
						{
							// Conversion failures, such as non-numeric strings, are swallowed and
							// give 0.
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

		// Find the number of points for the specified field
		/// <summary>
		/// Gets the number of data points for the column.
		/// </summary>
		/// <returns>The number of data points in the column.</returns>
		/// <param name="fieldSource">Either a string or an integer to use as a column name or index.</param>
		public int DataPointCount(object fieldSource) {
			int totalCount = 0;

			try
			{

				// Every column has the same row count, so fieldSource is not used; with no table
				// rows is null and the result is 0.
				totalCount = rows.Count;
			}
			catch(Exception)
			{
			}

			return totalCount;
		}

		/// <summary>
		/// Gets the label of the value at the specified datapoint in the specified column.
		/// </summary>
		/// <param name="fieldSource">Either a string or an integer to use as a column name or index.</param>
		/// <param name="dataPoint">The row index value.</param>
		/// <returns>The label as a string</returns>
		public string GetLabel(object fieldSource, int dataPoint)
		{
			// Null, not an empty string, means no label: missing column, out-of-range row or
			// DBNull.
			string returnString = null;
			
            try
			{
				DataColumn col = GetDataColumn(fieldSource);
				if (col != null && dataPoint >= 0 && dataPoint < rows.Count)
				{
					object val = rows[dataPoint][col];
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
		/// Returns true if the specified column is a numerical type, false if it is not.
		/// </summary>
		/// <param name="fieldSource">Either a string or an integer to use as a column name or index.</param>
		public bool IsNumberType(object fieldSource) {
			bool retVal = false;

			try
			{
				DataColumn col = GetDataColumn(fieldSource);
				if (col != null)
				{
					Type t = col.DataType;
					// DateTime counts as numeric because values are plotted as ticks; Byte and
					// SByte are not on the list.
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

		// Allow the set of a value in a given column based at the dataPoint specified
		/// <summary>
		/// Sets the value at the specified row in the column with the new value.
		/// </summary>
		/// <param name="fieldSource">Either a string or an integer to use as a column name or index.</param>
		/// <param name="dataPoint">The row index to use.</param>
		/// <param name="newValue">The value to set in the column row.</param>
		/// <exception cref="System.ArgumentException">Thrown if the column is not found or the type does not match that of the columns type.</exception>
		public void SetValue(object fieldSource, int dataPoint, object newValue)
		{
			// An unconnected provider throws NullReferenceException here or at rows.Count, before
			// the checks below.
			DataColumn col = GetDataColumn(fieldSource);
			if (col != null && dataPoint >= 0 && dataPoint < rows.Count)
			{
				try
				{
					rows[dataPoint][col] = newValue;
				}
				catch (ArgumentException)
				{
					// A value the column type cannot take raises ArgumentException, which is
					// reported here as a type mismatch.
					ArgumentException arex = new ArgumentException("Bad value type. The value being set back into the field does not match the field's data type.");
					throw arex;
				}
				catch(Exception)
				{
					ArgumentException e = new ArgumentException("There were problems trying to set the value back into the field.");
					throw e;
				}
			}
			else
			{
				ArgumentException iex = new ArgumentException("Bad fieldSource. The specified field was not found in the DataTable.");
				throw iex;
			}
		}

		/// <summary>
		/// Find the minimium and maximum values.
		/// </summary>
		/// <param name="fieldSource">Either a string or an integer to use as a column name or index.</param>
		/// <param name="startDataPoint">the index of the first row.</param>
		/// <param name="endDataPoint">the index of the last row.</param>
		/// <param name="minValue">Output of the minimium value found.</param>
		/// <param name="maxValue">Output of the maximum value found.</param>
		public void FindMinMaxValues(object fieldSource, int startDataPoint, int endDataPoint, out double minValue, out double maxValue)
		{
			minValue = 0;
			maxValue = 0;

			// set the start and end
			int start;
			int end;
			if (rows == null)
				return;
			// A negative bound on either side scans all rows.
			if (startDataPoint < 0 || endDataPoint < 0)
			{
				start = 0;
				end = rows.Count - 1;
			}
			else
			{
				start = startDataPoint;
				end = Math.Min(endDataPoint, (rows.Count - 1));
			}

			try
			{
				// get the column
				DataColumn col = GetDataColumn(fieldSource);
				if (col != null && rows.Count > 0)
				{
					// The first non-null value seeds min and max, so an all-DBNull range leaves
					// both at 0.
					bool firstItem = false;
					for (int i = start; i <= end; i++)
					{
						object val = rows[i][col];
						if (!(val is DBNull))
						{
							double dval;
							if (val is DateTime)
							{
								dval = ((DateTime)val).Ticks;
							}
							else
							{
								// A conversion error ends the scan; the values found so far are
								// kept.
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

		private DataColumn GetDataColumn(object fieldSource) {
			DataColumn col = null;

			try
			{
				if (fieldSource is string)
				{
					// Unknown names give null from the indexer; an index out of range throws and
					// is caught, also giving null.
					col = table.Columns[(string)fieldSource];
				}
				else if (fieldSource is int)
				{
					col = table.Columns[(int)fieldSource];
				}
			}
			catch(Exception)
			{
			}

			return col;
		}
	}
}
