using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Describes the horizontal error bar values and appearance
	/// </summary>
	public class ErrorBarX : ErrorBar
	{
		/// <summary>
		/// Constructs a new ErrorBarX
		/// </summary>
		public ErrorBarX()
			: base()
		{
		}

		/// <summary>
		/// Constructs a new ErrorBarX
		/// </summary>
		public ErrorBarX(Axis2DLinear axis, Axis2DLinear primeAxis)
			: base(axis, primeAxis)
		{
		}

		/// <summary>
		/// Returns the type of the error bar in terms of X,Y or Z. Overriden from ErrorBar
		/// </summary>
		protected override SolvoTro.IxsaVex.SeriesData.SeriesComponent GetSeriesComponentType()
		{
			// Reporting X ties this bar to the series' X values, which is what makes it a
			// horizontal bar; a different component would attach it to other data.
			return SeriesComponent.X;
		}
	}

	/// <summary>
	/// Describes the vertical error bar values and appearance
	/// </summary>
	public class ErrorBarY : ErrorBar
	{
		/// <summary>
		/// Constructs a new ErrorBarY
		/// </summary>
		public ErrorBarY()
			: base()
		{

		}
		/// <summary>
		/// Constructs a new ErrorBarY
		/// </summary>
		public ErrorBarY(Axis2DLinear axis, Axis2DLinear primeAxis)
			: base(axis, primeAxis)
		{
		}

		/// <summary>
		/// Returns the type of the error bar in terms of X,Y or Z. Overriden from ErrorBar
		/// </summary>
		protected override SolvoTro.IxsaVex.SeriesData.SeriesComponent GetSeriesComponentType()
		{
			// Reporting Y ties this bar to the series' Y values, giving a vertical bar; it must
			// stay distinct from ErrorBarX's component.
			return SeriesComponent.Y;
		}
	}
}
