/*
 * Defines six single-value inspection parameters and four companion classes that carry display
 * metadata. Each parameter class stores its value in the inherited _Value and exposes it through a
 * renamed serialized property. Each one sets a default in its parameterless constructor, registers
 * its type from a static constructor and compares values with ==. All six share a
 * Notify_RestrictToOval hook that hides the parameter's companion whenever restrict-to-oval is
 * off. The companions fill a per-class static Maps in their static constructors; three of them
 * merge in the LimitedNumber_Companion maps, and every one finishes by building the reverse
 * reference-name lookup.
 */
using System;
using System.Drawing;

using InspectionManagerLib;

using LimitsLib;
using RegionOfInterestLib;

using RemoteClassLib;

using PopupDialogLib;
using GUIElementsLib;
using WelsaRia;
using System.Windows.Forms;


using PSerialization.Attributes;


using PSerialization;
using Misc.Reflection;
using Misc.Attributes;
using Misc.Copying;
using SmartPropertyGridExtendedLib.Attributes;

using HOS_ShowEllipseOptions = RemoteClassLib.InspectionUpdateCommands.HOS_ShowEllipseOptions;
using HOS_OvalSpeedScaling = RemoteClassLib.InspectionUpdateCommands.HOS_OvalSpeedScaling;

namespace ParameterLibrary
{
    /// <summary>
    /// These two attributes tie serialization and containment inheritance to a PARGroup or
    /// InspectionBase container; all six parameter classes below carry the same pair.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_HOS_ShowEdges : PARAtomSimpleValue<PARCOMPANION_HOS_ShowEdges, HOS_ShowEllipseOptions>
    {
        #region Serializable Parameters
        /// <summary>
        /// Serialized under the name "ShowEdges". The new modifier hides an inherited member called
        /// _ShowEdges, and both accessors go straight to _Value, so the serializer, the property
        /// grid and ValueEquals all see the same stored option.
        /// </summary>
        [PSerializable]
        [PSerializedAs("ShowEdges")]
        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        new public HOS_ShowEllipseOptions                                _ShowEdges
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// New instances start at _SHOWALLEDGES. The copy constructor below does not repeat this
        /// assignment, so a copy keeps whatever value base(src) carries over.
        /// </summary>
        public PAR_HOS_ShowEdges() : base()
        {
            _Value = HOS_ShowEllipseOptions._SHOWALLEDGES;
        }
        // copy ctor
        public PAR_HOS_ShowEdges(PAR_HOS_ShowEdges   src) : base(src)
        {
        }
        #endregion

        #region Framework block
        /// <summary>
        /// The runtime runs a static constructor once per type before first use, so initStatic is
        /// called for PAR_HOS_ShowEdges exactly once, however many instances are made.
        /// </summary>
        static PAR_HOS_ShowEdges()
        {
            PARLibraryElement.initStatic(typeof(PAR_HOS_ShowEdges));
        }

        /// <summary>
        /// Enum equality compares the underlying values, so this returns true only when rhs is the
        /// same option as the stored one.
        /// </summary>
        protected override bool ValueEquals(HOS_ShowEllipseOptions rhs)
        {
            return _Value == rhs;
        }

        #endregion


        /// <summary>
        /// Inverts the flag onto the companion. Passing restrictToOval false sets _HideInstance
        /// true and hides the setting; passing true sets it false and shows it. The same rule is
        /// repeated in the five classes below, so all six options are visible only while
        /// restrict-to-oval is on.
        /// </summary>
        public void Notify_RestrictToOval(System.Boolean restrictToOval)
        {
            _PropertyDescriptionCompanion._HideInstance = restrictToOval == false ? true : false;
        }
    }

