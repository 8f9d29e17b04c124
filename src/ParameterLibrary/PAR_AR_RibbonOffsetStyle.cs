/*
 * Holds one AR_RibbonOffsetStyle setting as a parameter atom. PARAtomSimpleValue does the storage
 * and copying, and this class adds the comparison, a named serialized property and the default for
 * new instances. The attributes tie persistence and inheritance to containment by a PARGroup or an
 * AdaptiveRegion. The static constructor registers the type through initStatic before its first
 * use.
 */
using System.ComponentModel;

using InspectionManagerLib.Regions;
using PSerialization.Attributes;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;
using System.Drawing.Design;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(AdaptiveRegion))]
    [ContainmentInheritable(typeof(PARGroup), typeof(AdaptiveRegion))]
    public class PAR_AR_RibbonOffsetStyle : PARAtomSimpleValue<PARCOMPANION_AR_RibbonOffsetStyle, AR_RibbonOffsetStyle>
    {
        /// <summary>
        /// Compares only the style value, using ==.
        /// </summary>
        protected override bool ValueEquals(AR_RibbonOffsetStyle rhs)
        {
            return _Value == rhs;
        }

        /// <summary>
        /// Saved under the name AR_RibbonOffsetStyle rather than the property name, so the stored
        /// name stays fixed even if the property is renamed.
        /// </summary>
        [PSerializable]
        [PSerializedAs("AR_RibbonOffsetStyle")]
        [Category("@Adaptive Region")]
        public AR_RibbonOffsetStyle _RibbonOffsetStyle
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

        public PAR_AR_RibbonOffsetStyle()
            : base()
        {
            // Newly created regions default to proportional scaling (it distorts the shape least). A
            // copy keeps the source's style, so existing settings are not moved to the default.
            _Value = AR_RibbonOffsetStyle.ROS_Proportional;
        }

        public PAR_AR_RibbonOffsetStyle(PAR_AR_RibbonOffsetStyle src)
            : base(src)
        {
        }

        static PAR_AR_RibbonOffsetStyle()
        {
            initStatic(typeof(PAR_AR_RibbonOffsetStyle));
        }
    }
}
