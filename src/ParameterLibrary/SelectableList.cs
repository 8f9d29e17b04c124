using System.Linq;

namespace ParameterLibrary
{
    using Selmerix.Localization;
    using PSerialization.Attributes;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using Misc.Copying;
    using ParameterLibrary;

    #region HIJACKED_PARAMETER_GROUP_GENERATOR_MACRO
    #endregion HIJACKED_PARAMETER_GROUP_GENERATOR_MACRO

    /// --------------------------------------- MACRO FIRST_NS ------------------------------------- 
    #region MACRO FIRST_NS
    #endregion MACRO FIRST_NS


    /// --------------------------------------- MACRO START_COMPANION_DECLARATION ------------------------------------- 
    #region MACRO START_COMPANION_DECLARATION

    public abstract class Companion_SelectableList<T> : ParameterCompanionBase
    {
        #region "STATIC"

        /// <summary>
        /// One value per closed generic type, so each SelectableList&lt;T&gt; gets its own
        /// described type.
        /// </summary>
        private static readonly System.Type s_describesType;

        /// <summary>
        /// The type of PropertyItem object that this object can describe.
        /// </summary>
        public sealed override System.Type DescribesType { get { return s_describesType; } }

        #endregion "STATIC"

      /// <summary>
      /// Constructor taking PropertyItem and a bool indicating if this property is part of root-level (e.g. part of an enumerable in .NET parlance) or part of a 'leaf-level" node.
      /// </summary>
      /// <param name="prop"></param>
      /// <param name="isRoot"></param>
      public Companion_SelectableList(PropertyItem prop, bool isRoot) : base (prop, isRoot)
      {
      }

      /// <summary>
      /// Copy Constructor
      /// </summary>
      public Companion_SelectableList(Companion_SelectableList<T> src)
        : base(src)
      {
      }

      /// <summary>
      /// Constructor taking nothing - for COPY CONSTRUCTION only
      /// </summary>
      public Companion_SelectableList()
        : base()
      {
      }

        /// <summary>
        /// Runs once for each T and registers this companion for SelectableList&lt;T&gt; with the
        /// shared provider.
        /// </summary>
        static Companion_SelectableList()
        {
            s_describesType = typeof(Misc.Collections.SelectableList<T>);
            // The provider then hands out this companion class for any grid property of that list
            // type.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(Companion_SelectableList<T>), true);
        }

    } // end class decl
    #endregion MACRO START_COMPANION_DECLARATION

    // ------------------------------------ MACRO END_DECLARATION ----------------------
    #region MACRO END_DECLARATION
	#endregion MACRO END_DECLARATION

	// ------------------------------------ MACRO STATIC_DECL ----------------------
	#region MACRO STATIC_DECL
	#endregion MACRO STATIC_DECL


	// ------------------------------------ MACRO CONSTRUCTOR_COPY ----------------------
	#region MACRO CONSTRUCTOR_COPY
	#endregion MACRO CONSTRUCTOR_COPY

	// ------------------------------------ MACRO CONSTRUCTOR ----------------------
	#region MACRO CONSTRUCTOR

	#endregion MACRO CONSTRUCTOR

	// ------------------------------------ MACRO END_CONSTRUCTOR_DECL ----------------------
	#region MACRO END_CONSTRUCTOR_DECL
	#endregion MACRO END_CONSTRUCTOR_DECL

	// ------------------------------------ MACRO STATIC_CTOR_BEGIN ----------------------
	#region MACRO STATIC_CTOR_BEGIN

	#endregion MACRO STATIC_CTOR_BEGIN

	// ------------------------------------ MACRO STATIC_CTOR_END ----------------------
	#region MACRO STATIC_CTOR_END

	#endregion MACRO STATIC_CTOR_END

	// ------------------------------------ MACRO END_NAMESPACE_DECL ----------------------
	#region MACRO END_NAMESPACE_DECL
    public class PARCOMPANION_TemplateSelectionList : Companion_SelectableList<string>,ICopyable<PARCOMPANION_TemplateSelectionList>
	{
		#endregion MACRO END_NAMESPACE_DECL

		#region "PSERIALIZATION"

		#endregion "PSERIALIZATION"

        #region "MAPS"

        /// <summary>
        /// Convenience property allowing me to provide a default instance for the parent class CompanionBase to reference dynamically.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
        /// <summary>
        /// All instances share one static map set that is filled in once by the static constructor
        /// below.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
 
        #endregion "MAPS"

        #region "REFERENCE_NAMES"

        /// <summary>
        /// The localization name for the single instance
        /// </summary>
        private const string s_name_INSTANCE = "";

        #endregion "REFERENCE_NAMES"

        /// <summary>
        /// Constructor taking PropertyItem and a bool indicating if this property is part of root-level or part of a leaf-level node.
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="isRoot"></param>
        public PARCOMPANION_TemplateSelectionList(PropertyItem prop, bool isRoot) : base(prop, isRoot)
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public PARCOMPANION_TemplateSelectionList(PARCOMPANION_TemplateSelectionList src)
            : base(src)
        {
        }

        /// <summary>
        /// Constructor taking nothing - for COPY CONSTRUCTION only
        /// </summary>
        public PARCOMPANION_TemplateSelectionList()
        {
        }

        static PARCOMPANION_TemplateSelectionList()
        {

            #region "MAP_GENERATION_ZONE"


            // The empty property name maps to "INSTANCE", so the companion describes the list as a
            // whole rather than a member of it.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            // create the map for each attribute in a PARCOMPANION_xxx companion
            // create a map that takes the localization name (reference id) and returns a string description or displayname.
            // Place default description and and default display name attributes in the maps

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Select_Seed_Image.TemplateRegistration);
            // The description is built from three parts in order: what the list offers, a
            // two-space gap, then how to make a new seed.
            RecursiveMsgList description = new RecursiveMsgList();
            description.Add(new IMsg[] { Msg.S(Str.You_can_select_a_previously_saved_template_seed_image_from_this_list_.TemplateRegistration) });
            description.Add(new IMsg[] { SpacingMsg.Spaces(2) });
            // The Save_Seed text is passed in as the R0 argument, so the button name shown matches
            // that button's caption.
            description.Add(new IMsg[] { Msg.S(Str.Use_the_R0_button_to_create_a_new_seed_.TemplateRegistration, Str.Save_Seed.TemplateRegistration) });
            s_maps.AddDefaultDescription(s_name_INSTANCE, description);
            // The list is visible by default.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Editing the selection triggers a visibility refresh, so other parameters whose
            // visibility depends on it update right away.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            /// create a map from referenceName to propertyName
            foreach (var currPair in s_maps.referenceNameFromPropertyName)
            {
                // Builds the reverse lookup; a repeated reference name would make Add throw inside
                // the static constructor and leave the type unusable.
                s_maps.propertyNameFromReferenceName.Add(currPair.Value, currPair.Key);
            }

            #endregion "MAP_GENERATION_ZONE"

        }

        #region ICopyable<ParameterCompanionBase Members>

        /// <summary>
        /// Explicit interface form, so copying only goes through an ICopyable reference and uses
        /// the copy constructor.
        /// </summary>
        PARCOMPANION_TemplateSelectionList ICopyable<PARCOMPANION_TemplateSelectionList>.getCopy()
        {
            return new PARCOMPANION_TemplateSelectionList(this);
        }

        object ICopyable.getCopy_()
        {
            // The untyped copy forwards to the typed one, so both return the same kind of new
            // instance.
            return ((ICopyable<PARCOMPANION_TemplateSelectionList>)this).getCopy();
        }

        #endregion ICopyable<ParameterCompanionBase> Members

    }
}
