/*
 * Parameter-library element that holds one PolygonStyle value, inherited through PARGroup and
 * PolygonRegion containers and serialized only when one of them contains it.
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
    [ContainmentInheritable( typeof( PARGroup ), typeof(PolygonRegion) ), PSerializableIfContainedBy( typeof( PARGroup ), typeof( PolygonRegion ) )]
    public class PAR_PolygonStyle : PARAtomSimpleValue<PARCOMPANION_PolygonStyle, PolygonStyle>
    {
        #region abstract PARAtomSimpleValue<ValueType> members

        protected override bool ValueEquals( PolygonStyle rhs )
        {
            return _Value == rhs;
        }

        #endregion

        /// <summary>
        /// Hidden from the property grid but still serialized under the name "PolygonStyle"; reads
        /// and writes the base's stored value.
        /// </summary>
        [Browsable(false),
         Category("@Polygon Region"),
         PSerializable,
         PSerializedAs("PolygonStyle")]
        public PolygonStyle _PolygonStyle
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

        public PAR_PolygonStyle()
            : base()
        {
            // A new element starts at the default polygon style; the copy constructor leaves the
            // value to the base.
            _Value = PolygonStyle._Default_Polygon;
        }

        public PAR_PolygonStyle(PAR_PolygonStyle src)
            : base(src)
        {
        }

        /// <summary>
        /// Registers the type with the parameter library once, before first use.
        /// </summary>
        static PAR_PolygonStyle()
        {
            PARLibraryElement.initStatic(typeof(PAR_PolygonStyle));
        }
    }
}
