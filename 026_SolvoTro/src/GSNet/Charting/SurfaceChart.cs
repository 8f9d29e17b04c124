namespace SolvoTro.GSNet.Charting
{
	public class SurfaceChart : SolvoTro.IxsaVex.Charting.PropertyObject {}
}
