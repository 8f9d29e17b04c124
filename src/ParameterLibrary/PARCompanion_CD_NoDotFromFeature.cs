/*
 * Describes a boolean switch to the property grid. The switch turns on no-dot detection from
 * Feature Registration results. Its static constructor builds one Maps table shared by all
 * instances. The table holds a multi-part description, shows the switch by default and asks for a
 * visibility refresh whenever the value changes. The copy methods clone through the copy
 * constructor.
 */
using System.Linq;

using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

using Selmerix.Localization;
using Misc.Attributes;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_CD_NoDotFromFeature : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_CD_NoDotFromFeature>
    {
         private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Every instance returns the same static table filled once in the static constructor.
        /// </summary>
        override protected CompanionBase.Maps _Maps => s_maps;

        public PARCOMPANION_CD_NoDotFromFeature(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }

        public PARCOMPANION_CD_NoDotFromFeature(PARCOMPANION_CD_NoDotFromFeature src)
         : base(src)
        {
        }
        public PARCOMPANION_CD_NoDotFromFeature()
        {
        }

        static PARCOMPANION_CD_NoDotFromFeature()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", "`No-Dot from Feature Registrations");
            // The description is a list of message pieces rather than one string, so line breaks
            // and bullet points come through. It lists the four conditions a Feature Registration
            // must meet to count as input.
            s_maps.AddDefaultDescription("", 
                new RecursiveMsgList
                {
                    Msg.S("`Enable to use the Feature Registration's result to detect the no-dot condition."),
                    SpacingMsg.NewLine,SpacingMsg.NewLine,
                    Msg.S( "`No-Dot is detected when all Feature Registrations used as input succeed and report zero clusters."),
                    SpacingMsg.NewLine,SpacingMsg.NewLine,
                    Msg.S("`Feature Registrations used as input for detecting No-Dot:"),
                    SpacingMsg.NewLine, SeparatorMsg.BulletPoint, SpacingMsg.Spaces(1), Msg.S("`Contain Color Dot inspections."),
                    SpacingMsg.NewLine, SeparatorMsg.BulletPoint, SpacingMsg.Spaces(1), Msg.S("`Use Clustered Pixels mode."),
                    SpacingMsg.NewLine, SeparatorMsg.BulletPoint, SpacingMsg.Spaces(1), Msg.S("`Allow zero clusters."),
                    SpacingMsg.NewLine, SeparatorMsg.BulletPoint, SpacingMsg.Spaces(1), Msg.S("`Run before the No-Dot Color Dot inspection.")
                });

            var vis = DisplayableParameter.ShowStates.ShowParameter;
                  s_maps.defaultVisibilityRuleFromName.Add("", vis);
            // Marks this entry so that changing the switch triggers a visibility refresh. Other
            // parameters that depend on it can then be shown or hidden again.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            // Inverts the forward name map after all entries are in place. The map holds one pair,
            // so this yields "INSTANCE" back to the instance key.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
        PARCOMPANION_CD_NoDotFromFeature ICopyable<PARCOMPANION_CD_NoDotFromFeature>.getCopy()
        {
            return new PARCOMPANION_CD_NoDotFromFeature(this);
        }
        /// <summary>
        /// The non-generic copy forwards to the typed copy, so both interfaces return the same kind
        /// of clone.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CD_NoDotFromFeature>)this).getCopy();
        }

    }
}
