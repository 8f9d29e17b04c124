/*
 * Describes the CL_VectorDirection parameter for the property UI. The static constructor records
 * CL_VectorDirection as the described type, which DescribesType then returns, and registers this
 * companion for it with Provider. It fills a shared Maps with the localized name, a description, a
 * show-parameter rule, a refresh-on-change flag and enum defaults from CL_VectorDirection. It
 * finishes with the reverse name lookup.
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
    public class PARCOMPANION_VectorDirection : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_VectorDirection>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        /// <summary>
        /// Holds the type registered with Provider; DescribesType returns it.
        /// </summary>
        private static readonly Type s_describesType;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public override Type DescribesType { get { return s_describesType; } }

        public PARCOMPANION_VectorDirection(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_VectorDirection(PARCOMPANION_VectorDirection src) : base(src) { }
        public PARCOMPANION_VectorDirection() { }

        static PARCOMPANION_VectorDirection()
        {
            s_maps = new Maps();
            s_describesType = typeof(CL_VectorDirection);
            // Links CL_VectorDirection to this companion type; it runs once, when the static
            // constructor runs.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_VectorDirection));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Vector_Direction.Dflt);
            s_maps.AddDefaultDescription("", "");
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            // Editing the direction triggers a visibility refresh for parameters that depend on
            // it.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            // Defaults are derived from the CL_VectorDirection type itself.
            s_maps.AddEnumDefaults("", typeof(CL_VectorDirection));

            // Built after all forward entries so that each one has a reverse lookup.
            foreach (var item in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
        }

        /// <summary>
        /// Copying uses the copy constructor, which passes src to the base.
        /// </summary>
        PARCOMPANION_VectorDirection Misc.Copying.ICopyable<PARCOMPANION_VectorDirection>.getCopy() { return new PARCOMPANION_VectorDirection(this); }

        object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_VectorDirection>)this).getCopy(); }
    }
}
