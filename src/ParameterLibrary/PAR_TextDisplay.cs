/*
 * Wraps a string as a display-text parameter atom that starts as the upper-cased undefined-name
 * text. Its display name and description can be overridden through the property-description
 * companion. Unlike the pattern-region parameter, its value property carries no serialization
 * attributes.
 */
namespace ParameterLibrary {
	using System;
	using Misc.Exceptions;
	using Misc.Enumerations;
	using Misc.Text;
	using Misc.Intellispec;
	using Misc.Attributes;
	using RemoteClassLib;
	using SmartPropertyGridExtendedLib.Attributes;
	using Misc.Copying;
	using Misc.Xml;
	using LimitsLib.Constraints2;
	using ParameterLib.RetroSpec;
	using LimitsLib;
	using PSerialization.Attributes;
	using Selmerix.Localization;
	using SmartPropertyGridExtendedLib;

	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_TextDisplay : PARAtomSimpleValue<PARCOMPANION_TextDisplay, string>
	{
		/// <summary>
		/// String == compares values in ordinal order, so two null values count as equal, and a
		/// null never equals a non-null string.
		/// </summary>
		protected override bool ValueEquals(string rhs)
		{
			return _Value == rhs;
		}

		public string _TextDisplay
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}

		// various constructors ___________________________________

		public PAR_TextDisplay()
			: base()
		{
			_Value = Str.Undefined.Name.ToUpper();
		} // parameterless constructor

		public PAR_TextDisplay(PAR_TextDisplay src) : base(src)
		{
		} // copy constructor

		// static constructor ___________________________________
		static PAR_TextDisplay()
		{ PARLibraryElement.initStatic(typeof(PAR_TextDisplay)); }

		/// <summary>
		/// Overrides the companion's default display name for this instance only;
		/// SetDefaultDescription does the same for the description.
		/// </summary>
		public void SetDefaultDisplayName(Msg msgDisplayName)
		{
			_PropertyDescriptionCompanion.SetOverrideDefaultDisplayName(msgDisplayName);
		}

		public void SetDefaultDescription(Msg msgDescription)
		{
			_PropertyDescriptionCompanion.SetOverrideDefaultDescription(msgDescription);
		}
	} // PAR_TextDisplay
}
