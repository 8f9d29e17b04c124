/*
 * Holds one string parameter on top of PARAtomSimpleValue. The _DI_InspectionName property reads
 * and writes the base _Value directly. A new instance starts with the localized undefined name in
 * upper case. Values are compared with string equality.
 */
using System;

using Selmerix.Localization;
using Misc.Attributes;

namespace ParameterLibrary
{
    [SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_DI_InspectionName : PARAtomSimpleValue<PARCOMPANION_DI_InspectionName, string>
	{
        protected override bool ValueEquals(string rhs)
        {
            // C# string == compares contents ordinally and case-sensitively, so "ABC" against
            // "abc" is false while two nulls compare equal.
            return _Value == rhs;
        }

        // public properties
        [LocalizedCategory(3789, 0, "@Setup")]
        public string _DI_InspectionName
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

        #region constructors
        public PAR_DI_InspectionName()
        {
            // The default comes from the localization library and is upper-cased through
            // TextHelper, rather than being a literal.
            _Value = Selmerix.Localization.TextHelper.ToUpper(Selmerix.Localization.Str.Undefined.Name);	//default value
        }
        public PAR_DI_InspectionName(PAR_DI_InspectionName src)	//NEEDED	//copy constructor to support copy
            : base(src)
        {
        }
        #endregion

		// static constructor
		static PAR_DI_InspectionName()
        {
			PARLibraryElement.initStatic(typeof(PAR_DI_InspectionName));
		}
    } // end public class PAR_DI_InspectionName : PARAtomSimpleValue<PARCOMPANION_DI_InspectionName, string >
}	//end namespace ParameterLibrary
