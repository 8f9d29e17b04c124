/*
 * Parameter-library element that holds one RibbonStyle value, inherited through PARGroup and
 * PolygonRegion containers; unlike the polygon style it carries no containment condition on
 * serialization.
 */
using static RemoteClassLib.InspectionUpdateCommands;
using System;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;
using PSerialization.Attributes;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib.Regions;

namespace ParameterLibrary
{
    [ContainmentInheritable( typeof( PARGroup ), typeof( PolygonRegion ) )]
    public class PAR_RibbonStyle : PARAtomSimpleValue<PARCOMPANION_RibbonStyle, RibbonStyle>
    {
        #region abstract PARAtomSimpleValue<ValueType> members

        protected override bool ValueEquals( RibbonStyle rhs )
        {
            return _Value == rhs;
        }

        #endregion

        [Category("@Polygon Region"),
         PSerializable,
         PSerializedAs("RibbonStyle")]
        public RibbonStyle _RibbonStyle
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

        public PAR_RibbonStyle()
            : base()
        {
            // A new element starts at the default ribbon style; the copy constructor leaves the
            // value to the base.
            _Value = RibbonStyle._Default_Ribbon;
        }

        public PAR_RibbonStyle(PAR_RibbonStyle src)
            : base(src)
        {
        }

        static PAR_RibbonStyle()
        {
            // Registers the type with the parameter library once, before first use.
            PARLibraryElement.initStatic(typeof(PAR_RibbonStyle));
        }
    }
}
