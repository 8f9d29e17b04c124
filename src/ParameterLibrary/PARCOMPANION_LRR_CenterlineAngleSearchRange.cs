using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix;
using Selmerix.Localization;
using System;
using System.Collections.Generic;

namespace ParameterLibrary
{
    /// <summary>Companion mapping properties of a LimitedNumber parameter.</summary>
    public class PARCOMPANION_LRR_CenterlineAngleSearchRange : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineAngleSearchRange>, Misc.Copying.ICopyable
    {
        /// <summary>
        /// Key for the parameter-level entries. The literal texts below are filed under it too.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        //We don't need to have multiple constructors.  We could get by with only one with those arguments in that order.  
        //However, that extra ordering makes it very clear which is which when we get the cut & paste wrong.
        public PARCOMPANION_LRR_CenterlineAngleSearchRange(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        public PARCOMPANION_LRR_CenterlineAngleSearchRange(PARCOMPANION_LRR_CenterlineAngleSearchRange src)
            : base(src) { }
        public PARCOMPANION_LRR_CenterlineAngleSearchRange()
            : base() { }

        /// <summary>
        /// Fills the shared maps once; the reverse map is built last so it sees every entry.
        /// </summary>
        static PARCOMPANION_LRR_CenterlineAngleSearchRange()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // Passed as a plain string rather than a Str resource. The leading marker and backtick
            // are part of the text that is passed on.
            s_maps.AddDefaultDisplayName (s_name_INSTANCE, "@TRANSLATION-POSTPONED `Angle Search Range");
            // The description states the range is applied as plus or minus the value. For example,
            // 10 searches from -10 to +10.
            s_maps.AddDefaultDescription (s_name_INSTANCE, "@TRANSLATION-POSTPONED `This limits the search range for the centerline to the specified +/- range given.  This is to improve speed performance.");
           // Visible only in the initial-setup view.
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);

            // Base entries must be merged before the loop runs.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            // A duplicate reference name throws here, during static initialization.
            foreach (KeyValuePair<string, string> oneAssoc in s_maps.referenceNameFromPropertyName)  //Oopsie!  we're reversing them!
                s_maps.propertyNameFromReferenceName.Add(oneAssoc.Value, oneAssoc.Key);
        }

        /// <summary>
        /// The copy constructor decides what instance state is carried over.
        /// </summary>
        PARCOMPANION_LRR_CenterlineAngleSearchRange Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineAngleSearchRange>.getCopy() { return new PARCOMPANION_LRR_CenterlineAngleSearchRange(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineAngleSearchRange>).getCopy(); }

    }

}
