using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Selmerix.Localization;
using ParameterLib;
using PSerialization.Attributes;
using Misc.PropertyDescriptionCompanion;
using System.Drawing.Design;
using Misc.Attributes;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using RemoteClassLib;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Copying;
using Misc.Reflection;

namespace ParameterLibrary
{
    #region Template Learning

    #region Template_RegionRadius

    #region.PARATOM
#if false	// Another version of PAR_TemplateRegionRadius; Par_LockingRingRadialPositionLimits.cs holds the fuller one.
    /// <summary>
    /// Set the radius of the template region.  This will be different than the region defined for the registration.
    /// </summary>
    [PARAtomEditorOverride(typeof(PARATOM_TemplateRegionRadius))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [Association(AssociateWithPARParent_Atom.Name)]
    [PMemberSchema(PARCompanionBase.PARSchema_AtomName, PARCompanionBase.PARSchema_CompanionVersion, typeof(PARCOMPANION_TemplateRegionRadius))]
    [SerializedComponent_Atom]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TemplateRegionRadius : PARAtomLimitedNumber<PARCOMPANION_TemplateRegionRadius>
    {
        #region.PARATOM SERIALIZATION
        public PAR_TemplateRegionRadius()
            : base()
        {
        }
        #endregion.PARATOM SERIALIZATION
        #region.PARATOM COPYING
        public PAR_TemplateRegionRadius(PAR_TemplateRegionRadius src)
            : base(src)
        {
        }
        #endregion.PARATOM COPYING
    }
#endif
    #endregion.PARATOM
    #region.COMPANION
    public class PARCOMPANION_TemplateRegionRadius : LimitedNumber_Companion, ICopyable<PARCOMPANION_TemplateRegionRadius>, ICopyable
    {
        #region.COMPANION_BASE
        #region.static
        static PARCOMPANION_TemplateRegionRadius()
        {
            // Each companion builds its own static map set once, when the class is first touched,
            // so every instance shares these display names, descriptions and visibility rules.
            s_maps = new Maps();
            // The self reference is tied to the instance reference name; the reverse map built at
            // the end depends on this entry, so it has to be added first.
            s_maps.referenceNameFromPropertyName.Add(str.SelfReference, str.ReferenceName_Instance);
            // The leading backtick is kept as part of the default text and is passed through
            // unchanged.
            s_maps.AddDefaultDisplayName(str.SelfReference, "`Template Region Radius");
            s_maps.AddDefaultDescription(str.SelfReference, "`Set the radius of the template region.  This will be different than the region defined for the registration.");

            // Visibility Rule
            ParameterLib.DisplayableParameter.ShowStates visRule;
            {
                // Shown in the editor with no condition attached.
                visRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
                s_maps.defaultVisibilityRuleFromName.Add(str.SelfReference, visRule);
            }
            // Copies the limited-number base entries into this map. It runs after this class's own
            // entries, and before the reverse map is built so that the base names get reverse
            // entries as well.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Builds the reverse lookup from the forward map. Dictionary.Add throws on a duplicate
            // key, so two property names that share one reference name would make this static
            // constructor fail, and the type would then be unusable.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            } //end foreach
        }
        #endregion.static
        #region.instance
        /// <summary>
        /// Hides the base class's s_maps so that lookups through _Maps reach this class's own table
        /// instead of the shared base one.
        /// </summary>
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        #endregion.instance
        #endregion.COMPANION_BASE

        #region.reference names

        #region.reference keys
        private const string s_name_INSTANCE = str.SelfReference;
        #endregion.reference keys

        #endregion.reference names

        public PARCOMPANION_TemplateRegionRadius(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        #region.COPY
        public PARCOMPANION_TemplateRegionRadius(PARCOMPANION_TemplateRegionRadius src)
            : base(src)
        {
        }
        #endregion.COPY

        #region.COMPANION SERIALIZATION
        public PARCOMPANION_TemplateRegionRadius()
            : base()
        {
        }
        /// <summary>
        /// Explicit interface copy; it returns a fresh companion built by the copy constructor.
        /// </summary>
        PARCOMPANION_TemplateRegionRadius ICopyable<PARCOMPANION_TemplateRegionRadius>.getCopy()
        {
            return new PARCOMPANION_TemplateRegionRadius(this);
        }

        /// <summary>
        /// The untyped copy goes through the typed one so that both return the same kind of object.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return (this as Misc.Copying.ICopyable<PARCOMPANION_TemplateRegionRadius>).getCopy();
        }
        #endregion.COMPANION SERIALIZATION
    } // class PARCOMPANION_TemplateRegionRadius : LimitedNumber_Companion

    #endregion.COMPANION
    #endregion.Template_RegionRadius


    #region.Laser_Range_Reliability

    #region.DistanceRange

    #region.PARATOM
#if false	// Another version of PAR_LRR_DistanceRange; Par_LockingRingRadialPositionLimits.cs holds the fuller one.
    /// <summary>
    /// Limits the allowed neckring distance.
    /// </summary>
    [PARAtomEditorOverride(typeof(PARATOM_LRR_DistanceRange))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [Association(AssociateWithPARParent_Atom.Name)]
    [PMemberSchema(PARCompanionBase.PARSchema_AtomName, PARCompanionBase.PARSchema_CompanionVersion, typeof(PARCOMPANION_LRR_DistanceRange))]
    [SerializedComponent_Atom]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_LRR_DistanceRange : PARAtomToleranceIntervalWithNominal2
    {
        #region.PARATOM SERIALIZATION
        public PAR_LRR_DistanceRange()
            : base()
        {
        }
        #endregion.PARATOM SERIALIZATION
        #region.PARATOM COPYING
        public PAR_LRR_DistanceRange(PAR_LRR_DistanceRange src)
            : base(src)
        {
        }
        #endregion.PARATOM COPYING
    }
#endif
    #endregion.PARATOM
    #region.COMPANION
    public class PARCOMPANION_LRR_DistanceRange : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_LRR_DistanceRange>, ICopyable
    {
        #region.COMPANION_BASE
        #region.static
        static PARCOMPANION_LRR_DistanceRange()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(str.SelfReference, str.ReferenceName_Instance);
            s_maps.AddDefaultDisplayName(str.SelfReference, "`Distance Limits");
            s_maps.AddDefaultDescription(str.SelfReference, "`Specifies the allowed range for the measured neckring distance.");

            // Visibility Rule
            ParameterLib.DisplayableParameter.ShowStates visRule;
            {
                visRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
                s_maps.defaultVisibilityRuleFromName.Add(str.SelfReference, visRule);
            }
            // Merges the tolerance interval base maps last, after this class's own entries and
            // before the reverse map is built.
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            } //end foreach
        }
        #endregion.static
        #region.instance
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        #endregion.instance
        #endregion.COMPANION_BASE

        #region.reference names

        #region.reference keys
        private const string s_name_INSTANCE = str.SelfReference;
        #endregion.reference keys

        #endregion.reference names

        public PARCOMPANION_LRR_DistanceRange(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        #region.COPY
        public PARCOMPANION_LRR_DistanceRange(PARCOMPANION_LRR_DistanceRange src)
            : base(src)
        {
        }
        #endregion.COPY

        #region.COMPANION SERIALIZATION
        public PARCOMPANION_LRR_DistanceRange()
            : base()
        {
        }
        PARCOMPANION_LRR_DistanceRange ICopyable<PARCOMPANION_LRR_DistanceRange>.getCopy()
        {
            return new PARCOMPANION_LRR_DistanceRange(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_DistanceRange>).getCopy();
        }
        #endregion.COMPANION SERIALIZATION
    } // class PARCOMPANION_LRR_DistanceRange : ToleranceIntervalWithNominal2_Companion

    #endregion.COMPANION
    #endregion.DistanceRange

    #region.LearnSettingsButton

    #region.PARATOM
#if false	// Another version of PAR_LRR_LearnSettingsButton; Par_LockingRingRadialPositionLimits.cs holds the fuller one.
    /// <summary>
    /// Learn the laser|range settings from the samples captured during learn
    /// </summary>
    [PARAtomEditorOverride(typeof(PARATOM_LRR_LearnSettingsButton))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [Association(AssociateWithPARParent_Atom.Name)]
    [PMemberSchema(PARCompanionBase.PARSchema_AtomName, PARCompanionBase.PARSchema_CompanionVersion, typeof(PARCOMPANION_LRR_LearnSettingsButton))]
    [SerializedComponent_Atom]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_LRR_LearnSettingsButton : PARAtom_Button<PARCOMPANION_LRR_LearnSettingsButton>
    {
        #region.PARATOM SERIALIZATION
        public PAR_LRR_LearnSettingsButton()
            : base()
        {
        }
        #endregion.PARATOM SERIALIZATION
        #region.PARATOM COPYING
        public PAR_LRR_LearnSettingsButton(PAR_LRR_LearnSettingsButton src)
            : base(src)
        {
        }
        #endregion.PARATOM COPYING
    }
#endif
    #endregion.PARATOM
    #region.COMPANION
    public class PARCOMPANION_LRR_LearnSettingsButton : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_LRR_LearnSettingsButton>, ICopyable
    {
        #region.COMPANION_BASE
        #region.static
        static PARCOMPANION_LRR_LearnSettingsButton()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(str.SelfReference, str.ReferenceName_Instance);
            s_maps.AddDefaultDisplayName(str.SelfReference, "`Learn Settings");
            s_maps.AddDefaultDescription(str.SelfReference, "`Learn the settings for finding the neckring.");

            // Visibility Rule
            ParameterLib.DisplayableParameter.ShowStates visRule;
            {
                // Shown only as an initial setup parameter, not with the normal parameters.
                visRule = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;
                s_maps.defaultVisibilityRuleFromName.Add(str.SelfReference, visRule);
            }
            // Pressing the button can change which other parameters are visible, so the editor
            // refreshes visibility afterwards.
            s_maps.requiresVisibilityRefreshOnModified.Add(str.SelfReference);
            // No AddFromBase call here, so only this button's own entries reach the reverse map.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            } //end foreach
        }
        #endregion.static
        #region.instance
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        #endregion.instance
        #endregion.COMPANION_BASE

        #region.reference names

        #region.reference keys
        private const string s_name_INSTANCE = str.SelfReference;
        #endregion.reference keys

        #endregion.reference names

        public PARCOMPANION_LRR_LearnSettingsButton(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        #region.COPY
        public PARCOMPANION_LRR_LearnSettingsButton(PARCOMPANION_LRR_LearnSettingsButton src)
            : base(src)
        {
        }
        #endregion.COPY

        #region.COMPANION SERIALIZATION
        public PARCOMPANION_LRR_LearnSettingsButton()
            : base()
        {
        }
        PARCOMPANION_LRR_LearnSettingsButton ICopyable<PARCOMPANION_LRR_LearnSettingsButton>.getCopy()
        {
            return new PARCOMPANION_LRR_LearnSettingsButton(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_LearnSettingsButton>).getCopy();
        }
        #endregion.COMPANION SERIALIZATION
    } // class PARCOMPANION_LRR_LearnSettingsButton : Companion_SimpleValue

    #endregion.COMPANION
    #endregion.LearnSettingsButton


    #endregion.Laser_Range_Reliability

    #region.Template Matching

    #region.Track

    #region.CorrelationSize

    #region.PARATOM
    /// <summary>
    /// Specifies how large a region should be used as the learned template, for use during inspection. Must be smaller
    /// than the _ROI widths. The size of the template image, determines the time it takes to search for the matching image
    /// and determining the precision of the match (vertical and horizontal).
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_CorrelationSize : PARAtomSimpleValue< PARCOMPANION_CorrelationSize, RemoteClassLib.RegionSize>
    {
        #region.value
        [LocalizedCategoryAttribute(3253, 1, "@Settings")]
        /// <summary>
        /// Quantized size of the image correlator.
        /// - ISI units can use this to allow the user to select among supported correlation sizes.
        /// </summary>
        [OptionalViewRootAttribute("@Settings")]
        [PSerializable]
        [PSerializedAs("CorrelationSize")]
        public RemoteClassLib.RegionSize _CorrelationSize
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        /// <summary>
        /// Plain enum equality; the base uses this to detect changes.
        /// </summary>
        protected override bool ValueEquals(RegionSize rhs)
        {
            return _Value == rhs;
        }
        #endregion.value
        #region.static
        /// <summary>
        /// Registers the type with the parameter library before any instance exists.
        /// </summary>
        static PAR_CorrelationSize() { PARLibraryElement.initStatic(typeof(PAR_CorrelationSize)); }
        #endregion.static
        #region.PARATOM SERIALIZATION
        public PAR_CorrelationSize()
            : base()
        {
            // Default template size for a new atom. The copy constructor does not set this; the
            // value comes from the source atom through the base.
            _Value = RegionSize.RS_Size_128x128;
        }
        #endregion.PARATOM SERIALIZATION
        #region.PARATOM COPYING
        public PAR_CorrelationSize(PAR_CorrelationSize src)
            : base(src)
        {
        }
        #endregion.PARATOM COPYING
    }
    #endregion.PARATOM
    #region.COMPANION
#if false	// Another version of PARCOMPANION_CorrelationSize; PARCOMPANION_CorrelationSize.cs holds the one built.
    /// <summary>
    /// Has no copy interface, unlike most of the companions in this file.
    /// </summary>
    public class PARCOMPANION_CorrelationSize : Companion_SimpleValue<RemoteClassLib.RegionSize>
    {
        #region.COMPANION_BASE
        #region.static
        static PARCOMPANION_CorrelationSize()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(str.SelfReference, str.ReferenceName_Instance);
            // Display name and description come from localized resources, not from backtick
            // literals.
            s_maps.AddDefaultDisplayName(str.SelfReference, Str.Template_Region_Size.Dflt);
            s_maps.AddDefaultDescription(str.SelfReference, Str.Specifies_how_the_template_size_to_match_for_graphical_inspection.Dflt);

            // Visibility Rule
            s_maps.defaultVisibilityRuleFromName.Add(str.SelfReference, DisplayableParameter.ShowStates.ShowParameter);

            // Pulls in the generic simple-value base entries for RegionSize.
            s_maps.AddFromBase(Companion_SimpleValue<RemoteClassLib.RegionSize>.s_maps);
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            } //end foreach
        }
        #endregion.static
        #region.instance
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        #endregion.instance
        #endregion.COMPANION_BASE

        #region.value
        #endregion.value

        #region.reference names

        #region.reference keys
        private const string s_name_INSTANCE = str.SelfReference;
        #endregion.reference keys

        #endregion.reference names

        public PARCOMPANION_CorrelationSize(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        #region.COPY
        public PARCOMPANION_CorrelationSize(PARCOMPANION_CorrelationSize src)
            : base(src)
        {
        }
        #endregion.COPY

        #region.COMPANION SERIALIZATION
        public PARCOMPANION_CorrelationSize()
            : base()
        {
        }
        #endregion.COMPANION SERIALIZATION
    }
#endif
    #endregion.COMPANION

    #endregion.CorrelationSize

    #endregion.Track

    #region.Standard Settings

    #region.PARATOM
    /// <summary>
    /// Used to quickly configure the settings
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_StandardSettings : PARAtom_Button<PARCOMPANION_StandardSettings>
    {
        #region.Atom
        [LocalizedCategoryAttribute(3253, 1, "@Settings")]
        [OptionalViewRootAttribute("@Settings")]
        [CommandButtonAppearanceAttribute("`Standard Settings")]
        public override ButtonProperty _Button
        {
            // Reads and writes the button state held in the base.
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }
        #endregion.Atom

        #region.PARATOM SERIALIZATION
        public PAR_StandardSettings()
            : base()
        {
        }
        #endregion.PARATOM SERIALIZATION
        #region.PARATOM COPYING
        public PAR_StandardSettings(PAR_StandardSettings src)
            : base(src)
        {
        }
        #endregion.PARATOM COPYING

        #region.static
        /// <summary>
        /// Static registration with the library; this atom carries no PSerializableIfContainedBy
        /// attribute.
        /// </summary>
        static PAR_StandardSettings() { PARLibraryElement.initStatic(typeof(PAR_StandardSettings)); }
        #endregion.static
    }
    #endregion.PARATOM
    #region.COMPANION
#if false	// Another version of PARCOMPANION_StandardSettings; PARCOMPANION_StandardSettings.cs holds the one built.
    public class PARCOMPANION_StandardSettings : PARCOMPANION_Button, ICopyable<PARCOMPANION_StandardSettings>, ICopyable
    {
        #region.COMPANION_BASE
        #region.static
        static PARCOMPANION_StandardSettings()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(str.SelfReference, str.ReferenceName_Instance);
            s_maps.AddDefaultDisplayName(str.SelfReference, Str.Standard_Settings.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(str.SelfReference, DisplayableParameter.ShowStates.ShowParameter);
            // Merges the button companion base maps after this class's own entries.
            s_maps.AddFromBase(PARCOMPANION_Button.s_maps);
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            } //end foreach
        }
        #endregion.static
        #region.instance
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        #endregion.instance
        #endregion.COMPANION_BASE

        #region.reference names

        #region.reference keys
        private const string s_name_INSTANCE = str.SelfReference;
        #endregion.reference keys

        #endregion.reference names

        public PARCOMPANION_StandardSettings(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        #region.COPY
        public PARCOMPANION_StandardSettings(PARCOMPANION_StandardSettings src)
            : base(src)
        {
        }
        #endregion.COPY

        #region.COMPANION SERIALIZATION
        public PARCOMPANION_StandardSettings()
            : base()
        {
        }
        PARCOMPANION_StandardSettings ICopyable<PARCOMPANION_StandardSettings>.getCopy()
        {
            return new PARCOMPANION_StandardSettings(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as Misc.Copying.ICopyable<PARCOMPANION_StandardSettings>).getCopy();
        }
        #endregion.COMPANION SERIALIZATION
    } // class PARCOMPANION_StandardSettings : PARCOMPANION_Button
#endif

    #endregion.COMPANION
    #endregion.Standard Settings

    #region.UseCommonTemplateRegion

    #region.PARATOM
    /// <summary>
    /// Specifies whether or not to use same registration region for learning template extraction region.
    /// - Generally, we only use the region for template generation and registration.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TM_UseCommonTemplateRegion : PARAtomSimpleValue<PARCOMPANION_TM_UseCommonTemplateRegion, bool>
    {
        #region.value
        /// <summary>
        /// Specifies whether or not to use same registration region for learning template extraction region.
        /// - Generally, we only use the region for template generation and registration.
        /// </summary>
        [PSerializedAs("UseCommonTemplateRegion")]
        [OptionalViewRootAttribute("@Template")]
        [LocalizedCategoryAttribute(3254, 1, "@Template")]
        [PSerializable]
        public bool _UseCommonTemplateRegion
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
        #endregion.value
        #region.static
        static PAR_TM_UseCommonTemplateRegion() { PARLibraryElement.initStatic(typeof(PAR_TM_UseCommonTemplateRegion)); }
        #endregion.static
        #region.PARATOM SERIALIZATION
        public PAR_TM_UseCommonTemplateRegion()
            : base()
        {
            // New atoms default to sharing the registration region.
            _Value = true;
        }
        #endregion.PARATOM SERIALIZATION
        #region.PARATOM COPYING
        public PAR_TM_UseCommonTemplateRegion(PAR_TM_UseCommonTemplateRegion src)
            : base(src)
        {
        }
        #endregion.PARATOM COPYING
    }
    #endregion.PARATOM
    #region.COMPANION
    public class PARCOMPANION_TM_UseCommonTemplateRegion : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_TM_UseCommonTemplateRegion>, ICopyable
    {
        #region.COMPANION_BASE
        #region.static
        static PARCOMPANION_TM_UseCommonTemplateRegion()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(str.SelfReference, str.ReferenceName_Instance);
            s_maps.AddDefaultDisplayName(str.SelfReference, "`Use Common Template Region");
            s_maps.AddDefaultDescription(str.SelfReference, "`Enable this parameter to use the template registration region for the template extraction.  When disabled we will define a different region for the template extraction.");

            // Visibility Rule
            DisplayableParameter.ShowStates visRule;
            {
                visRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
                s_maps.defaultVisibilityRuleFromName.Add(str.SelfReference, visRule);
            }

            // Dependent visiblity
            s_maps.requiresVisibilityRefreshOnModified.Add(str.SelfReference);

            // No AddFromBase call, so the base simple-value entries are left out of these maps.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            } //end foreach
        }
        #endregion.static
        #region.instance
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        #endregion.instance
        #endregion.COMPANION_BASE

        #region.value
        #endregion.value

        #region.reference names

        #region.reference keys
        private const string s_name_INSTANCE = str.SelfReference;
        #endregion.reference keys

        #endregion.reference names

        public PARCOMPANION_TM_UseCommonTemplateRegion(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        #region.COPY
        public PARCOMPANION_TM_UseCommonTemplateRegion(PARCOMPANION_TM_UseCommonTemplateRegion src)
            : base(src)
        {
        }
        #endregion.COPY

        #region.COMPANION SERIALIZATION
        public PARCOMPANION_TM_UseCommonTemplateRegion()
            : base()
        {
        }
        PARCOMPANION_TM_UseCommonTemplateRegion ICopyable<PARCOMPANION_TM_UseCommonTemplateRegion>.getCopy()
        {
            return new PARCOMPANION_TM_UseCommonTemplateRegion(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as Misc.Copying.ICopyable<PARCOMPANION_TM_UseCommonTemplateRegion>).getCopy();
        }
        #endregion.COMPANION SERIALIZATION
    }
    #endregion.COMPANION
    #endregion.UseCommonTemplateRegion


    #endregion.Template Matching

    #region.Line Match

    #region.GridSpacing

    #region.PARATOM
#if false	// Another version of PAR_LM_GridSpacing; PAR_LM_GridSpacing.cs holds the one built.
    /// <summary>
    /// Increase this spacing between checked pixels to increase inspection speed at the cost of confidence in the measurement.
    /// </summary>
    [PARAtomEditorOverride(typeof(PARATOM_LM_GridSpacing))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [Association(AssociateWithPARParent_Atom.Name)]
    [PMemberSchema(PARCompanionBase.PARSchema_AtomName, PARCompanionBase.PARSchema_CompanionVersion, typeof(PARCOMPANION_LM_GridSpacing))]
    [SerializedComponent_Atom]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_LM_GridSpacing : PARAtomLimitedNumber<PARCOMPANION_LM_GridSpacing>
    {
        #region.PARATOM SERIALIZATION
        public PAR_LM_GridSpacing()
            : base()
        {
        }
        #endregion.PARATOM SERIALIZATION
        #region.PARATOM COPYING
        public PAR_LM_GridSpacing(PAR_LM_GridSpacing src)
            : base(src)
        {
        }
        #endregion.PARATOM COPYING
    }
#endif
    #endregion.PARATOM
    #region.COMPANION
    public class PARCOMPANION_LM_GridSpacing : LimitedNumber_Companion, ICopyable<PARCOMPANION_LM_GridSpacing>, ICopyable
    {
        #region.COMPANION_BASE
        #region.static
        static PARCOMPANION_LM_GridSpacing()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(str.SelfReference, str.ReferenceName_Instance);
            s_maps.AddDefaultDisplayName(str.SelfReference, Str.Grid_Spacing.Dflt);
            s_maps.AddDefaultDescription(str.SelfReference, Str.Increase_this_spacing_between_checked_pixels_to_increase_inspection_speed_at_the_cost_of_confidence_in_.the_measurement_.Dflt);

            // Visibility Rule
            ParameterLib.DisplayableParameter.ShowStates visRule;
            {
                visRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
                s_maps.defaultVisibilityRuleFromName.Add(str.SelfReference, visRule);
            }
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            } //end foreach
        }
        #endregion.static
        #region.instance
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        #endregion.instance
        #endregion.COMPANION_BASE

        #region.reference names

        #region.reference keys
        private const string s_name_INSTANCE = str.SelfReference;
        #endregion.reference keys

        #endregion.reference names

        public PARCOMPANION_LM_GridSpacing(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        #region.COPY
        public PARCOMPANION_LM_GridSpacing(PARCOMPANION_LM_GridSpacing src)
            : base(src)
        {
        }
        #endregion.COPY

        #region.COMPANION SERIALIZATION
        public PARCOMPANION_LM_GridSpacing()
            : base()
        {
        }
        PARCOMPANION_LM_GridSpacing ICopyable<PARCOMPANION_LM_GridSpacing>.getCopy()
        {
            return new PARCOMPANION_LM_GridSpacing(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as Misc.Copying.ICopyable<PARCOMPANION_LM_GridSpacing>).getCopy();
        }
        #endregion.COMPANION SERIALIZATION
    } // class PARCOMPANION_LM_GridSpacing : LimitedNumber_Companion

    #endregion.COMPANION
    #endregion.GridSpacing


    #region.ColorToGrayscale

    #region.PARATOM
    /// <summary>
    /// Choose if you want to work with the color image, or convert to grayscale.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TM_ColorToGrayscale : PARAtomSimpleValue<PARCOMPANION_TM_ColorToGrayscale, bool>
    {
        #region.value
        #endregion.value

        /// <summary>
        /// This property sits outside the value region, but it works the same way as the other
        /// simple-value atoms.
        /// </summary>
        [LocalizedCategoryAttribute(3253, 1, "@Settings")]
        [PSerializable]
        [PSerializedAs("ColorToGrayscale")]
        [OptionalViewRootAttribute("@Settings")]
        public bool _ColorToGrayscale
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
        #region.static
        static PAR_TM_ColorToGrayscale() { PARLibraryElement.initStatic(typeof(PAR_TM_ColorToGrayscale)); }
        #endregion.static
        #region.PARATOM SERIALIZATION
        public PAR_TM_ColorToGrayscale()
            : base()
        {
            // By default the colour image is kept, with no grayscale conversion.
            _Value = false;
        }
        #endregion.PARATOM SERIALIZATION
        #region.PARATOM COPYING
        public PAR_TM_ColorToGrayscale(PAR_TM_ColorToGrayscale src)
            : base(src)
        {
        }
        #endregion.PARATOM COPYING
    }
    #endregion.PARATOM
    #region.COMPANION
    public class PARCOMPANION_TM_ColorToGrayscale : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_TM_ColorToGrayscale>, ICopyable
    {
        #region.COMPANION_BASE
        #region.static
        static PARCOMPANION_TM_ColorToGrayscale()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(str.SelfReference, str.ReferenceName_Instance);
            s_maps.AddDefaultDisplayName(str.SelfReference, Str.Color_to_Grayscale.Dflt);
            s_maps.AddDefaultDescription(str.SelfReference, Str.For_color_images_do_you_want_to_convert_the_color_to_grayscale_.Dflt);

            // Visibility Rule
            DisplayableParameter.ShowStates visRule;
            {
                visRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
                s_maps.defaultVisibilityRuleFromName.Add(str.SelfReference, visRule);
            }


            // Dependent visiblity
            s_maps.requiresVisibilityRefreshOnModified.Add(str.SelfReference);

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            } //end foreach
        }
        #endregion.static
        #region.instance
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        #endregion.instance
        #endregion.COMPANION_BASE

