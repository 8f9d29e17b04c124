namespace SolvoTro.IxsaVex.SeriesData
{
	/// <summary>
	/// A source of series data: a connection that the data is retrieved through. The data
	/// providers implement it and a Series component reads through it. Written from its callers.
	/// </summary>
	[System.CLSCompliant(true)]
	public interface IDataProvider : IConnection, IDataRetrieve
	{
	}
}
