/*
 * Supplies the property editor with descriptive data for RibbonRectangle. Nearly all the work is
 * in the static constructor, which runs once before the class is first used. It registers the
 * companion with the provider, then fills the shared maps in a fixed order: reference names,
 * display names, descriptions, visibility, property lookups, child companions, merged child data,
 * and last the reverse name lookup. The class declares no instance fields, so every instance
 * returns the same s_maps through _Maps, and a change to the maps is seen by all instances and
 * copies. Copies are made through the copy constructor, which both ICopyable interfaces reach.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;
using Selmerix.Localization;
using InspectionManagerLib.Limits;
using InspectionManagerLib.Regions;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes Regions.RibbonRectangle for the property editor: display names, descriptions,
    /// visibility and child companions for each of its ten numeric properties, all held in one
    /// static set of maps shared by every instance.
    /// </summary>
    public class RibbonRectangle_Companion : ParameterCompanionBase, ICopyable<RibbonRectangle_Companion>, ICopyable
    {
        /// <summary>
        /// The empty name is the key for the rectangle itself, as opposed to any of its properties;
        /// it is used as the key for the display name, the description and the visibility rule of
        /// the whole region.
        /// </summary>
        private new const string s_name_INSTANCE = "";

        /// <summary>
        /// These names must match the property names looked up on RibbonRectangle, since
        /// MakePropInfo resolves them by name.
        /// </summary>
        public const string s_name_EndPoint1X = "_EndPoint1X";
        public const string s_name_EndPoint1Y = "_EndPoint1Y";
        public const string s_name_EndPoint2X = "_EndPoint2X";
        public const string s_name_EndPoint2Y = "_EndPoint2Y";
        /// <summary>
        /// _Width is a separate key from _RegionWidth below, with its own display name,
        /// description, child companion and property lookup, so the two are never merged even
        /// though both are widths.
        /// </summary>
        public const string s_name_Width = "_Width";
        public const string s_name_CenterOffsetX = "_CenterOffsetX";
        public const string s_name_CenterOffsetY = "_CenterOffsetY";
        /// <summary>
        /// The description attached to this key calls it the distance between endpoints E1 and E2,
        /// which sets it apart from the rectangle's own _Width.
        /// </summary>
        public const string s_name_RegionWidth = "_RegionWidth";
        public const string s_name_RegionHeight = "_RegionHeight";
        public const string s_name_RegionAngle = "_RegionAngle";

        /// <summary>
        /// Each of these is passed by ref to MakePropInfo in the static constructor. A static
        /// readonly field may be passed by ref only inside its own class's static constructor, so
        /// these lookups cannot move into an instance method or a helper in another class.
        /// </summary>
        private static readonly PropertyInfo s_propEndPoint1X;
        private static readonly PropertyInfo s_propEndPoint1Y;
        private static readonly PropertyInfo s_propEndPoint2X;
        private static readonly PropertyInfo s_propEndPoint2Y;
        private static readonly PropertyInfo s_propWidth;
        private static readonly PropertyInfo s_propCenterOffsetX;
        private static readonly PropertyInfo s_propCenterOffsetY;
        private static readonly PropertyInfo s_propRegionWidth;
        private static readonly PropertyInfo s_propRegionHeight;
        private static readonly PropertyInfo s_propRegionAngle;

        /// <summary>
        /// Shared by all instances; the static constructor fills it once, and _Maps hands the same
        /// object to the base class.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
        /// <summary>
        /// One Type value serves three uses: it is the key in the provider registration,
        /// DescribesType returns it, and it is paired with s_maps in TypeAndMaps for the property
        /// lookups.
        /// </summary>
        private static readonly Type s_describesType = typeof( Regions.RibbonRectangle );
        
        /// <summary>
        /// There is one child companion per numeric property, and each is a separate object even
        /// though all ten share a type. They are static, so the object placed in
        /// childCompanionByName is the same one passed to AddFromChild.
        /// </summary>
        private static readonly LimitedNumber_Companion s_companion_EndPoint1X = new LimitedNumber_Companion();
        private static readonly LimitedNumber_Companion s_companion_EndPoint1Y = new LimitedNumber_Companion();
        private static readonly LimitedNumber_Companion s_companion_EndPoint2X = new LimitedNumber_Companion();
        private static readonly LimitedNumber_Companion s_companion_EndPoint2Y = new LimitedNumber_Companion();
        private static readonly LimitedNumber_Companion s_companion_Width = new LimitedNumber_Companion();
        private static readonly LimitedNumber_Companion s_companion_CenterOffsetX = new LimitedNumber_Companion();
        private static readonly LimitedNumber_Companion s_companion_CenterOffsetY = new LimitedNumber_Companion();
        private static readonly LimitedNumber_Companion s_companion_RegionWidth = new LimitedNumber_Companion();
        private static readonly LimitedNumber_Companion s_companion_RegionHeight = new LimitedNumber_Companion();
        private static readonly LimitedNumber_Companion s_companion_RegionAngle = new LimitedNumber_Companion();

        /// <summary>
        /// The getter returns the static s_maps, not a per-instance copy, so the base class sees
        /// the same filled maps whichever instance it works through.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }

        /// <summary>
        /// This reports the same Type that the static constructor registered with the provider, so
        /// the lookup from type to companion and the companion's own answer agree.
        /// </summary>
        public override Type DescribesType { get { return s_describesType; } }

        /// <summary>
        /// Both arguments go straight to the base class. The static maps are already built before
        /// this body runs, because the static constructor completes before any instance
        /// constructor.
        /// </summary>
        public RibbonRectangle_Companion(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        /// <summary>
        /// Both getCopy methods reach this constructor. Whatever the copy holds of its own comes
        /// from the base constructor, since this class adds no instance state.
        /// </summary>
        public RibbonRectangle_Companion(RibbonRectangle_Companion src)
            : base( src )
        {
        }

        /// <summary>
        /// This constructor relies on the base's parameterless constructor. The shared maps are in
        /// place even for an instance built this way.
        /// </summary>
        public RibbonRectangle_Companion()
        {
            //Nothing to do here
        }

        /// <summary>
        /// Builds every map once per process. The Add calls throw on a duplicate key, so each name
        /// may appear only once per map.
        /// </summary>
        static RibbonRectangle_Companion()
        {
            // Registers this companion as the describer of RibbonRectangle so the provider can
            // find it from the described type.
            CompanionBase.Provider.RegisterDescribedType( s_describesType, typeof( RibbonRectangle_Companion ) );

            // Reference names are the short keys, such as X1 or Width, that appear in place of the
            // underscore-prefixed property names.
            RibbonRectangle_Companion.s_maps.referenceNameFromPropertyName.Add(RibbonRectangle_Companion.s_name_INSTANCE, "INSTANCE");
            // Each pair here is later inverted, so X1 leads back to _EndPoint1X through
            // propertyNameFromReferenceName. Every value in this block must therefore be distinct
            // as well as every key.
            RibbonRectangle_Companion.s_maps.referenceNameFromPropertyName.Add(RibbonRectangle_Companion.s_name_EndPoint1X, "X1");
            RibbonRectangle_Companion.s_maps.referenceNameFromPropertyName.Add(RibbonRectangle_Companion.s_name_EndPoint1Y, "Y1");
            RibbonRectangle_Companion.s_maps.referenceNameFromPropertyName.Add(RibbonRectangle_Companion.s_name_EndPoint2X, "X2");
            RibbonRectangle_Companion.s_maps.referenceNameFromPropertyName.Add(RibbonRectangle_Companion.s_name_EndPoint2Y, "Y2");
            // From Width onward the reference name is the property name without its leading
            // underscore; only the four endpoints get the shorter X1, Y1, X2 and Y2 forms.
            RibbonRectangle_Companion.s_maps.referenceNameFromPropertyName.Add(RibbonRectangle_Companion.s_name_Width, "Width");
            RibbonRectangle_Companion.s_maps.referenceNameFromPropertyName.Add(RibbonRectangle_Companion.s_name_CenterOffsetX, "CenterOffsetX");
            RibbonRectangle_Companion.s_maps.referenceNameFromPropertyName.Add(RibbonRectangle_Companion.s_name_CenterOffsetY, "CenterOffsetY");
            RibbonRectangle_Companion.s_maps.referenceNameFromPropertyName.Add(RibbonRectangle_Companion.s_name_RegionWidth, "RegionWidth");
            RibbonRectangle_Companion.s_maps.referenceNameFromPropertyName.Add(RibbonRectangle_Companion.s_name_RegionHeight, "RegionHeight");
            RibbonRectangle_Companion.s_maps.referenceNameFromPropertyName.Add(RibbonRectangle_Companion.s_name_RegionAngle, "RegionAngle");

            // The whole-region entry uses a plain string, while the endpoint names below go
            // through Msg.F.
            RibbonRectangle_Companion.s_maps.AddDefaultDisplayName(RibbonRectangle_Companion.s_name_INSTANCE, Str.Rectangle.Simple);

            // The four endpoint display names pass their Str values through Msg.F, while the
            // properties from Width onward pass the Str values directly.
            RibbonRectangle_Companion.s_maps.AddDefaultDisplayName(RibbonRectangle_Companion.s_name_EndPoint1X, Msg.F(Str.X1.Dflt));
            RibbonRectangle_Companion.s_maps.AddDefaultDisplayName(RibbonRectangle_Companion.s_name_EndPoint1Y, Msg.F(Str.Y1.Dflt));
            RibbonRectangle_Companion.s_maps.AddDefaultDisplayName(RibbonRectangle_Companion.s_name_EndPoint2X, Msg.F(Str.X2.Dflt));
            RibbonRectangle_Companion.s_maps.AddDefaultDisplayName(RibbonRectangle_Companion.s_name_EndPoint2Y, Msg.F(Str.Y2.Dflt));
            // Width takes the Rectangle form of its string, while the other properties here take
            // the Dflt form.
            RibbonRectangle_Companion.s_maps.AddDefaultDisplayName(RibbonRectangle_Companion.s_name_Width, Str.Width.Rectangle);
            RibbonRectangle_Companion.s_maps.AddDefaultDisplayName(RibbonRectangle_Companion.s_name_CenterOffsetX, Str.Center_Offset_X.Dflt);
            RibbonRectangle_Companion.s_maps.AddDefaultDisplayName(RibbonRectangle_Companion.s_name_CenterOffsetY, Str.Center_Offset_Y.Dflt);
            RibbonRectangle_Companion.s_maps.AddDefaultDisplayName(RibbonRectangle_Companion.s_name_RegionWidth, Str.Region_Width.Dflt);
            RibbonRectangle_Companion.s_maps.AddDefaultDisplayName(RibbonRectangle_Companion.s_name_RegionHeight, Str.Region_Height.Dflt);
            RibbonRectangle_Companion.s_maps.AddDefaultDisplayName(RibbonRectangle_Companion.s_name_RegionAngle, Str.Region_Angle.Dflt);

            // Texts are added here for the region and for six properties, Width through
            // RegionAngle; the four endpoints are added after them with empty text.
            RibbonRectangle_Companion.s_maps.AddDefaultDescription(RibbonRectangle_Companion.s_name_INSTANCE, Str.This_defines_a_rectangular_region_.Dflt);
            RibbonRectangle_Companion.s_maps.AddDefaultDescription(RibbonRectangle_Companion.s_name_Width, Str.The_width_of_the_rectangle.Dflt);
            RibbonRectangle_Companion.s_maps.AddDefaultDescription(RibbonRectangle_Companion.s_name_CenterOffsetX, Str.The_x_offset_of_the_region_s_center_from_the_registered_center_.Dflt);
            RibbonRectangle_Companion.s_maps.AddDefaultDescription(RibbonRectangle_Companion.s_name_CenterOffsetY, Str.The_y_offset_of_the_region_s_center_from_the_registered_center_.Dflt);
            RibbonRectangle_Companion.s_maps.AddDefaultDescription(RibbonRectangle_Companion.s_name_RegionWidth, Str.The_width_of_the_region_the_distance_between_endpoints_E1_and_E2_.Dflt);
            RibbonRectangle_Companion.s_maps.AddDefaultDescription(RibbonRectangle_Companion.s_name_RegionHeight, Str.The_height_of_the_region_.Dflt);
            RibbonRectangle_Companion.s_maps.AddDefaultDescription(RibbonRectangle_Companion.s_name_RegionAngle, Str.The_orientation_angle_of_the_region_.Dflt);

            // The endpoints get empty descriptions so that every property has an entry in the
            // description map.
            RibbonRectangle_Companion.s_maps.AddDefaultDescription(RibbonRectangle_Companion.s_name_EndPoint1X, "");
            RibbonRectangle_Companion.s_maps.AddDefaultDescription(RibbonRectangle_Companion.s_name_EndPoint1Y, "");
            RibbonRectangle_Companion.s_maps.AddDefaultDescription(RibbonRectangle_Companion.s_name_EndPoint2X, "");
            RibbonRectangle_Companion.s_maps.AddDefaultDescription(RibbonRectangle_Companion.s_name_EndPoint2Y, "");

            // Every property, and the region itself, starts out shown.
            const DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.ShowParameter;
            RibbonRectangle_Companion.s_maps.defaultVisibilityRuleFromName.Add("", show);
            // Each of the ten properties gets its own entry, and all share the one ShowParameter
            // value held in the local constant above.
            RibbonRectangle_Companion.s_maps.defaultVisibilityRuleFromName.Add(RibbonRectangle_Companion.s_name_EndPoint1X, show);
            RibbonRectangle_Companion.s_maps.defaultVisibilityRuleFromName.Add(RibbonRectangle_Companion.s_name_EndPoint1Y, show);
            RibbonRectangle_Companion.s_maps.defaultVisibilityRuleFromName.Add(RibbonRectangle_Companion.s_name_EndPoint2X, show);
            RibbonRectangle_Companion.s_maps.defaultVisibilityRuleFromName.Add(RibbonRectangle_Companion.s_name_EndPoint2Y, show);
            RibbonRectangle_Companion.s_maps.defaultVisibilityRuleFromName.Add(RibbonRectangle_Companion.s_name_Width, show);
            RibbonRectangle_Companion.s_maps.defaultVisibilityRuleFromName.Add(RibbonRectangle_Companion.s_name_CenterOffsetX, show);
            RibbonRectangle_Companion.s_maps.defaultVisibilityRuleFromName.Add(RibbonRectangle_Companion.s_name_CenterOffsetY, show);
            RibbonRectangle_Companion.s_maps.defaultVisibilityRuleFromName.Add(RibbonRectangle_Companion.s_name_RegionWidth, show);
            RibbonRectangle_Companion.s_maps.defaultVisibilityRuleFromName.Add(RibbonRectangle_Companion.s_name_RegionHeight, show);
            RibbonRectangle_Companion.s_maps.defaultVisibilityRuleFromName.Add(RibbonRectangle_Companion.s_name_RegionAngle, show);

            // Pairs the described type with the maps so MakePropInfo can look up each property on
            // RibbonRectangle and record it.
            CompanionBase.TypeAndMaps typeAndMaps = new CompanionBase.TypeAndMaps( RibbonRectangle_Companion.s_describesType, RibbonRectangle_Companion.s_maps );

            // An exception from these lookups, or from any other step of this static constructor,
            // reaches callers as a TypeInitializationException on first use of the class. After
            // that the type stays unusable for the rest of the process.
            MakePropInfo(typeAndMaps, RibbonRectangle_Companion.s_name_EndPoint1X, ref RibbonRectangle_Companion.s_propEndPoint1X);
            MakePropInfo(typeAndMaps, RibbonRectangle_Companion.s_name_EndPoint1Y, ref RibbonRectangle_Companion.s_propEndPoint1Y);
            MakePropInfo(typeAndMaps, RibbonRectangle_Companion.s_name_EndPoint2X, ref RibbonRectangle_Companion.s_propEndPoint2X);
            MakePropInfo(typeAndMaps, RibbonRectangle_Companion.s_name_EndPoint2Y, ref RibbonRectangle_Companion.s_propEndPoint2Y);
            MakePropInfo(typeAndMaps, RibbonRectangle_Companion.s_name_Width, ref RibbonRectangle_Companion.s_propWidth);
            MakePropInfo(typeAndMaps, RibbonRectangle_Companion.s_name_CenterOffsetX, ref RibbonRectangle_Companion.s_propCenterOffsetX);
            MakePropInfo(typeAndMaps, RibbonRectangle_Companion.s_name_CenterOffsetY, ref RibbonRectangle_Companion.s_propCenterOffsetY);
            MakePropInfo(typeAndMaps, RibbonRectangle_Companion.s_name_RegionWidth, ref RibbonRectangle_Companion.s_propRegionWidth);
            MakePropInfo(typeAndMaps, RibbonRectangle_Companion.s_name_RegionHeight, ref RibbonRectangle_Companion.s_propRegionHeight);
            MakePropInfo(typeAndMaps, RibbonRectangle_Companion.s_name_RegionAngle, ref RibbonRectangle_Companion.s_propRegionAngle);

            // Each numeric property is edited through its own LimitedNumber_Companion; these must
            // be registered before AddFromChild reads from them.
            RibbonRectangle_Companion.s_maps.childCompanionByName.Add(RibbonRectangle_Companion.s_name_EndPoint1X, RibbonRectangle_Companion.s_companion_EndPoint1X);
            // The companion object stored under each name is the same static instance handed to
            // the matching AddFromChild call below, so the registered child and the merged child
            // cannot differ.
            RibbonRectangle_Companion.s_maps.childCompanionByName.Add(RibbonRectangle_Companion.s_name_EndPoint1Y, RibbonRectangle_Companion.s_companion_EndPoint1Y);
            RibbonRectangle_Companion.s_maps.childCompanionByName.Add(RibbonRectangle_Companion.s_name_EndPoint2X, RibbonRectangle_Companion.s_companion_EndPoint2X);
            RibbonRectangle_Companion.s_maps.childCompanionByName.Add(RibbonRectangle_Companion.s_name_EndPoint2Y, RibbonRectangle_Companion.s_companion_EndPoint2Y);
            RibbonRectangle_Companion.s_maps.childCompanionByName.Add(RibbonRectangle_Companion.s_name_Width, RibbonRectangle_Companion.s_companion_Width);
            RibbonRectangle_Companion.s_maps.childCompanionByName.Add(RibbonRectangle_Companion.s_name_CenterOffsetX, RibbonRectangle_Companion.s_companion_CenterOffsetX);
            RibbonRectangle_Companion.s_maps.childCompanionByName.Add(RibbonRectangle_Companion.s_name_CenterOffsetY, RibbonRectangle_Companion.s_companion_CenterOffsetY);
            RibbonRectangle_Companion.s_maps.childCompanionByName.Add(RibbonRectangle_Companion.s_name_RegionWidth, RibbonRectangle_Companion.s_companion_RegionWidth);
            RibbonRectangle_Companion.s_maps.childCompanionByName.Add(RibbonRectangle_Companion.s_name_RegionHeight, RibbonRectangle_Companion.s_companion_RegionHeight);
            RibbonRectangle_Companion.s_maps.childCompanionByName.Add(RibbonRectangle_Companion.s_name_RegionAngle, RibbonRectangle_Companion.s_companion_RegionAngle);

            // Merges what each child companion describes into these maps under the property's
            // name.
            RibbonRectangle_Companion.s_maps.AddFromChild(RibbonRectangle_Companion.s_name_EndPoint1X, RibbonRectangle_Companion.s_companion_EndPoint1X);
            // Together with the registrations above, these ten calls are the only places this
            // class uses the child companion fields.
            RibbonRectangle_Companion.s_maps.AddFromChild(RibbonRectangle_Companion.s_name_EndPoint1Y, RibbonRectangle_Companion.s_companion_EndPoint1Y);
            RibbonRectangle_Companion.s_maps.AddFromChild(RibbonRectangle_Companion.s_name_EndPoint2X, RibbonRectangle_Companion.s_companion_EndPoint2X);
            RibbonRectangle_Companion.s_maps.AddFromChild(RibbonRectangle_Companion.s_name_EndPoint2Y, RibbonRectangle_Companion.s_companion_EndPoint2Y);
            RibbonRectangle_Companion.s_maps.AddFromChild(RibbonRectangle_Companion.s_name_Width, RibbonRectangle_Companion.s_companion_Width);
            RibbonRectangle_Companion.s_maps.AddFromChild(RibbonRectangle_Companion.s_name_CenterOffsetX, RibbonRectangle_Companion.s_companion_CenterOffsetX);
            RibbonRectangle_Companion.s_maps.AddFromChild(RibbonRectangle_Companion.s_name_CenterOffsetY, RibbonRectangle_Companion.s_companion_CenterOffsetY);
            RibbonRectangle_Companion.s_maps.AddFromChild(RibbonRectangle_Companion.s_name_RegionWidth, RibbonRectangle_Companion.s_companion_RegionWidth);
            RibbonRectangle_Companion.s_maps.AddFromChild(RibbonRectangle_Companion.s_name_RegionHeight, RibbonRectangle_Companion.s_companion_RegionHeight);
            RibbonRectangle_Companion.s_maps.AddFromChild(RibbonRectangle_Companion.s_name_RegionAngle, RibbonRectangle_Companion.s_companion_RegionAngle);

            // Builds the reverse lookup last, after every reference name is in place. Two
            // properties sharing a reference name would make this Add throw.
            foreach( KeyValuePair<string, string> kvp in RibbonRectangle_Companion.s_maps.referenceNameFromPropertyName )
            {
                // Each pair is stored with its value as the key. For example, the pair _EndPoint1X
                // and X1 is stored as X1 leading to _EndPoint1X, and INSTANCE leads back to
                // s_name_INSTANCE. The eleven reference names are all distinct, so this loop adds
                // eleven entries.
                RibbonRectangle_Companion.s_maps.propertyNameFromReferenceName.Add( kvp.Value, kvp.Key );
            }
        }

        #region ICopyable<RibbonRectangle_Companion> Members

        /// <summary>
        /// The copy shares the static maps; only the per-instance state copied by the base
        /// constructor is separate.
        /// </summary>
        RibbonRectangle_Companion ICopyable<RibbonRectangle_Companion>.getCopy()
        {
            // The copy constructor builds a new object of this type from this one, and it shares
            // s_maps with the original.
            return new RibbonRectangle_Companion(this);
        }

        #endregion

        #region ICopyable Members

        /// <summary>
        /// The non-generic copy casts this to the generic interface, because an explicit interface
        /// implementation can be called only through the interface type. Both copy routes therefore
        /// end in the same copy constructor.
        /// </summary>
        Object ICopyable.getCopy_()
        {
            return ((ICopyable<RibbonRectangle_Companion>)this).getCopy();
        }

        #endregion
    }
}
