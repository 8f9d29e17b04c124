/*
 * Declares a button parameter for InspectionBase containers, labelled through
 * CommandButtonAppearance, with no value of its own and only the containment attribute; the static
 * constructor registers the type with PARLibraryElement.
 */
using System.Linq;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Attributes;
using Misc;

namespace ParameterLibrary
{
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_SuggestSamples : PARAtom_Button<PARCOMPANION_SuggestSamples>
	{
		#region Inherited from PARAtom_Button

		/// <summary>
		/// The override carries the appearance attribute; get and set still go to the base
		/// _InternalButton.
		/// </summary>
		[CommandButtonAppearance(6137, 1, "@Suggest")]
		public override ButtonProperty _Button
		{
			get { return _InternalButton; }
			set { _InternalButton = value; }
		}

		#endregion

		#region Construction / Destruction

		public PAR_SuggestSamples()
			: base()
		{
		}

		public PAR_SuggestSamples(PAR_SuggestSamples src)
			: base(src)
		{
		}

		#endregion

		#region Static ctor

		static PAR_SuggestSamples()
		{
			PARLibraryElement.initStatic(typeof(PAR_SuggestSamples));
		}

		#endregion
	}
}
