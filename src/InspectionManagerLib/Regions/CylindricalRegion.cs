/*
 * Defines a cylindrical region inspection and a set of parameter types used by inspections. When
 * the region's setup is transmitted, it copies its geometry, settings, needed extractions and
 * inline enhancement ids into a fixed-layout update struct. It then passes that struct's address
 * to the base class for sending to a sensor. Each companion class fills one static map set per
 * type with display names, descriptions and visibility rules, then builds a reverse lookup from
 * it. The PAR classes each wrap one boolean, enum or button value, and the last class groups
 * edge-measurement parameters; copying always goes through each type's copy constructor.
 */
namespace InspectionManagerLib.Regions
{
    using Misc.Attributes;
    using ParameterLib;
    using ParameterLibrary;
    using Selmerix.Localization;
    using PSerialization.Attributes;
    using static RemoteClassLib.InspectionUpdateCommands;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using InspectionManagerLib;

    /// <summary>
    /// TransmitSetup_ reads all four parameter properties and _InlineEnhancements without null
    /// checks, so every one must be populated before a setup is transmitted.
    /// </summary>
    public class CylindricalRegion : RegionsBase
    {
        /// <summary>
        /// Registers the type with InspectionBase once, before the first instance or static member
        /// is used.
        /// </summary>
        static CylindricalRegion()
        {
            InspectionBase.initStatic(typeof (CylindricalRegion));
        }
        /// <summary>
        /// Chains with initialize false and no camera dimensions; the parameterless NewInstance
        /// factory relies on this.
        /// </summary>
        public CylindricalRegion()
            : this(false, null)
        {
        }
        /// <summary>
        /// The base constructor copies the inherited state first, so initCopy can rely on it being
        /// in place when it copies this class's own state.
        /// </summary>
        public CylindricalRegion(CylindricalRegion Source)
            : base(Source)
        {
            // Runs after the base copy has finished.
            this.initCopy(Source);
        }
        /// <summary>
        /// Camera dimensions may be null and go only to the base class; the initialize flag is
        /// passed on to initInstance.
        /// </summary>
        public CylindricalRegion(bool initialize, Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        {
            this.initInstance(initialize);
        }
        /// <summary>
        /// All four settings properties carry identical LocalizedCategory arguments, so a property
        /// grid lists them under one category.
        /// </summary>
        [LocalizedCategory(0xcb5, 1, "@Settings")]
        public PAR_CY_DepthOfField _DepthOfField { get; set; }
        [LocalizedCategory(0xcb5, 1, "@Settings")]
        public PAR_CY_HeightSampling _HeightSampling { get; set; }
        [LocalizedCategory(0xcb5, 1, "@Settings")]
        public PAR_CylindricalRegion _CylindricalRegion { get; set; }
        [LocalizedCategory(0xcb5, 1, "@Settings")]
        public PAR_CY_PartWidth _PartWidth { get; set; }

        /// <summary>
        /// This region reports the Circular inspection class type.
        /// </summary>
        public override Misc.Intellispec.InspectionClassType _InspectionClassType
        {
            get
            {
                return Misc.Intellispec.InspectionClassType.Circular;
            }
        }

        /// <summary>
        /// No tree layout of its own; the base default is reused.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo
        {
            get
            {
                return base.GetDefaultTreeDesignInfo();
            }
        }
        /// <summary>
        /// Each of the three factory overloads mirrors one constructor, so generic code in the base
        /// can create or clone the concrete type without knowing it.
        /// </summary>
        protected override InspectionBase NewInstance()
        {
            return new CylindricalRegion();
        }

        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
        {
            return new CylindricalRegion(init, sensorDimensions_pix_);
        }

        /// <summary>
        /// The cast through object throws InvalidCastException when src is some other inspection
        /// type, while a null src reaches the copy constructor unchanged.
        /// </summary>
        protected override InspectionBase NewInstance(InspectionBase src)
        {
            return new CylindricalRegion((CylindricalRegion) ((object) src));
        }

        /// <summary>
        /// Declares no callbacks of its own; the base setup works with whatever the base declares.
        /// </summary>
        protected override void declareCallbacks()
        {
        }

        /// <summary>
        /// The base handles every serialization state first; callbacks are wired again only once
        /// the state becomes Active, so nothing is hooked up while loading is still under way.
        /// </summary>
        public override void handleSerializationState(Misc.Serialization.SerializationHandler.State state)
        {
            base.handleSerializationState(state);
            if (Misc.Serialization.SerializationHandler.State.Active == state)
            {
                base.setupCallbacks();
            }
        }

        /// <summary>
        /// Registers no callbacks of its own.
        /// </summary>
        protected override void registerCallbacks()
        {
        }

        /// <summary>
        /// Declared unsafe because the update struct is passed on by address. The result is always
        /// true as shown, since nothing in the method assigns success after it is set.
        /// </summary>
        unsafe protected override bool TransmitSetup_(SensorID sensorID, RemoteClassLib.InspectionUpdateCommands.InspectionMessageModifiers Modifier)
        {
            bool success = true;
            int index;
            CylindricalRegionUpdate update = new CylindricalRegionUpdate();
            // The unique id is narrowed to int to fill the message header, which also carries the
            // caller's modifier and the fixed cylindrical type tag.
            update.BaseData.InspectionID = (int) this._UniqueID;
            update.BaseData.Modifier = Modifier;
            update.BaseData.InspectionType = InspectionTypeDef.CylindricalRegion;
            // Common region parameters come from the base class, so only cylinder-specific data is
            // filled in below.
            update.Data.BaseParams = base.GetBaseParams();
            // Both endpoints and the width are copied field by field into the nested
            // CylindricalRegion block of the message.
            update.Data.CylindricalRegion._EndPoint1X = this._CylindricalRegion._EndPoint1X;
            update.Data.CylindricalRegion._EndPoint1Y = this._CylindricalRegion._EndPoint1Y;
            update.Data.CylindricalRegion._EndPoint2X = this._CylindricalRegion._EndPoint2X;
            update.Data.CylindricalRegion._EndPoint2Y = this._CylindricalRegion._EndPoint2Y;
            update.Data.CylindricalRegion._Width = this._CylindricalRegion._Width;
            // The sampling value goes into the top-level SamplingWindow field rather than the
            // nested block, next to the three scalar settings taken from each parameter's _Value.
            update.Data.SamplingWindow = this._CylindricalRegion._Sampling;
            update.Data.DepthOfField = this._DepthOfField._Value;
            update.Data.PartWidth = this._PartWidth._Value;
            update.Data.HeightSampling = this._HeightSampling._Value;
            // The shared manager reports which region extractions other inspections need from this
            // region's id, so the sensor knows what to produce.
            InspectionManager manager = InspectionManager.Instance();
            update.Data.RegionExtractMethod = manager.GetExtractionsNeeded(this._UniqueID);
            // The count is written first, then ids are copied in enumeration order from index 0.
            // For example, a list of 7, 2, 9 gives ElementCount 3 and Elements[0..2] = 7, 2, 9.
            update.Data.InlineEnhancements.ElementCount = this._InlineEnhancements.Count;
            index = 0;
            foreach (int enhancement in this._InlineEnhancements)
            {
                update.Data.InlineEnhancements.Elements[index] = enhancement;
                index++;
            }
            // update lives in this method's stack frame, so the pointer is valid only while
            // TransmitSetup_Final runs; the struct's runtime type is passed alongside the raw
            // address.
            base.TransmitSetup_Final(sensorID, Modifier, new IntPtr(&update), update.GetType());
            return success;
        }

        /// <summary>
        /// Adds no checks of its own; all verification is done by the base.
        /// </summary>
        protected override void verifyInitialization()
        {
            base.verifyInitialization();
        }

        /// <summary>
        /// base.GetType() still returns the object's runtime type, so verification runs here only
        /// for an exact CylindricalRegion. A derived class skips this step and is left to its own
        /// override.
        /// </summary>
        protected override void ensureVerify()
        {
            if (base.GetType() == typeof (CylindricalRegion))
            {
                this.verifyInitialization();
            }
        }
    }
}

namespace ParameterLibrary
{
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using Selmerix.Localization;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Companion holding display metadata for the outer rectangle of a rectangular ring; it builds
    /// on the rectangle ROI companion's metadata.
    /// </summary>
    public class PARCOMPANION_RectangleRing_Outer : RectangleROI2_Companion, ICopyable<PARCOMPANION_RectangleRing_Outer>, ICopyable
    {
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// One map set per class, shared by all instances and handed to the base through _Maps.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// The order matters: this type's own entries are added first, then the base maps are
        /// merged, and the reverse map is built last. That way it is derived from the forward map
        /// exactly as it stands after the merge.
        /// </summary>
        static PARCOMPANION_RectangleRing_Outer()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Outer_Rectangle.RectangleRing);
            s_maps.AddDefaultDescription("", Str.This_is_the_outer_rectangle_of_the_rectangular_ring_region_.Dflt);
            DisplayableParameter.ShowStates showParameter = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", showParameter);
            // Marks this parameter so that changing it calls for a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            s_maps.AddFromBase(RectangleROI2_Companion.s_maps);
            // Inverts reference name to property name, so lookups work in both directions.
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        /// <summary>
        /// Copy constructor used by getCopy; all state copying is done in the base.
        /// </summary>
        public PARCOMPANION_RectangleRing_Outer(PARCOMPANION_RectangleRing_Outer src)
            : base(src)
        {
        }

