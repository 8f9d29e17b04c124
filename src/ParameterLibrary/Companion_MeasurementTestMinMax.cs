/*
 * Describes a measurement's min/max tolerance test through static metadata tables used for
 * property display. The companion extends the tolerance-interval-with-nominal companion, adds a
 * RecordSPC property with a four-part description, and hides four inherited properties. It then
 * merges the tables of a shared measurement-test companion and of its base class before building
 * the reverse name lookup.
 */
using System;
using System.Linq;
using Misc.PropertyDescriptionCompanion;
using System.Reflection;
using InspectionManagerLib;
using InspectionManagerLib.Algorithms;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    /// <summary>
    /// Hides the base class's s_maps with its own, as the continuity companion does; the base table
    /// enters only through AddFromBase below.
    /// </summary>
    class Companion_MeasurementTestMinMax : ToleranceIntervalWithNominal2_Companion
    {
        const string s_name_INSTANCE = "";
        const string s_name_RecordSPC = "_RecordSPC";
        
        private static readonly PropertyInfo s_propRecordSPC;

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        private static readonly Type s_describesType = typeof(MeasurementTest_MinMax);
        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        // Inner Companions
        private static readonly Companion_MeasurementTestCommon s_companion_common =
            new Companion_MeasurementTestCommon(s_describesType);

        static Companion_MeasurementTestMinMax()
        {
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.referenceNameFromPropertyName.Add(s_name_RecordSPC, "Record SPC");
                        
            s_maps.AddDefaultDisplayName(s_name_INSTANCE,
                Str.Limits.Inspection);
            s_maps.AddDefaultDisplayName(s_name_RecordSPC,
                Str.Record_SPC_Statistics.Dflt);

            s_maps.AddDefaultDescription(s_name_INSTANCE, 
                Str.Nominal_and_Tolerance.ToleranceLimits);

            // Same four-part SPC description as the continuity test: a sentence, two line breaks,
            // and a second sentence formatted with the SPC graphs label.
            RecursiveMsgList noti = new RecursiveMsgList();
            noti.Add(new IMsg[] {
                Msg.S(Str.Records_statistics_of_the_selected_values_for_SPC_Graphing_.Dflt)
            } );
            noti.Add(new IMsg[]{
                    SpacingMsg.NewLine
                });
            noti.Add(new IMsg[]{
                    SpacingMsg.NewLine
                });
            noti.Add(new IMsg[]{
                    Msg.S(Str.The_statistics_can_be_displayed_using_the_R0_button_in_the_Single_Sensor_View_.Dflt, Str.SPC_Graphs.Dflt)
                });

            s_maps.AddDefaultDescription(s_name_RecordSPC, noti);

            DisplayableParameter.ShowStates defaultShow = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultShow);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_RecordSPC, defaultShow);

            // Nominal, AppsRange, AbsoluteRangeString and RetroLimitMode are not declared in this
            // class, so they come from the base companion. Listing them in neverShow keeps them
            // out of view for this test.
            s_maps.neverShow.Add(s_name_Nominal);

            s_maps.neverShow.Add(s_name_AppsRange); // Worthless parameter
            s_maps.neverShow.Add(s_name_AbsoluteRangeString); // Worthless parameter
            s_maps.neverShow.Add(s_name_RetroLimitMode); // Worthless parameter

            // Initialize reflection of properties used in this class
            var tam = new CompanionBase.TypeAndMaps(s_describesType, s_maps);
            // Only RecordSPC is resolved by reflection. Unlike the continuity test, no enum labels
            // are registered for it here.
            MakePropInfo(tam, s_name_RecordSPC, ref s_propRecordSPC);

            // Dependencies on inner companions
            s_maps.AddFromBase(s_companion_common._BaseMaps);
            // Merged after the common companion. Both merges come before the reverse lookup is
            // built, so any reference names they add are inverted as well.
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

            // Transfer entries from reference map to property name map
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
    }
}
