/*
 * Maps an inspection result to a localized status message and a display color, returned together
 * through two out parameters so callers can show the result's status the same way.
 */
using Selmerix.Localization;
namespace RemoteClassLib
{
	#region InspectionResultsHelper
	public static class InspectionResultsHelper
	{
		public static void getPassFailInfo(InspectionEditCommands.InspectionResult result, bool caps, out MsgF msgPassFail, out System.Drawing.Color color)
		{
			// One creation settings object is shared by every branch, so the caps flag set next
			// applies to whichever message is made.
			Msg.CreationF creation = new Msg.CreationF();
			creation.UseCaps = caps;
			switch (result) {
				case InspectionEditCommands.InspectionResult.IR_InspectionGood:
					msgPassFail = Msg.MakeMsg(creation, Str.Passed.Inspection, new ArgBase[0]);
					color = System.Drawing.Color.ForestGreen;
					break;
				case InspectionEditCommands.InspectionResult.IR_InspectionWarning:
					msgPassFail = Msg.MakeMsg(creation, Str.Passed_with_warning.Inspection, new ArgBase[0]);
					color = System.Drawing.Color.Goldenrod;
					break;
				case InspectionEditCommands.InspectionResult.IR_InspectionBad:
					msgPassFail = Msg.MakeMsg(creation, Str.Failed.Inspection, new ArgBase[0]);
					color = System.Drawing.Color.Firebrick;
					break;
				case InspectionEditCommands.InspectionResult.IR_InspectionNotComplete:
					msgPassFail = Msg.MakeMsg(creation, Str.Incomplete.Inspection, new ArgBase[0]);
					color = System.Drawing.Color.Blue;
					break;
				case InspectionEditCommands.InspectionResult.IR_InspectionSetupProblem:
					msgPassFail = Msg.MakeMsg(creation, Str.Setup_.InspectionResult, new ArgBase[0]);
					color = System.Drawing.Color.Magenta;
					break;
				// Any result not matched above, including values outside the named members, yields
				// the unknown-state message in dark gray, so both out parameters are always
				// assigned.
				default:
					msgPassFail = Msg.MakeMsg(creation, Str.Unknown_state.Inspection, new ArgBase[0]);
					color = System.Drawing.Color.DarkGray;
					break;
			}
		}
	}
	#endregion
}
