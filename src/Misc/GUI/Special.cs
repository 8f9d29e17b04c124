/*
 * Declares delegate shapes for message callbacks, argument-free triggers and generic
 * sender/argument events, plus a sensor configuration enum.
 */
using Selmerix.Localization;
namespace Misc.GUI {
/// <summary>
/// Summary description for Events.
/// </summary>
public static class Events {
	public delegate void InfoTrigger(Selmerix.Localization.Msg errorInfo);
	public delegate void Trigger();
	public delegate void Simple<Tsender, Targ>(Tsender sender, Targ arg);
} // class Events
} // namespace Misc.GUI


namespace Misc.Intellispec {
/// <summary>
/// Members carry explicit int values 51 through 57 rather than starting at zero.
/// </summary>
public enum tallelixSensorConfiguration : int {
		DSC = 51,
		Force = 52,
		XRay = 53,
		HighFrequency = 54,
		Prox = 55,
		Acoustic = 56,
		CockedCrown = 57
		}
}
