/*
 * Lists four modes for alarms with individual settings; the later names alias Excluded (2) and
 * Included (3).
 */
using System.Runtime.Serialization.Formatters.Binary;

namespace Misc.Intellispec
{
	public enum AlarmsWithIndividualSettingsMode{ Separate, Grouped, Excluded, Included,
		Exclude = Excluded, ADJOINED = Excluded, Include = Included, INDIVIDUAL = Included }
}
