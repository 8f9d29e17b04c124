using System;
using System.Collections.Generic;
using Misc.Reflection;
using System.Reflection;
using Misc.Copying;
using Misc.Attributes;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;
using PopupDialogLib;

using InspectionManagerLib.Limits;


namespace ParameterLibrary
{
    /// <summary>
    /// Companion is needed to support detail editors.
    /// This companion makes it easier to change the defaults by not have to find the
    /// INSTANCE entry in s_maps. This also makes that process consistent with PARCOMPANION
    /// which is very simple to modify.
    /// All you need to do is change the translations and rules. ((Translations only matter
    /// for non-readonly items. readonly ones append/edit existing values.))
    /// The s_name_XX fields could also be removed from this class, since the only
    /// place where they are used are preset at the name-value pairs, and
    /// either the var s_maps could be used or the initialization values reference
    /// constants defined in the other class.
    /// </summary>
    public class PolygonLimits2_Companion : ParameterCompanionBase, ICopyable<PolygonLimits2_Companion>
    {

        /// <summary>
        /// The empty name is the key for the value as a whole rather than any of its properties;
        /// every map below uses it that way.
        /// </summary>
        private const string s_name_INSTANCE    = "";
        /// <summary>
        /// These strings are used as property names when the PropertyInfo is looked up, so they
        /// must match the properties on PolygonLimits2 exactly.
        /// </summary>
        public const string s_name_XLimits      = "_XLimits";
        public const string s_name_YLimits      = "_YLimits";

        /// <summary>
        /// Filled in by MakePropInfo in the static constructor, which is why it is passed by ref
        /// even though the field is readonly.
        /// </summary>
        private static readonly PropertyInfo s_propXLimits;
        private static readonly PropertyInfo s_propYLimits;

        // Becomes a usable internal default map later
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        // Must change for each class
        private static readonly Type s_describesType = typeof(Regions.PolygonLimits2);



        // Child comapnions
        private static readonly Range_Companion s_companion_XLimits = new Range_Companion();
        /// <summary>
        /// One child companion per axis, so the X and Y ranges each carry their own copy of the
        /// Range defaults.
        /// </summary>
        private static readonly Range_Companion s_companion_YLimits = new Range_Companion();




        // Not really needed for a more thorough organization
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        public override Type DescribesType
        {
            get { return s_describesType; }
        }


        /// <summary>
        /// Runs once per AppDomain before first use. The order matters: the reference names must be
        /// added before the reverse table is built at the end, and the children must be registered
        /// before AddFromChild pulls their entries in.
        /// </summary>
        static PolygonLimits2_Companion()
        {
            // Registering here links PolygonLimits2 to this companion, so the provider can find it
            // by the described type.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PolygonLimits2_Companion));


            // Each property name maps to a reference name. The same keys must be reused in every
            // map below, or lookups by reference name will miss.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.referenceNameFromPropertyName.Add(s_name_XLimits, "X-Limits");
            s_maps.referenceNameFromPropertyName.Add(s_name_YLimits, "Y-Limits");
            


            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Polygon_Coordinate_Limits.Dflt);
            s_maps.AddDefaultDisplayName(s_name_XLimits, Str.X_minus_Coordinate_Limits.Dflt);
            s_maps.AddDefaultDisplayName(s_name_YLimits, Str.Y_minus_Coordinate_Limits.Dflt);
            


            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_bounds_for_the_vertices_of_the_polygon.Dflt);
            s_maps.AddDefaultDescription(s_name_XLimits, Str.The_limits_of_the_x_minus_coordinates_in_pixels.Dflt);
            s_maps.AddDefaultDescription(s_name_YLimits, Str.The_limits_of_the_y_minus_coordinates_in_pixels.Dflt);

            // Allow "show parameter" to use our custom defaults for visibility
            const DisplayableParameter.ShowStates ss_hide = DisplayableParameter.ShowStates.HideParameter;

            // All three entries start hidden. The editor shows them only when some other rule
            // turns them on.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ss_hide);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_XLimits, ss_hide);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_YLimits, ss_hide);
            
            


            // Many cleaner ways to do this that we'll work out as we go
            // Setup references needed to use shortened property-names for
            // the reflection based overrides

