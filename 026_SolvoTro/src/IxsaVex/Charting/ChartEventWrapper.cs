namespace SolvoTro.IxsaVex.Charting
{
	public class ChartEventWrapper : PropertyObject {}
}
