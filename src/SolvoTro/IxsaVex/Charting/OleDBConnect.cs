using System.ComponentModel;
using SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// The chart's OLE DB connection: the data provider that series components bound to database
	/// fields read through, with its connection and select strings. Written from its callers (the
	/// Chart constructor, FieldSource, the chart serializers).
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class OleDBConnect : PropertyObject
	{
		private Chart chart;
		private SeriesDrawingCollection seriesDrawingList;
		private OleDBDataProvider propOleDBDataProvider = new OleDBDataProvider();

		public OleDBConnect(Chart chart)
		{
			this.chart = chart;
		}

		[Browsable(false)]
		public OleDBDataProvider OleDBDataProvider
		{
			get { return propOleDBDataProvider; }
		}

		[NotifyParentProperty(true), DefaultValue(""), Description("The OLE DB connection string.")]
		public string ConnectionString
		{
			get { return propOleDBDataProvider.ConnectionString; }
			set
			{
				propOleDBDataProvider.ConnectionString = value;
				FireChangedEvent();
			}
		}

		[NotifyParentProperty(true), DefaultValue(""), Description("The SQL select statement that gives the data.")]
		public string SelectString
		{
			get { return propOleDBDataProvider.SelectString; }
			set
			{
				propOleDBDataProvider.SelectString = value;
				FireChangedEvent();
			}
		}

		internal void SetSeriesDrawingList(SeriesDrawingCollection list)
		{
			seriesDrawingList = list;
		}
	}
}