        public PARCOMPANION_RectangleRing_Outer()
        {
        }
        /// <summary>
        /// Builds the companion for a given property item; isRoot is passed straight to the base.
        /// </summary>
        public PARCOMPANION_RectangleRing_Outer(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        /// <summary>
        /// Explicit interface implementation, so copies are made only through the ICopyable
        /// interfaces and each one is a new instance.
        /// </summary>
        PARCOMPANION_RectangleRing_Outer ICopyable<PARCOMPANION_RectangleRing_Outer>.getCopy()
        {
            return new PARCOMPANION_RectangleRing_Outer(this);
        }

        /// <summary>
        /// The non-generic copy routes through the generic one, so both interfaces return the same
        /// kind of copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_RectangleRing_Outer>) this).getCopy();
        }

        /// <summary>
        /// Lets the base class read this type's static metadata instead of its own.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }
    }
}

namespace ParameterLibrary
{
    using InspectionManagerLib.Limits;
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using Selmerix.Localization;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Companion for the radial spacing number; it takes over the limited-number companion's
    /// metadata through AddFromBase.
    /// </summary>
    public class PARCOMPANION_RadialSpacing : LimitedNumber_Companion, ICopyable<PARCOMPANION_RadialSpacing>, ICopyable
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// The same build order as the other companions, but this parameter is not marked for a
        /// visibility refresh when modified.
        /// </summary>
        static PARCOMPANION_RadialSpacing()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Radial_Spacing.Dflt);
            s_maps.AddDefaultDescription("", Str.Increasing_this_number_reduces_inspection_time_at_the_cost_of_accuracy_.Dflt);
            DisplayableParameter.ShowStates showParameter = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", showParameter);
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        public PARCOMPANION_RadialSpacing(PARCOMPANION_RadialSpacing src)
            : base(src)
        {
        }

        public PARCOMPANION_RadialSpacing()
        {
        }
        public PARCOMPANION_RadialSpacing(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        /// <summary>
        /// Returns a new instance through the copy constructor.
        /// </summary>
        PARCOMPANION_RadialSpacing ICopyable<PARCOMPANION_RadialSpacing>.getCopy()
        {
            return new PARCOMPANION_RadialSpacing(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_RadialSpacing>) this).getCopy();
        }

        /// <summary>
        /// Exposes this type's static maps to the base.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }
    }
}

