using System.Drawing;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	// Used by annotation lists to forward property changes
	internal interface IAnnotationListConsumer
	{
		/// <summary>
		/// Same signature as a property-change handler, so an implementer's method can be attached
		/// to such an event.
		/// </summary>
		void PropertyChangedHandler(object sender, PropertyEventArgs e);
	}

	/// <summary>
	/// Generates the label text for an axis tick value
	/// </summary>
	public interface IAxisLabelGenerator
	{
		/// <summary>
		/// Returns the label for the given tick value
		/// </summary>
		string GenerateLabel(double tickValue);
	}

	/// <summary>
	/// A condition that selects the line used for a data point
	/// </summary>
	public interface ILineCondition
	{
		/// <summary>
		/// Name of the condition
		/// </summary>
		string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Line used when the condition is met
		/// </summary>
		Line Line
		{
			get;
			set;
		}

		/// <summary>
		/// Checks the condition for a data point of a series
		/// </summary>
		bool CheckCondition(SolvoTro.IxsaVex.SeriesData.Series series, int dataPoint);
	}

	/// <summary>
	/// Generates the major tick values of an axis
	/// </summary>
	public interface IMajorTickGenerator
	{
		/// <summary>
		/// Returns the major tick values between the axis minimum and maximum
		/// </summary>
		double[] GenerateTicks(double axisMin, double axisMax);
	}

	/// <summary>
	/// Label support for 3D markers
	/// </summary>
	public interface IMarker3DMarkerLabel
	{
		/// <summary>
		/// Returns the marker label
		/// </summary>
		string GetMarkerLabel();

		/// <summary>
		/// Paints the marker label
		/// </summary>
		void PaintMarkerLabel(System.Drawing.Graphics g);

		/// <summary>
		/// Whether the surface has a label
		/// </summary>
		bool SurfaceHasLabel();
	}

	/// <summary>
	/// A condition that selects the marker fill used for a data point
	/// </summary>
	public interface IMarkerCondition
	{
		/// <summary>
		/// Name of the condition
		/// </summary>
		string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Marker fill used when the condition is met
		/// </summary>
		Background MarkerFill
		{
			get;
			set;
		}

		/// <summary>
		/// Checks the condition for a data point of a series
		/// </summary>
		bool CheckCondition(SolvoTro.IxsaVex.SeriesData.Series series, int dataPoint, MarkerType markerType);
	}

	/// <summary>
	/// A page of the chart property sheet
	/// </summary>
	public interface IPropertyPage
	{
		/// <summary>
		/// Updates the page
		/// </summary>
		void UpdatePage();

		/// <summary>
		/// Initializes the page with the chart and its property sheet
		/// </summary>
		void InitPage(Chart c, IxsaVexPropertySheet sheet);
	}

	// An object that holds text
	internal interface ITextContainer
	{
		string Text
		{
			get;
			set;
		}
	}
}
