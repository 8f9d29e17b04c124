namespace SolvoTro.GSNet.Charting
{
	public class AxisRadial : SolvoTro.IxsaVex.Charting.AxisBase {}
}
