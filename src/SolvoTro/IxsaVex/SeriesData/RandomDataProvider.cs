using System;

namespace SolvoTro.IxsaVex.SeriesData
{
	/// <summary>
	/// RandomDataProvider is a provider that creates random data.
	/// It works by ignoring the connect and select strings.
	/// 
	/// !!!!!
	/// This sample is included as an example of how to build a IDataProvider.
	/// You should not use it on your live production websites - it makes up
	/// random data!
	/// !!!!!
	///
	/// </summary>
	public class RandomDataProvider : IDataProvider
	{
		/// <summary>
		/// The connection string - in this case, we ignore it.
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
		/// The select string - in this case, we ignore it.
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
		public RandomDataProvider()
		{
			random = new Random();
			// Random seeds from the clock, so instances made in quick succession could share a
			// seed and return the same sequence; the pause lets the clock move on.
			System.Threading.Thread.Sleep(10); // give new a chance
		}

		/// <summary>
		/// Open the connection
		/// </summary>
		public void OpenConnection()
		{
		}

		/// <summary>
		/// Close the connection.
		/// </summary>
		public void CloseConnection()
		{
		}

		/// <summary>
		/// Recaches the data.  Useful if the source data has changed.
		/// </summary>
		public void RefreshConnection()
		{
		}

		/// <summary>
		/// Check to see if we are connected
		/// </summary>
		/// <returns></returns>
		public bool IsConnected()
		{
			// There is nothing to connect to, so the provider always reports itself connected.
			return true;
		}

		/// <summary>
		/// Does the field source exist?
		/// </summary>
		/// <param name="fieldSource">The column (integer or string)</param>
		/// <returns></returns>
		public bool DoesFieldSourceExist(object fieldSource)
		{
			return true;
		}

		/// <summary>
		/// Return the number of data points.
		/// </summary>
		/// <param name="fieldSource"></param>
		/// <returns></returns>
		public int DataPointCount(object fieldSource)
		{
			// No fixed number of points exists, so the count is 0 and callers decide how many
			// values to ask for.
			return 0;
		}

		/// <summary>
		/// Is the data type numeric?  
		/// </summary>
		/// <param name="fieldSource"></param>
		/// <returns></returns>
		public bool IsNumberType(object fieldSource)
		{
			return true;
		}

		/// <summary>
		/// Find the min and max values.  Return dummy as we don't know how much data.
		/// </summary>
		/// <param name="fieldSource"></param>
		/// <param name="startDataPoint"></param>
		/// <param name="endDataPoint"></param>
		/// <param name="minValue"></param>
		/// <param name="maxValue"></param>
		public void FindMinMaxValues(object fieldSource, int startDataPoint, int endDataPoint, out double minValue , out double maxValue)
		{
			// 0 to 100 covers every value GetValue can return.
			minValue = 0.0;
			maxValue = 100.0;
		}

		/// <summary>
		/// Return a value for the specified fieldsource at this point.
		/// Random, but different each time (not based upon dataPoint)
		/// </summary>
		/// <param name="fieldSource"></param>
		/// <param name="dataPoint"></param>
		/// <returns></returns>
		public double GetValue(object fieldSource, int dataPoint)
		{
			double fieldValue = 0.0;
			// Next(100) returns 0 to 99, so the maximum of 100 is never reached; the point index
			// is ignored, so repeated calls differ.
			fieldValue = random.Next(100);
			return fieldValue;
		}

		/// <summary>
		/// Get the label
		/// </summary>
		/// <param name="fieldSource"></param>
		/// <param name="dataPoint"></param>
		/// <returns></returns>
		public string GetLabel(object fieldSource , int dataPoint)
		{
			// Random data has no labels, so callers always get null.
			return null;
		}

		// our internal info
		private string connectionString = null;
		private string selectString =null;
		private Random random = null;
	}
}
