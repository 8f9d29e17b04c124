/*
 * A parameter holding one CL_SpacingDirection value, a type brought in from
 * RemoteClassLib.InspectionUpdateCommands through the static using. The value is kept in the
 * base's _Value and serialized under the name SpacingDirection.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    /// <summary>
    /// Whether the leading and trailing edges share one vertical or one horizontal value.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_SpacingDirection : PARAtomSimpleValue<PARCOMPANION_SpacingDirection, CL_SpacingDirection>
    {
        public PAR_SpacingDirection()
        {
        }

        public PAR_SpacingDirection(PAR_SpacingDirection src)
            : base(src)
        {
        }

        [PSerializable]
        [PSerializedAs("SpacingDirection")]
        public CL_SpacingDirection _SpacingDirection
        {
            get { return _Value; }
            set { _Value = value; }
        }

        static PAR_SpacingDirection()
        {
            PARLibraryElement.initStatic(typeof(PAR_SpacingDirection));
        }

        /// <summary>
        /// Equality uses the == operator of CL_SpacingDirection, so whatever that operator means
        /// for the type decides what ValueEquals reports.
        /// </summary>
        protected override bool ValueEquals(CL_SpacingDirection rhs)
        {
            return _Value == rhs;
        }
    }
}
