/*
 * Describes the CL_SingleSetup setup-mode parameter for the property UI. Its static constructor
 * registers this companion with Provider as the describer of CL_SingleSetup, so DescribesType and
 * that registration name the same type. It then adds the localized name, a visibility rule, a
 * refresh-on-change flag and enum defaults taken from CL_SingleSetup. The reverse name lookup is
 * built last.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Selmerix.Localization;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Serialization;
using static Misc.Text.Message;
using Misc.Text;

using Logging;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_SingleSetup : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_SingleSetup>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        /// <summary>
        /// Set once in the static constructor and returned by DescribesType for every instance.
        /// </summary>
        private static readonly Type s_describesType;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public override Type DescribesType { get { return s_describesType; } }

        public PARCOMPANION_SingleSetup(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_SingleSetup(PARCOMPANION_SingleSetup src) : base(src) { }
        public PARCOMPANION_SingleSetup() { }

        static PARCOMPANION_SingleSetup()
        {
            s_maps = new Maps();
            s_describesType = typeof(CL_SingleSetup);
            // The registration happens when this class is first initialized, so the mapping from
            // CL_SingleSetup to this companion exists only after that.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_SingleSetup));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Setup_Mode.Dflt);
            s_maps.AddDefaultDescription("", "");
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            // Changing the setup mode asks for a visibility refresh, so parameters that depend on
            // the mode can update.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            // Per-value defaults come from the CL_SingleSetup type, not from entries listed here.
            s_maps.AddEnumDefaults("", typeof(CL_SingleSetup));

            foreach (var item in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
        }

        /// <summary>
        /// Copies are made through the copy constructor, which passes src to the base.
        /// </summary>
        PARCOMPANION_SingleSetup Misc.Copying.ICopyable<PARCOMPANION_SingleSetup>.getCopy() { return new PARCOMPANION_SingleSetup(this); }

        object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_SingleSetup>)this).getCopy(); }
    }
}
