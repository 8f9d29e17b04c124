/*
 * Describes a selectable string list for the parameter grid. A static constructor fills one Maps
 * table that every instance shares, all under the empty key: a display name, help text, a
 * visibility rule and a refresh flag. Instances expose that table through _Maps, and copies go
 * through the copy constructor.
 */
namespace ParameterLibrary
{
    using Misc.Copying;
    using Misc.Reflection;
    using Misc.PropertyDescriptionCompanion;


    using Selmerix.Localization;


    /// <summary>
    /// Selectable string-list companion for the machine part assigned to a colour-dot pattern.
    /// </summary>
    public class PARCOMPANION_CD_MachinePartList :
        Companion_SelectableList<string>,
        ICopyable<PARCOMPANION_CD_MachinePartList>
    {
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Set once by the static constructor and shared by all instances. The reverse map in it is
        /// filled last, after every reference name exists.
        /// </summary>
        protected static readonly   Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override          Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;
        //---------------------------------------------------------
        // Construction:
        public PARCOMPANION_CD_MachinePartList(Misc.Reflection.PropertyItem prop, bool isRoot) :
            base(prop, isRoot)
        { }
        /// <summary>
        /// Copy constructor used by getCopy, so a copy keeps this exact class.
        /// </summary>
        public PARCOMPANION_CD_MachinePartList(PARCOMPANION_CD_MachinePartList src) :
            base(src)
        { }
        public PARCOMPANION_CD_MachinePartList() : base() { }
        //---------------------------------------------------------
        // Static Construction:
        static PARCOMPANION_CD_MachinePartList()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
            
            // INSTANCE is the only reference name here. The loop below turns it into the reverse
            // entry from INSTANCE to the empty key.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            
            s_maps.AddDefaultDisplayName(
                "",
                Str.Machine_Part.BMID.ToStrID()
                );

            s_maps.AddDefaultDescription(
                "",
                Str.Selects_which_correlation_machine_part_represents_this_color_dot_pattern_.Dflt.ToStrID()
                );

            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Picking another part re-checks which entries are visible.
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            // The reverse map holds only the entry added above, since no base maps are merged.
            foreach (var pair in s_maps.referenceNameFromPropertyName) 
            { 
                // Dictionary Add throws on a repeated reference name, which would stop the type
                // from initializing.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #region ICopyable Members
        PARCOMPANION_CD_MachinePartList ICopyable<PARCOMPANION_CD_MachinePartList>.getCopy()
        {
            return new PARCOMPANION_CD_MachinePartList(this);
        }
        /// <summary>
        /// The untyped copy calls the typed one, so both return a PARCOMPANION_CD_MachinePartList.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CD_MachinePartList>)this).getCopy();
        }
        #endregion
    }
}
