using System;

namespace SolvoTro.IxsaVex.SeriesData
{
	/// <summary>
	/// Object used to define a collection (Component) of DataProviderField objects.
	/// </summary>
	internal class Component
	{
		/// <summary>
		/// Property encapsulating the 'randomize' variable.  If true, then the 'randomize'
		/// Component is active.  This results in clients being given an infinite number of
		/// randomized values.
		/// </summary>
		public bool Randomize { get{ return randomize; } set{ randomize = value; } }

		/// <summary>
		/// Property encapsulating the 'totalRandomPoints' variable.  This variable provides
		/// the ability to adjust the range which the randomized values cover.
		/// </summary>
		public int TotalRandomPoints { get{ return totalRandomPoints; } set{ totalRandomPoints = value; } }

		/// <summary>
		/// Get the field source name.
		/// </summary>
		public string FieldSourceName { get{ if ( field != null ) return field.ToString(); else return null; } set{}}

		/// <summary>
		/// If true, then the Component is 'randomized', so client objects can get an infinite range
		/// of randomized elements.
		/// </summary>
		protected bool randomize = false;
		/// <summary>
		/// Store totalRandomPoints to help adjust randomization range.
		/// </summary>
		protected int totalRandomPoints = 10; //default
		/// <summary>
		/// Local reference to the series component data provider object (specified as an
		/// argument in the constructor).
		/// </summary>
		protected IDataProvider dataProvider = null;
		/// <summary>
		/// Local reference to the series component data provider object field source (specified as an
		/// argument in the constructor).
		/// </summary>
		protected object field = null;

		/// <summary>
		/// Constructor.  Assigns the passed in data provider into the series component.  This,
		/// when used with the 'field' argument, indicates where to get the values for the Component.
		/// </summary>
		/// <param name="dataProv">Specifies the data provider object to assign to the series component.</param>
		/// <param name="fld">Specifies the fields object in the above mentioned data provider from
		/// which to get the series component data from.</param>
		public Component( IDataProvider dataProv, object fld )
		{
			dataProvider = dataProv;
			field = fld;
		}

		/// <summary>
		/// Get the total number of rows of data contained in the series component.  
		/// </summary>
		/// <returns>The total number of rows of data contained in the series component.  
		/// Returns an iteger type.</returns>
		public int DataPointCount()
		{
			int retCount = 0;

			// A randomized component reports the configured count and never asks the provider.
			if( randomize == true )
			{
				// Get the total number of points from the random series component
				// which have been specified by the user.
				retCount = totalRandomPoints;
			}
			else
			{
				// Provider failures are swallowed, so a failing or non-retrieving provider yields
				// 0 points.
				try
				{
					// Get the total number of row from the data provider 
					// ("binded" series object) if it is capable of retrieving
					// data from the source.
					if(dataProvider as IDataRetrieve != null )
					{
						// Default the dataPointCount to zero
						retCount = ( dataProvider as IDataRetrieve ).DataPointCount( field );
					}
				}
				catch( Exception )
				{
				}
			}

			return( retCount );
		}