            CompanionBase.TypeAndMaps tm = new CompanionBase.TypeAndMaps(s_describesType, s_maps);

            // Looks up the property by name on the described type. If a name constant is
            // misspelled, the failure happens here, during type initialization.
            CompanionBase.MakePropInfo(tm, s_name_XLimits, ref s_propXLimits);
            CompanionBase.MakePropInfo(tm, s_name_YLimits, ref s_propYLimits);


            // Instance of custom companions
            s_maps.childCompanionByName.Add(s_name_XLimits, s_companion_XLimits);
            s_maps.childCompanionByName.Add(s_name_YLimits, s_companion_YLimits);


            // Wire up the per-property
            // This code copies methods and ideas from the other companion classes
            // that allow us to use shortened property-names when needed.
            // Eventually, extending methods may be centralized to reduce code inflation.
            s_maps.AddFromChild(s_name_XLimits,  s_companion_XLimits);
            // This copies the child maps into this class's maps, so it must run after the child
            // companions are added.
            s_maps.AddFromChild(s_name_YLimits, s_companion_YLimits);
        
            


            // Create reverse mapping table
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // Dictionary.Add throws if two property names share a reference name, so reference
                // names must be unique within each map.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }


        } // End static ctor



        //////////////////////////////////////////////////
        // Fulfill ICopyable contract and assist children
        //

        public PolygonLimits2_Companion(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }
        /// <summary>
        /// Copy constructor used by getCopy; only the base state is copied because this class has
        /// no instance fields.
        /// </summary>
        public PolygonLimits2_Companion(PolygonLimits2_Companion src) : base(src)
        { }
        public PolygonLimits2_Companion() : base()
        { }


        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        PolygonLimits2_Companion ICopyable<PolygonLimits2_Companion>.getCopy()
        {
            return new PolygonLimits2_Companion(this);
        }


        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        object ICopyable.getCopy_()
        {
            // The non-generic copy forwards to the typed one, so both always return the same kind
            // of object.
            return ((ICopyable<PolygonLimits2_Companion>)this).getCopy();
        }



    } // End class







    /// <summary>
    /// Builds on the above companion with its own defaults for the instance entry.
    /// </summary>
    public class PARCOMPANION_PolygonLimits : PolygonLimits2_Companion, ICopyable<PARCOMPANION_PolygonLimits>
    {


        /// <summary>
        /// This hides the base constant of the same name. Its value is the same empty key, so it
        /// still refers to the instance entry.
        /// </summary>
        private const string s_name_INSTANCE = "";


        // Becomes a usable internal default map later
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        


        
        // Not really needed for a more thorough organization
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        /// <summary>
        /// Runs for the derived type separately from the base static constructor. Its own s_maps
        /// hides the base field, so it starts out empty.
        /// </summary>
        static PARCOMPANION_PolygonLimits()
        {

            // The instance entry is added first so the derived defaults are in place before the
            // base maps are merged.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Polygon_Coordinate_Limits.Dflt);

            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_bounds_for_the_vertices_of_the_polygon.Dflt);

            // Allow "show parameter" to use our custom defaults for visibility
            const DisplayableParameter.ShowStates ss_hide = DisplayableParameter.ShowStates.HideParameter;

            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ss_hide);


            // Brings in the X and Y entries from the base maps. Referring to
            // PolygonLimits2_Companion.s_maps makes sure the base static constructor has run
            // first.
            s_maps.AddFromBase(PolygonLimits2_Companion.s_maps);



            // Create reverse mapping table
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // The reverse table is rebuilt here from the merged forward map, so it also covers
                // the entries copied from the base.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }



        }  // End static construct


        //////////////////////////////////////////////////
        // Fulfill ICopyable contract and assist children
        //

        public PARCOMPANION_PolygonLimits(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }
        public PARCOMPANION_PolygonLimits(PARCOMPANION_PolygonLimits src) : base(src)
        { }
        public PARCOMPANION_PolygonLimits() : base()
        { }


        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        PARCOMPANION_PolygonLimits ICopyable<PARCOMPANION_PolygonLimits>.getCopy()
        {
            return new PARCOMPANION_PolygonLimits(this);
        }


        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_PolygonLimits>)this).getCopy();
        }



    } // End class






}