namespace ParameterLibrary
{
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using Selmerix.Localization;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Companion for the boolean mirror switch. Unlike the number and rectangle companions, it
    /// merges no base maps in its static constructor.
    /// </summary>
    public class PARCOMPANION_MirrorPolygonEnabled : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_MirrorPolygonEnabled>, ICopyable
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;

        static PARCOMPANION_MirrorPolygonEnabled()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Mirror_Ribbon.Dflt);
            // The description is built from two separate localized messages, one per sentence,
            // instead of a single string.
            MsgSList result =
                new MsgSList();
            result.Add(Msg.S(Str.Creates_a_mirrored_copy_of_the_shape_.Dflt));
            result.Add(Msg.S(Str.The_mirror_plane_goes_through_a_point_displaced_by_a_given_offset_from_the_center_of_the_region_and_is_.rotated_by_a_given_angle_.Dflt));
            s_maps.AddDefaultDescription("", result);
            DisplayableParameter.ShowStates showParameter = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", showParameter);
            // Toggling the mirror is marked as needing a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        public PARCOMPANION_MirrorPolygonEnabled(PARCOMPANION_MirrorPolygonEnabled src)
            : base(src)
        {
        }

        public PARCOMPANION_MirrorPolygonEnabled()
        {
        }
        public PARCOMPANION_MirrorPolygonEnabled(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        /// <summary>
        /// Returns a new instance through the copy constructor.
        /// </summary>
        PARCOMPANION_MirrorPolygonEnabled ICopyable<PARCOMPANION_MirrorPolygonEnabled>.getCopy()
        {
            return new PARCOMPANION_MirrorPolygonEnabled(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_MirrorPolygonEnabled>) this).getCopy();
        }

        /// <summary>
        /// Exposes this type's static maps to the base.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }
    }
}

