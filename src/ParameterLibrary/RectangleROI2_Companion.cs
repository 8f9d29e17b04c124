/*
 * Describes the corner X, corner Y, width and height members of Regions.RectangleROI2 to the
 * property-description layer. The static constructor fills the static maps once with reference
 * names, localized display names and descriptions, visibility rules, reflected property info and
 * one limited-number companion per member. Instances only point at those shared maps through _Maps
 * and DescribesType, so every instance describes the rectangle the same way. Copying builds a new
 * companion through the base copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using InspectionManagerLib.Limits;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using ParameterLib;
using Str = Selmerix.Localization.Str;
namespace ParameterLibrary
{
    public class RectangleROI2_Companion : ParameterCompanionBase, ICopyable<RectangleROI2_Companion>, ICopyable
    {
        #region public Name constants
        /// <summary>
        /// The empty name keys the entries for the rectangle as a whole rather than for any single
        /// member.
        /// </summary>
        const string s_name_INSTANCE = "";
        public const string s_name_CornerX = "_CornerX";
        public const string s_name_CornerY = "_CornerY";
        public const string s_name_Width = "_Width";
        public const string s_name_Height = "_Height";
        #endregion public Name constants
        #region private fields
        private static readonly PropertyInfo s_propCornerX;
        private static readonly PropertyInfo s_propCornerY;
        private static readonly PropertyInfo s_propWidth;
        private static readonly PropertyInfo s_propHeight;
        private static readonly Type s_describesType;
        private static readonly LimitedNumber_Companion s_companion_CornerX;
        private static readonly LimitedNumber_Companion s_companion_CornerY;
        private static readonly LimitedNumber_Companion s_companion_Width;
        private static readonly LimitedNumber_Companion s_companion_Height;
        #endregion private fields
        #region protected fields
        /// <summary>
        /// Filled once in the static constructor and handed out by _Maps to every instance.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        #endregion protected fields
        #region protected properties
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }
        #endregion protected properties
        #region public properties
        public override Type DescribesType
        {
            get { return s_describesType; }
        }
        #endregion public properties
        #region constructors
        public RectangleROI2_Companion(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        public RectangleROI2_Companion(RectangleROI2_Companion src)
            : base(src) { }
        public RectangleROI2_Companion()
        {
        }
        #endregion constructors
        #region static methods
        static RectangleROI2_Companion()
        {
            s_maps = new CompanionBase.Maps();
            s_describesType = typeof(Regions.RectangleROI2);
            s_companion_CornerX = new LimitedNumber_Companion();
            s_companion_CornerY = new LimitedNumber_Companion();
            s_companion_Width = new LimitedNumber_Companion();
            s_companion_Height = new LimitedNumber_Companion();
            // Ties RectangleROI2 to this companion type in the provider's registry.
            Provider.RegisterDescribedType(s_describesType, typeof(RectangleROI2_Companion));
            #region default names
            // The property-name keys set here feed the reverse map built at the end of this
            // constructor, so each member needs an entry here.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.referenceNameFromPropertyName.Add(s_name_CornerX, "X-Corner");
            s_maps.referenceNameFromPropertyName.Add(s_name_CornerY, "Y-Corner");
            s_maps.referenceNameFromPropertyName.Add(s_name_Width, "Width");
            s_maps.referenceNameFromPropertyName.Add(s_name_Height, "Height");
            #endregion default names
            #region DisplayNames
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Rectangle.Simple);
            s_maps.AddDefaultDisplayName(s_name_CornerX, Str.X.Coordinate);
            s_maps.AddDefaultDisplayName(s_name_CornerY, Str.Y.Coordinate);
            s_maps.AddDefaultDisplayName(s_name_Width, Str.Width.Rectangle);
            s_maps.AddDefaultDisplayName(s_name_Height, Str.Height.Rectangle);
            #endregion DisplayNames
            #region Descriptions

            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.This_defines_a_rectangular_region_.Dflt);
            s_maps.AddDefaultDescription(s_name_CornerX, Str.The_x_minus_coordinate_of_the_top_left_corner.Rectangle);
            s_maps.AddDefaultDescription(s_name_CornerY, Str.The_y_minus_coordinate_of_the_top_left_corner.Rectangle);
            s_maps.AddDefaultDescription(s_name_Width, Str.The_width_of_the_rectangle.Dflt);
            s_maps.AddDefaultDescription(s_name_Height, Str.The_height_of_the_rectangle.Dflt);
            #endregion
            #region default visibility rules
            // Every entry, including the whole-rectangle one, starts visible.
            ParameterLib.DisplayableParameter.ShowStates showRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showRule);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_CornerX, showRule);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_CornerY, showRule);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Width, showRule);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Height, showRule);
            #endregion default visibility rules
            CompanionBase.TypeAndMaps typeAndMaps = new CompanionBase.TypeAndMaps(s_describesType, s_maps);
            // MakePropInfo fills each readonly static by ref, which C# allows only inside this
            // static constructor, and uses the same names as the maps above.
            MakePropInfo(typeAndMaps, s_name_CornerX, ref s_propCornerX);
            MakePropInfo(typeAndMaps, s_name_CornerY, ref s_propCornerY);
            MakePropInfo(typeAndMaps, s_name_Width, ref s_propWidth);
            MakePropInfo(typeAndMaps, s_name_Height, ref s_propHeight);
            // Each member gets its own LimitedNumber_Companion, registered as a child under the
            // same property name.
            s_maps.childCompanionByName.Add(s_name_CornerX, s_companion_CornerX);
            s_maps.childCompanionByName.Add(s_name_CornerY, s_companion_CornerY);
            s_maps.childCompanionByName.Add(s_name_Width, s_companion_Width);
            s_maps.childCompanionByName.Add(s_name_Height, s_companion_Height);
            // The child's data is added only after the child itself has been registered under that
            // name.
            s_maps.AddFromChild(s_name_CornerX, s_companion_CornerX);
            s_maps.AddFromChild(s_name_CornerY, s_companion_CornerY);
            s_maps.AddFromChild(s_name_Width, s_companion_Width);
            s_maps.AddFromChild(s_name_Height, s_companion_Height);
            // The reverse lookup is built last so that it covers every reference name added above.
            // For example, the key X-Corner maps back to _CornerX.
            foreach(KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
        #endregion static methods

        /// <summary>
        /// The explicit interface copy uses the copy constructor, which passes the source to the
        /// base; this class has no instance fields to copy because all of its description data is
        /// static.
        /// </summary>
        RectangleROI2_Companion ICopyable<RectangleROI2_Companion>.getCopy()
        {
           return  new RectangleROI2_Companion(this);
        }

        object ICopyable.getCopy_()
        {
            // The untyped copy forwards to the typed one, so both return the same kind of copy.
            return ((ICopyable<RectangleROI2_Companion>)this).getCopy();
        }

    }
}
