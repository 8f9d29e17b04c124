/*
 * Boolean parameter atoms for the property grid and one parameter group for circular
 * registrations. Each atom keeps its value in _Value behind a property with a fixed serialized
 * name, sets its default in the constructor, registers its type in a static constructor, and
 * compares values with ==. Attributes limit where each atom is serialized and inherited: under a
 * PARGroup or the named inspection, enhancement or region type. The group collects search and
 * target-circle parameters under localized categories.
 */
using System.ComponentModel;
using System.Drawing;
using InspectionManagerLib;
using PSerialization.Attributes;
using Misc.Attributes;
using Misc.Intellispec;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Editing;
using SmartPropertyGridExtendedLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Serialized only when contained by a PARGroup or an InspectionBase.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]    
    public class PAR_ShowVectors : PARAtomSimpleValue<PARCOMPANION_ShowVectors, bool>
    {
        /// <summary>
        /// The bool is stored under "ShowVectors", so renaming the property leaves the stored name
        /// unchanged.
        /// </summary>
        [PSerialization.Attributes.PSerializable]
        [PSerialization.Attributes.PSerializedAs("ShowVectors")]
        [Category(Selmerix.Localization.Categories.Str.Diagnostics)]
        public bool _ShowVectors
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_ShowVectors()
        {
            // Vectors are hidden by default.
            _Value = false;
        }
        /// <summary>
        /// The base constructor copies the source value.
        /// </summary>
        public PAR_ShowVectors(PAR_ShowVectors src)
            :
            base(src)
        {
        }

        static PAR_ShowVectors()
        {
            PARLibraryElement.initStatic(typeof(PAR_ShowVectors));
        }

        /// <summary>
        /// Two values are equal only if both bools match.
        /// </summary>
        protected override bool ValueEquals(bool rhs) { return _Value == rhs; }
    }

    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_ShowSearchDirection : PARAtomSimpleValue<PARCOMPANION_ShowSearchDirection, bool>
    {
        [PSerialization.Attributes.PSerializable]
        [PSerialization.Attributes.PSerializedAs("ShowSearchDirection")]
        [Category(Selmerix.Localization.Categories.Str.Diagnostics)]
        public bool _ShowSearchDirection
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_ShowSearchDirection()
        {
            // Unlike vectors, the search direction is shown by default.
            _Value = true;
        }
        public PAR_ShowSearchDirection(PAR_ShowSearchDirection src)
            :
            base(src)
        {
        }

        static PAR_ShowSearchDirection()
        {
            PARLibraryElement.initStatic(typeof(PAR_ShowSearchDirection));
        }

        protected override bool ValueEquals(bool rhs) { return _Value == rhs; }
    }

    /// <summary>
    /// Serialized only when contained by a PARGroup or a StretchGrayshades enhancement.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.StretchGrayshades))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.StretchGrayshades))]
    public class PAR_StretchGrayShadesEnable : PARAtomSimpleValue<PARCOMPANION_StretchGrayShadesEnable, bool>
    {
        [PSerialization.Attributes.PSerializable]
        [PSerialization.Attributes.PSerializedAs("EnableStretch")]
        public bool _StretchGrayShadesEnable
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_StretchGrayShadesEnable()
        {
            // Stretching is enabled by default, stored as "EnableStretch".
            _Value = true;
        }
        public PAR_StretchGrayShadesEnable(PAR_StretchGrayShadesEnable src)
            :
            base(src)
        {
        }

        static PAR_StretchGrayShadesEnable()
        {
            PARLibraryElement.initStatic(typeof(PAR_StretchGrayShadesEnable));
        }

        protected override bool ValueEquals(bool rhs) { return _Value == rhs; }
    }

    /// <summary>
    /// Serialized when contained by a PARGroup or a RegistrationBase, but inheritable only from a
    /// RegistrationBase.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Registrations.RegistrationBase))]
    [ContainmentInheritable(typeof(InspectionManagerLib.Registrations.RegistrationBase))]
    public class PARGROUP_CommonCircularRegistration : PARGroup
    {
        [System.ComponentModel.Category("@" + Selmerix.Localization.Categories.Str.Inspection_Setup)]
        public PAR_SearchVectorCount _SearchVectorCount { get; set; }

        [System.ComponentModel.Category("@" + Selmerix.Localization.Categories.Str.Inspection_Setup)]
        public PAR_SearchDirection _SearchDirection { get; set; }

        /// <summary>
        /// The target-circle items can also be viewed under their own optional root with the same
        /// localized category.
        /// </summary>
        [Category(Selmerix.Localization.Categories.Str.Target_Circle_Setup), SmartPropertyGridExtendedLib.Attributes.OptionalViewRoot("@" + Selmerix.Localization.Categories.Str.Target_Circle_Setup)]
        public PAR_TargetRadius _TargetRadius { get; set; }

        [Category(Selmerix.Localization.Categories.Str.Target_Circle_Setup), SmartPropertyGridExtendedLib.Attributes.OptionalViewRoot("@" + Selmerix.Localization.Categories.Str.Target_Circle_Setup)]
        public PAR_LearnTargetSizeButton _LearnTargetSize { get; set; }

        [Category(Selmerix.Localization.Categories.Str.Target_Circle_Setup), SmartPropertyGridExtendedLib.Attributes.OptionalViewRoot("@" + Selmerix.Localization.Categories.Str.Target_Circle_Setup)]
        public PAR_AdaptingTargetSize _AdaptingTargetSize { get; set; }
    }

    /// <summary>
    /// Serialized only when contained by a PARGroup or a PolygonRegion.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Regions.PolygonRegion))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Regions.PolygonRegion))]
    public class PAR_MirrorPolygonEnabled : PARAtomSimpleValue<PARCOMPANION_MirrorPolygonEnabled, bool>
    {
        [PSerialization.Attributes.PSerializedAs("MirrorPolygonEnabled")]
        [PSerialization.Attributes.PSerializable]
        [System.ComponentModel.Category("@Polygon Region")]
        public bool _MirrorPolygonEnabled
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_MirrorPolygonEnabled()
        {
            // Mirroring is off by default, stored as "MirrorPolygonEnabled".
            _Value = false;
        }
        public PAR_MirrorPolygonEnabled(PAR_MirrorPolygonEnabled src)
            :
            base(src)
        {
        }

        static PAR_MirrorPolygonEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_MirrorPolygonEnabled));
        }

        protected override bool ValueEquals(bool rhs) { return _Value == rhs; }
    }
}
