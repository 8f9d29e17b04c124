/*
 * Lists alarm states from _undefined (0); the three later names alias Cleared, Raised and Counted.
 */
namespace Misc.Intellispec
{
    public enum AlarmStateAtom { _undefined, Disabled, Cleared, Counted, Raised, Acknowledged,
        Enabled = Cleared, EnabledAlarmTriggered = Raised, TriggeredBeingIgnored = Counted }
}
