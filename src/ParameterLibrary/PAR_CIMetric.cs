/*
 * Selects the contrast metric used by the retro-spec contrast algorithm. It is serialized as
 * "ContrastMetric", shown under Advanced Settings, and new instances start with
 * STANDARD_DEVIATION.
 */
using static RemoteClassLib.InspectionUpdateCommands;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using PropertyGridDescriptionCompanion;
using Misc.Attributes;
using ParameterLib.RetroSpec;
using Selmerix.Localization;

namespace ParameterLibrary
{
	[ContainmentInheritable(typeof(InspectionManagerLib.Algorithms.RetroSpecContrast))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.RetroSpecContrast))]
	public class PAR_CIMetric : PARAtomSimpleValue<PARCOMPANION_CI_Metric, E_CI_METRIC>
	{
		protected override bool ValueEquals(E_CI_METRIC rhs) { return _Value == rhs; }

		[PSerializable, PSerializedAs("ContrastMetric")]
		[LocalizedCategory(3745, 0, "@Advanced Settings")]
		public E_CI_METRIC _ContrastMetric 
        { 
            get { return _Value; } 
            set { _Value = value; } 
        }

        public PAR_CIMetric()
        {
            _Value = E_CI_METRIC.STANDARD_DEVIATION;
        }

        public PAR_CIMetric(PAR_CIMetric src)
            : base(src)
        {
            
        }

        /// <summary>
        /// Registers the type with the parameter library when the class is first used.
        /// </summary>
        static PAR_CIMetric()
        {
            PARLibraryElement.initStatic(typeof(PAR_CIMetric));
        }
	}

}
