/*
 * Describes the PerimeterType enum as a single editable parameter for the companion framework. The
 * static constructor registers this class as the companion for PerimeterType. It also fills one
 * shared set of maps with the parameter's reference name, display name, description, visibility
 * rule and enum defaults. Every instance reads those maps through _Maps, and copies are made
 * through the copy constructor.
 */
using System;
using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
   #region PARCOMPANION_PerimeterType class
   public class PARCOMPANION_PerimeterType : ParameterCompanionBase, ICopyable<PARCOMPANION_PerimeterType> {
      private const string c_name_INSTANCE = "";
      /// <summary>
      /// Shared by all instances and filled once, by the static constructor.
      /// </summary>
      protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
      protected override CompanionBase.Maps _Maps {
         get { return s_maps; }
      }
      private static readonly Type s_describesType = typeof(PerimeterType);
      public override Type DescribesType {
         get { return s_describesType; }
      }
      public PARCOMPANION_PerimeterType(PropertyItem prop, bool isRoot)
         : base(prop, isRoot) {
      }
      public PARCOMPANION_PerimeterType(PARCOMPANION_PerimeterType src)
         : base(src) {
      }
      public PARCOMPANION_PerimeterType() { }
      static PARCOMPANION_PerimeterType() {
         CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_PerimeterType));
         s_maps.referenceNameFromPropertyName.Add(c_name_INSTANCE, "INSTANCE");
         s_maps.AddDefaultDisplayName(c_name_INSTANCE, Str.Perimeter_Type.Region);
         s_maps.AddDefaultDescription(c_name_INSTANCE, Str.Defines_the_way_regions_are_evaluated_and_combined_.Dflt);
         s_maps.defaultVisibilityRuleFromName[c_name_INSTANCE] = DisplayableParameter.ShowStates.InitialSetupParameter;
         s_maps.requiresVisibilityRefreshOnModified.Add(c_name_INSTANCE);

         s_maps.AddEnumDefaults(c_name_INSTANCE, typeof(PerimeterType));

         // Builds the reverse lookup from the forward map, so any reference name added after this
         // loop would be missing from propertyNameFromReferenceName.
         foreach (var kvPair in s_maps.referenceNameFromPropertyName) {
            s_maps.propertyNameFromReferenceName.Add(kvPair.Value, kvPair.Key);
         }
      }
      #region ICopyable Members

      PARCOMPANION_PerimeterType ICopyable<PARCOMPANION_PerimeterType>.getCopy() {
         return new PARCOMPANION_PerimeterType(this);
      }
      /// <summary>
      /// The untyped copy delegates to the typed getCopy, so both return a new object built by the
      /// copy constructor.
      /// </summary>
      object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_PerimeterType>)this).getCopy(); }

      #endregion
   } 
   #endregion
}