namespace ParameterLibrary
{
    using InspectionManagerLib.Limits;
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using Selmerix.Localization;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Companion for the mirror offset number; it merges the limited-number companion's metadata
    /// after adding its own entries.
    /// </summary>
    public class PARCOMPANION_MirrorOffset : LimitedNumber_Companion, ICopyable<PARCOMPANION_MirrorOffset>, ICopyable
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Same build order as the radial spacing companion: own entries, base merge, then reverse
        /// map.
        /// </summary>
        static PARCOMPANION_MirrorOffset()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Mirror_Offset.Dflt);
            s_maps.AddDefaultDescription("", Str.After_rotation_the_mirror_plane_is_offset_by_this_amount_of_pixels_along_its_normal_.Dflt);
            DisplayableParameter.ShowStates showParameter = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", showParameter);
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        public PARCOMPANION_MirrorOffset(PARCOMPANION_MirrorOffset src)
            : base(src)
        {
        }

        public PARCOMPANION_MirrorOffset()
        {
        }
        public PARCOMPANION_MirrorOffset(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        /// <summary>
        /// Returns a new instance through the copy constructor.
        /// </summary>
        PARCOMPANION_MirrorOffset ICopyable<PARCOMPANION_MirrorOffset>.getCopy()
        {
            return new PARCOMPANION_MirrorOffset(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_MirrorOffset>) this).getCopy();
        }

        /// <summary>
        /// Exposes this type's static maps to the base.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }
    }
}

namespace ParameterLibrary
{
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using Selmerix.Localization;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Companion for a button parameter; like the mirror switch, it merges no base maps.
    /// </summary>
    public class PARCOMPANION_CenterOfMass_LearnAreaButton : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_CenterOfMass_LearnAreaButton>, ICopyable
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Pressing the button is marked as needing a visibility refresh.
        /// </summary>
        static PARCOMPANION_CenterOfMass_LearnAreaButton()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Learn_Nominal_Area.Dflt);
            s_maps.AddDefaultDescription("", Str.Click_to_automatically_determine_the_nominal_feature_area_.Dflt);
            DisplayableParameter.ShowStates showParameter = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", showParameter);
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        public PARCOMPANION_CenterOfMass_LearnAreaButton(PARCOMPANION_CenterOfMass_LearnAreaButton src)
            : base(src)
        {
        }

        public PARCOMPANION_CenterOfMass_LearnAreaButton()
        {
        }
        public PARCOMPANION_CenterOfMass_LearnAreaButton(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        /// <summary>
        /// Returns a new instance through the copy constructor.
        /// </summary>
        PARCOMPANION_CenterOfMass_LearnAreaButton ICopyable<PARCOMPANION_CenterOfMass_LearnAreaButton>.getCopy()
        {
            return new PARCOMPANION_CenterOfMass_LearnAreaButton(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CenterOfMass_LearnAreaButton>) this).getCopy();
        }

        /// <summary>
        /// Exposes this type's static maps to the base.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }
    }
}

