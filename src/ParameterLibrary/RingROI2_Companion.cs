namespace ParameterLibrary
{
    using InspectionManagerLib.Limits;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using Selmerix.Localization;
    using System;
    using System.Reflection;
    using global::ParameterLibrary;
    using Regions;

    /// <summary>
    /// Companion for classes which provide additional information about how to describe another type,
    /// in this case a RingROI2, for the PropertyGrid.
    /// </summary>
    public class RingROI2_Companion : ParameterCompanionBase, Misc.Copying.ICopyable<RingROI2_Companion>
    {
        /// <summary>
        /// The empty name marks the instance itself and matches the "" keys used throughout the
        /// setup below.
        /// </summary>
        private new const string s_name_INSTANCE = "";

        // Further used to identify property names for both run-time registration and compile-time reference.
        public const string s_name_XOffset = "_XOffset";
        /// <summary>
        /// These constants must match the property names on RingROI2, because MakePropInfo resolves
        /// them by name through reflection.
        /// </summary>
        public const string s_name_YOffset = "_YOffset";
        public const string s_name_InnerRadius = "_InnerRadius";
        public const string s_name_Thickness = "_Thickness";

        // We will want PropertyInfo objects for some properties which are of interest.
        private static readonly PropertyInfo s_propXOffset;
        private static readonly PropertyInfo s_propYOffset;
        private static readonly PropertyInfo s_propInnerRadius;
        private static readonly PropertyInfo s_propThickness;

        #region PropertyDescriptionCompanion skeleton

        /// <summary>
        /// Hidden by PARCOMPANION_Ring, which copies this table through AddFromBase, so entries
        /// must be complete before any subclass's static constructor reads them.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        // describesType is used to lookup the companion for another type, such as RingROI2.
        private static readonly Type s_describesType;

        /// <summary>
        /// One shared describer per ring coordinate. They are registered as children so that the
        /// grid describes each number with the limited-number companion.
        /// </summary>
        private static readonly LimitedNumber_Companion s_companion_XOffset;
        private static readonly LimitedNumber_Companion s_companion_YOffset;
        private static readonly LimitedNumber_Companion s_companion_InnerRadius;
        private static readonly LimitedNumber_Companion s_companion_Thickness;

        public override Type DescribesType { get { return s_describesType; } }

        /// <summary>
        /// Constructs a new instance to describe the provided instance-level property info, when the provided object is an instance of the proper
        /// type for this companion. The return will eventually be handed to the type-specific CompanionCollection, replacing
        /// the reference to the companion used to get to this point.
        /// </summary>
        public RingROI2_Companion(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Construct a deep copy of the source companion.
        /// 
        /// Remember to copy all the child companions as well.
        /// </summary>
        public RingROI2_Companion(RingROI2_Companion src) : base(src) { }

        /// <summary>
        /// For creating a companion meant only to have its name form lookups performed on it. This companion cannot be used for any additional
        /// purposes.
        /// </summary>
        public RingROI2_Companion() { }

        #endregion PropertyDescriptionCompanion skeleton

        #region Setup

        /// <summary>
        /// Was told to do at once, since it should be done before the first Provider access (which may be from instance constructor below).
        /// </summary>
        static RingROI2_Companion()
        {
            s_maps = new CompanionBase.Maps();
            // Set before the Provider registration below, because that call keys on this type.
            s_describesType = typeof(RingROI2);
            s_companion_XOffset = new LimitedNumber_Companion();
            s_companion_YOffset = new LimitedNumber_Companion();
            s_companion_InnerRadius = new LimitedNumber_Companion();
            s_companion_Thickness = new LimitedNumber_Companion();

            // Register this RingROI_Companion type to become the Companion to describe RingROI types.
            Provider.RegisterDescribedType(s_describesType, typeof(RingROI2_Companion));

            // Reference names are the human-facing keys; they must be unique, because the reverse
            // dictionary built at the end uses them as keys.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.referenceNameFromPropertyName.Add(s_name_XOffset, "X-Offset");
            s_maps.referenceNameFromPropertyName.Add(s_name_YOffset, "Y-Offset");
            s_maps.referenceNameFromPropertyName.Add(s_name_InnerRadius, "Inner Radius");
            s_maps.referenceNameFromPropertyName.Add(s_name_Thickness, "Thickness");

            s_maps.AddDefaultDisplayName("", Term.Ring.Dflt);
            s_maps.AddDefaultDisplayName(s_name_XOffset, Str.X.Coordinate);
            s_maps.AddDefaultDisplayName(s_name_YOffset, Str.Y.Coordinate);
            s_maps.AddDefaultDisplayName(s_name_InnerRadius, Str.Inner_Radius.Ring);
            s_maps.AddDefaultDisplayName(s_name_Thickness, Str.Thickness.Ring);

            // These two values are computed and never stored in any map, so no outer-radius entry
            // is registered for the grid.
            var nameOuterRadius = Msg.F(Str.Outer_Radius.Ring);

            Msg.S(Str.The_outer_radius_of_the_ring.Dflt);

            s_maps.AddDefaultDescription("", Str.This_defines_a_region_of_two_concentric_circles_.Dflt);
            s_maps.AddDefaultDescription(s_name_XOffset, Str.The_x_minus_offset_from_the_image_center.Ring);
            s_maps.AddDefaultDescription(s_name_YOffset, Str.The_y_minus_offset_from_the_image_center.Dflt);
            s_maps.AddDefaultDescription(s_name_InnerRadius, Str.The_inner_radius_of_the_ring.Dflt);
            s_maps.AddDefaultDescription(s_name_Thickness, Str.The_thickness_outer_minus_inner_radius_of_the_ring.Ring);

            // Every member defaults to visible; any member without an entry here would depend on
            // the map's default for missing names.
            const ParameterLib.DisplayableParameter.ShowStates instanceVisibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", instanceVisibility);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_XOffset, instanceVisibility);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_YOffset, instanceVisibility);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_InnerRadius, instanceVisibility);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Thickness, instanceVisibility);

            // Get the PropertyInfo objects for the visibility of each property which might be dependent on a memeber of this class.
            var refs = new TypeAndMaps(s_describesType, s_maps);
            // Needs the display, description and visibility entries above in place, since refs
            // wraps the same maps. Each call fills the matching static PropertyInfo through its
            // ref argument.
            MakePropInfo(refs, s_name_XOffset, ref s_propXOffset);
            MakePropInfo(refs, s_name_YOffset, ref s_propYOffset);
            MakePropInfo(refs, s_name_InnerRadius, ref s_propInnerRadius);
            MakePropInfo(refs, s_name_Thickness, ref s_propThickness);

            // Children must be registered before AddFromChild merges their entries under the
            // parent's property names.
            s_maps.childCompanionByName.Add(s_name_XOffset, s_companion_XOffset);
            s_maps.childCompanionByName.Add(s_name_YOffset, s_companion_YOffset);
            s_maps.childCompanionByName.Add(s_name_InnerRadius, s_companion_InnerRadius);
            s_maps.childCompanionByName.Add(s_name_Thickness, s_companion_Thickness);

            s_maps.AddFromChild(s_name_XOffset, s_companion_XOffset);
            s_maps.AddFromChild(s_name_YOffset, s_companion_YOffset);
            s_maps.AddFromChild(s_name_InnerRadius, s_companion_InnerRadius);
            s_maps.AddFromChild(s_name_Thickness, s_companion_Thickness);

            #region Reverse name lookup dictionary setup

            // Runs last so the reverse map covers all own and child entries. A duplicate reference
            // name throws here, inside the type initializer, which makes the whole type unusable.
            foreach (var item in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
            }

            #endregion Reverse name lookup dictionary setup
        }

        #endregion Setup

        #region Copying

        /// <summary>
        /// Required by the ICopyable interface to be able to create a copy of a property companion.
        /// </summary>
        RingROI2_Companion Misc.Copying.ICopyable<RingROI2_Companion>.getCopy()
        {
            return new RingROI2_Companion(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<RingROI2_Companion>)this).getCopy();
        }

        #endregion Copying
    }
}
