/*
 * Provides the property-grid metadata for a selectable list of string values that picks a machine
 * part. The static constructor fills a single Maps object once, _Maps exposes it to every
 * instance, and the forward property-to-reference entries are mirrored into the reverse map at the
 * end. Copying goes through the copy constructor via ICopyable.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Intellispec;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix;
using System.Collections.Generic;
using System.Drawing.Design;

namespace ParameterLibrary
{
    public class PARCOMPANION_BMIDMachinePartList : Companion_SelectableList<string>, ICopyable<PARCOMPANION_BMIDMachinePartList>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_BMIDMachinePartList(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_BMIDMachinePartList(PARCOMPANION_BMIDMachinePartList src)
            : base(src)
        {
        }

        public PARCOMPANION_BMIDMachinePartList()
        {
        }

        static PARCOMPANION_BMIDMachinePartList()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            Msg.F(Str.Machine_Part.BMID);
            // The display name is taken from the Dflt entry of Machine_Part.
            s_maps.AddDefaultDisplayName("", Str.Machine_Part.Dflt);
            s_maps.AddDefaultDescription("", Str.Selects_which_correlation_machine_part_in_the_application_represents_the_physical_body_makers_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            // Must follow all forward entries so that each one gets a reverse entry from reference
            // name to property name.
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        PARCOMPANION_BMIDMachinePartList ICopyable<PARCOMPANION_BMIDMachinePartList>.getCopy()
        {
            return new PARCOMPANION_BMIDMachinePartList(this);
        }

        /// <summary>
        /// This is the untyped copy entry point. It casts to the typed interface, so both paths
        /// return a new instance made by the copy constructor.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_BMIDMachinePartList>)this).getCopy();
        }
    }
}