namespace ParameterLibrary
{
    using Misc.Attributes;
    using Selmerix.Localization;
    using PSerialization.Attributes;
    using SmartPropertyGridExtendedLib.Attributes;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Boolean parameter; its attributes tie containment and serialization to a PARGroup inside an
    /// InspectionBase.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), new Type[] { typeof(InspectionManagerLib.InspectionBase) }), PSerializableIfContainedBy(typeof(PARGroup), new Type[] { typeof(InspectionManagerLib.InspectionBase) })]
    public class PAR_ShowDiagnostic : PARAtomSimpleValue<PARCOMPANION_ShowDiagnostics, bool>
    {
        static PAR_ShowDiagnostic()
        {
            PARLibraryElement.initStatic(typeof(PAR_ShowDiagnostic));
        }

        // New instances start with the flag off; the copy constructor takes its value from the
        // source instead.
        public PAR_ShowDiagnostic()
        {
            this._Value = false;
        }

        public PAR_ShowDiagnostic(PAR_ShowDiagnostic src)
            : base(src)
        {
        }

        // Plain equality on the stored boolean.
        protected override bool ValueEquals(bool rhs)
        {
            return (this._Value == rhs);
        }

        // Serialized under the name ShowDiagnostic. The property only forwards to _Value, so
        // reading or writing either one gives the same state.
        [LocalizedCategory(0x5dd, 0, "@Diagnostics")]
        [PSerializable, PSerializedAs("ShowDiagnostic")]
        public bool _ShowDiagnostic
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }
        // Overrides the default description for this instance only, through its description
        // companion.
        public void SetDescription(Msg msgDescription)
        {
            this._PropertyDescriptionCompanion.SetOverrideDescription(msgDescription);
        }

        // Overrides the default display name for this instance only.
        public void SetDisplayName(Msg msgDisplayName)
        {
            this._PropertyDescriptionCompanion.SetOverrideDisplayName(msgDisplayName);
        }
    }
}

namespace ParameterLibrary
{
    using InspectionManagerLib.Enhancements;
    using static RemoteClassLib.InspectionUpdateCommands;
    using Selmerix.Localization;
    using PSerialization.Attributes;
    using SmartPropertyGridExtendedLib.Attributes;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Enum parameter whose containment is tied to StretchGrayshades.
    /// </summary>
    [ContainmentInheritable(typeof(StretchGrayshades), new Type[0]), PSerializableIfContainedBy(typeof(PARGroup), new Type[] { typeof(StretchGrayshades) })]
    public class PAR_StretchTechnique : PARAtomSimpleValue<PARCOMPANION_StretchTechnique, StretchTechnique>
    {
        static PAR_StretchTechnique()
        {
            PARLibraryElement.initStatic(typeof(PAR_StretchTechnique));
        }

        // New instances default to MatchOuterEdge.
        public PAR_StretchTechnique()
        {
            this._Value = StretchTechnique.MatchOuterEdge;
        }

        public PAR_StretchTechnique(PAR_StretchTechnique src)
            : base(src)
        {
        }

        // Plain enum equality.
        protected override bool ValueEquals(StretchTechnique rhs)
        {
            return (this._Value == rhs);
        }

        // Serialized as StretchTechnique; the property is only an alias for _Value.
        [PSerializable, PSerializedAs("StretchTechnique")]
        public StretchTechnique _StretchTechnique
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }
    }
}

namespace ParameterLibrary
{
    using Misc.Attributes;
    using SmartPropertyGridExtendedLib.Attributes;
    using Misc.PropertyDescriptionCompanion;
    using Selmerix.Localization;
    using PSerialization.Attributes;
    using SmartPropertyGridExtendedLib.Interfaces;
    using System;
    using InspectionManagerLib;
    using System.ComponentModel;

    /// <summary>
    /// Button parameter; its button state lives in the base's _InternalButton.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), new Type[] { typeof(InspectionManagerLib.InspectionBase) })]
    public class PAR_CalibrateScale : PARAtom_Button<PARCOMPANION_CalibrateScale>
    {
        static PAR_CalibrateScale()
        {
            PARLibraryElement.initStatic(typeof(PAR_CalibrateScale));
        }

