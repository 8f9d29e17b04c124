/*
 * Callback that approves or refuses a switch online or offline, per goingOnLine.
 */
namespace OverviewControlsLib
{
	public delegate bool ConfirmGoOnOrOffLine(object sender, bool goingOnLine);
}
