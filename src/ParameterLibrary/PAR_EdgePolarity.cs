/*
 * Holds the edge polarity as a simple-value parameter atom, starting at PositiveToNegative.
 * _EdgePolarity forwards to _Value, is shown under Edge Location Setup, is serialized as
 * "EdgePolarity", and is marked as an optional view root with the same name. Serialization and
 * containment inheritance depend on a PARGroup or InspectionBase container.
 */
using System.ComponentModel;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc;
using Misc.Copying;
using Misc.Editing;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using ParameterLibrary;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;
using RemoteClassLib;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_EdgePolarity : PARAtomSimpleValue<PARCOMPANION_EdgePolarity, InspectionUpdateCommands.EdgePolarity>
    {
        protected override bool ValueEquals(InspectionUpdateCommands.EdgePolarity rhs)
        {
            return _Value == rhs;
        }

        [OptionalViewRoot("@Edge Location Setup")]
        [PSerializable]
        [PSerializedAs("EdgePolarity")]
        [Category("@Edge Location Setup")]
        public InspectionUpdateCommands.EdgePolarity _EdgePolarity
        {
            get { return _Value; }
            set
            {
                // Assigns straight through with no validation, so any enum value is accepted here,
                // including an undefined value cast from an integer.
                _Value = value;
            }
        }

        public PAR_EdgePolarity()
        {
            _Value = InspectionUpdateCommands.EdgePolarity.PositiveToNegative;
        }
        public PAR_EdgePolarity(PAR_EdgePolarity src) : base(src)
        {
        }

        static PAR_EdgePolarity()
        {
            initStatic(typeof(PAR_EdgePolarity));
        }
    }
}
