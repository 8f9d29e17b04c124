/*
 * Describes three inspection settings for the parameter layer: a result-selection value, an on/off
 * switch for drawing measurement positions, and a selection of which measurements to draw. Each
 * class fills its own static CompanionBase.Maps once, in its static constructor, with a reference
 * name, display name, description and visibility rule for its single entry, keyed by
 * s_name_INSTANCE. Every instance returns that shared map through _Maps. The two selection
 * companions also register their described type with CompanionBase.Provider and add enum defaults.
 * Copies are made through ICopyable, which calls each class's copy constructor.
 */
using ParameterLib;
using System;
using System.Linq;
using Misc.Copying;
using Misc.Reflection;

using Misc.PropertyDescriptionCompanion;

using Selmerix.Localization;

using ISpecSharedMemory_GUI;

using static RemoteClassLib.InspectionUpdateCommands;

using InspectionManagerLib.Limits;

using ParameterLib = ParameterLibrary;  //alias


namespace ParameterLibrary
{
    #region PARCOMPANION_ME_ReportingMode
    /// <summary>
    /// Companion for a ME_ReportingMode value, shown only in initial setup. Its text is reused by
    /// PARCOMPANION_ShowMeasures, whose description names this setting through the same
    /// Str.Applied_Results entry.
    /// </summary>
    public class PARCOMPANION_ME_ReportingMode : ParameterCompanionBase, ICopyable<PARCOMPANION_ME_ReportingMode>, ICopyable
    {
        //-----------------------
        // maps and such
        #region
        //-----------------------
        protected static readonly CompanionBase.Maps s_maps =
        new CompanionBase.Maps();
        /// <summary>
        /// Returns the class-wide static map, so changes made through any one instance's _Maps are
        /// seen by every instance of this class.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        private static readonly Type s_describesType =
            typeof(ME_ReportingMode);
        /// <summary>
        /// Gives the same Type that the static constructor registers against this companion class,
        /// so a lookup by described type and this property agree.
        /// </summary>
        public override Type DescribesType { get { return s_describesType; } }
        /// <summary>
        /// Single key under which every map entry of this one-value companion is stored; the
        /// reference name "INSTANCE" is attached to it below.
        /// </summary>
        private const string s_name_INSTANCE = "";

        #endregion

        //-----------------------
        // constructors
        #region


        public PARCOMPANION_ME_ReportingMode(
            PropertyItem prop
            , bool isRoot
            )
            : base(prop, isRoot)
        {

         }


        /// <summary>
        /// The base copy constructor does the copying; getCopy depends on this overload.
        /// </summary>
        public PARCOMPANION_ME_ReportingMode(
            PARCOMPANION_ME_ReportingMode src
            )
            : base(src)
        {
        }
        /// <summary>
        /// Chains to the base parameterless constructor and takes no PropertyItem, unlike the first
        /// overload.
        /// </summary>
        public PARCOMPANION_ME_ReportingMode()
        {
        }

        #endregion

        //-----------------------
        // static ctor to setup maps
        #region

        static PARCOMPANION_ME_ReportingMode()
        {
            //REGISTER
            CompanionBase.Provider.RegisterDescribedType(
                s_describesType, typeof(PARCOMPANION_ME_ReportingMode));

            // SETUP MAPS.
            #region --- setup maps 

            //reference name setup
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // The static constructor runs once, before the first instance is made or a static
            // member is used, so the provider registration above and these map entries exist
            // before any companion of this class is built.
            s_maps.AddDefaultDisplayName(
                s_name_INSTANCE,
                Str.Applied_Results.Dflt
                );

          
            // The description comes from the MeasureExtract variant of the Str entry, while the
            // display name uses its Dflt variant.
            s_maps.AddDefaultDescription(
                s_name_INSTANCE, //not a macro type
                Str.Selects_which_result_to_use_as_this_registration_s_center_position_.MeasureExtract
                );

            //Set up default Visibility states
            s_maps.defaultVisibilityRuleFromName.Add(
                s_name_INSTANCE, //not a macro type
                DisplayableParameter.ShowStates.InitialSetupParameter
                );

            // Listing the instance here marks this value as one whose change calls for visibility
            // to be recomputed.
            s_maps.requiresVisibilityRefreshOnModified.Add(
                s_name_INSTANCE
                );

            //Fill said enum maps
            s_maps.AddEnumDefaults(s_name_INSTANCE,
                                 typeof(ME_ReportingMode));
            #endregion

            //Set up propertyName from referenceName
            foreach (var item in s_maps.referenceNameFromPropertyName)
            {
                // Builds the reverse lookup from each reference name back to its property name. It
                // has to run after every referenceNameFromPropertyName entry is added, or later
                // additions would have no reverse entry.
                s_maps.propertyNameFromReferenceName.Add(
                    item.Value, item.Key);
            }
        }