		/// <summary>
		/// <para>Finds the range (minimum and maximum values) of data in a series to which this component
		/// is assigned.</para> 
		/// 
		/// <para>Generally'FindMinMaxValues' is used to determine the highest
		/// and lowest Y value in the data. Currently users are not allowed to obtain this
		/// information and therefore are not allowed to customize the the behavior of the chart.
		/// </para>
		/// 
		/// </summary>
		/// <param name="startDataPoint">Specifies the datapoint location to start finding max and
		/// min values in.</param>
		/// <param name="endDataPoint">Specifies the datapoint location to end finding max and
		/// min values in.</param>
		/// <param name="minValue">The returned minimum value in the series.</param>
		/// <param name="maxValue">The returned maximum value in the series.</param>
		public void FindMinMaxValues(
			int startDataPoint,
			int endDataPoint,
			out double minValue,
			out double maxValue
			)
		{
			// Initialize out params
			// Default the dataPointCount to zero
			minValue = 0;
			// If the provider is missing or throws, both outputs stay 0.
			maxValue = 0;

			try
			{
				// Get the min max values from the data provider ("binded" series 
				// object) if it is capable of retrieving data from the source.
				if( dataProvider as IDataRetrieve != null )
				{
					( dataProvider as IDataRetrieve ).FindMinMaxValues(
						field,
						startDataPoint,
						endDataPoint,
						out minValue,
						out maxValue
						);
				}
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// Retrieves the value of data located at "dataPoint", which designates a row of data
		/// on the user's data source. 
		/// </summary>
		/// <param name="dataPoint">Specifies the data point index within this series.  0 index.</param>
		/// <returns>A double type containing the value of the data at the specified "dataPoint".
		/// If an error has occurred, this function returns 0.</returns>
		public double GetValue(int dataPoint)
		{
			// Any failure returns 0, which cannot be told apart from a stored zero.
			double theValue = 0;

			try
			{
				// Get the individual value from the data provider ("binded" 
				// series object) if it is capable of retrieving data from the source.
				if( dataProvider as IDataRetrieve != null )
				{
					theValue = ( dataProvider as IDataRetrieve ).GetValue(
						field,
						dataPoint
						);
				}
			}
			catch( Exception )
			{
			}
			return( theValue );
		}

		/// <summary>
		/// Retrieves the value of data located at "dataPoint", which designates a row of data
		/// on the user's data source. 
		/// </summary>
		/// <param name="dataPoint">Specifies the data point index within this series.  0 index.</param>
		/// <returns>A string type containing the value of the data at the specified "dataPoint".
		/// If the binded provider returns a null, this function defaults to the string equivalent
		/// of "dataPoint." If the function is unable to get the label, it returns a null.</returns>
		public string GetLabel(int dataPoint)
		{
			// A failed lookup gives null; only Series.GetLabel falls back to the index text, and
			// only when the component is unbound.
			string theValue = null;

			try
			{
				// Get the individual value from the data provider ("binded" 
				// series object) if it is capable of retrieving data from the source.
				if( dataProvider as IDataRetrieve != null )
				{
					theValue = ( dataProvider as IDataRetrieve ).GetLabel(
						field,
						dataPoint
						);
				}
			}
			catch( Exception )
			{
			}
			return( theValue );
		}

		/// <summary>
		/// Sets the value of data located at "dataPoint", which designates a row of data
		/// on the user's data source. 
		/// </summary>
		/// <param name="dataPoint">Specifies the data point index within this series.  0 index.</param>
		/// <param name="newValue">Specifies the new value of the data at the specified "dataPoint".</param>
		public void SetValue(int dataPoint, object newValue)
		{
			// Ask if the bound data provider supports the IDataInsert interface,
			// If it doesn't we can not continue the operation
			try
			{
				// Only IDataInsert providers accept writes; any other provider raises
				// ArgumentException.
				if( dataProvider as IDataInsert != null )
				{
					( dataProvider as IDataInsert ).SetValue(
						field,
						dataPoint,
						newValue
						);

					return;
				} 
				else
				{
					ArgumentException argEx =
						new ArgumentException(
						"This component is not bound to a data provider that allows data insertion." );
					throw( argEx );
				}
			}
			catch( Exception e )
			{
				// Rethrowing with throw(e) resets the exception's stack trace.
				throw( e );
			}

		}
	}

	/// <summary>
	/// Series object used to contain multiple Component objects, which provide
	/// the data to be charted.
	/// </summary>
	[CLSCompliant( true )]
	public class Series
	{
		/// <summary>
		/// Structure containing various Component objects which are represented by
		/// a specified key.  This collection is not exposed to any external client.
		/// </summary>
		private System.Collections.Hashtable componentMap = new System.Collections.Hashtable();

		/// <summary>
		/// Property encapsulating the series name variable
		/// </summary>
		public string SeriesName
		{
			get{ return seriesName; }
			set{ seriesName = value; }
		}
		//member variables
		/// <summary>
		/// Local reference of the series name
		/// </summary>
		private string seriesName = null;

		/// <summary>
		/// Constructor.  By default, the Series object is initialized to have a Series name variable
		/// set to "Series Name".  Use the 'SeriesName' property  to change.
		/// </summary>
		public Series()
		{
			try
			{
				SeriesName = "Series Name";
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// Constructor.  Assigns the passed in 'name' as the instance series name. Use 
		/// the 'SeriesName' property  to change.
		/// </summary>
		/// <param name="name">Specifies the series name</param>
		public Series(string name)
		{
			try
			{
				SeriesName = name;
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// An overloaded function that determines if the series object has
		/// the specified Component.
		/// </summary>
		/// <param name="seriesCompType">Specifies the series component type</param>
		/// <returns>True if the series has the component, false otherwise.</returns>
		public bool HasComponent(SeriesComponent seriesCompType)
		{
			// Just something we can test
			if( componentMap.Contains( seriesCompType ) )
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Binds the series component to a data provider.
		/// Requires a DataPointsKey value which defines the data points within this series
		/// to use upon creatation of the series.  There can be multiple DataPointsKeys assigned
		/// to a single series, if you want to bind multiple data points from this series to this data provider.
		/// </summary>
		/// <param name="seriesCompType">Specifies the series component type to bind.</param>
		/// <param name="dataProvider">Specifies the data provider.</param>
		/// <param name="fieldSource">Specifies the name of the field object the user provided upon
		/// fieldSource construction.</param>
		public void BindComponent(
			SeriesComponent seriesCompType,
			object dataProvider,
			object fieldSource
			) 
		{
			// Determine if this is a passed in magic string/keyword
			// to do  something specific.  We ignore the dataProvider
			// argument when doing this.
			if( fieldSource != null && string.Compare( "@userData", fieldSource.ToString() ) == 0 )
			{
				// "@userData" ignores dataProvider and seeds five points: X gets 0..4, Angle gets
				// 0,90,180,270,360, and every other component gets random values from 1 to 99.
				switch( seriesCompType )
				{
					case( SeriesComponent.X ):
					{
						for( int i=0; i<5; ++i )
							SetValue( SeriesComponent.X, i, (double)i );
					}
						break;

					case( SeriesComponent.Angle ):
					{
						// For polar plots
						for( int i=0; i<5; ++i )
							SetValue( SeriesComponent.Angle, i, i*90.0 );
					}
						break;

					default:
						RandomizeComponent( seriesCompType, 5, 1, 100 );
						break;
				}

				return;
			}

			if ( dataProvider == null )
			{
				ArgumentException argEx =
					new ArgumentException( "The dataProvider parameter cannot be null." );
				throw( argEx );
			}

			if ( fieldSource == null )
			{
				ArgumentException argEx =
					new ArgumentException( "The fieldSource parameter cannot be null." );
				throw( argEx );
			}

			// If the series component map already contains a mapping for this component type, then
			// we need to remove it.
			if( componentMap.Contains( seriesCompType ) == true )
				RemoveComponent( seriesCompType );

			// Ask if the passed in data provider supports the IConnection interface,
			// If it doesn't then we can not continue
			IConnection connection = dataProvider as IConnection;
			// Checks run in order: IConnection, connected, IDataProvider, IDataRetrieve, field
			// exists, then numeric type unless the component is a Label; the first failure throws
			// ArgumentException.
			if( connection == null )
			{
				ArgumentException argEx =
					new ArgumentException(
					"Invalid data provider.  The passed in dataProvider " +
					"does not support the IConnection interface." );
				throw( argEx );
			}
			if( connection.IsConnected() == false )
			{
				ArgumentException argEx =
					new ArgumentException(
					"Specified dataProvider is not connected to a data source.  " +
					"Be sure to open the data provider connection before passing it in." );
				throw( argEx );
			}

			// Ask if the passed in data provider supports the IDataProvider interface,
			// If it doesn't then we can not continue
			IDataProvider dataProv = dataProvider as IDataProvider;
			if( dataProv == null )
			{
				ArgumentException argEx =
					new ArgumentException(
					"Invalid data provider.  The passed in dataProvider " +
					"does not support the IDataProvider interface." );
				throw( argEx );
			}

			// Ask if the passed in data provider supports the IDataRetrieve interface,
			// If it doesn't then we can not continue
			IDataRetrieve dataRetrieve = dataProvider as IDataRetrieve;
			if( dataRetrieve == null )
			{
				ArgumentException argEx =
					new ArgumentException(
					"Invalid data provider.  The passed in dataProvider " +
					"does not support the IDataRetrieve interface." );
				throw( argEx );
			}

			// Ask if the specified fieldSource exist within the data provider.
			if( connection.DoesFieldSourceExist( fieldSource ) == false )
			{
				ArgumentException argEx =
					new ArgumentException(
					"Specified fieldSource object does not exist in the specified data provider." );
				throw( argEx );
			}

			// Make sure that the specified fieldSource exists and is number only when the type
			// is not a Label, so users can not bind non-number data fields.
			if( ( SeriesComponent.Label != seriesCompType ) && ( !(connection.IsNumberType(fieldSource)) ) )
			{
				ArgumentException argEx =
					new ArgumentException(
					"Specified fieldSource object must be a number type field in order to bind this type of Tuple Component." );
				throw( argEx );
			}

			try
			{
				Component newComponent = new Component( dataProv, fieldSource );
				// Hashtable.Add throws on a duplicate key; the earlier removal prevents that.
				componentMap.Add( seriesCompType, newComponent );
			}
			catch( Exception e )
			{
				throw( e );
			}
		}

		/// <summary>
		/// Get the total number of rows of data contained in the series component.  
		/// </summary>
		/// <param name="seriesCompType">Specifies the series component to obtain 
		/// datapoint count from.</param>
		/// <returns>The total number of rows of data contained in the series component.  
		/// Returns an integer type.</returns>		
		public int DataPointCount( SeriesComponent seriesCompType )
		{
			int dataPointCount = 0;

			try
			{
				if( HasComponent( seriesCompType) == false )
				{
					// Failed to find the specified series component type,
					//   so this function should just return a 0.
					return 0;
				}
				Component comp = (Component) componentMap[seriesCompType];
				dataPointCount = comp.DataPointCount();
			}
			catch( Exception )
			{
			}

			return( dataPointCount );
		}

		/// <summary>
		/// <para>Finds the range (minimum and maximum values) of data in a series to which this component
		/// is assigned.</para> 
		/// 
		/// <para>Generally, 'FindMinMaxValues' is used to determine the highest
		/// and lowest Y value in the data. Currently users are not allowed to obtain this
		/// information and therefore are not allowed to customize the the behavior of the chart.
		/// </para>
		/// 
		/// </summary>
		/// <param name="seriesCompType">Specifies the series component to do min/max calculations
		/// on.</param>
		/// <param name="startDataPoint">Specifies the datapoint location to start finding max and
		/// min values in.</param>
		/// <param name="endDataPoint">Specifies the datapoint location to end finding max and
		/// min values in.</param>
		/// <param name="minValue">The returned minimum value in the series.</param>
		/// <param name="maxValue">The returned maximum value in the series.</param>
		public void FindMinMaxValues(
			SeriesComponent seriesCompType,
			int startDataPoint,
			int endDataPoint,
			out double minValue,
			out double maxValue
			)
		{
			minValue = 0;
			maxValue = 0;

			try
			{
				if( HasComponent( seriesCompType) == false )
				{
					// Failed to find the specified series component type,
					//   so these function should just return default values.
					return;
				}
				Component comp = (Component) componentMap[seriesCompType];
				comp.FindMinMaxValues(
					startDataPoint,
					endDataPoint,
					out minValue,
					out maxValue
					);
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// Retrieves the value of data located at "dataPoint", which designates a row of data
		/// on the user's data source. 
		/// </summary>
		/// <param name="seriesCompType">Specifies the series component to get the value from.</param>
		/// <param name="dataPoint">Specifies the datapoint (row) to get the value (y value) from.</param>
		/// <returns>A double type containing the value (y value) of the data at the specified "dataPoint".
		/// If an error occurs, this function returns zero.</returns>
		public double GetValue(SeriesComponent seriesCompType, int dataPoint)
		{
			double val = 0;

			try
			{
				// An unbound component returns the data point index itself, so an unbound X
				// component gives 0,1,2,…
				if( HasComponent( seriesCompType) == false )
				{
					// Failed to find the specified series component type,
					//   so these function should just return a the datapoint.
					return dataPoint;
				}
				Component comp = (Component) componentMap[seriesCompType];
				val = comp.GetValue( dataPoint );
			}
			catch( ArgumentException ex )
			{
				throw( ex );
			}
			catch( Exception )
			{
			}
			return( val );
		}

		/// <summary>
		/// Retrieves the value of data located at "dataPoint", which designates a row of data
		/// on the user's data source. 
		/// </summary>
		/// <param name="seriesCompType">Specifies the series component type to get the label from.</param>
		/// <param name="dataPoint">Specifies the datapoint (row) to get the label from.</param>
		/// <returns>A string type containing the label of the data at the specified "dataPoint".
		/// If an error occurs, this function returns a null.</returns>
		public string GetLabel(SeriesComponent seriesCompType, int dataPoint)
		{
			string label = null;

			try
			{
				// An unbound component labels points with their index text.
				if( HasComponent( seriesCompType) == false )
				{
					// Failed to find the specified series component type,
					//   so these function should just return a string rep of the
					//   the datapoint.
					label = dataPoint.ToString();
					return( label );
				}
				Component comp = (Component) componentMap[seriesCompType];
				label = comp.GetLabel( dataPoint );
			}
			catch( Exception )
			{
			}
			return( label );
		}

		/// <summary>
		/// Binds the series component to this series object.  This randomizes the data points
		/// which will be displayed.
		/// </summary>
		/// <param name="seriesCompType">Specifies the series component.</param>
		/// <param name="totalRandomPoints">Specifies the total number of points that this component
		/// will return to the chart control.</param>
		public void Randomize(
			SeriesComponent seriesCompType,
			int totalRandomPoints
			)
		{
			// If the series component map already contains a mapping for this component type, then
			// we need to remove it.
			if( componentMap.Contains( seriesCompType ) == true )
				RemoveComponent( seriesCompType );

			try
			{
				// Create the randomizer data provider to handle the 
				// dynamic creation of random ints.
				RandomDataProvider randProvider = new RandomDataProvider();
				IDataProvider dataProv = randProvider;
				if( dataProv == null )
				{
					ArgumentException argEx =
						new ArgumentException(
						"Invalid data provider.  The randomizer data provider is " +
						"invalid or missing.  You may need to reinstall." );
					throw( argEx );
				}

				// The empty field name makes GetComponentFieldSource report "@userData" once
				// randomization is off.
				Component newComponent = new Component( dataProv, "" );
				newComponent.Randomize = true;
				newComponent.TotalRandomPoints = totalRandomPoints;
				componentMap.Add( seriesCompType, newComponent );
			}
			catch( Exception e )
			{
				throw( e );
			}
		}

		/// <summary>
		/// Determines if the series object randomizes data.
		/// </summary>
		public bool IsRandomized( SeriesComponent seriesCompType )
		{
			bool retValue = false;

			Component comp = (Component) componentMap[seriesCompType];
			if( comp != null )
			{
				retValue = comp.Randomize;
			}

			return retValue;
		}

		/// <summary>
		/// Sets the value of data located at "dataPoint", which designates a row of data
		/// on the user's series. 
		/// </summary>
		/// <param name="seriesCompType">Specifies the series component type to set the value to.</param>
		/// <param name="dataPoint">Specifies the datapoint (row).</param>
		/// <param name="newValue">Specifies the new value of the data at the specified "dataPoint".</param>
		public void SetValue(
			SeriesComponent seriesCompType,
			int dataPoint,
			object newValue
			)
		{
			try
			{
				Component comp = (Component) componentMap[seriesCompType];

				// We will unbind (remove) random component if that exists.
				//   The reason for this is the for the series (at this point in time) to
				//   function-properly, the SetValue function needs does not supported
				//   'randomization'.  SetValue needs an explicit data provider in order to function.
				if( ( comp != null ) && ( comp.Randomize == true ) )
				{
					// Remove the component from the component map.
					componentMap.Remove( seriesCompType );
					comp = null;
				}

				// If no component is bound, create one backed by a
				// memory data provider to hold the values.
				if( comp == null )
				{
					// We are going to create a memory data provider
					// for this series component.
					MemoryDataProvider memoryProv = new MemoryDataProvider();
					IDataProvider dataProv = memoryProv;
					if( dataProv == null )
					{
						ArgumentException argEx =
							new ArgumentException(
							"Invalid data provider.  The randomizer data provider is " +
							"invalid or missing.  You may need to reinstall." );
						throw( argEx );
					}
					comp = new Component( dataProv, "" );
					componentMap.Add( seriesCompType, comp );
				}
				if( comp != null )
				{
					comp.SetValue( dataPoint, newValue );
				}
			}
			catch( Exception e )
			{
				throw( e );
			}
		}

		/// <summary>
		/// Get the field source name from the bound data provider.
		/// </summary>
		/// <param name="seriesCompType">Specifies the series component type</param>
		/// <returns>The field name, a string type.  In case of 'randomize'
		/// this returns "@randomize."  If there is no field name, this returns "@userData".
		/// If the component is not bound, this returns null.
		/// </returns>
		public string GetComponentFieldSource(SeriesComponent seriesCompType)
		{
			string retValue = null;
			Component comp = (Component) componentMap[seriesCompType];
			if( comp != null )
			{
				if( comp.Randomize == true )
				{
					retValue = "@randomize";
				}
				else
				{
					retValue = comp.FieldSourceName;
				}
				// A missing or empty field name reports "@userData"; this includes memory-backed
				// components created by SetValue.
				if(( retValue == null ) || ( retValue.Length == 0 ))
				{
					retValue = "@userData";
				}
			}

			return retValue;
		}

		/// <summary>
		/// If this series object is bound to a series component, this will remove
		/// the binding of the specified series component type.
		/// </summary>
		/// <param name="seriesCompType">Specifies the series component type</param>
		public void RemoveComponent( SeriesComponent seriesCompType ) 
		{
			if( HasComponent( seriesCompType) == true )
			{
				// Remove the component from the component map.
				componentMap.Remove( seriesCompType );
			}
		}

		/// <summary>
		/// Randomizes the values in the specified SeriesComponent.
		/// </summary>
		public void RandomizeComponent(
			SeriesComponent comp,
			int totalPoints,
			int minValue,
			int maxValue
			)
		{
			// Ensures that the computer clock has advanced before
			// creating a random point. If we do not do this, two
			// consecutive Random objects can produce the same
			// random points.
			System.Threading.Thread.Sleep(10);

			System.Random rand = new Random();
			for(int i=0; i< totalPoints; ++i)
			{
				SetValue(
					comp,
					i, 
					rand.Next(minValue, maxValue) 
					);
			}
		}

		/// <summary>
		/// Copies all the Components in this series to another series, including
		/// DataProvider column binding, randomization, and user-specified data.
		/// </summary>
		/// <returns>A copy of this series object.</returns>
		public Series Copy()
		{
			Series newSeries = new Series();

			// Visits components in a fixed chain from Angle through Z; the loop ends when the
			// switch reaches the default case. A component added to the enum but not to the chain
			// is not copied.
			SeriesComponent seriesComp = SeriesComponent.Angle;
			bool done = false;
			while( !done )
			{
				// Data is copied by value into memory providers, so the copy keeps neither the
				// provider binding nor randomization, and random components are sampled once at
				// the current values.
				int dataPointCount = DataPointCount( seriesComp );
				for( int i = 0; i < dataPointCount; ++i )
				{
					if( seriesComp == SeriesComponent.Label )
					{
						string label = GetLabel( seriesComp, i );
						newSeries.SetValue( seriesComp, i, label );
					}
					else
					{
						double val = GetValue( seriesComp, i );
						newSeries.SetValue( seriesComp, i, val );
					}
				}

				switch( seriesComp )
				{
					case SeriesComponent.Angle:
						seriesComp = SeriesComponent.Close;
						break;
					case SeriesComponent.Close:
						seriesComp = SeriesComponent.High;
						break;
					case SeriesComponent.High:
						seriesComp = SeriesComponent.Label;
						break;
					case SeriesComponent.Label:
						seriesComp = SeriesComponent.Low;
						break;
					case SeriesComponent.Low:
						seriesComp = SeriesComponent.Open;
						break;
					case SeriesComponent.Open:
						seriesComp = SeriesComponent.Radius;
						break;
					case SeriesComponent.Radius:
						seriesComp = SeriesComponent.X;
						break;
					case SeriesComponent.X:
						seriesComp = SeriesComponent.Y;
						break;
					case SeriesComponent.Y:
						seriesComp = SeriesComponent.Z;
						break;
					default:
						done = true;
						break;
				}
			}

			newSeries.SeriesName = this.SeriesName;

			return newSeries;
		}
	}
}
