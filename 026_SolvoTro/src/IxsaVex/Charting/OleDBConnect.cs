namespace SolvoTro.IxsaVex.Charting
{
	public class OleDBConnect : PropertyObject { public OleDBConnect(Chart c){} }
}
