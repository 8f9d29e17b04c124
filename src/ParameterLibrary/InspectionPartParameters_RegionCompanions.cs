/*
 * Describes a cylindrical rectangular region as a parameter made of eleven numeric components: two
 * endpoints, width, sampling window, center offsets, and region width, height and angle.
 * CylindricalRectangle_Companion's static constructor registers the region type and fills one
 * shared map with names, descriptions and visibility for the region and for each component. It
 * then resolves a PropertyInfo for each component and attaches a LimitedNumber_Companion to each
 * one, merging that child's bindings into the parent map. PARCOMPANION_CylindricalRegion hides
 * that map with its own. It sets its own region name and description, then copies in the base
 * class's entries through AddFromBase. Both classes copy themselves through their copy
 * constructors.
 */
using ParameterLib;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Linq;


using Misc.Copying;
using Misc.Reflection;

using Misc.PropertyDescriptionCompanion;

using Selmerix.Localization;

using InspectionManagerLib.Limits;

using ParameterLib = ParameterLibrary;  //alias


namespace ParameterLibrary
{
    /// <summary> Do not use the poorly named LimitedNumber_Parameter class.</summary>
    public class CylindricalRectangle_Companion : ParameterCompanionBase,
                 ICopyable<CylindricalRectangle_Companion>, ICopyable //used by both derived classes
    {


        //-----------------------
        // sub parm names and consts
        #region
        const string s_name_INSTANCE = "";

        //components
        public const string s_name_EndPoint1X = s_name_INSTANCE + "_EndPoint1X";
        /// <summary>
        /// Each component name is s_name_INSTANCE with a fixed suffix, so the region and its
        /// components share one key space in s_maps. The names are public constants, so other code
        /// can address a component by the same key.
        /// </summary>
        public const string s_name_EndPoint1Y = s_name_INSTANCE + "_EndPoint1Y";
        public const string s_name_EndPoint2X = s_name_INSTANCE + "_EndPoint2X";
        public const string s_name_EndPoint2Y = s_name_INSTANCE + "_EndPoint2Y";
        public const string s_name_Width      = s_name_INSTANCE + "_Width";
        public const string s_name_Sampling   = s_name_INSTANCE + "_Sampling";
        public const string s_name_CenterOffsetX = s_name_INSTANCE + "_CenterOffsetX";
        public const string s_name_CenterOffsetY = s_name_INSTANCE + "_CenterOffsetY";
        public const string s_name_RegionWidth = s_name_INSTANCE + "_RegionWidth";
        public const string s_name_RegionHeight = s_name_INSTANCE + "_RegionHeight";
        public const string s_name_RegionAngle = s_name_INSTANCE + "_RegionAngle";

        #endregion

        //-----------------------
        //PropertyInfos
        #region

        static readonly PropertyInfo s_propEndPoint1X;
        /// <summary>
        /// These fields are assigned only inside the static constructor, through MakePropInfo's ref
        /// parameter, with one field per component name.
        /// </summary>
        static readonly PropertyInfo s_propEndPoint1Y;
        static readonly PropertyInfo s_propEndPoint2X;
        static readonly PropertyInfo s_propEndPoint2Y;
        static readonly PropertyInfo s_propWidth;
        static readonly PropertyInfo s_propSampling;
        static readonly PropertyInfo s_propCenterOffsetX;
        static readonly PropertyInfo s_propCenterOffsetY;
        static readonly PropertyInfo s_propRegionWidth;
        static readonly PropertyInfo s_propRegionHeight;
        static readonly PropertyInfo s_propRegionAngle;

        #endregion

        //-----------------------
        // Maps
        #region   
        protected static readonly CompanionBase.Maps s_maps =
        new CompanionBase.Maps();
        /// <summary>
        /// Returns this class's static map. The derived region companion overrides this to return
        /// its own map instead.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }
        private static readonly Type s_describesType =
                typeof(InspectionManagerLib.Regions.CylindricalRectangle);
        /// <summary>
        /// Derived classes inherit this override unchanged, so they also report
        /// InspectionManagerLib.Regions.CylindricalRectangle.
        /// </summary>
        public override Type DescribesType { get { return s_describesType; } }

        #endregion

        //-----------------------
        // companions
        #region

        static readonly LimitedNumber_Companion s_companion_EndPoint1X = new LimitedNumber_Companion();
        /// <summary>
        /// One LimitedNumber_Companion per component, held in static fields, so every instance of
        /// this class and of its derived class shares the same child companions.
        /// </summary>
        static readonly LimitedNumber_Companion s_companion_EndPoint1Y = new LimitedNumber_Companion();
        static readonly LimitedNumber_Companion s_companion_EndPoint2X = new LimitedNumber_Companion();
        static readonly LimitedNumber_Companion s_companion_EndPoint2Y = new LimitedNumber_Companion();
        static readonly LimitedNumber_Companion s_companion_Width      = new LimitedNumber_Companion();
        static readonly LimitedNumber_Companion s_companion_Sampling   = new LimitedNumber_Companion();
        static readonly LimitedNumber_Companion s_companion_CenterOffsetX = new LimitedNumber_Companion();
        static readonly LimitedNumber_Companion s_companion_CenterOffsetY = new LimitedNumber_Companion();
        static readonly LimitedNumber_Companion s_companion_RegionWidth = new LimitedNumber_Companion();
        static readonly LimitedNumber_Companion s_companion_RegionHeight = new LimitedNumber_Companion();
        static readonly LimitedNumber_Companion s_companion_RegionAngle = new LimitedNumber_Companion();

        #endregion
        
        //-----------------------
        // constructors
        #region
        
        public CylindricalRectangle_Companion(
            PropertyItem prop
            , bool isRoot
            )
            : base(prop, isRoot)
        {
           
        }

        //copy ctor
        public CylindricalRectangle_Companion(
            CylindricalRectangle_Companion src
            )
            : base(src)
        {
        }
        ///<summary>Default ctor, for each LimitedNumber_Parameter.
        ///  Do not use the poorly named LimitedNumber_Parameter class.</summary>
        public CylindricalRectangle_Companion()
        {
        }


        #endregion



        //-----------------------
        // static ctor
        #region
        ///<summary>Do not use the poorly named LimitedNumber_Parameter class.</summary>
        static CylindricalRectangle_Companion()
        {
           //REGISTER
            CompanionBase.Provider.RegisterDescribedType(
                s_describesType, typeof(CylindricalRectangle_Companion));


            // SETUP MAPS.
            #region --- setup maps 

            //reference name setup
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // Maps each component key to a short reference name. For example, s_name_EndPoint1X
            // maps to "X1", and the inversion at the end of the constructor maps "X1" back to
            // s_name_EndPoint1X. A reference name used twice would give two property names the
            // same reverse key.
            s_maps.referenceNameFromPropertyName.Add(s_name_EndPoint1X, "X1");
            s_maps.referenceNameFromPropertyName.Add(s_name_EndPoint1Y, "Y1");
            s_maps.referenceNameFromPropertyName.Add(s_name_EndPoint2X, "X2");
            s_maps.referenceNameFromPropertyName.Add(s_name_EndPoint2Y, "Y2");
            s_maps.referenceNameFromPropertyName.Add(s_name_Width     , "Width");
            s_maps.referenceNameFromPropertyName.Add(s_name_Sampling  , "Sampling");
            s_maps.referenceNameFromPropertyName.Add(s_name_CenterOffsetX, "CenterOffsetX");
            s_maps.referenceNameFromPropertyName.Add(s_name_CenterOffsetY, "CenterOffsetY");
            s_maps.referenceNameFromPropertyName.Add(s_name_RegionWidth, "RegionWidth");
            s_maps.referenceNameFromPropertyName.Add(s_name_RegionHeight, "RegionHeight");
            s_maps.referenceNameFromPropertyName.Add(s_name_RegionAngle, "RegionAngle");
            
            // The region itself uses the Simple variant of Str.Rectangle. Its derived class sets a
            // cylinder-specific name for its own map.
            s_maps.AddDefaultDisplayName(
                s_name_INSTANCE, 
                Str.Rectangle.Simple //10jun15
                );

            // The four endpoint labels are wrapped in Msg.F, while the other components pass a Str
            // entry directly.
            s_maps.AddDefaultDisplayName(
                s_name_EndPoint1X, 
                Msg.F(Str.X1.Dflt) //10jun15
                );  
            
            s_maps.AddDefaultDisplayName(
                s_name_EndPoint1Y, 
                Msg.F(Str.Y1.Dflt) //10jun15
                ); 

            s_maps.AddDefaultDisplayName(
                s_name_EndPoint2X, 
                Msg.F(Str.X2.Dflt) //10jun15
                ); 
            
            s_maps.AddDefaultDisplayName(
                s_name_EndPoint2Y, 
                Msg.F(Str.Y2.Dflt) //10jun15
                ); 

            s_maps.AddDefaultDisplayName(
                s_name_Width, //not a macro type
                Str.Width.Rectangle
                );

            s_maps.AddDefaultDisplayName(
                s_name_Sampling, //not a macro type
                Str.Sampling_Window.Cylindrical
                );

            s_maps.AddDefaultDisplayName(
                s_name_CenterOffsetX, //not a macro type
                Str.Center_Offset_X.Dflt //10jun15
                );
            s_maps.AddDefaultDisplayName(
                s_name_CenterOffsetY, //not a macro type
                Str.Center_Offset_Y.Dflt //10jun15
                );

            s_maps.AddDefaultDisplayName(
                s_name_RegionWidth, //not a macro type
                Str.Region_Width.Dflt //10jun15
                );
            s_maps.AddDefaultDisplayName(
                s_name_RegionHeight, //not a macro type
                Str.Region_Height.Dflt //10jun15
                );
            s_maps.AddDefaultDisplayName(
                s_name_RegionAngle, //not a macro type
                Str.Region_Angle.Dflt //10jun15
                );

           // A description is attached to the region key itself, so it is the text shown for the
           // region as a whole.
           s_maps.AddDefaultDescription( //use the root (no suffix)
                s_name_INSTANCE, 
                Str.This_defines_a_rectangular_region_.Dflt //10jun15
                );

           s_maps.AddDefaultDescription(
               s_name_Width,
               Str.The_width_of_the_rectangle.Dflt //10jun15
               );

           // The sampling description explains that the region's width must reach the visible
           // outer edges of the cylinder, and that the Sampling Window narrows this to the part
           // actually inspected.
           s_maps.AddDefaultDescription(
                s_name_Sampling,
                Str.The_cylindrical_regions_s_width_needs_to_extend_to_the_visible_outside_edges_of_the_cylindrical_part_.The_Sampling_Window_reduces_this_to_the_actually_inspected_part_of_the_region_.Dflt
                );

           s_maps.AddDefaultDescription(
               s_name_CenterOffsetX,
               Str.The_x_offset_of_the_region_s_center_from_the_registered_center_.Dflt //10jun15
               );
           s_maps.AddDefaultDescription(
                s_name_CenterOffsetY,
                Str.The_y_offset_of_the_region_s_center_from_the_registered_center_.Dflt //10jun15
                );


           s_maps.AddDefaultDescription(
                s_name_RegionWidth,
                Str.The_width_of_the_region_the_distance_between_endpoints_E1_and_E2_This_should_be_made_to_extend_to_the_.visible_outside_edges_of_the_cylindrical_part_.Dflt//10jun15
                );
           s_maps.AddDefaultDescription(
                s_name_RegionHeight,
                Str.The_height_of_the_region_.Dflt //10jun15
                );
           s_maps.AddDefaultDescription(
                s_name_RegionAngle,
                Str.The_orientation_angle_of_the_region_.Dflt //10jun15
                );

           //delegate the rest of the defaults to the child companion

           s_maps.AddDefaultDescription(
                s_name_EndPoint1X,
                "" //use the root
                );
           // Together with the EndPoint1X entry above, each endpoint component is given an empty
           // description string rather than its own text.
           s_maps.AddDefaultDescription(
                s_name_EndPoint1Y,
                "" //use the root
                );
           s_maps.AddDefaultDescription(
                s_name_EndPoint2X,
                "" //use the root
                );
           s_maps.AddDefaultDescription(
                s_name_EndPoint2Y,
                "" //use the root
                );

            //Set up default Visibility states
            s_maps.defaultVisibilityRuleFromName.Add(
                s_name_INSTANCE, //not a macro type
                DisplayableParameter.ShowStates.ShowParameter
                );

            // Every component gets ShowParameter, the same rule as the region itself, so no
            // component starts hidden by default.
            s_maps.defaultVisibilityRuleFromName.Add(
                s_name_EndPoint1X,
                DisplayableParameter.ShowStates.ShowParameter
                );
            s_maps.defaultVisibilityRuleFromName.Add(
                 s_name_EndPoint1Y,
                 DisplayableParameter.ShowStates.ShowParameter
                 );
            s_maps.defaultVisibilityRuleFromName.Add(
                 s_name_EndPoint2X,
                 DisplayableParameter.ShowStates.ShowParameter
                 );
            s_maps.defaultVisibilityRuleFromName.Add(
                 s_name_EndPoint2Y,
                 DisplayableParameter.ShowStates.ShowParameter
                 );
            s_maps.defaultVisibilityRuleFromName.Add(
                 s_name_Width,
                 DisplayableParameter.ShowStates.ShowParameter
                 );
            s_maps.defaultVisibilityRuleFromName.Add(
                 s_name_Sampling,
                 DisplayableParameter.ShowStates.ShowParameter
                 );
            s_maps.defaultVisibilityRuleFromName.Add(
                 s_name_CenterOffsetX,
                 DisplayableParameter.ShowStates.ShowParameter
                 );
            s_maps.defaultVisibilityRuleFromName.Add(
                 s_name_CenterOffsetY,
                 DisplayableParameter.ShowStates.ShowParameter
                 );
            s_maps.defaultVisibilityRuleFromName.Add(
                 s_name_RegionWidth,
                 DisplayableParameter.ShowStates.ShowParameter
                 );
            s_maps.defaultVisibilityRuleFromName.Add(
                 s_name_RegionHeight,
                 DisplayableParameter.ShowStates.ShowParameter
                 );
            s_maps.defaultVisibilityRuleFromName.Add(
                 s_name_RegionAngle,
                 DisplayableParameter.ShowStates.ShowParameter
                 );
            #endregion

            #region --- make static Type members

            // Bundles the described type with this class's map, so each MakePropInfo call can look
            // up the component name against both.
            var typeAndMap = new CompanionBase.TypeAndMaps(s_describesType, s_maps);

            // Static readonly fields may be passed by ref only inside the static constructor, so
            // these calls cannot be moved into another method. Each call fills the field that
            // matches the name passed with it.
            CompanionBase.MakePropInfo(
                typeAndMap,
                s_name_EndPoint1X,
                ref s_propEndPoint1X);
            CompanionBase.MakePropInfo(
                typeAndMap,
                s_name_EndPoint1Y,
                ref s_propEndPoint1Y);
            CompanionBase.MakePropInfo(
                typeAndMap,
                s_name_EndPoint2X,
                ref s_propEndPoint2X);
            CompanionBase.MakePropInfo(
                typeAndMap,
                s_name_EndPoint2Y,
                ref s_propEndPoint2Y);
            CompanionBase.MakePropInfo(
                typeAndMap,
                s_name_Width,
                ref s_propWidth);
            CompanionBase.MakePropInfo(
                typeAndMap,
                s_name_Sampling,
                ref s_propSampling);
            CompanionBase.MakePropInfo(
                typeAndMap,
                s_name_CenterOffsetX,
                ref s_propCenterOffsetX);
            CompanionBase.MakePropInfo(
                typeAndMap,
                s_name_CenterOffsetY,
                ref s_propCenterOffsetY);
            CompanionBase.MakePropInfo(
                typeAndMap,
                s_name_RegionWidth,
                ref s_propRegionWidth);
            CompanionBase.MakePropInfo(
                typeAndMap,
                s_name_RegionHeight,
                ref s_propRegionHeight);
            CompanionBase.MakePropInfo(
                typeAndMap,
                s_name_RegionAngle,
                ref s_propRegionAngle);

            #endregion

            #region set up child companions

            // INSERT companions into companion tables

            s_maps.childCompanionByName.Add(
                s_name_EndPoint1X, s_companion_EndPoint1X);
            // Registers each child companion under its component key, next to the EndPoint1X entry
            // above. This gives eleven child entries in all, one for each component constant.
            s_maps.childCompanionByName.Add(
                s_name_EndPoint1Y, s_companion_EndPoint1Y);
            s_maps.childCompanionByName.Add(
                s_name_EndPoint2X, s_companion_EndPoint2X);
            s_maps.childCompanionByName.Add(
                s_name_EndPoint2Y, s_companion_EndPoint2Y);
            s_maps.childCompanionByName.Add(
                s_name_Width, s_companion_Width);
            s_maps.childCompanionByName.Add(
                s_name_Sampling, s_companion_Sampling);
            s_maps.childCompanionByName.Add(
                s_name_CenterOffsetX, s_companion_CenterOffsetX);
            s_maps.childCompanionByName.Add(
                s_name_CenterOffsetY, s_companion_CenterOffsetY);
            s_maps.childCompanionByName.Add(
                s_name_RegionWidth, s_companion_RegionWidth);
            s_maps.childCompanionByName.Add(
                s_name_RegionHeight, s_companion_RegionHeight);
            s_maps.childCompanionByName.Add(
                s_name_RegionAngle, s_companion_RegionAngle);

            // simple aliases: add all these bindings to the point parent's maps
            s_maps.AddFromChild(
                s_name_EndPoint1X, s_companion_EndPoint1X);
            // Runs after every child has been added to childCompanionByName. Each call merges one
            // child's bindings into this map under that child's component key.
            s_maps.AddFromChild(
                s_name_EndPoint1Y, s_companion_EndPoint1Y);
            s_maps.AddFromChild(
                s_name_EndPoint2X, s_companion_EndPoint2X);
            s_maps.AddFromChild(
                s_name_EndPoint2Y, s_companion_EndPoint2Y);
            s_maps.AddFromChild(
                s_name_Width, s_companion_Width);
            s_maps.AddFromChild(
                s_name_Sampling, s_companion_Sampling);
            s_maps.AddFromChild(
                s_name_CenterOffsetX, s_companion_CenterOffsetX);
            s_maps.AddFromChild(
                s_name_CenterOffsetY, s_companion_CenterOffsetY);
            s_maps.AddFromChild(
                s_name_RegionWidth, s_companion_RegionWidth);
            s_maps.AddFromChild(
                s_name_RegionHeight, s_companion_RegionHeight);
            s_maps.AddFromChild(
                s_name_RegionAngle, s_companion_RegionAngle);

            #endregion


            //Set up propertyName from referenceName
            foreach (var item in s_maps.referenceNameFromPropertyName)
            {
                // Runs after the reference names and the AddFromChild merges are in place, so the
                // inversion covers the INSTANCE name, the eleven component names and any entries
                // the merges add.
                s_maps.propertyNameFromReferenceName.Add(
                    item.Value, item.Key);
            }
        }

        #endregion

        //-----------------------
        //interface CloneableParameter::ICopyable
        #region
        CylindricalRectangle_Companion ICopyable<CylindricalRectangle_Companion>.getCopy()
        {
            return new CylindricalRectangle_Companion(this);
        }
        object ICopyable.getCopy_()
        {
            // Explicit interface implementations. The derived class implements ICopyable again, so
            // this version applies only to instances whose runtime type is
            // CylindricalRectangle_Companion.
            return ((ICopyable<CylindricalRectangle_Companion>)this).getCopy();
        }

        #endregion

    }


