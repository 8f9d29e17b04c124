/*
 * Boolean parameter named ShowPatternMatch, held in the base class's _Value and described by
 * PARCOMPANION_CL_ShowPatternMatch. It is serialized under the name ShowPatternMatch and defaults
 * to true.
 */
using static RemoteClassLib.InspectionUpdateCommands;

using Selmerix.Localization;

using Misc;
using Misc.Reflection;
using Misc.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;




namespace ParameterLibrary
{
    /// <summary>
    /// Inheritance and serialization apply only when a PARGroup or an InspectionBase contains the
    /// parameter.
    /// </summary>
    [SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerialization.Attributes.PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CL_ShowPatternMatch : PARAtomSimpleValue<PARCOMPANION_CL_ShowPatternMatch, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return (_Value == rhs);
        }

        [PSerialization.Attributes.PSerializedAs("ShowPatternMatch")]
        [PSerialization.Attributes.PSerializable]
        [LocalizedCategory( 5928, 1, "@Enhance Center" )]
        public bool _ShowPatternMatch { get { return _Value; } set { _Value = value; } }


        /// <summary>
        /// A new instance starts as true, while the copy constructor takes its value from base(src)
        /// instead.
        /// </summary>
        public PAR_CL_ShowPatternMatch()
        {
            _Value = true;
        }

        public PAR_CL_ShowPatternMatch( PAR_CL_ShowPatternMatch src )
            : base( src )
        {
        }

        /// <summary>
        /// Passes this type to PARLibraryElement.initStatic once, before the class is first used.
        /// </summary>
        static PAR_CL_ShowPatternMatch()
        {
            PARLibraryElement.initStatic( typeof( PAR_CL_ShowPatternMatch ) );
        }
    }
}