    /// <summary>
    /// Same pattern as PAR_HOS_ShowEdges, but it holds an HOS_OvalSpeedScaling value serialized as
    /// "OvalSpeedScaling".
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_HOS_OvalSpeedScaling : PARAtomSimpleValue<PARCOMPANION_HOS_OvalSpeedScaling, HOS_OvalSpeedScaling>
    {
        #region Serializable Parameters
        [PSerializable]
        [PSerializedAs("OvalSpeedScaling")]
        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        new public HOS_OvalSpeedScaling                                _OvalSpeedScaling
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion

        #region Public Methods
        public PAR_HOS_OvalSpeedScaling() : base()
        {
            // New instances default to _1X; copies made through the copy constructor keep the
            // source value instead.
            _Value = HOS_OvalSpeedScaling._1X;
        }
        // copy ctor
        public PAR_HOS_OvalSpeedScaling(PAR_HOS_OvalSpeedScaling   src) : base(src)
        {
        }
        #endregion

        #region Framework block
        static PAR_HOS_OvalSpeedScaling()
        {
            PARLibraryElement.initStatic(typeof(PAR_HOS_OvalSpeedScaling));
        }

        protected override bool ValueEquals(HOS_OvalSpeedScaling rhs)
        {
            return _Value == rhs;
        }

        #endregion

        /// <summary>
        /// Visibility follows restrictToOval as in PAR_HOS_ShowEdges: false hides the speed-scaling
        /// setting, true shows it.
        /// </summary>
        public void Notify_RestrictToOval(System.Boolean restrictToOval)
        {
            _PropertyDescriptionCompanion._HideInstance = restrictToOval == false ? true : false; ;
        }
    }

    /// <summary>
    /// Boolean parameter serialized as "ShowSelectedOvals"; it starts false.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_HOS_ShowSelectedOvals : PARAtomSimpleValue<PARCOMPANION_HOS_ShowSelectedOvals, bool>
    {
        #region Serializable Parameters
        [PSerializable]
        [PSerializedAs("ShowSelectedOvals")]
        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        new public bool                                      _ShowSelectedOvals
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion

        #region Public Methods
       
        public PAR_HOS_ShowSelectedOvals() : base()
        {
            _Value = false;
        }
        // copy ctor
        public PAR_HOS_ShowSelectedOvals(PAR_HOS_ShowSelectedOvals   src) : base(src)
        {
        }
        #endregion

        #region Framework block
        static PAR_HOS_ShowSelectedOvals()
        {
            PARLibraryElement.initStatic(typeof(PAR_HOS_ShowSelectedOvals));
        }

        /// <summary>
        /// This is a plain bool comparison that returns true only when rhs matches the stored flag.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        #endregion

        /// <summary>
        /// As in the other parameters, the setting is hidden when restrictToOval is false.
        /// </summary>
        public void                                             Notify_RestrictToOval(System.Boolean restrictToOval)
        {
            _PropertyDescriptionCompanion._HideInstance = restrictToOval == false ? true : false; ;
        }
    }


    /// <summary>
    /// Boolean parameter serialized as "EnableFlange". Like the others, it is hidden in the grid
    /// whenever restrict-to-oval is off.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_HOS_EnableFlange : PARAtomSimpleValue<PARCOMPANION_HOS_EnableFlange, bool>
    {
        #region Serializable Parameters
        [PSerializable]
        [PSerializedAs("EnableFlange")]
        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        new public bool                                      _EnableFlange
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Starts false; copies keep the source flag because the copy constructor sets nothing
        /// itself.
        /// </summary>
        public PAR_HOS_EnableFlange()           : base()
        {
            _Value = false;
        }
        // copy ctor
        public PAR_HOS_EnableFlange(PAR_HOS_EnableFlange   src) : base(src)
        {
        }
        #endregion

        #region Framework block
        static PAR_HOS_EnableFlange()
        {
            PARLibraryElement.initStatic(typeof(PAR_HOS_EnableFlange));
        }

        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        #endregion

        public void                                  Notify_RestrictToOval(System.Boolean restrictToOval)
        {
            _PropertyDescriptionCompanion._HideInstance = restrictToOval == false ? true : false; 
        }
    }

