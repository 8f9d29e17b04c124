/*
 * Wraps a region-type value as a serializable parameter in two variants, one over
 * TemplateRegionType and one over TemplateRegionTypeNoPoly, each paired with its own companion
 * type. Both variants start at NormalRegion, compare values with ==, and expose the value under
 * the same serialized name, TemplateRegionType.
 */
using Misc;
using PSerialization;
using PSerialization.Attributes;

using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;


using ParameterLib;
using RemoteClassLib;
using InspectionManagerLib;
using InspectionManagerLib.Limits;


namespace ParameterLibrary
{
    /// <summary>
    /// This class may be inherited or contained as a field.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TemplateRegionType : PARAtomSimpleValue<PARCOMPANION_TemplateRegionType, TemplateRegionType>
    {



        protected override bool ValueEquals(TemplateRegionType rhs)
        {
            // Equality is == between the stored value and rhs.
            return this._Value == rhs;
        }


        /// <summary>
        /// Reads and writes the inherited _Value, so serialization stores that value under the name
        /// TemplateRegionType.
        /// </summary>
        [PSerializable, PSerializedAs("TemplateRegionType")]
        public TemplateRegionType _TemplateRegionType { get { return _Value; } set { _Value = value; } }

        #region Constructor(s)
        public PAR_TemplateRegionType()
        {
            // New instances default to NormalRegion, while the copy constructor leaves the value
            // to the base.
            this._Value = TemplateRegionType.NormalRegion;
        }
        public PAR_TemplateRegionType(PAR_TemplateRegionType src)
            : base(src)
        { }
        static PAR_TemplateRegionType()
        {
            // Registers this type with the library when the type is first used.
            PARLibraryElement.initStatic(typeof(PAR_TemplateRegionType));
        }
        #endregion

    }


    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TemplateRegionTypeNoPoly : PARAtomSimpleValue<PARCOMPANION_TemplateRegionTypeNoPoly, RemoteClassLib.TemplateRegionTypeNoPoly>
    {


        protected override bool ValueEquals(RemoteClassLib.TemplateRegionTypeNoPoly rhs)
        {
            return this._Value == rhs;
        }


        /// <summary>
        /// Uses the same serialized name as the other class, so stored data for either type carries
        /// the key TemplateRegionType.
        /// </summary>
        [PSerializable, PSerializedAs("TemplateRegionType")]
        public TemplateRegionTypeNoPoly _TemplateRegionType { get { return _Value; } set { _Value = value; } }

        #region Constructor(s)
        public PAR_TemplateRegionTypeNoPoly()
        {
            this._Value = TemplateRegionTypeNoPoly.NormalRegion;
        }
        public PAR_TemplateRegionTypeNoPoly(PAR_TemplateRegionTypeNoPoly src)
            : base(src)
        { }
        static PAR_TemplateRegionTypeNoPoly()
        {
            // Static registration for this type, as for the class above.
            PARLibraryElement.initStatic(typeof(PAR_TemplateRegionTypeNoPoly));
        }
        #endregion

    }

}
