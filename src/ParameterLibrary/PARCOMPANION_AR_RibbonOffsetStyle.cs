/*
 * Describes the AR_RibbonOffsetStyle enum to the property-description system. A static constructor
 * fills one shared Maps object, keyed by s_name_INSTANCE, with a display name, a formatted
 * description, a visibility rule, a refresh flag and enum display defaults. It then registers this
 * class as that enum's companion. Instances only expose the shared maps and copy themselves.
 */
using System;
using GUIElementsLib;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib.Enhancements;
using ParameterLibrary;
using Misc.Collections;
using ParameterLib;
using Selmerix.Localization;
using LimitsLib.Constraints;
using Misc.Serialization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
	public class PARCOMPANION_AR_RibbonOffsetStyle : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_AR_RibbonOffsetStyle>
	{
		/// <summary>
		/// Key for entries that describe the value itself rather than one of its properties.
		/// </summary>
		private const string s_name_INSTANCE = "";
		


		/// <summary>
		/// Every instance shares this one Maps object, because _Maps returns the static field.
		/// </summary>
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps{ get { return s_maps; } }
		private static readonly Type s_describesType;
		public override System.Type DescribesType { get { return s_describesType; } }


		public PARCOMPANION_AR_RibbonOffsetStyle(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{

		}

		public PARCOMPANION_AR_RibbonOffsetStyle(PARCOMPANION_AR_RibbonOffsetStyle src)
			: base(src)
		{
		}

		public PARCOMPANION_AR_RibbonOffsetStyle()
		{}




		#region static defaults
        /// <summary>
        /// Runs once before the type is first used. Every forward map entry must be added before
        /// the closing loop, which copies each entry into propertyNameFromReferenceName with key
        /// and value swapped.
        /// </summary>
        static PARCOMPANION_AR_RibbonOffsetStyle()
		{
			s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
			s_describesType = typeof(AR_RibbonOffsetStyle);
			// Registers this companion type as the describer of AR_RibbonOffsetStyle with the
			// shared provider.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_AR_RibbonOffsetStyle));
		
			// make indirect name mapping:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");	// no property for the actual instance

			// --------------------------------------
			// Modify new and inherited defaults with this companion's specific values:
			// --------------------------------------


			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Ribbon_Loop_Offset_Style.Dflt);
			{
				// Msg.S fills the template's three placeholders, in order, with the edge offset,
				// ribbon and loop terms.
				LocalizableMsg tmp = Msg.S(Str.Specifies_how_the_R0_parameter_works_for_regions_of_style_R1_and_R2_.Dflt, Str.Edge_Offset.Dflt, Term.Ribbon.Dflt, Term.Loop.Dflt);
				s_maps.AddDefaultDescription(s_name_INSTANCE, tmp);
			}
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
			// Flags the value so that a change to it asks for a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// { add enum/Localizable associations for internalValue->displayValue
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(AR_RibbonOffsetStyle));
			// }
			// reverse map for convenience

			foreach (var pair in s_maps.referenceNameFromPropertyName)
			{ s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key); }
		}
		#endregion
		#region ICopyable<PARCOMPANION_AR_RibbonOffsetStyle> Members

		/// <summary>
		/// The copy is made by the copy constructor, which passes src to the base.
		/// </summary>
		PARCOMPANION_AR_RibbonOffsetStyle Misc.Copying.ICopyable<PARCOMPANION_AR_RibbonOffsetStyle>.getCopy()
		{
			return new PARCOMPANION_AR_RibbonOffsetStyle(this);
		}

		#endregion

		#region ICopyable Members

		/// <summary>
		/// Routes the untyped copy through the typed getCopy so both return the same kind of
		/// object.
		/// </summary>
		object Misc.Copying.ICopyable.getCopy_()
		{
			return ((Misc.Copying.ICopyable<PARCOMPANION_AR_RibbonOffsetStyle>)this).getCopy();
		}

		#endregion
	}


}