        public PAR_CalibrateScale()
        {
        }

        public PAR_CalibrateScale(PAR_CalibrateScale src)
            : base(src)
        {
        }

        // Serialized under the name LearnCalibrationButton and shown under its own localized
        // category.
        [CommandButtonAppearance(0xce2, 0, "@Learn Calibration"), LocalizedCategory(0xe9d, 0, "@Cross Section Check"), PSerializable, PSerializedAs("LearnCalibrationButton")]
        public override ButtonProperty _Button
        {
            get
            {
                return base._InternalButton;
            }
            set
            {
                base._InternalButton = value;
            }
        }
    }
}

namespace ParameterLibrary
{
    using InspectionManagerLib;
    using Misc.Attributes;
    using SmartPropertyGridExtendedLib.Attributes;
    using Misc.PropertyDescriptionCompanion;
    using Selmerix.Localization;
    using PSerialization.Attributes;
    using SmartPropertyGridExtendedLib.Interfaces;
    using System;

    [ContainmentInheritable(typeof(PARGroup), new Type[] { typeof(InspectionManagerLib.InspectionBase) })]
    public class PAR_CalibrateScaleOnPart : PARAtom_Button<PARCOMPANION_CalibrateScaleOnPart>
    {
        static PAR_CalibrateScaleOnPart()
        {
            PARLibraryElement.initStatic(typeof(PAR_CalibrateScaleOnPart));
        }

        public PAR_CalibrateScaleOnPart()
        {
        }

        public PAR_CalibrateScaleOnPart(PAR_CalibrateScaleOnPart src)
            : base(src)
        {
        }

        // Serialized as CalibrateOnPartButton; the getter and setter forward to the base button.
        [CommandButtonAppearance(0xce9, 0, "@Calibrate On Part"), PSerializable, PSerializedAs("CalibrateOnPartButton"), LocalizedCategory(0x944, 1, "@Calibration")]
        public override ButtonProperty _Button
        {
            get
            {
                return base._InternalButton;
            }
            set
            {
                base._InternalButton = value;
            }
        }
    }
}

namespace ParameterLibrary
{
    using InspectionManagerLib;
    using Misc.Attributes;
    using SmartPropertyGridExtendedLib.Attributes;
    using Misc.PropertyDescriptionCompanion;
    using Selmerix.Localization;
    using PSerialization.Attributes;
    using SmartPropertyGridExtendedLib.Interfaces;
    using System;

    /// <summary>
    /// Same button pattern as the other calibration buttons.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), new Type[] { typeof(InspectionManagerLib.InspectionBase) })]
    public class PAR_CalibrateScaleOnSetA : PARAtom_Button<PARCOMPANION_CalibrateScaleOnSetA>
    {
        static PAR_CalibrateScaleOnSetA()
        {
            PARLibraryElement.initStatic(typeof(PAR_CalibrateScaleOnSetA));
        }

        public PAR_CalibrateScaleOnSetA()
        {
        }

        public PAR_CalibrateScaleOnSetA(PAR_CalibrateScaleOnSetA src)
            : base(src)
        {
        }

        // This override carries no PSerializable attribute, unlike the learn and on-part buttons.
        [CommandButtonAppearance(0xceb, 0, "@Calibrate On Set A"), LocalizedCategory(0x944, 1, "@Calibration")]
        public override ButtonProperty _Button
        {
            get
            {
                return base._InternalButton;
            }
            set
            {
                base._InternalButton = value;
            }
        }
    }
}

namespace ParameterLibrary
{
    using InspectionManagerLib;
    using Misc.Attributes;
    using Misc.PropertyDescriptionCompanion;
    using Selmerix.Localization;
    using PSerialization.Attributes;
    using SmartPropertyGridExtendedLib.Attributes;
    using SmartPropertyGridExtendedLib.Interfaces;
    using System;

    /// <summary>
    /// Same button pattern; this override also carries no PSerializable attribute.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), new Type[] { typeof(InspectionManagerLib.InspectionBase) })]
    public class PAR_SaveCalibrateScale : PARAtom_Button<PARCOMPANION_SaveCalibrateScale>
    {
        static PAR_SaveCalibrateScale()
        {
            PARLibraryElement.initStatic(typeof(PAR_SaveCalibrateScale));
        }

