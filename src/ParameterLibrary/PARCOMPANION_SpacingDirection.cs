/*
 * Describes the CL_SpacingDirection enumeration for the property grid. The static constructor
 * registers this companion as the describer of CL_SpacingDirection and gives the value a display
 * name, an empty description and a ShowParameter rule. It also marks the value as needing a
 * visibility refresh when modified and adds the enum's defaults to the maps. Unlike the limit
 * companions it merges no base maps, so the reverse lookup built at the end covers only the one
 * entry added here. Copies are made through the copy constructor.
 */
using System;
using System.Collections.Generic;
using Misc;
using Misc.PropertyDescriptionCompanion;
using PSerialization;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Algorithms;
using static RemoteClassLib.InspectionUpdateCommands;
using Copying = Misc.Copying;


namespace ParameterLibrary
{
    /// <summary>
    /// PARCOMPANION_SpacingDirection
    /// Describes the behavior/appearance of the spacing (search) direction
    /// selection in the property grid.
    /// </summary>
    public class PARCOMPANION_SpacingDirection : ParameterCompanionBase,
        Copying::ICopyable<PARCOMPANION_SpacingDirection>
    {
        #region member & property names
        private const string s_name_INSTANCE = "";
        #endregion

        #region data members

        #region default data members
        /// <summary>
        /// Declared without new; _Maps hands this table to the base class for every instance of
        /// this companion.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        #endregion

        private static readonly Type s_describesType;
        #endregion

        #region properties
        override protected CompanionBase.Maps _Maps { get { return s_maps; } }
        /// <summary>
        /// Not sealed, so a subclass may override it to describe another type.
        /// </summary>
        public override Type DescribesType { get { return s_describesType; } }
        #endregion

        #region constructors
        public PARCOMPANION_SpacingDirection(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>copy constructor</summary>
        public PARCOMPANION_SpacingDirection(PARCOMPANION_SpacingDirection src) : base(src) { }

        public PARCOMPANION_SpacingDirection()
            : base()
        {
        }
        #endregion

        /// <summary>Static constructor: default initialization.  This static constructor initializes
        /// the default maps that are used by all companion objects.  It also registers which
        /// object type is described.</summary>
        static PARCOMPANION_SpacingDirection()
        {
            s_maps = new CompanionBase.Maps();
            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.CL_SpacingDirection);
            // Registration uses the same type stored in s_describesType, so the provider and
            // DescribesType agree.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_SpacingDirection));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Str.Search_Direction.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, "");

            ParameterLib.DisplayableParameter.ShowStates showParameter = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showParameter);
            // Listed so that modifying the value triggers a visibility refresh; the limit
            // companions request no such refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Takes the enum defaults from CL_SpacingDirection, the same type registered above,
            // for the object-level key.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.CL_SpacingDirection));

            //now create the reverse map:
            foreach (KeyValuePair<string, string> entry in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
        }


        #region ICopyable<PARCOMPANION_SpacingDirection> Members
        PARCOMPANION_SpacingDirection Copying::ICopyable<PARCOMPANION_SpacingDirection>.getCopy()
        {
            // Typed copy built through the copy constructor.
            return new PARCOMPANION_SpacingDirection(this);
        }
        #endregion

        #region ICopyable Members

        object Copying::ICopyable.getCopy_()
        {
            // The untyped copy delegates to the typed one, so both end in the copy constructor.
            return ((Copying::ICopyable<PARCOMPANION_SpacingDirection>)this).getCopy();
        }
        #endregion
    }
}
