/*
 * Holds the adaptive region style as a simple-value parameter atom, defaulting to RegionPolygon.
 * Its attributes tie serialization and containment inheritance to a PARGroup or AdaptiveRegion
 * container. The value is saved under the name "AR_RegionStyle", independent of the property name.
 */
using System.ComponentModel;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using InspectionManagerLib.Regions;
using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.Editing;
using ParameterLib;
using ParameterLibrary;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using RemoteClassLib;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(AdaptiveRegion))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(AdaptiveRegion))]
    public class PAR_AR_RegionStyle : PARAtomSimpleValue<PARCOMPANION_AR_RegionStyle,  InspectionUpdateCommands.AR_RegionStyle>
    {
        protected override bool ValueEquals(InspectionUpdateCommands.AR_RegionStyle rhs)
        {
            // Enum values compare by their underlying number, so two style names that share a
            // value count as equal.
            return _Value == rhs;
        }

        [Category("@Adaptive Region")]
        [PSerializable]
        [PSerializedAs("AR_RegionStyle")]
        public InspectionUpdateCommands.AR_RegionStyle _RegionStyle
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_AR_RegionStyle()
        {
            // New regions start as a polygon made from the registration results.
            _Value = InspectionUpdateCommands.AR_RegionStyle.RegionPolygon;
        }
        public PAR_AR_RegionStyle(PAR_AR_RegionStyle src) : base(src)
        { 
        }

        static PAR_AR_RegionStyle()
        {
            // Runs once per type, before first use, and registers this class through initStatic.
            initStatic(typeof(PAR_AR_RegionStyle));
        }
    }
}
