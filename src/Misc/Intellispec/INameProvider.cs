/*
 * Looks up display names for users, lanes, sensors, part programs and inspections; each Provides
 * flag pairs with one getter. Sensor names need a lane ID, and inspection names need a part
 * program ID.
 */
using Misc.Intellispec;
namespace Misc.Intellispec
{
	public interface INameProvider
	{
		string GetUserName(UserID id);
		string GetLaneName(int laneID);
		string GetSensorName(int laneID, int sensorID);
		string GetPartProgramName(PartProgramID ppID);
		string GetInspectionName(PartProgramID ppID, int inspectionID);

        bool ProvidesUserName		{ get; }
        bool ProvidesLaneName		{ get; }
        bool ProvidesSensorName		{ get; }
        bool ProvidesPartProgramName{ get; }
        bool ProvidesInspectionName	{ get; }
	}
}
