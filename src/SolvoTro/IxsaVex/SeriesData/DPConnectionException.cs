using System;


namespace SolvoTro.IxsaVex.SeriesData
{
	/// <summary>
	/// DataProvider exceptions
	/// </summary>
	[CLSCompliant(true)]
	public class DPConnectionException : Exception
	{
		/// <summary>Constructor</summary>
		public DPConnectionException(string message) : base(message)
		{
		}
	}
}