        #endregion


        //-----------------------
        //interface CloneableParameter::ICopyable
        #region
        PARCOMPANION_ME_ReportingMode ICopyable<PARCOMPANION_ME_ReportingMode>.getCopy()
        {
            return new PARCOMPANION_ME_ReportingMode(this);
        }
        object ICopyable.getCopy_()
        {
            // Forwards to the typed getCopy, so both interface routes produce a new instance
            // through the copy constructor. Both methods are explicit implementations and are
            // reachable only through an interface reference.
            return ((ICopyable<PARCOMPANION_ME_ReportingMode>)this).getCopy();
        }

        #endregion

    }
    #endregion

    #region
    /// <summary>
    /// Companion for a bool switch that turns on drawing of the edges and position for the active
    /// measurement. It derives from Companion_SimpleValue&lt;bool&gt;, and its static constructor
    /// only fills maps; there is no provider registration here.
    /// </summary>
    public class PARCOMPANION_ShowMeasures : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ShowMeasures>, ICopyable
    {
        //-----------------------
        // maps and such
        #region
        //-----------------------
        protected static readonly CompanionBase.Maps s_maps =
        new CompanionBase.Maps();
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        private const string s_name_INSTANCE = "";

        #endregion
        //-----------------------
        // constructors
        #region


        public PARCOMPANION_ShowMeasures(
            PropertyItem prop
            , bool isRoot
            )
            : base(prop, isRoot)
        {
        }


        public PARCOMPANION_ShowMeasures(
            PARCOMPANION_ShowMeasures src
            )
            : base(src)
        {
        }
        public PARCOMPANION_ShowMeasures()
        {
        }

        #endregion

        //-----------------------
        // static ctor to setup maps
        #region

        static PARCOMPANION_ShowMeasures()
        {
            // SETUP MAPS.
            #region --- 

            //reference name setup
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

  
            //Set default DisplayName
            s_maps.AddDefaultDisplayName(
                s_name_INSTANCE,
                Str.Show_Measurement_Positions.FillHeight
                );

          
            // Set default desc
            var temp_desc2 = new RecursiveMsgList();
            // R0 in the format text is filled with Str.Applied_Results.Dflt, the same entry used
            // as the display name of the reporting-mode setting, so the description names that
            // setting as the user sees it.
            temp_desc2.Add(
                Msg.S(Str.Enable_to_show_the_edges_and_position_for_the_active_measurement_selected_by_R0_.Dflt,
                        Str.Applied_Results.Dflt)
                );
            // Two newlines in a row leave a blank line between the main sentence and the
            // parenthesised note.
            temp_desc2.Add(
                SpacingMsg.NewLine);
            temp_desc2.Add(
                SpacingMsg.NewLine);
            // The note's R0 is filled with the Show_Graphics text and the whole note is wrapped in
            // parentheses by SurroundWith.Parens.
            temp_desc2.Add(
                SurroundWith.Parens(
                        Msg.S(Str.You_must_also_enable_R0_in_the_context_menu_of_the_image_and_or_ROI_rectangle_.Dflt,
                        Str.Show_Graphics.Dflt
                        )
                    )
                );
            s_maps.AddDefaultDescription(
                s_name_INSTANCE, //not a macro type
                temp_desc2
                );
            


            //Set up default Visibility states
            s_maps.defaultVisibilityRuleFromName.Add(
                s_name_INSTANCE, //not a macro type
                DisplayableParameter.ShowStates.ShowParameter
                );

            // Listed for a visibility refresh when modified, as with the reporting mode.
            s_maps.requiresVisibilityRefreshOnModified.Add(
                s_name_INSTANCE
                );

            #endregion

            //Set up propertyName from referenceName
            foreach (var item in s_maps.referenceNameFromPropertyName)
            {
                // Same inversion as in the other companions; it must come after the reference name
                // has been added.
                s_maps.propertyNameFromReferenceName.Add(
                    item.Value, item.Key);
            }
        }

        #endregion


        //-----------------------
        //interface CloneableParameter::ICopyable
        #region
        PARCOMPANION_ShowMeasures ICopyable<PARCOMPANION_ShowMeasures>.getCopy()
        {
            return new PARCOMPANION_ShowMeasures(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_ShowMeasures>)this).getCopy();
        }

