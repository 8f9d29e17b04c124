/*
 * Wraps one AmbientIndependentRegions value as a parameter atom that is paired with its companion
 * type. The public property reads and writes the base _Value, which is serialized under the
 * PSerializedAs name. A new instance starts at _DEFAULT, while a copy takes its value through the
 * base copy constructor.
 */
using System.ComponentModel;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix.Localization;
using InspectionManagerLib.Algorithms;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Reflection;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary {
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(Ambient), typeof(FillHeight))]
    [ContainmentInheritable(typeof(Ambient), typeof(FillHeight))]

    public class PAR_AmbientIndependentRegions : PARAtomSimpleValue<PARCOMPANION_AmbientIndependentRegions, AmbientIndependentRegions> {
        [PSerializedAs("AmbientIndependentRegions")]
        [Category("@Inspection Setup")]
        [PSerializable]
        public AmbientIndependentRegions _AmbientIndependentRegions {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Sets the default explicitly, so a fresh parameter never holds an unset value.
        /// </summary>
        public PAR_AmbientIndependentRegions() : base() {_Value = AmbientIndependentRegions._DEFAULT;     }

        public PAR_AmbientIndependentRegions(PAR_AmbientIndependentRegions src) : base(src) { }

        /// <summary>
        /// Runs initStatic for this type once, before the type is first used.
        /// </summary>
        static PAR_AmbientIndependentRegions() { PARLibraryElement.initStatic(typeof(PAR_AmbientIndependentRegions)); }
        /// <summary>
        /// Compares with the == operator.
        /// </summary>
        protected override bool ValueEquals (AmbientIndependentRegions  rhs) { return _Value == rhs; }
    }
}