    /// <summary>
    /// Region companion with a cylinder name and description. It keeps the base class's component
    /// names, descriptions, visibility and child companions by copying the base map into its own.
    /// It does not register a described type; DescribesType comes from the base class.
    /// </summary>
    public class PARCOMPANION_CylindricalRegion : CylindricalRectangle_Companion, ICopyable<PARCOMPANION_CylindricalRegion>, ICopyable
    {
        //-----------------------
        // maps and such
        #region
        //-----------------------
        protected static readonly CompanionBase.Maps s_maps =
        new CompanionBase.Maps();
        /// <summary>
        /// The new s_maps hides the base field, and this override makes instances of this class
        /// read the derived map. Base entries are therefore reachable only because AddFromBase
        /// copies them in.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        private const string s_name_INSTANCE = "";

        #endregion
        //-----------------------
        // constructors
        #region


        public PARCOMPANION_CylindricalRegion(
            PropertyItem prop
            , bool isRoot
            )
            : base(prop, isRoot)
        {
        }


        /// <summary>
        /// The copy constructor passes src to the base copy constructor as a
        /// CylindricalRectangle_Companion, so copying of base state is done there.
        /// </summary>
        public PARCOMPANION_CylindricalRegion(
            PARCOMPANION_CylindricalRegion src
            )
            : base(src)
        {
        }
        /// <summary>
        /// Chains to the base parameterless constructor.
        /// </summary>
        public PARCOMPANION_CylindricalRegion()
        {
        }

