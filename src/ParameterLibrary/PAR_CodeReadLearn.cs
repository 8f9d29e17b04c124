/*
 * Learn Code command button parameter: PARAtom_Button, driven by the PARCOMPANION_CodeReadLearn
 * companion, with its caption set by attribute and its type registered once through initStatic.
 */
using System.Drawing.Design;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_CodeReadLearn : PARAtom_Button<ParameterCompanionLibrary.PARCOMPANION_CodeReadLearn>
	{
		[CommandButtonAppearance(@"@Learn Code")]
		public override ButtonProperty _Button { get { return _InternalButton; } set { _InternalButton = value; } }





		public PAR_CodeReadLearn()
		{
		}
		public PAR_CodeReadLearn(PAR_CodeReadLearn src)
			: base(src)
		{
		}

		static PAR_CodeReadLearn()
		{
			initStatic(typeof(PAR_CodeReadLearn));
		}
	}
}