        #endregion

    } 
    #endregion


    #region PARCOMPANION_SelectShowMeasures
    /// <summary>
    /// Companion for a MeasureLocationsSelection value that picks which measurements have their
    /// edges and positions drawn. It shares its display name and the Show_Graphics note with
    /// PARCOMPANION_ShowMeasures, but it registers its own described type.
    /// </summary>
    public class PARCOMPANION_SelectShowMeasures : ParameterCompanionBase, ICopyable<PARCOMPANION_SelectShowMeasures>, ICopyable
    {
        //-----------------------
        // maps and such
        #region
        //-----------------------
        protected static readonly CompanionBase.Maps s_maps =
        new CompanionBase.Maps();
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        /// <summary>
        /// This Type is used twice: for registration with CompanionBase.Provider and for the enum
        /// defaults added at the end of the map setup.
        /// </summary>
        private static readonly Type s_describesType =
            typeof(MeasureLocationsSelection);
        public override Type DescribesType { get { return s_describesType; } }
        private const string s_name_INSTANCE = "";

        #endregion

        //-----------------------
        // constructors
        #region


        public PARCOMPANION_SelectShowMeasures(
            PropertyItem prop
            , bool isRoot
            )
            : base(prop, isRoot)
        {

         }


        public PARCOMPANION_SelectShowMeasures(
            PARCOMPANION_SelectShowMeasures src
            )
            : base(src)
        {
        }
        public PARCOMPANION_SelectShowMeasures()
        {
        }

        #endregion

        //-----------------------
        // static ctor to setup maps
        #region

        static PARCOMPANION_SelectShowMeasures()
        {
            //REGISTER
            CompanionBase.Provider.RegisterDescribedType(
                s_describesType, typeof(PARCOMPANION_SelectShowMeasures));

            // SETUP MAPS.
            #region --- setup maps 

            //reference name setup
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(
                s_name_INSTANCE,
                Str.Show_Measurement_Positions.FillHeight
                );

            // Laid out like the ShowMeasures description: one message, a blank line made of two
            // newlines, then the parenthesised Show_Graphics note.
            var temp_desc = new RecursiveMsgList();
            temp_desc.Add(
                Msg.S(Str.Selects_for_which_measurement_to_show_the_edges_and_positions_Select_individual_measurements_for_display_.to_observe_the_effects_when_varying_their_percentage_.Dflt)
                );

            temp_desc.Add(
                SpacingMsg.NewLine);
            temp_desc.Add(
                SpacingMsg.NewLine);
            temp_desc.Add(
                SurroundWith.Parens(
                    Msg.S(Str.You_must_also_enable_R0_in_the_context_menu_of_the_image_and_or_ROI_rectangle_.Dflt,
                        Str.Show_Graphics.Dflt
                    )
                )
                );
            s_maps.AddDefaultDescription(
                s_name_INSTANCE, //not a macro type
                temp_desc
                );
            
            //Set up default Visibility states
            s_maps.defaultVisibilityRuleFromName.Add(
                s_name_INSTANCE, //not a macro type
                DisplayableParameter.ShowStates.ShowParameter
                );

            // After this refresh entry, AddEnumDefaults is given the same
            // MeasureLocationsSelection type as the registration, so the choices shown come from
            // that type.
            s_maps.requiresVisibilityRefreshOnModified.Add(
                s_name_INSTANCE
                );

            //Fill said enum maps
            s_maps.AddEnumDefaults(s_name_INSTANCE,
                                 typeof(MeasureLocationsSelection));

            #endregion

            //Set up propertyName from referenceName
            foreach (var item in s_maps.referenceNameFromPropertyName)
            {
                // The reverse map is filled last so it holds the single INSTANCE reference name
                // added above.
                s_maps.propertyNameFromReferenceName.Add(
                    item.Value, item.Key);
            }
        }

        #endregion


        //-----------------------
        //interface CloneableParameter::ICopyable
        #region
        PARCOMPANION_SelectShowMeasures ICopyable<PARCOMPANION_SelectShowMeasures>.getCopy()
        {
            return new PARCOMPANION_SelectShowMeasures(this);
        }
        object ICopyable.getCopy_()
        {
            // Explicit implementations, as in the other companions. A caller holding an ICopyable
            // gets a PARCOMPANION_SelectShowMeasures built by the copy constructor.
            return ((ICopyable<PARCOMPANION_SelectShowMeasures>)this).getCopy();
        }

        #endregion

    }
    #endregion
}