        #endregion

        //-----------------------
        // static ctor to setup maps
        #region

        static PARCOMPANION_CylindricalRegion()
        {
            // SETUP MAPS.
            #region --- 

            //reference name setup
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

  
            //Set default DisplayName
            s_maps.AddDefaultDisplayName(
                s_name_INSTANCE,
                Str.Cylinder.CylindricalROI //10jun15
                );

            // Set default desc
            s_maps.AddDefaultDescription(
                s_name_INSTANCE, //use root name
                Str.A_rectangular_region_adjusting_to_a_part_that_in_three_dimensions_has_the_shape_of_a_cylinder_.Dflt //10jun15
                );

            //Set up default Visibility states
            s_maps.defaultVisibilityRuleFromName.Add(
                s_name_INSTANCE, //not a macro type
                DisplayableParameter.ShowStates.ShowParameter
                );

            // Reading CylindricalRectangle_Companion.s_maps runs that class's static constructor
            // first if it has not yet run, so the base map is fully filled before it is copied.
            // The region entries were added above, before this copy.
            s_maps.AddFromBase(CylindricalRectangle_Companion.s_maps);


            #endregion

            //Set up propertyName from referenceName
            foreach (var item in s_maps.referenceNameFromPropertyName)
            {
                // Placed after AddFromBase, so the reverse lookup covers the INSTANCE entry and
                // whatever reference names the base copy contributes.
                s_maps.propertyNameFromReferenceName.Add(
                    item.Value, item.Key);
            }
        }

        #endregion


        //-----------------------
        //interface CloneableParameter::ICopyable
        #region
        PARCOMPANION_CylindricalRegion ICopyable<PARCOMPANION_CylindricalRegion>.getCopy()
        {
            return new PARCOMPANION_CylindricalRegion(this);
        }
        object ICopyable.getCopy_()
        {
            // Because this class lists ICopyable again, both interfaces are re-implemented here. A
            // copy made through any ICopyable reference to this object is a
            // PARCOMPANION_CylindricalRegion, not the base companion.
            return ((ICopyable<PARCOMPANION_CylindricalRegion>)this).getCopy();
        }

        #endregion

    }

}
