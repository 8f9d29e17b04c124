/*
 * Defines an EFeatureSelectionLogic parameter whose value sits in the inherited PARAtomSimpleValue
 * slot, alongside the PARCOMPANION_FeatureSelectionLogic companion. It is exposed through
 * _FeatureSelectionLogic with a plain Category attribute rather than a LocalizedCategory.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Attributes;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FeatureSelectionLogic : PARAtomSimpleValue<PARCOMPANION_FeatureSelectionLogic, EFeatureSelectionLogic>
    {
        /// <summary>
        /// Equality is the enum's == on underlying values.
        /// </summary>
        protected override bool ValueEquals(EFeatureSelectionLogic rhs)
        {
            return (_Value == rhs);
        }
        
        [PSerializable]
        [PSerializedAs("FeatureSelectionLogic")]
        [Category("@Inspection Setup")]
        public EFeatureSelectionLogic _FeatureSelectionLogic
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_FeatureSelectionLogic()
            : base()
        {
            // The default is ANY_FEATURE, applied after base() runs.
            _FeatureSelectionLogic = EFeatureSelectionLogic.ANY_FEATURE;
        }

        /// <summary>
        /// The copy constructor defines no state of its own and passes src straight to the base.
        /// </summary>
        public PAR_FeatureSelectionLogic(PAR_FeatureSelectionLogic src) : base(src) { }

        static PAR_FeatureSelectionLogic()
        {
            PARLibraryElement.initStatic(typeof(PAR_FeatureSelectionLogic));
        }
    }
}
