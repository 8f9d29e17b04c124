

/*
 * Lists the kinds of alarm source, numbered from 0; AST_INVALID is -1 and MACHINEPART aliases
 * MachinePart.
 */
namespace Misc.Intellispec
{
    public enum AlarmSourceType { Lane, Sensor, Rejector, MachinePart, RouteDefectCounter, Unplaced,
        AST_INVALID = -1, MACHINEPART = MachinePart }
}
