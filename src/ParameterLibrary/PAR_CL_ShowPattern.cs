/*
 * Boolean parameter under the "Enhance Center" category, serialized as "ShowPattern". Its property
 * maps straight onto the inherited _Value, and the type registers itself with PARLibraryElement
 * from its static constructor.
 */
using System;
using PSerialization.Attributes;
using PropertyGridDescriptionCompanion;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Attributes;
using IntellispecResources;
using InspectionManagerLib;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [ PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_CL_ShowPattern : PARAtomSimpleValue<PARCOMPANION_CL_ShowPattern, System.Boolean>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return (this._Value == rhs);
        }

        [LocalizedCategory(5928, 1, "@Enhance Center")]
        [PSerializable, PSerializedAs("ShowPattern")]
        public bool _ShowPattern
        {
            set { _Value = value; }
            get { return _Value; }
         }

        /// <summary>
        /// The base constructor runs first, then the flag is set to off.
        /// </summary>
        public PAR_CL_ShowPattern() : base()
        {
            _Value = false;
        }
        /// <summary>
        /// Copying of the flag is left to the base copy constructor.
        /// </summary>
        public PAR_CL_ShowPattern(PAR_CL_ShowPattern src) : base(src)
        {
        }

        static PAR_CL_ShowPattern()
        {
            PARLibraryElement.initStatic(typeof(PAR_CL_ShowPattern));
        }
    }
}
