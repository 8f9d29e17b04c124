/*
 * Attaches grid metadata to a selectable list of IfThenBranch items. The base list companion does
 * the list handling; this class supplies only one shared table set, built once by the static
 * constructor. The tables hold the name, display name and default visibility. The base reads them
 * through _Maps. The copy members produce new instances through the copy constructor.
 */
using System;
using System.Linq;
using Misc;
using Misc.Attributes;
using Misc.Collections;
using Misc.Copying;
using Misc.StateManagement;
using ParameterLib.RetroSpec;
using PropertyDescriptionCompanion;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_IfThenBranch to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_IfThenBranch : Companion_SelectableListWithRetroSpec<IfThenBranch>, ICopyable<PARCOMPANION_IfThenBranch>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Binds to a grid PropertyItem; isRoot is passed through unchanged for the base to
        /// interpret.
        /// </summary>
        public PARCOMPANION_IfThenBranch(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_IfThenBranch(PARCOMPANION_IfThenBranch src) : base(src) { }
        public PARCOMPANION_IfThenBranch() : base() { }

        static PARCOMPANION_IfThenBranch()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`If Then Branch");
            // Makes this parameter visible by default; the rule is stored under the same shared
            // key as the name.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Creates the copy with the copy constructor, so any state the base copies comes with it.
        /// </summary>
        PARCOMPANION_IfThenBranch ICopyable<PARCOMPANION_IfThenBranch>.getCopy() { return new PARCOMPANION_IfThenBranch(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_IfThenBranch>)this).getCopy(); }
    }
}
