/*
 * Describes a button-valued parameter to the property editor. A static constructor fills one Maps
 * table shared by all instances with the reference name, display name, description and visibility
 * rule. It also marks the entry as requiring a visibility refresh when modified. No base table is
 * merged, so the reverse lookup built at the end holds only the entries added in this constructor.
 */
using System.Collections.Generic;
using Selmerix.Localization;
using Misc;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Copying;


namespace ParameterLibrary
{
public class PARCOMPANION_SC_LearnDistancesButton : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_SC_LearnDistancesButton>
{
    #region Setup

    private const string s_name_INSTANCE = "";
    protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
    protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
    
    public PARCOMPANION_SC_LearnDistancesButton(Misc.Reflection.PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
    { }

    public PARCOMPANION_SC_LearnDistancesButton(PARCOMPANION_SC_LearnDistancesButton src)
        : base(src)
    { }

    public PARCOMPANION_SC_LearnDistancesButton()
    { }

    static PARCOMPANION_SC_LearnDistancesButton()
    {
        s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        
        s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
        s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Learn_Cross_Section.Dflt);
        s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Click_to_learn_the_cross_section_distances_from_side_to_side_for_each_vertex_in_the_two_data_sets_.Dflt);
        s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
        // The entry is added to the set of names whose modification requires the visibility of
        // displayed parameters to be refreshed.
        s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

        foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
    }

    #endregion // Setup

    PARCOMPANION_SC_LearnDistancesButton ICopyable<PARCOMPANION_SC_LearnDistancesButton>.getCopy()
    { return new PARCOMPANION_SC_LearnDistancesButton(this); }

    /// <summary>
    /// The non-generic copy delegates to the generic getCopy, so both return a new instance built
    /// by the copy constructor.
    /// </summary>
    object ICopyable.getCopy_()
    { return ((ICopyable<PARCOMPANION_SC_LearnDistancesButton>)this).getCopy(); }

} // end class PARCOMPANION_SC_LearnDistancesButton
}//ns
