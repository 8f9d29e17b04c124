/*
 * Declares a delegate type that takes a sender and a going-online flag and returns a bool.
 */
namespace OverviewControlsLib;

public delegate bool ConfirmGoOnOrOffLine(object sender, bool goingOnLine);
