namespace PopupDialogLib
{
	/// <summary>
	/// The lane screen's grid of inspection results: the statistics grid of the overview controls
	/// (the same control under the name the lane screen uses).
	/// </summary>
	public class InspectionResultsGrid : OverviewControlsLib.StatisticsDataGrid
	{
	}
}
