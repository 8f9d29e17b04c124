/*
 * Holds an AR_CorrectionMode enum setting, stored in the base's _Value and serialized under the
 * name RegionCorrection. Equality is plain enum comparison.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_AR_RegionCorrection : PARAtomSimpleValue<PARCOMPANION_AR_RegionCorrection, RemoteClassLib.InspectionUpdateCommands.AR_CorrectionMode>
    {
        public PAR_AR_RegionCorrection()
        {
        }

        public PAR_AR_RegionCorrection(PAR_AR_RegionCorrection src)
            : base(src)
        {
        }

        [PSerializable]
        [PSerializedAs("RegionCorrection")]
        public RemoteClassLib.InspectionUpdateCommands.AR_CorrectionMode _RegionCorrection
        {
            // Reads and writes pass straight to the base's _Value, so the serializer and the base
            // class share one stored value.
            get { return _Value; }
            set { _Value = value; }
        }

        static PAR_AR_RegionCorrection()
        {
            PARLibraryElement.initStatic(typeof(PAR_AR_RegionCorrection));
        }

        /// <summary>
        /// Two values are equal only when they are the same enum member; any mode is compared with
        /// no further rules.
        /// </summary>
        protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.AR_CorrectionMode rhs)
        {
            return _Value == rhs;
        }
    }
}