        public PAR_SaveCalibrateScale()
        {
        }

        public PAR_SaveCalibrateScale(PAR_SaveCalibrateScale src)
            : base(src)
        {
        }

        [CommandButtonAppearance(0xee2, 0, "@Save Calibration"), LocalizedCategory(0xe9d, 0, "@Cross Section Check")]
        public override ButtonProperty _Button
        {
            get
            {
                return base._InternalButton;
            }
            set
            {
                base._InternalButton = value;
            }
        }
    }
}

namespace ParameterLibrary
{
    using InspectionManagerLib;
    using Misc.Attributes;
    using SmartPropertyGridExtendedLib.Attributes;
    using Misc.PropertyDescriptionCompanion;
    using Selmerix.Localization;
    using PSerialization.Attributes;
    using SmartPropertyGridExtendedLib.Interfaces;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Picker button whose pressed state can be read and set directly through _IsPressed.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), new Type[] { typeof(InspectionManagerLib.InspectionBase) })]
    public class PAR_ColorDistance_Picker : PARAtom_Button<PARCOMPANION_ColorDistance_Picker>
    {
        static PAR_ColorDistance_Picker()
        {
            PARLibraryElement.initStatic(typeof(PAR_ColorDistance_Picker));
        }

        // The button behaves as an indicator and is released when its item is no longer selected.
        public PAR_ColorDistance_Picker()
        {
            this._Button._Behavior = ButtonBehavior.Indicator;
            this._Button._UnpressWhenUnselected = true;
        }

        // The two button settings are set again after the base copy, so every copy has them no
        // matter how the source was configured.
        public PAR_ColorDistance_Picker(PAR_ColorDistance_Picker src)
            : base(src)
        {
            this._Button._Behavior = ButtonBehavior.Indicator;
            this._Button._UnpressWhenUnselected = true;
        }

        // Overrides the display name for this instance only.
        public void SetDisplayName(Msg msg)
        {
            this._PropertyDescriptionCompanion.SetOverrideDisplayName(msg);
        }

        // Hidden from the property grid; it reads and writes the pressed flag of the same button
        // object.
        [Browsable(false)]
        public bool _IsPressed
        {
            get
            {
                return this._Button._IsPressed;
            }
            set
            {
                this._Button._IsPressed = value;
            }
        }

        [CommandButtonAppearance(0x1769, 1, "@Pick Color")]
        public override ButtonProperty _Button
        {
            get
            {
                return base._InternalButton;
            }
            set
            {
                base._InternalButton = value;
            }
        }
    }
}

namespace ParameterLibrary
{
    using InspectionManagerLib;
    using Misc.Attributes;
    using SmartPropertyGridExtendedLib.Attributes;
    using PSerialization.Attributes;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Groups edge-measurement settings. Containment is tied to InspectionBase, and serialization
    /// applies when the group sits in a PARGroup inside an inspection.
    /// </summary>
    [ContainmentInheritable(typeof(InspectionBase), new Type[0]), PSerializableIfContainedBy(typeof(PARGroup), new Type[] { typeof(InspectionManagerLib.InspectionBase) })]
    public class PARGROUP_MeasureEdge : PARGroup
    {
        public PAR_FH_VectorSpacing _VectorSpacing { get; set; }
        // Search direction stays part of the group but is hidden from the property grid.
        [Browsable(false)]
        public PAR_FH_SearchDirection _SearchDirection { get; set; }
        public PAR_FH_MaxMissedEdges _MaxMissedEdges { get; set; }
        public PAR_EdgePolarity _EdgePolarity { get; set; }
        public PAR_EdgeGradient _EdgeGradient { get; set; }
        public PAR_EdgeKernel _EdgeKernel { get; set; }
        public PAR_EdgeDelta _EdgeDelta { get; set; }
        public PAR_EnhanceVector _EnhanceVector { get; set; }
        public PAR_ShowEdges _ShowEdges { get; set; }
        public PAR_ShowVectors _ShowVectors { get; set; }
        public PAR_ShowSearchDirection _ShowSearchDirection { get; set; }
    }
}