    /// <summary>
    /// Boolean parameter serialized as "EnableWall", with the same visibility hook as the flange
    /// flag.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_HOS_EnableWall : PARAtomSimpleValue<PARCOMPANION_HOS_EnableWall, bool>
    {
        #region Serializable Parameters
        [PSerializable]
        [PSerializedAs("EnableWall")]
        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        new public bool                                      _EnableWall
        {
            get { return _Value; }
            set { _Value = value; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Starts false, matching the flange flag.
        /// </summary>
        public PAR_HOS_EnableWall()        : base()
        {
            _Value = false;
        }
        // copy ctor
        public PAR_HOS_EnableWall(PAR_HOS_EnableWall   src) : base(src)
        {
        }
        #endregion

        #region Framework block
        static PAR_HOS_EnableWall()
        {
            PARLibraryElement.initStatic(typeof(PAR_HOS_EnableWall));
        }

        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        #endregion

        public void                                      Notify_RestrictToOval(System.Boolean restrictToOval)
        {
            _PropertyDescriptionCompanion._HideInstance = restrictToOval == false ? true : false; 
        }
    }

    /// <summary>
    /// Boolean parameter serialized as "EnablePanel"; unlike the flange and wall flags, it starts
    /// true.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_HOS_EnablePanel : PARAtomSimpleValue<PARCOMPANION_HOS_EnablePanel, bool>
    {
        #region Serializable Parameters
        [PSerializable]
        [PSerializedAs("EnablePanel")]
        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        new public bool                                      _EnablePanel
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// With this default, a new parameter set has the panel enabled while flange and wall start
        /// disabled.
        /// </summary>
        public PAR_HOS_EnablePanel(): base()
        {
            _Value = true;
        }
        // copy ctor
        public PAR_HOS_EnablePanel(PAR_HOS_EnablePanel   src) : base(src)
        {
        }
        #endregion

        #region Framework block
        static PAR_HOS_EnablePanel()
        {
            PARLibraryElement.initStatic(typeof(PAR_HOS_EnablePanel));
        }

        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
        #endregion

        /// <summary>
        /// The panel flag is hidden under the same rule as its siblings, so its true default stays
        /// in effect but is not shown while restrict-to-oval is off.
        /// </summary>
        public void                                               Notify_RestrictToOval(System.Boolean restrictToOval)
        {
            _PropertyDescriptionCompanion._HideInstance = restrictToOval == false ? true : false; 
        }
    }

    /// <summary>
    /// Metadata companion for a boolean CodeRead enable flag. It derives directly from
    /// Companion_SimpleValue&lt;bool&gt; rather than LimitedNumber_Companion, so its static
    /// constructor merges no base maps.
    /// </summary>
    public class PARCOMPANION_CodeRead_EnableCharacterEnhancement1 : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_CodeRead_EnableCharacterEnhancement1>, ICopyable
    {
        /// <summary>
        /// This is the key under which every entry in this class's maps is stored; all lookups for
        /// the single instance property go through it.
        /// </summary>
        private const String s_name_INSTANCE = "";

        #region ctors group
        public PARCOMPANION_CodeRead_EnableCharacterEnhancement1(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        // copy ctor
        public PARCOMPANION_CodeRead_EnableCharacterEnhancement1(PARCOMPANION_CodeRead_EnableCharacterEnhancement1 src)
            : base(src) { }

        public PARCOMPANION_CodeRead_EnableCharacterEnhancement1()
            : base()
        {
        }
        #endregion

        #region Copy support
        /// <summary>
        /// Explicit interface implementation. The typed copy is made through the copy constructor,
        /// which defers entirely to base(src).
        /// </summary>
        PARCOMPANION_CodeRead_EnableCharacterEnhancement1  ICopyable<PARCOMPANION_CodeRead_EnableCharacterEnhancement1>.getCopy()
        {
            return new PARCOMPANION_CodeRead_EnableCharacterEnhancement1(this);	// copy ctor
        }
        /// <summary>
        /// The untyped entry point forwards to the typed one, so both routes produce the same kind
        /// of copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CodeRead_EnableCharacterEnhancement1>)this).getCopy();
        }
        #endregion

        #region Framework block
        /// <summary>
        /// One Maps object per class, built once in the static constructor and shared by every
        /// instance through _Maps.
        /// </summary>
        protected static readonly Maps          s_maps;
        protected override Maps                 _Maps
        {
            get { return s_maps; }
        }

        /// <summary>
        /// Fills s_maps in a fixed order: reference name, display text, description, default
        /// visibility, refresh flag, and finally the reverse lookup. The reverse lookup must come
        /// last so it sees every forward entry.
        /// </summary>
        static PARCOMPANION_CodeRead_EnableCharacterEnhancement1()
        {
            s_maps = new Maps();

            //Reference name from Property name
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            //Default Display name
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Enable Character Enhancement");

            //Default Property Description
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`When enabled the characters are enhanced to create a binary contrast for optimum character reading.");

            // The instance is shown by default; the rule is stored under the same key as the other
            // entries.
            const ParameterLib.DisplayableParameter.ShowStates showInstance = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showInstance);

            // Of the four companions, only this one registers its instance in
            // requiresVisibilityRefreshOnModified; the limited-number companions below skip this
            // step.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);


            // Builds propertyNameFromReferenceName by swapping the key and value of each forward
            // entry, so "INSTANCE" maps back to s_name_INSTANCE.
            foreach (var entry in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }

        }
        #endregion
    }

    /// <summary>
    /// Metadata companion for a CodeRead character-size number. Its base LimitedNumber_Companion
    /// brings its own map entries, which are merged in below.
    /// </summary>
    public class PARCOMPANION_CodeRead_CharacterSize : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_CodeRead_CharacterSize>, ICopyable
    {
        /// <summary>
        /// The new modifier hides a base member of the same name, so this class's entries are keyed
        /// by its own constant.
        /// </summary>
        private new const String s_name_INSTANCE = "";
        #region ctors group
        public PARCOMPANION_CodeRead_CharacterSize(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        // copy ctor
        public PARCOMPANION_CodeRead_CharacterSize(PARCOMPANION_CodeRead_CharacterSize src)
            : base(src) { }

        public PARCOMPANION_CodeRead_CharacterSize()
            : base()
        {
        }
        #endregion

        #region Copy support
        PARCOMPANION_CodeRead_CharacterSize  ICopyable<PARCOMPANION_CodeRead_CharacterSize>.getCopy()
        {
            return new PARCOMPANION_CodeRead_CharacterSize(this);	// copy ctor
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CodeRead_CharacterSize>)this).getCopy();
        }
        #endregion

        #region Framework block
        /// <summary>
        /// This is separate from LimitedNumber_Companion.s_maps. _Maps returns this class's set,
        /// which also holds the merged base entries.
        /// </summary>
        protected static readonly Maps          s_maps;
        protected override Maps                 _Maps
        {
            get { return s_maps; }
        }

        static PARCOMPANION_CodeRead_CharacterSize()
        {
            s_maps = new Maps();

            //Reference name from Property name
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            //Default Display name
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Character Size");

            //Default Property Description
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`This is the approximate size (in pixels) of the character height we are looking to enhance.");

            const ParameterLib.DisplayableParameter.ShowStates showInstance = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showInstance);

            // Merges the base companion's entries after this class's own and before the reverse
            // lookup, so inherited reference names are reversed too.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Runs over the merged forward map, so both the "INSTANCE" entry and every inherited
            // entry get a reverse entry.
            foreach (var entry in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }
        }
        #endregion
    }


    /// <summary>
    /// Companion for the CodeRead difference threshold. It is built like
    /// PARCOMPANION_CodeRead_CharacterSize and differs only in its display name and description.
    /// </summary>
    public class PARCOMPANION_CodeRead_DifferenceThreshold : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_CodeRead_DifferenceThreshold>, ICopyable
    {
        private new const String s_name_INSTANCE = "";
        #region ctors group
        public PARCOMPANION_CodeRead_DifferenceThreshold(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        // copy ctor
        public PARCOMPANION_CodeRead_DifferenceThreshold(PARCOMPANION_CodeRead_DifferenceThreshold src)
            : base(src) { }

        public PARCOMPANION_CodeRead_DifferenceThreshold()
            : base()
        {
        }
        #endregion

        #region Copy support
        PARCOMPANION_CodeRead_DifferenceThreshold  ICopyable<PARCOMPANION_CodeRead_DifferenceThreshold>.getCopy()
        {
            return new PARCOMPANION_CodeRead_DifferenceThreshold(this);	// copy ctor
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CodeRead_DifferenceThreshold>)this).getCopy();
        }
        #endregion

        #region Framework block
        protected static readonly Maps          s_maps;
        protected override Maps                 _Maps
        {
            get { return s_maps; }
        }

        /// <summary>
        /// Uses the same step order as the character-size companion: own entries, visibility, base
        /// merge, then reverse lookup.
        /// </summary>
        static PARCOMPANION_CodeRead_DifferenceThreshold()
        {
            s_maps = new Maps();

            //Reference name from Property name
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            //Default Display name
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Difference Threshold");

            //Default Property Description
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`This difference or contrast threshold we use to enhance the character from the background.");

            const ParameterLib.DisplayableParameter.ShowStates showInstance = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showInstance);

            // Moving this call after the reverse loop would leave inherited reference names
            // without a property-name lookup.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            foreach (var entry in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }
        }
        #endregion
    }

    /// <summary>
    /// Companion for the CodeRead noise-removal value, built the same way as the other two
    /// limited-number companions.
    /// </summary>
    public class PARCOMPANION_CodeRead_RemoveNoise : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_CodeRead_RemoveNoise>, ICopyable
    {
        private new const String s_name_INSTANCE = "";
        #region ctors group
        public PARCOMPANION_CodeRead_RemoveNoise(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        // copy ctor
        public PARCOMPANION_CodeRead_RemoveNoise(PARCOMPANION_CodeRead_RemoveNoise src)
            : base(src) { }

        public PARCOMPANION_CodeRead_RemoveNoise()
            : base()
        {
        }
        #endregion

        #region Copy support
        PARCOMPANION_CodeRead_RemoveNoise ICopyable<PARCOMPANION_CodeRead_RemoveNoise>.getCopy()
        {
            return new PARCOMPANION_CodeRead_RemoveNoise(this);	// copy ctor
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CodeRead_RemoveNoise>)this).getCopy();
        }
        #endregion

        #region Framework block
        protected static readonly Maps          s_maps;
        protected override Maps                 _Maps
        {
            get { return s_maps; }
        }

        /// <summary>
        /// Runs once per type. Its own entries go in first, then the base maps, then the reverse
        /// lookup.
        /// </summary>
        static PARCOMPANION_CodeRead_RemoveNoise()
        {
            s_maps = new Maps();

            //Reference name from Property name
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            //Default Display name
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Remove Noise");

            //Default Property Description
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`This threshold will help remove anything smaller in area than the given value.");

            const ParameterLib.DisplayableParameter.ShowStates showInstance = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showInstance);

            // As in the other limited-number companions, the base entries are merged here so the
            // reverse loop below covers them.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // This is the last step in the class and completes the two-way name mapping that _Maps
            // exposes to every instance.
            foreach (var entry in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }
        }
        #endregion
    }

}		// end of namespace ParameterLibrary
