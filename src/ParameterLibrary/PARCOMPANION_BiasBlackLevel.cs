using System.Security;

using Misc;
using Misc.GUI;
using Misc.Reflection;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;

using PropertyDescriptionCompanion;
using ParameterLib;
using RemoteClassLib;
using Selmerix.Localization;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    /// <summary>
    /// a companion class needs to be written for each XLStar QC inspection that will display labels more
    /// user friendly then just the Property Names
    /// </summary>
    public class PARCOMPANION_BiasBlackLevel : LimitedNumber_Companion, ICopyable<PARCOMPANION_BiasBlackLevel>, ICopyable
    {
        //_____________________________________________________________________________________________________
        //
        const string s_name_INSTANCE = "";
        //
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        //_____________________________________________________________________________________________________
        //
        public PARCOMPANION_BiasBlackLevel(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_BiasBlackLevel(PARCOMPANION_BiasBlackLevel src)
            : base(src)
        {
        }


        //_____________________________________________________________________________________________________
        //
        public PARCOMPANION_BiasBlackLevel()
            : base()
        {
        }


        //_____________________________________________________________________________________________________
        //
        static PARCOMPANION_BiasBlackLevel()
        {
            s_maps = new CompanionBase.Maps();
            // The empty name stands for the instance as a whole rather than for a single property,
            // and maps to the reference name INSTANCE.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            //
            // Only a message is required. msg2 and msg3 are optional.
            //
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Black_Level.Dflt);
            // Example: with a gray shade of 120 and a black level of 20, the resulting pixel shade
            // is 100.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_resulting_pixel_gray_shades_are_the_original_gray_shade_minus_this_value_.Dflt);
            //
            // Any parameters for which you want visibility control need a rule.  If you do not
            // have a rule here, the parameter is always displayed.
            //
            DisplayableParameter.ShowStates defaultVisibillityRule = DisplayableParameter.ShowStates.ShowParameter;
            // An explicit ShowParameter rule, so the setting is always shown.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibillityRule);
            // Base entries are merged in after the entries of this class have been added.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                // The reverse map has to be built last so it takes in both the entries of this
                // class and the merged base entries. A duplicate reference name makes Add throw
                // here, and the type initializer then fails.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }


        #region ICopyableMembers
        PARCOMPANION_BiasBlackLevel ICopyable<PARCOMPANION_BiasBlackLevel>.getCopy()
        {
            return new PARCOMPANION_BiasBlackLevel(this);
        }

        object ICopyable.getCopy_()
        {
            // The untyped copy goes through the typed copy, so both return the same kind of new
            // instance.
            return ((ICopyable<PARCOMPANION_BiasBlackLevel>)this).getCopy();
        }
        #endregion
    }
}
