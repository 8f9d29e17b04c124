/*
 * Declares the packed result of one inspection run: its execution outcome, its timing, its run and
 * instance identifiers, and its results by index.
 */
using static RemoteClassLib.InspectionEditCommands;

namespace RemoteClassLib
{
	public interface IInspectionResultsBase : IPackedStructure
	{
		bool executionFailed();

		InspectionResult GetInspectionResult(int which);

		int _InspectionID { get; }
		double _InspectionTimeInMS { get; }
		long _AccumulatedTime_us { get; }
		ExecutionCode _ExecutionCode { get; }
		int _RunID { get; }
		int _InstanceID { get; }
		CommonResults _CommonResults { get; }
	}
}
