/*
 * Supplies descriptive metadata for four auto-learn settings types, one companion class per type.
 * Each class fills one static Maps object in its static constructor with reference names,
 * localized default display names, sorting keys, descriptions, enum defaults and default
 * visibility states, all keyed by the same name constants. Once those tables are filled, a
 * TypeAndMaps that pairs the described type with the maps goes to MakePropInfo, which fills the
 * static PropertyInfo fields. Numeric members then get child LimitedNumber_Companion objects, and
 * the reference-name table is inverted into a reverse lookup. Two classes override
 * CanShowByNormalRules so that some entries appear only when other values on the owner allow it.
 */
using System;
using System.Collections.Generic;
using Selmerix.Localization;
using RemoteClassLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    /// <summary>
    /// See base class for explanation.
    /// </summary>
    internal class Companion_AutoLearnDetectPartChangeConfig
    : ParameterCompanionBase
    {
        /// <summary>
        /// Key for the entry that describes the settings object as a whole rather than one member.
        /// It gets the reference name INSTANCE, a placeholder display name and the top-level
        /// description below, but it gets no PropertyInfo.
        /// </summary>
        private const string s_name_INSTANCE	= ""                                                  ;
        /// <summary>
        /// Each name constant is the key for every table filled in the static constructor and is
        /// also what MakePropInfo receives with the described type. The tables and the reflected
        /// member therefore stay tied to this one string.
        /// </summary>
        public const string s_name_CheckedParts = "_CheckedParts";
        public const string s_name_MinFailedCountForPartChange = "_MinFailedCountForPartChange";
        /// <summary>
        /// Starts as null and is filled through ref by MakePropInfo in the static constructor. A
        /// static readonly field may be passed by ref there because the language allows writes to
        /// it inside the static constructor.
        /// </summary>
        private static readonly System.Reflection.PropertyInfo s_propCheckedParts = null;
        private static readonly System.Reflection.PropertyInfo s_propMinFailedCountForPartChange = null;

        /// <summary>
        /// Reports AutoLearnDetectPartChangeConfig. This is the same type that goes into the
        /// TypeAndMaps used for the PropertyInfo lookups.
        /// </summary>
        public override System.Type DescribesType { get { return ms_describesType; } }

        /// <summary>
        /// Every instance of this companion exposes the same class-wide maps, so the metadata is
        /// built once per type rather than once per companion object.
        /// </summary>
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Static field initializers run before the static constructor body. So this maps object,
        /// the described type and the child companions already exist when the constructor starts
        /// adding entries to them.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

        private static readonly System.Type ms_describesType = typeof( AutoLearnDetectPartChangeConfig );
        /// <summary>
        /// The two numeric members get separate LimitedNumber_Companion instances. Each one is
        /// registered as that member's child companion and then merged in through AddFromChild.
        /// </summary>
        private static readonly LimitedNumber_Companion s_companion_checkedParts = new LimitedNumber_Companion();
        private static readonly LimitedNumber_Companion s_companion_minFailedCountForPartChange = new LimitedNumber_Companion();

        static Companion_AutoLearnDetectPartChangeConfig() {
            // Placeholder used only as the display name of the whole-object entry, which has no
            // localized name here.
            const string              name_NO_DISPLAY_NAME = "[UNDEFINED NAME]";

            // Reference names are readable labels. They should stay distinct because the loop at
            // the end of this constructor uses each one as a key of propertyNameFromReferenceName.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE                   , "INSTANCE"                  );
            s_maps.referenceNameFromPropertyName.Add(s_name_CheckedParts               , "Checked Count"             );
            s_maps.referenceNameFromPropertyName.Add(s_name_MinFailedCountForPartChange, "Min. Failed Count"        );

            s_maps.AddDefaultDisplayName  ( s_name_INSTANCE                   , name_NO_DISPLAY_NAME                   );
            s_maps.AddDefaultDisplayName  ( s_name_CheckedParts               , Str.Checked_Count.PartChangeDetect     );
            s_maps.AddDefaultDisplayName  ( s_name_MinFailedCountForPartChange, Str.Min_Failed_Count.PartChangeDetect  );

            // sortingKey++ hands out the current value before incrementing, so CheckedParts gets 1
            // and MinFailedCountForPartChange gets 2. The whole-object entry gets no sorting key.
            int sortingKey = 1;
            s_maps.sortingKeyFromName.Add ( s_name_CheckedParts               , sortingKey++                           );
            s_maps.sortingKeyFromName.Add ( s_name_MinFailedCountForPartChange, sortingKey++                           );

            // Per these texts, CheckedParts sets how many recent parts are examined and
            // MinFailedCountForPartChange sets how many of them must fail. For example, with 10
            // checked and a minimum of 3, two failures leave the part treated as unchanged.
            s_maps.AddDefaultDescription  ( s_name_INSTANCE                   , "@Configures auto-detection of the learn mode used when learn mode is set to Detect Part Change."          );
            s_maps.AddDefaultDescription  ( s_name_CheckedParts               , "@Specifies the number of most recent parts to be used in detection."                                      );
            s_maps.AddDefaultDescription  ( s_name_MinFailedCountForPartChange, "@Specifies the min. number of parts that must fail to decide the part has changed; if fewer parts have failed it is assumed the part remains the same." );

            // CheckedParts is marked as an initial-setup parameter, while the minimum failed count
            // and the whole-object entry use the plain show state.
            ParameterLib.DisplayableParameter.ShowStates  s_show   = ParameterLib.DisplayableParameter.ShowStates.ShowParameter        ;
            ParameterLib.DisplayableParameter.ShowStates  s_minSet = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;

            s_maps.defaultVisibilityRuleFromName.Add ( s_name_INSTANCE                   , s_show   );
            s_maps.defaultVisibilityRuleFromName.Add ( s_name_CheckedParts               , s_minSet );
            s_maps.defaultVisibilityRuleFromName.Add ( s_name_MinFailedCountForPartChange, s_show   );

            // Pairs the described type with the maps filled above. Because MakePropInfo receives
            // this pair, the name tables are already in place before any PropertyInfo is resolved.
            Misc.PropertyDescriptionCompanion.CompanionBase.TypeAndMaps s_TAM = new Misc.PropertyDescriptionCompanion.CompanionBase.TypeAndMaps(
				ms_describesType,
				s_maps
				);

			// Only members with their own name constant and field get a PropertyInfo; the
			// whole-object entry has none.
			Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_CheckedParts               , ref s_propCheckedParts               );
            Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_MinFailedCountForPartChange, ref s_propMinFailedCountForPartChange);

            // Child companions are registered by name first, and AddFromChild for the same names
            // follows.
            s_maps.childCompanionByName.Add ( s_name_CheckedParts               , s_companion_checkedParts               );
            s_maps.childCompanionByName.Add ( s_name_MinFailedCountForPartChange, s_companion_minFailedCountForPartChange);

            s_maps.AddFromChild( s_name_CheckedParts               , s_companion_checkedParts               );
            s_maps.AddFromChild( s_name_MinFailedCountForPartChange, s_companion_minFailedCountForPartChange);

            // Builds the reverse lookup from reference label back to property name. It runs last,
            // so every reference name added above, INSTANCE included, ends up in it.
            foreach( KeyValuePair< string,string > name_reference in s_maps.referenceNameFromPropertyName ) {
                s_maps.propertyNameFromReferenceName.Add( name_reference.Value,name_reference.Key );
            }
        } // static Companion_AutoLearnDetectPartChangeConfig()
    } // class Companion_AutoLearnDetectPartChangeConfig

    /// <summary>
    /// See base class for explanation.
    /// </summary>
    internal class Companion_AutoLearnXIOTrigger
	: ParameterCompanionBase
	{
		/// <summary>
		/// Key for the whole-object entry of AutoLearnXIOTrigger. It shares its description with
		/// Enabled and has no sorting key.
		/// </summary>
		private const string s_name_INSTANCE                        = ""                                                      ;
        /// <summary>
        /// These strings match members of AutoLearnXIOTrigger that CanShowByNormalRules reads, such
        /// as _Mode and _UseBits. They also key every table in the static constructor.
        /// </summary>
        public const string s_name_Enabled                          = "_Enabled"                                              ;
        public const string s_name_Mode                             = "_Mode"                                                 ;
		public const string s_name_DetectPartChangeMode             = "_DetectPartChangeMode"                                 ;
        public const string s_name_Target                           = "_Target"                                               ;
	    public const string s_name_UseBits                          = "_UseBits"                                              ;
	    public const string s_name_Bits                             = "_Bits"                                                 ;
		/// <summary>
		/// Each of these fields is filled by MakePropInfo through ref in the static constructor and
		/// stays null until that constructor runs.
		/// </summary>
		private static readonly System.Reflection.PropertyInfo s_propEnabled                         = null                           ;
		private static readonly System.Reflection.PropertyInfo s_propMode                            = null                           ;
		private static readonly System.Reflection.PropertyInfo s_propDetectPartChangeMode            = null                           ;
		private static readonly System.Reflection.PropertyInfo s_propTarget                          = null                           ;
		private static readonly System.Reflection.PropertyInfo s_propUseBits                         = null                           ;
		private static readonly System.Reflection.PropertyInfo s_propBits                            = null                           ;
		
		public override System.Type DescribesType { get { return ms_describesType; } }
		
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
		
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
		
		/// <summary>
		/// AutoLearnXIOTrigger is both the DescribesType result and the type handed to MakePropInfo
		/// through TypeAndMaps.
		/// </summary>
		private static readonly System.Type ms_describesType = typeof( AutoLearnXIOTrigger );
		
		static Companion_AutoLearnXIOTrigger() {
			// Placeholder display name, used only for the whole-object entry.
			const string name_NO_NAME   = "[UNDEFINED NAME]"                                                                    ;
			
			s_maps.referenceNameFromPropertyName.Add     ( s_name_INSTANCE                     , "INSTANCE"                     )   ;
            s_maps.referenceNameFromPropertyName.Add     ( s_name_Enabled                      , "Enabled"                      )   ;
            s_maps.referenceNameFromPropertyName.Add     ( s_name_Mode                         , "Mode"                         )   ;
			// This reference name is a sentence fragment with a trailing colon. The reverse lookup
			// built at the end uses this exact text, colon included, as its key.
			s_maps.referenceNameFromPropertyName.Add     ( s_name_DetectPartChangeMode         , "When part did not change:"    )   ;
            s_maps.referenceNameFromPropertyName.Add     ( s_name_Target                       , "Target"                       )   ;
            s_maps.referenceNameFromPropertyName.Add     ( s_name_UseBits                      , "Use Bits"                     )   ;
            s_maps.referenceNameFromPropertyName.Add     ( s_name_Bits                         , "Explicit Bits"                )   ;
			
			s_maps.AddDefaultDisplayName  ( s_name_INSTANCE                 , name_NO_NAME                                                   )   ;
            // Display names come from localized Str entries. Mode, DetectPartChangeMode and Target
            // use the same entries as the consecutive-failures trigger companion.
            s_maps.AddDefaultDisplayName  ( s_name_Enabled                  , Str.Extended_I_O_Trigger.AutoLearn                             )   ;
            s_maps.AddDefaultDisplayName  ( s_name_Mode                     , Str.Mode.AutoLearnParameter                                    )   ;
			s_maps.AddDefaultDisplayName  ( s_name_DetectPartChangeMode     , Str.When_part_did_not_change_.AutoLearn                       )   ;
            s_maps.AddDefaultDisplayName  ( s_name_Target                   , Str.Target.AutoLearnTrigger                                    )   ;
            s_maps.AddDefaultDisplayName  ( s_name_UseBits                  , Str.Use_Bits.XIOTrigger                                        )   ;  
            s_maps.AddDefaultDisplayName  ( s_name_Bits                     , Str.Bits.XIOTrigger                                            )   ;
			
			// Keys run from 1 to 6 in the order added: Enabled 1, Mode 2, DetectPartChangeMode 3,
			// Target 4, UseBits 5, Bits 6. Bits therefore sits directly after UseBits, which
			// governs whether Bits is shown.
			int sortingKey = 1;
            s_maps.sortingKeyFromName.Add( s_name_Enabled                     , sortingKey++         )   ;
            s_maps.sortingKeyFromName.Add( s_name_Mode                        , sortingKey++         )   ;
			s_maps.sortingKeyFromName.Add( s_name_DetectPartChangeMode        , sortingKey++         )   ;
            s_maps.sortingKeyFromName.Add( s_name_Target                      , sortingKey++         )   ;
            s_maps.sortingKeyFromName.Add( s_name_UseBits                     , sortingKey++         )   ;
            s_maps.sortingKeyFromName.Add( s_name_Bits                        , sortingKey++         )   ;
			
			// The whole-object entry and Enabled are given the same description text.
			s_maps.AddDefaultDescription  ( s_name_INSTANCE              , Str.Enable_auto_minus_learn_triggered_by_extended_i_o_ .Dflt   );
            s_maps.AddDefaultDescription  ( s_name_Enabled               , Str.Enable_auto_minus_learn_triggered_by_extended_i_o_ .Dflt   );
            s_maps.AddDefaultDescription  ( s_name_Mode                  , Str.Specifies_how_to_learn_after_a_trigger_           .Dflt    );
            s_maps.AddDefaultDescription  ( s_name_DetectPartChangeMode  , Str.Specifies_how_to_learn_if_automatic_part_change_detection_decided_that_the_part_has_not_changed_.Dflt );
            s_maps.AddDefaultDescription  ( s_name_Target                , Str.Specifies_on_which_inspections_auto_minus_learn_will_be_triggered_.Dflt );
            s_maps.AddDefaultDescription  ( s_name_UseBits               , Str.Specifies_which_bit_set_to_use_                   .XIOTrigger );
            s_maps.AddDefaultDescription  ( s_name_Bits                  , Str.Specifies_the_bits_to_use_in_the_Explicit_mode_   .XIOTrigger );
           
            // Mode, DetectPartChangeMode and Target take their defaults from their enum types.
            s_maps.AddEnumDefaults        ( s_name_Mode                  , typeof( AutoLearnMode                    )                     );
			s_maps.AddEnumDefaults        ( s_name_DetectPartChangeMode  , typeof( AutoLearnDetectPartChangeMode    )                     );
            s_maps.AddEnumDefaults        ( s_name_Target                , typeof( AutoLearnTriggerTarget           )                     );

            // Three default states are used here: Mode and Target are initial-setup parameters,
            // DetectPartChangeMode starts hidden, and the rest are shown.
            ParameterLib.DisplayableParameter.ShowStates     s_show     = ParameterLib.DisplayableParameter.ShowStates.ShowParameter        ;
            ParameterLib.DisplayableParameter.ShowStates     s_minSet   = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;
            ParameterLib.DisplayableParameter.ShowStates     s_hide     = ParameterLib.DisplayableParameter.ShowStates.HideParameter        ;

            s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE                  , s_show    );
            s_maps.defaultVisibilityRuleFromName.Add( s_name_Enabled                   , s_show    );
            s_maps.defaultVisibilityRuleFromName.Add( s_name_Mode                      , s_minSet  );
            // Hidden by default. Whenever the owner is an AutoLearnXIOTrigger,
            // CanShowByNormalRules answers for this member directly and shows it only for the
            // modes that involve part-change detection.
            s_maps.defaultVisibilityRuleFromName.Add( s_name_DetectPartChangeMode      , s_hide    );
			s_maps.defaultVisibilityRuleFromName.Add( s_name_Target                    , s_minSet  );
            s_maps.defaultVisibilityRuleFromName.Add( s_name_UseBits                   , s_show    );
			s_maps.defaultVisibilityRuleFromName.Add( s_name_Bits                      , s_show    );
            			
			Misc.PropertyDescriptionCompanion.CompanionBase.TypeAndMaps s_TAM = new Misc.PropertyDescriptionCompanion.CompanionBase.TypeAndMaps(
				ms_describesType,
				s_maps
				);
			
			// Each of the six named members gets its PropertyInfo here.
			Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_Enabled                       , ref s_propEnabled                     )   ;
            Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_Mode                          , ref s_propMode                        )   ;
			Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_DetectPartChangeMode          , ref s_propDetectPartChangeMode        )   ;
            Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_Target                        , ref s_propTarget                      )   ;
            Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_UseBits                       , ref s_propUseBits                     )   ;
            Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_Bits                          , ref s_propBits                        )   ;
			
            // Enabled is flagged as the enable-parent property. Together with Mode, it also
            // triggers a visibility refresh when modified; Mode is needed in that list because
            // DetectPartChangeMode visibility depends on it.
            s_maps.isEnableParentProperty.Add               ( s_name_Enabled                        );
            s_maps.requiresVisibilityRefreshOnModified.Add  ( s_name_Enabled                        );
			s_maps.requiresVisibilityRefreshOnModified.Add  ( s_name_Mode                           );
			// UseBits is in this list because Bits visibility depends on it, so changing UseBits
			// alone triggers a refresh from this registration.
			s_maps.requiresVisibilityRefreshOnModified.Add  ( s_name_UseBits                        );
			
			// Runs after all seven reference names have been added. A reference name added after
			// this loop would be missing from the reverse lookup.
			foreach( KeyValuePair< string,string > name_reference  in  s_maps.referenceNameFromPropertyName ) {
				s_maps.propertyNameFromReferenceName.Add( name_reference.Value ,name_reference.Key );
			}
		} // static Companion_AutoLearnXIOTrigger()


        /// <summary>
        /// Decides visibility for Bits and DetectPartChangeMode from the owner's current values and
        /// passes everything else to the base rules. propertyNamePath is compared with the plain
        /// constants, so only the exact top-level names match. For example, with _UseBits set to
        /// Explicit, Bits is shown; with any other value it is hidden.
        /// </summary>
        public override bool CanShowByNormalRules ( Misc.PropertyDescriptionCompanion.CompanionBase.Context context , string propertyNamePath ) {
		
            if(propertyNamePath == s_name_Bits) {
                // If the owner is not an AutoLearnXIOTrigger or is null, as yields null and the
                // check falls through to the base rules instead of throwing.
                AutoLearnXIOTrigger xioTrigger = context._Owner as AutoLearnXIOTrigger ;
                if( xioTrigger != null ) {
                    return xioTrigger._UseBits == AutoLearnXIOUseBits.Explicit ;
                }
            }
			// Shown only for FastLearnOrDetectPartChange, PreciseLearnOrDetectPartChange or
			// DetectPartChange. For any other mode this returns false without consulting the base
			// rules.
			if(propertyNamePath == s_name_DetectPartChangeMode) {
				AutoLearnXIOTrigger xioTrigger = context._Owner as AutoLearnXIOTrigger ;
                if( xioTrigger != null ) {
                    return ( xioTrigger._Mode == AutoLearnMode.FastLearnOrDetectPartChange 		)  ||
						   ( xioTrigger._Mode == AutoLearnMode.PreciseLearnOrDetectPartChange 	)  ||
						   ( xioTrigger._Mode == AutoLearnMode.DetectPartChange 				)  ;
                }
			}
            // Every other member, and either special member when the owner is of another type, is
            // decided by the base implementation.
            return base.CanShowByNormalRules( context , propertyNamePath );
        }
    } // class Companion_AutoLearnXIOTrigger
    
    /// <summary>
    /// See base class for explanation.
    /// </summary>
    internal class Companion_AutoLearnOperatorTrigger
    : ParameterCompanionBase
    {
        /// <summary>
        /// Key for the whole-object entry. Unlike the other trigger companions, this class gives it
        /// no description and assigns no sorting keys at all.
        /// </summary>
        private const string s_name_INSTANCE        = ""                                                      ;
        public const string s_name_Enabled          = "_Enabled"                                              ;
        private static readonly System.Reflection.PropertyInfo s_propEnabled                         = null                           ;
        
        /// <summary>
        /// Reports AutoLearnOperatorTrigger, the only type this companion describes.
        /// </summary>
        public override System.Type DescribesType { get { return ms_describesType; } }
        
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
        
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        
        private static readonly System.Type ms_describesType = typeof( AutoLearnOperatorTrigger );
        
        static Companion_AutoLearnOperatorTrigger() {
            // Placeholder display name, used only for the whole-object entry.
            const string name_NO_NAME   = "[UNDEFINED NAME]";
            
            s_maps.referenceNameFromPropertyName.Add     ( s_name_INSTANCE           , "INSTANCE"       )  ;
            s_maps.referenceNameFromPropertyName.Add     ( s_name_Enabled            , "Enabled"        )  ;
            
            s_maps.AddDefaultDisplayName  ( s_name_INSTANCE             , name_NO_NAME                             )  ;
            s_maps.AddDefaultDisplayName  ( s_name_Enabled              , Str.Operator_Trigger.AutoLearn           )  ;
            
            // Enabled is the only entry that gets a default description.
            s_maps.AddDefaultDescription  ( s_name_Enabled              , Str.Enable_auto_minus_learn_triggering_by_an_operator_ .Dflt     );
            
            // Both entries are shown by default. No member here has its visibility tied to another
            // member, so no CanShowByNormalRules override is present.
            ParameterLib.DisplayableParameter.ShowStates     s_show     = ParameterLib.DisplayableParameter.ShowStates.ShowParameter        ;

            s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE               , s_show    );
            s_maps.defaultVisibilityRuleFromName.Add( s_name_Enabled                , s_show    );
            
            Misc.PropertyDescriptionCompanion.CompanionBase.TypeAndMaps s_TAM = new Misc.PropertyDescriptionCompanion.CompanionBase.TypeAndMaps(
                ms_describesType,
                s_maps
                );
            
            // Enabled is the only member with a PropertyInfo.
            Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_Enabled                       , ref s_propEnabled                     )   ;
            
            // Enabled is the enable-parent property. Unlike in the other trigger companions, it is
            // not registered for a visibility refresh, and no other member here has visibility
            // tied to it.
            s_maps.isEnableParentProperty.Add( s_name_Enabled                        )   ;

            // Inverts the two reference names, INSTANCE and Enabled, into the reverse lookup.
            foreach( KeyValuePair< string,string > name_reference  in  s_maps.referenceNameFromPropertyName ) {
                s_maps.propertyNameFromReferenceName.Add( name_reference.Value ,name_reference.Key )  ;
            }
        } // static Companion_AutoLearnOperatorTrigger()
    } // class Companion_AutoLearnOperatorTrigger
    /// <summary>
    /// See base class for explanation.
    /// </summary>
    internal class Companion_AutoLearnConsecutiveFailuresTrigger
    : ParameterCompanionBase
    {
        /// <summary>
        /// Key for the whole-object entry of AutoLearnConsecutiveFailuresTrigger. It shares its
        /// description with Enabled.
        /// </summary>
        private const string s_name_INSTANCE        = ""                                                      ;
        public const string s_name_Enabled          = "_Enabled"                                              ;
        public const string s_name_Mode             = "_Mode"                                                 ;
        public const string s_name_DetectPartChangeMode          = "_DetectPartChangeMode"                    ;
        public const string s_name_Target           = "_Target"                                               ;
        /// <summary>
        /// FailureCount is the numeric member and is the one that gets a LimitedNumber_Companion
        /// child.
        /// </summary>
        public const string s_name_FailureCount     = "_FailureCount"                                         ;
        private static readonly System.Reflection.PropertyInfo s_propEnabled                         = null                           ;
        private static readonly System.Reflection.PropertyInfo s_propMode                            = null                           ;
        private static readonly System.Reflection.PropertyInfo s_propDetectPartChangeMode            = null                           ;
        private static readonly System.Reflection.PropertyInfo s_propTarget                          = null                           ;
        private static readonly System.Reflection.PropertyInfo s_propFailureCount                    = null                           ;
        
        public override System.Type DescribesType { get { return ms_describesType; } }
        
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
        
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        
        private static readonly System.Type ms_describesType = typeof( AutoLearnConsecutiveFailuresTrigger );
        /// <summary>
        /// Child companion for FailureCount. Because it is a static initializer, it already exists
        /// when the static constructor registers it.
        /// </summary>
        private static readonly LimitedNumber_Companion s_companion_failureCount = new LimitedNumber_Companion();
        
        static Companion_AutoLearnConsecutiveFailuresTrigger() {
            const string name_NO_NAME   = "[UNDEFINED NAME]";
            
            s_maps.referenceNameFromPropertyName.Add     ( s_name_INSTANCE           , "INSTANCE"       )  ;
            s_maps.referenceNameFromPropertyName.Add     ( s_name_Enabled            , "Enabled"        )  ;
            s_maps.referenceNameFromPropertyName.Add     ( s_name_Mode               , "Mode"           )  ;
            // Same reference text as in the extended I/O trigger companion. Each class has its own
            // maps object, so the shared text does not collide.
            s_maps.referenceNameFromPropertyName.Add     ( s_name_DetectPartChangeMode          , "When part did not change:" )  ;
            s_maps.referenceNameFromPropertyName.Add     ( s_name_Target             , "Target"         )  ;
            s_maps.referenceNameFromPropertyName.Add     ( s_name_FailureCount       , "Failure Count"  )  ;
                                                       
            s_maps.AddDefaultDisplayName  ( s_name_INSTANCE             , name_NO_NAME                             )  ;
            s_maps.AddDefaultDisplayName  ( s_name_Enabled              , Str.Consecutive_Failures_Trigger.AutoLearn                        )  ;
            s_maps.AddDefaultDisplayName  ( s_name_Mode                 , Str.Mode.AutoLearnParameter              )  ;
            s_maps.AddDefaultDisplayName  ( s_name_DetectPartChangeMode , Str.When_part_did_not_change_.AutoLearn                 )  ;
            s_maps.AddDefaultDisplayName  ( s_name_Target               , Str.Target.AutoLearnTrigger              )  ;
            s_maps.AddDefaultDisplayName  ( s_name_FailureCount         , Str.Failure_Count.Inspection             )  ;
            
            // Keys run Enabled 1, Mode 2, DetectPartChangeMode 3, FailureCount 4, Target 5.
            // FailureCount is listed before Target even though Target is declared first.
            int sortingKey = 1;
            s_maps.sortingKeyFromName.Add( s_name_Enabled                     , sortingKey++         )   ;
            s_maps.sortingKeyFromName.Add( s_name_Mode                        , sortingKey++         )   ;
            s_maps.sortingKeyFromName.Add( s_name_DetectPartChangeMode                   , sortingKey++         )   ;
            s_maps.sortingKeyFromName.Add( s_name_FailureCount                , sortingKey++         )   ;
            s_maps.sortingKeyFromName.Add( s_name_Target                      , sortingKey++         )   ;
            
            s_maps.AddDefaultDescription  ( s_name_INSTANCE              , Str.Enable_auto_minus_learn_triggered_by_consecutive_failures_ .Dflt     );
            s_maps.AddDefaultDescription  ( s_name_Enabled               , Str.Enable_auto_minus_learn_triggered_by_consecutive_failures_ .Dflt     );
            s_maps.AddDefaultDescription  ( s_name_Mode                  , Str.Specifies_how_to_learn_after_a_trigger_ .Dflt     );
            s_maps.AddDefaultDescription  ( s_name_DetectPartChangeMode            , Str.Specifies_how_to_learn_if_automatic_part_change_detection_decided_that_the_part_has_not_changed_.Dflt );
            s_maps.AddDefaultDescription  ( s_name_Target                , Str.Specifies_on_which_inspections_auto_minus_learn_will_be_triggered_ .Dflt );
            s_maps.AddDefaultDescription  ( s_name_FailureCount          , Str.Specifies_the_number_of_consecutive_failures_on_this_inspection_that_will_trigger_an_auto_minus_learn_ .Dflt );
            
            // Enum defaults go to the three enum-typed members. FailureCount gets none and is
            // described through its child companion instead.
            s_maps.AddEnumDefaults        ( s_name_Target                , typeof( AutoLearnTriggerTarget  )  );
            s_maps.AddEnumDefaults        ( s_name_Mode                  , typeof( AutoLearnMode           )  );
            s_maps.AddEnumDefaults        ( s_name_DetectPartChangeMode           , typeof( AutoLearnDetectPartChangeMode  ) )  ;
            
            ParameterLib.DisplayableParameter.ShowStates     s_show     = ParameterLib.DisplayableParameter.ShowStates.ShowParameter        ;
            ParameterLib.DisplayableParameter.ShowStates     s_minSet   = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;
            ParameterLib.DisplayableParameter.ShowStates     s_hide     = ParameterLib.DisplayableParameter.ShowStates.HideParameter        ;

            s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE               , s_show    );
            s_maps.defaultVisibilityRuleFromName.Add( s_name_Enabled                , s_show    );
            s_maps.defaultVisibilityRuleFromName.Add( s_name_Mode                   , s_minSet  );
            // Hidden by default and shown through CanShowByNormalRules only for the part-change
            // modes. Mode is registered for a visibility refresh, so a change to it reaches this
            // member.
            s_maps.defaultVisibilityRuleFromName.Add( s_name_DetectPartChangeMode             , s_hide    )  ;
            s_maps.defaultVisibilityRuleFromName.Add( s_name_Target                 , s_minSet  );
            s_maps.defaultVisibilityRuleFromName.Add( s_name_FailureCount           , s_show    );
            
            Misc.PropertyDescriptionCompanion.CompanionBase.TypeAndMaps s_TAM = new Misc.PropertyDescriptionCompanion.CompanionBase.TypeAndMaps(
                ms_describesType,
                s_maps
            );
            
            // The call order here differs from the key tables. Each call carries its own name and
            // its own ref field.
            Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_Enabled      , ref s_propEnabled  )  ;
            Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_Target       , ref s_propTarget   )  ;
            Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_Mode         , ref s_propMode     )  ;
            Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_DetectPartChangeMode   , ref s_propDetectPartChangeMode      )  ;
            Misc.PropertyDescriptionCompanion.CompanionBase.MakePropInfo( s_TAM, s_name_FailureCount , ref s_propFailureCount )  ;
            
            // Enabled is the enable-parent property. Both Enabled and Mode refresh visibility when
            // modified, and Mode matters because DetectPartChangeMode visibility depends on it.
            s_maps.isEnableParentProperty.Add              ( s_name_Enabled      )  ;
            s_maps.requiresVisibilityRefreshOnModified.Add ( s_name_Enabled      )  ;
            s_maps.requiresVisibilityRefreshOnModified.Add ( s_name_Mode         )  ;
            
            // FailureCount is registered as a child before AddFromChild is called for the same
            // companion.
            s_maps.childCompanionByName.Add ( s_name_FailureCount       , s_companion_failureCount               )  ;
            
            s_maps.AddFromChild             ( s_name_FailureCount       , s_companion_failureCount               )  ;

            // Runs after all six reference names have been added, so the reverse lookup covers
            // each of them.
            foreach( KeyValuePair< string,string > name_reference  in  s_maps.referenceNameFromPropertyName ) {
                s_maps.propertyNameFromReferenceName.Add( name_reference.Value ,name_reference.Key )  ;
            }
        } // static Companion_AutoLearnConsecutiveFailuresTrigger()

        /// <summary>
        /// Only DetectPartChangeMode gets special handling, and the owner's _Mode decides it. For
        /// example, with _Mode set to DetectPartChange the member is shown, and with a mode outside
        /// the three part-change values it is hidden. If the owner is of another type or null, the
        /// check falls through to the base rules.
        /// </summary>
        public override bool CanShowByNormalRules ( Misc.PropertyDescriptionCompanion.CompanionBase.Context context , string propertyNamePath ) {
            if( propertyNamePath == s_name_DetectPartChangeMode ) {
                AutoLearnConsecutiveFailuresTrigger trigger =
                    context._Owner as AutoLearnConsecutiveFailuresTrigger ;
                if( trigger != null ) {
                    return ( trigger._Mode == AutoLearnMode.FastLearnOrDetectPartChange     )    ||
                        ( trigger._Mode == AutoLearnMode.PreciseLearnOrDetectPartChange  )    ||
                        ( trigger._Mode == AutoLearnMode.DetectPartChange                )    ;
                }
            }
            // Every member other than DetectPartChangeMode, and that member too when the owner is
            // not this trigger type, uses the base implementation.
            return base.CanShowByNormalRules( context , propertyNamePath );
        }
    }
} // namespace ParameterLibrary
