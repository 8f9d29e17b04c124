/*
 * An untyped ArrayList under its own name; it adds no members.
 */
namespace SolvoTro.IxsaVex.SeriesData
{
	public class SeriesDataCollection : System.Collections.ArrayList {}
}
