using System;
using System.Data;
using System.Data.OleDb;

namespace SolvoTro.IxsaVex.SeriesData
{
	/// <summary>
	/// A data provider for retrieving data from OLEDB data sources
	/// </summary>
	[CLSCompliant(true)]
	public class OleDBDataProvider : IDataProvider
	{
		/// <summary>
		/// The connection string
		/// </summary>
		public string ConnectionString 
		{ 
			get
			{
				return connectionString;
			}
			set 
			{
				connectionString = value;
			}
		}

		/// <summary>
		/// The select string
		/// </summary>
		public string SelectString 
		{ 
			get
			{
				return selectString;
			}
			set 
			{
				selectString = value;
			}
		}

		/// <summary>
		/// constructor
		/// </summary>
		public OleDBDataProvider()
		{
		}

		/// <summary>
		/// Open the connection
		/// </summary>
		public void OpenConnection()
		{
			// A second open is refused while data is cached; RefreshConnection clears the flag
			// first to reload.
			if(connectionIsOpen)
			{
				DPConnectionException dpException = new DPConnectionException("Connection is already open.  Use the RefreshConnection method instead.");
				throw(dpException);
			}

			// Check we have a connect string
			if(connectionString == null)
			{
				DPConnectionException dpException = new DPConnectionException("The ConnectionString property has not been set.");
				throw(dpException);
			}

			// check we have a select string
			if(selectString == null)
			{
				DPConnectionException dpException = new DPConnectionException("The SelectString property has not been set.");
				throw(dpException);
			}

			try
			{
				using(OleDbConnection theConnection = new OleDbConnection())
				{
                theConnection.ConnectionString = connectionString;
				theConnection.Open();

				using(DataSet dataSet = new DataSet())
				{
					using(OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
					{
						using(dataAdapter.SelectCommand = new OleDbCommand(selectString,theConnection))
						{
							dataAdapter.Fill(dataSet);
							// The data is fully cached by Fill, so the connection is closed
							// straight away; connectionIsOpen only means a cached table exists.
							theConnection.Close();
						}
					}

					// build our data table and reference to rows
					DataTableCollection tables = dataSet.Tables;
					// A query that fills no table or more than one is refused, since every
					// accessor reads a single table.
					if(tables.Count < 1)
					{
						DPConnectionException dpException = new DPConnectionException("Select string did not generate any data.");
						throw(dpException);
					}

					if(tables.Count > 1)
					{
						DPConnectionException dpException = new DPConnectionException("Select string generated data for more then a single table.");
						throw(dpException);
					}


					// Copy detaches the table from the DataSet, which the using block disposes;
					// all later reads go to this in-memory copy, so the database is not touched
					// again until RefreshConnection.
					table = tables[0].Copy();
					rows = table.Rows;

					// Set last, so a failed open leaves the provider unconnected and the accessors
					// return their defaults.
					connectionIsOpen = true;
				}
				}
			}
			catch(DPConnectionException ex)
			{
				throw(ex);
			}
			catch(OleDbException oleEx)
			{
				// Driver errors are rewrapped so callers only need to catch DPConnectionException.
				DPConnectionException dpException = new DPConnectionException(oleEx.ToString());
				throw(dpException);
			}
			catch(ArgumentException aEx) // invalid select string
			{
				DPConnectionException dpException = new DPConnectionException(aEx.ToString());
				throw(dpException);
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}

		/// <summary>
		/// Close the connection.
		/// </summary>
		public void CloseConnection()
		{
			// No database connection is held between calls, so closing only marks the cached data
			// as unusable.
			connectionIsOpen = false;
		}


		/// <summary>
		/// Recaches the data.  Useful if the source data has changed.
		/// </summary>
		public void RefreshConnection()
		{
			// Clearing the flag lets OpenConnection pass its already-open check and re-run the
			// query.
			connectionIsOpen = false;
			OpenConnection();
		}

		/// <summary>
		/// Check to see if we are connected
		/// </summary>
		/// <returns></returns>
		public bool IsConnected()
		{
			return connectionIsOpen;
		}

		/// <summary>
		/// Does the field source exist?
		/// </summary>
		/// <param name="fieldSource">The column (integer or string)</param>
		/// <returns></returns>
		public bool DoesFieldSourceExist(object fieldSource)
		{
			// A null source or no cached data counts as missing rather than throwing.
			if(fieldSource == null || !connectionIsOpen)
				return false;

			bool fieldExists = true;
			try
			{
				DataColumn column = GetDataColumn(fieldSource);
				if(column == null)
					fieldExists = false;
			}
			catch(Exception)
			{
				fieldExists = false;
			}

			return fieldExists;
		}

		/// <summary>
		/// Return the number of data points.
		/// </summary>
		/// <param name="fieldSource"></param>
		/// <returns></returns>
		public int DataPointCount(object fieldSource)
		{
			int dataCount = 0;
			try
			{
				// Every column has the same row count, so fieldSource is ignored; before the first
				// open rows is null and the count is 0.
				dataCount = rows.Count;
			}
			catch(Exception)
			{
			}

			return dataCount;
		}

		/// <summary>
		/// Is the data type numeric?  
		/// Check int, double, and decimal
		/// </summary>
		/// <param name="fieldSource"></param>
		/// <returns></returns>
		public bool IsNumberType(object fieldSource)
		{
			bool isNumeric = false;

			try
			{
				DataColumn column = GetDataColumn(fieldSource);
				if(column != null)
				{
					System.Type fieldType = column.DataType;
					// DateTime counts as numeric because values of that type are read as their
					// Ticks.
					if(fieldType.FullName == "System.Decimal" ||
						fieldType.FullName == "System.Double" ||
						fieldType.FullName == "System.Int16" ||
						fieldType.FullName == "System.Int32" ||
						fieldType.FullName == "System.Int64" ||
						fieldType.FullName == "System.Single" ||
						fieldType.FullName == "System.UInt16" ||
						fieldType.FullName == "System.UInt32" ||
						fieldType.FullName == "System.UInt64" ||
						fieldType.FullName == "System.DateTime")
						isNumeric = true;
				}
			}
			catch(Exception)
			{
			}

			return isNumeric;
		}

		/// <summary>
		/// Get the data column.
		/// </summary>
		/// <param name="fieldSource"></param>
		/// <returns></returns>
		private DataColumn GetDataColumn(object fieldSource)
		{
			DataColumn column = null;

			try
			{
				// A string picks a column by name and an int by ordinal; any other type, an
				// unknown name or a bad ordinal gives null.
				if(fieldSource is string)
				{
					column = table.Columns[(string)fieldSource];
				}
				else if(fieldSource is int)
				{
					column = table.Columns[(int)fieldSource];
				}
			}
			catch(Exception)
			{
			}

			return column;
		}

		/// <summary>
		/// Find the min and max values.
		/// </summary>
		/// <param name="fieldSource"></param>
		/// <param name="startDataPoint">Start here</param>
		/// <param name="endDataPoint">End at this point</param>
		/// <param name="minValue"></param>
		/// <param name="maxValue"></param>
		public void FindMinMaxValues(object fieldSource, int startDataPoint, int endDataPoint, out double minValue, out double maxValue)
		{
			// With no column, no rows or only nulls, both bounds stay 0.
			minValue = 0.0;
			maxValue = 0.0;
			int startPoint = 0;
			int endPoint = 0;

			if(rows == null)
				return;

			// A negative start or end means the whole table is scanned.
			if(startDataPoint < 0 || endDataPoint < 0)
			{
				startPoint = 0;
				endPoint = rows.Count -1;
			}
			else
			{
				startPoint = startDataPoint;
				// The end is clamped to the last row; for example end 50 on 10 rows scans rows
				// start to 9.
				endPoint = Math.Min(endDataPoint,rows.Count-1); // min data points
			}

			try
			{
				DataColumn column = GetDataColumn(fieldSource);
				if(column != null && rows.Count > 0)
				{
					// The first non-null value seeds both bounds, so null cells never pull the
					// range toward 0.
					bool fieldInitialize = false;
					for(int i=startPoint;i<=endPoint;++i)
					{
						object columnValue = rows[i][column];
						if(!(columnValue is DBNull))
						{
                            double fieldValue = 0.0;
                            if(columnValue is DateTime)
                            {
                                // Dates are compared as ticks, matching GetValue, so a date axis
                                // range is in ticks.
                                fieldValue = ((DateTime)columnValue).Ticks;
                            }
                            else
                            {
                                fieldValue = System.Convert.ToDouble(columnValue);
                            }

							if(!fieldInitialize)
							{
								fieldInitialize = true;
								maxValue = fieldValue;
								minValue = fieldValue;
							}
							else
							{
								if(maxValue < fieldValue)
									maxValue = fieldValue;
								if(minValue > fieldValue)
									minValue = fieldValue;
							}
						}
					}
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Return the value for the specified fieldsource at this point.
		/// </summary>
		/// <param name="fieldSource"></param>
		/// <param name="dataPoint"></param>
		/// <returns></returns>
		public double GetValue(object fieldSource, int dataPoint)
		{
			// A null cell, unknown column or out-of-range point gives 0.
			double fieldValue = 0.0;
			try
			{
				DataColumn column = GetDataColumn(fieldSource);
				if(column != null && dataPoint >= 0 && dataPoint < rows.Count)
				{
					object columnValue = rows[dataPoint][column];
					if(!(columnValue is DBNull))
					{
                        if(columnValue is DateTime)
                        {
                            fieldValue = ((DateTime)columnValue).Ticks;
                        }
                        else
                        {
                            fieldValue = System.Convert.ToDouble(columnValue);
                        }
					}
				}
			}
			catch(Exception)
			{
			}

			return fieldValue;
		}

		/// <summary>
		/// Get the label
		/// </summary>
		/// <param name="fieldSource"></param>
		/// <param name="dataPoint"></param>
		/// <returns></returns>
		public string GetLabel(object fieldSource, int dataPoint)
		{
			// A null cell, unknown column or out-of-range point gives a null label.
			string loginLabel = null;
			try
			{
				DataColumn column = GetDataColumn(fieldSource);
				if(column != null && dataPoint >= 0 && dataPoint < rows.Count)
				{
					object columnValue = rows[dataPoint][column];
					if(!(columnValue is DBNull))
					{
						loginLabel = columnValue.ToString();
					}
				}
			}
			catch(Exception)
			{
			}

			return loginLabel;
		}

		// our internal info
		private string connectionString = null;
		private string selectString =null;
		private bool connectionIsOpen = false;
		private DataTable table = null;
		private DataRowCollection rows = null;
	}
}