        #region.value
        #endregion.value

        #region.reference names

        #region.reference keys
        private const string s_name_INSTANCE = str.SelfReference;
        #endregion.reference keys

        #endregion.reference names

        public PARCOMPANION_TM_ColorToGrayscale(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        #region.COPY
        public PARCOMPANION_TM_ColorToGrayscale(PARCOMPANION_TM_ColorToGrayscale src)
            : base(src)
        {
        }
        #endregion.COPY

        #region.COMPANION SERIALIZATION
        public PARCOMPANION_TM_ColorToGrayscale()
            : base()
        {
        }
        PARCOMPANION_TM_ColorToGrayscale ICopyable<PARCOMPANION_TM_ColorToGrayscale>.getCopy()
        {
            return new PARCOMPANION_TM_ColorToGrayscale(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as Misc.Copying.ICopyable<PARCOMPANION_TM_ColorToGrayscale>).getCopy();
        }
        #endregion.COMPANION SERIALIZATION
    }
    #endregion.COMPANION
    #endregion.ColorToGrayscale


    #region.SortedCenter
    #region.PARATOM
#if false	// Another version of PAR_TemplateSortedCenter; PAR_TemplateSortedCenter.cs holds the one built.
    /// <summary>
    /// Enable this to center the learned template patterns before searching for the matching pattern during inspection.
    /// </summary>
    [PARAtomEditorOverride(typeof(PARATOM_TemplateSortedCenter))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [Association(AssociateWithPARParent_Atom.Name)]
    [PMemberSchema(PARCompanionBase.PARSchema_AtomName, PARCompanionBase.PARSchema_CompanionVersion, typeof(PARCOMPANION_TemplateSortedCenter))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [SerializedComponent_Atom]
    public class PAR_TemplateSortedCenter : PARAtomSimpleValue<PARCOMPANION_TemplateSortedCenter, bool>
    {
        #region.PARATOM SERIALIZATION
        public PAR_TemplateSortedCenter()
            : base()
        {
            // Centering is on by default.
            _Value = true;
        }
        #endregion.PARATOM SERIALIZATION
        #region.PARATOM COPYING
        public PAR_TemplateSortedCenter(PAR_TemplateSortedCenter src)
            : base(src)
        {
        }
        #endregion.PARATOM COPYING
    }
#endif
    #endregion.PARATOM
    #region.COMPANION
    public class PARCOMPANION_TemplateSortedCenter : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_TemplateSortedCenter>, ICopyable
    {
        #region.COMPANION_BASE
        #region.static
        static PARCOMPANION_TemplateSortedCenter()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(str.SelfReference, str.ReferenceName_Instance);
            s_maps.AddDefaultDisplayName(str.SelfReference, "`Sort Images Centered");
            s_maps.AddDefaultDescription(str.SelfReference, "`When enabled we have centered the sort images collected for the learn process.");

            // Visibility Rule
            ParameterLib.DisplayableParameter.ShowStates visRule;
            {
                visRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
                s_maps.defaultVisibilityRuleFromName.Add(str.SelfReference, visRule);
            }
            // Changes to this value request a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(str.SelfReference);

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            } //end foreach
        }
        #endregion.static
        #region.instance
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        #endregion.instance
        #endregion.COMPANION_BASE

        #region.reference names

        #region.reference keys
        private const string s_name_INSTANCE = str.SelfReference;
        #endregion.reference keys

        #endregion.reference names

        public PARCOMPANION_TemplateSortedCenter(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        #region.COPY
        public PARCOMPANION_TemplateSortedCenter(PARCOMPANION_TemplateSortedCenter src)
            : base(src)
        {
        }
        #endregion.COPY

        #region.COMPANION SERIALIZATION
        public PARCOMPANION_TemplateSortedCenter()
            : base()
        {
        }
        PARCOMPANION_TemplateSortedCenter ICopyable<PARCOMPANION_TemplateSortedCenter>.getCopy()
        {
            return new PARCOMPANION_TemplateSortedCenter(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as Misc.Copying.ICopyable<PARCOMPANION_TemplateSortedCenter>).getCopy();
        }
        #endregion.COMPANION SERIALIZATION
    }
    #endregion.COMPANION
    #endregion.SortedCenter

    #region.CheckParts

    #region.PARATOM
#if false	// Another version of PAR_LM_CheckParts; PAR_LM_CheckParts.cs holds the one built.
    /// <summary>
    /// Specifies how many consecutive parts must be found with a large difference before it is considered a stock material change.
    /// </summary>
    [PARAtomEditorOverride(typeof(PARATOM_LM_CheckParts))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [Association(AssociateWithPARParent_Atom.Name)]
    [PMemberSchema(PARCompanionBase.PARSchema_AtomName, PARCompanionBase.PARSchema_CompanionVersion, typeof(PARCOMPANION_LM_CheckParts))]
    [SerializedComponent_Atom]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_LM_CheckParts : PARAtomLimitedNumber<PARCOMPANION_LM_CheckParts>
    {
        #region.PARATOM SERIALIZATION
        public PAR_LM_CheckParts()
            : base()
        {
        }
        #endregion.PARATOM SERIALIZATION
        #region.PARATOM COPYING
        public PAR_LM_CheckParts(PAR_LM_CheckParts src)
            : base(src)
        {
        }
        #endregion.PARATOM COPYING
    }
#endif
    #endregion.PARATOM
    #region.COMPANION
    public class PARCOMPANION_LM_CheckParts : LimitedNumber_Companion, ICopyable<PARCOMPANION_LM_CheckParts>, ICopyable
    {
        #region.COMPANION_BASE
        #region.static
        static PARCOMPANION_LM_CheckParts()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(str.SelfReference, str.ReferenceName_Instance);
            s_maps.AddDefaultDisplayName(str.SelfReference, Str.Deviating_Parts_Count.Dflt);
            s_maps.AddDefaultDescription(str.SelfReference, Str.Specifies_how_many_consecutive_parts_must_be_found_with_large_difference_before_it_is_considered_a_stock_.material_change_.Dflt);

            // Visibility Rule
            ParameterLib.DisplayableParameter.ShowStates visRule;
            {
                visRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
                s_maps.defaultVisibilityRuleFromName.Add(str.SelfReference, visRule);
            }
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            } //end foreach
        }
        #endregion.static
        #region.instance
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        #endregion.instance
        #endregion.COMPANION_BASE

        #region.reference names

        #region.reference keys
        private const string s_name_INSTANCE = str.SelfReference;
        #endregion.reference keys

        #endregion.reference names

        public PARCOMPANION_LM_CheckParts(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        #region.COPY
        public PARCOMPANION_LM_CheckParts(PARCOMPANION_LM_CheckParts src)
            : base(src)
        {
        }
        #endregion.COPY

        #region.COMPANION SERIALIZATION
        public PARCOMPANION_LM_CheckParts()
            : base()
        {
        }
        PARCOMPANION_LM_CheckParts ICopyable<PARCOMPANION_LM_CheckParts>.getCopy()
        {
            return new PARCOMPANION_LM_CheckParts(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as Misc.Copying.ICopyable<PARCOMPANION_LM_CheckParts>).getCopy();
        }
        #endregion.COMPANION SERIALIZATION
    } // class PARCOMPANION_LM_CheckParts : LimitedNumber_Companion

    #endregion.COMPANION
    #endregion.CheckParts

    #endregion.Line Match


    #region.BMID

    #region.CategorizeMethod

    #region.PARATOM
    /// <summary>
    /// This defines whether the BMID (body maker id) will be used for grouping defects together in reporting.
    /// It it is in effect, this settings defines how the grouping will be chosen.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_BMIDCategorizeMethod : PARAtomSimpleValue<PARCOMPANION_BMIDCategorizeMethod, RemoteClassLib.BMIDCategorizationMethod>
    {
        #region.value
        /// <summary>
        /// This defines whether the BMID (body maker id) will be used for grouping defects together in reporting.
        /// It it is in effect, this settings defines how the grouping will be chosen.
        /// </summary>
        [PSerializedAs("BMIDCategorizeMethod")]
        [Category("`BMID")]
        [OptionalViewRootAttribute("@BMID")]
        [PSerializable]
        public RemoteClassLib.BMIDCategorizationMethod _BMIDCategorizeMethod
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        protected override bool ValueEquals(BMIDCategorizationMethod rhs)
        {
            return _Value == rhs;
        }
        #endregion.value
        #region.static
        static PAR_BMIDCategorizeMethod() { PARLibraryElement.initStatic(typeof(PAR_BMIDCategorizeMethod)); }
        #endregion.static
        #region.PARATOM SERIALIZATION
        public PAR_BMIDCategorizeMethod()
            : base()
        {
            // BMID grouping is off by default.
            _Value = RemoteClassLib.BMIDCategorizationMethod.Off;
        }
        #endregion.PARATOM SERIALIZATION
        #region.PARATOM COPYING
        public PAR_BMIDCategorizeMethod(PAR_BMIDCategorizeMethod src)
            : base(src)
        {
        }
        #endregion.PARATOM COPYING
    }
    #endregion.PARATOM
    #region.COMPANION
#if false	// Another version of PARCOMPANION_BMIDCategorizeMethod; PARCOMPANION_BMIDCategorizeMethod.cs holds the one built.
    public class PARCOMPANION_BMIDCategorizeMethod : Companion_SimpleValue<RemoteClassLib.BMIDCategorizationMethod>
    {
        #region.COMPANION_BASE
        #region.static
        static PARCOMPANION_BMIDCategorizeMethod()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(str.SelfReference, str.ReferenceName_Instance);
            s_maps.AddDefaultDisplayName(str.SelfReference, Str.BMID_Categorize_Method.Dflt);
            s_maps.AddDefaultDescription(str.SelfReference, Str.BMID_The_BMID_is_determined_with_this_method.Dflt);
            // The enum is shown with the enum editor instead of the default editor.
            s_maps.editorOverride.Add(str.SelfReference, typeof(Misc.Editor.EnumEditor));

            // Visibility Rule
            ParameterLib.DisplayableParameter.ShowStates visRule;
            {
                visRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
                s_maps.defaultVisibilityRuleFromName.Add(str.SelfReference, visRule);
            }
            // No AddFromBase call here, unlike the other simple-value companions that add their
            // base.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            } //end foreach
        }
        #endregion.static
        #region.instance
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        #endregion.instance
        #endregion.COMPANION_BASE

        #region.reference names

        #region.reference keys
        private const string s_name_INSTANCE = str.SelfReference;
        #endregion.reference keys

        #endregion.reference names

        public PARCOMPANION_BMIDCategorizeMethod(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        #region.COPY
        public PARCOMPANION_BMIDCategorizeMethod(PARCOMPANION_BMIDCategorizeMethod src)
            : base(src)
        {
        }
        #endregion.COPY

        #region.COMPANION SERIALIZATION
        public PARCOMPANION_BMIDCategorizeMethod()
            : base()
        {
        }
        #endregion.COMPANION SERIALIZATION
    } // class PARCOMPANION_BMIDCategorizeMethod : Companion_SimpleValue
#endif

    #endregion.COMPANION
    #endregion.CategorizeMethod


    #region.CreateBodyMaker

    #region.PARATOM
    /// <summary>
    /// Create a body maker with the info in that was used prior to the learn.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_BMIDCreateBodyMaker : PARAtom_Button<PARCOMPANION_BMIDCreateBodyMaker>
    {
        #region.Atom
        /// <summary>
        /// Both the category and the view root place the button under BMID.
        /// </summary>
        [CommandButtonAppearanceAttribute("`Create Body Maker")]
        [OptionalViewRootAttribute("@BMID")]
        [Category("`BMID")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }
        #endregion.Atom

        #region.PARATOM SERIALIZATION
        public PAR_BMIDCreateBodyMaker()
            : base()
        {
        }
        #endregion.PARATOM SERIALIZATION
        #region.PARATOM COPYING
        public PAR_BMIDCreateBodyMaker(PAR_BMIDCreateBodyMaker src)
            : base(src)
        {
        }
        #endregion.PARATOM COPYING

        #region.static
        static PAR_BMIDCreateBodyMaker() { PARLibraryElement.initStatic(typeof(PAR_BMIDCreateBodyMaker)); }
        #endregion.static
    }
    #endregion.PARATOM
    #region.COMPANION
#if false	// Another version of PARCOMPANION_BMIDCreateBodyMaker; PARCOMPANION_BMIDCreateBodyMaker.cs holds the one built.
    public class PARCOMPANION_BMIDCreateBodyMaker : PARCOMPANION_Button, ICopyable<PARCOMPANION_BMIDCreateBodyMaker>, ICopyable
    {
        #region.COMPANION_BASE
        #region.static
        static PARCOMPANION_BMIDCreateBodyMaker()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(str.SelfReference, str.ReferenceName_Instance);
            s_maps.AddDefaultDisplayName(str.SelfReference, Str.Create_Body_Maker.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(str.SelfReference, DisplayableParameter.ShowStates.ShowParameter);
            s_maps.AddFromBase(PARCOMPANION_Button.s_maps);
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            } //end foreach
        }
        #endregion.static
        #region.instance
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        #endregion.instance
        #endregion.COMPANION_BASE

        #region.reference names

        #region.reference keys
        private const string s_name_INSTANCE = str.SelfReference;
        #endregion.reference keys

        #endregion.reference names

        public PARCOMPANION_BMIDCreateBodyMaker(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        #region.COPY
        public PARCOMPANION_BMIDCreateBodyMaker(PARCOMPANION_BMIDCreateBodyMaker src)
            : base(src)
        {
        }
        #endregion.COPY

        #region.COMPANION SERIALIZATION
        public PARCOMPANION_BMIDCreateBodyMaker()
            : base()
        {
        }
        PARCOMPANION_BMIDCreateBodyMaker ICopyable<PARCOMPANION_BMIDCreateBodyMaker>.getCopy()
        {
            return new PARCOMPANION_BMIDCreateBodyMaker(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as Misc.Copying.ICopyable<PARCOMPANION_BMIDCreateBodyMaker>).getCopy();
        }
        #endregion.COMPANION SERIALIZATION
    } // class PARCOMPANION_BMIDCreateBodyMaker : PARCOMPANION_Button
#endif

    #endregion.COMPANION
    #endregion.CreateBodyMaker


    #endregion.BMID

    #endregion
}
