/*
 * Declares settings objects for template enhancement, a ShowMeasures flag and a Refine Template
 * button. Each value class keeps its setting in the inherited _Value and exposes it through a
 * public property that the serializer stores under a fixed PSerializedAs name. ValueEquals
 * compares the held value with ==. The parameterless constructor sets the default, the copy
 * constructor hands src to the base constructor, and the static constructor registers the type
 * with PARLibraryElement.initStatic. C# runs that static constructor once, before the first
 * instance or static member of the type is used.
 */
using Environment;
using InspectionManagerLib;
using Misc;
using Misc.Attributes;
using PSerialization;
using PSerialization.Attributes;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using System;
using System.Windows.Forms;

namespace ParameterLibrary
{
    #region Property_RefinetemplateLearnMore

    /// <summary>
    /// The attribute ties this button to PARGroup and InspectionBase, as on most value classes
    /// below. It holds no value of its own and has no PSerializableIfContainedBy attribute.
    /// </summary>
    [ContainmentInheritableAttribute (typeof(PARGroup),
                                          new Type[] {typeof (InspectionBase)})]
    public class PAR_TE_LearnMore : PARAtom_Button<PARCOMPANION_TE_LearnMore>
    {
        // The override exists to carry the appearance attribute; get and set only forward to the
        // inherited _InternalButton field.
        [CommandButtonAppearanceAttribute(6106, 1, "@Refine Template", new object[] { })]
        public override ButtonProperty _Button
        {
            get
            {
                return _InternalButton;
            }
            set
            {
                _InternalButton = value;
            }
        }

        public PAR_TE_LearnMore()
            : base()
        { }
        public PAR_TE_LearnMore(PAR_TE_LearnMore src)
            : base (src)
        { }

        // Runs once per type before first use, so both constructors see the type already
        // registered.
        static PAR_TE_LearnMore()
        {
            PARLibraryElement.initStatic(typeof(PAR_TE_LearnMore));
        }
    }

    #endregion

    #region Property_EnhanceColor

    /// <summary>
    /// A bool parameter, serialized as ColorEnabled and defaulting to true. Unlike the other value
    /// classes here, it uses EmptyCompanion and carries no containment or
    /// serialization-if-contained attribute.
    /// </summary>
    public class PAR_TE_ColorEnabled : PARAtomSimpleValue<EmptyCompanion, bool>
    {
        /// <summary>
        /// Becomes true only when the _ColorEnabled setter runs. The constructors write _Value
        /// directly, so a newly built object keeps false here.
        /// </summary>
        public bool AssignedFromFile = false;

        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("ColorEnabled")]
        public bool _ColorEnabled
        {
            get { return _Value; }
            set
            {
                _Value = value;
                // Records that the value came through the property, so it can be told apart from
                // the constructor default even when both are true.
                AssignedFromFile = true;
            }
        }

        public PAR_TE_ColorEnabled()
            : base()
        {
            // Writing _Value instead of _ColorEnabled is what keeps AssignedFromFile false for a
            // default object.
            _Value = true;
        }
        public PAR_TE_ColorEnabled(PAR_TE_ColorEnabled src)
            : base(src)
        { }

        static PAR_TE_ColorEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_TE_ColorEnabled));
        }
    }

    #endregion

    #region PAR_TE_AppliesToData

    /// <summary>
    /// This attribute pair recurs on every value class below it: both containment and serialization
    /// are tied to PARGroup together with InspectionBase.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup),
                            new Type[] { typeof(InspectionBase) })]
    [PSerializableIfContainedBy(typeof(PARGroup),
                                new Type[] { typeof(InspectionBase) })]
    public class PAR_TE_AppliesToData :
                            PARAtomSimpleValue<PARCOMPANION_TE_AppliesToData, TE_ApplyToData>
    {
        // Enum values compare by their underlying number, so two members defined with the same
        // number count as equal here.
        protected override bool ValueEquals(TE_ApplyToData rhs)
        {
            return (_Value == rhs);
        }

        // The stored name is the PSerializedAs string, not the C# property name, so renaming the
        // property alone leaves saved data readable by this attribute.
        [PSerializable]
        [PSerializedAs("AppliesToData")]
        public TE_ApplyToData _AppliesToData
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_TE_AppliesToData()
            : base()
        {
            _Value = TE_ApplyToData.GrayscaleAndColor;
        }
        public PAR_TE_AppliesToData(PAR_TE_AppliesToData src)
            : base(src)
        { }

        static PAR_TE_AppliesToData()
        {
            PARLibraryElement.initStatic(typeof(PAR_TE_AppliesToData));
        }

    }

    #endregion

    #region Property_TemplateEnhancementMode

    /// <summary>
    /// Same attribute pair as the class above, listed in the other order; attribute order has no
    /// effect on what C# attaches.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup),
                                new Type[] { typeof(InspectionBase) })]
    [ContainmentInheritable(typeof(PARGroup),
                            new Type[] { typeof(InspectionBase) })]
    public class PAR_TE_Mode :
                            PARAtomSimpleValue<PARCOMPANION_TE_Mode, TemplateEnhancementMode>
    {
        protected override bool ValueEquals(TemplateEnhancementMode rhs)
        {
            return (_Value == rhs);
        }

        // Get and set touch only _Value, so reading or writing through the serializer and through
        // the base class see the same setting.
        [PSerializedAs("EnhanceMode")]
        [PSerializable]
        public TemplateEnhancementMode _EnhanceMode
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_TE_Mode()
            : base()
        {
            _Value = TemplateEnhancementMode.Production;
        }
        public PAR_TE_Mode(PAR_TE_Mode src)
            : base(src)
        { }

        static PAR_TE_Mode()
        {
            PARLibraryElement.initStatic(typeof(PAR_TE_Mode));
        }

    }

    #endregion

    #region Property_Template Source

    /// <summary>
    /// Default is Inspection; all other behaviour matches the enum-valued classes above.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup),
                            new Type[] { typeof(InspectionBase) })]
    [PSerializableIfContainedBy(typeof(PARGroup),
                                new Type[] { typeof(InspectionBase) })]
    public class PAR_TE_TemplateSource :
                            PARAtomSimpleValue<PARCOMPANION_TE_TemplateSource, TE_TemplateSource>
    {
        protected override bool ValueEquals(TE_TemplateSource rhs)
        {
            return (_Value == rhs);
        }

        [PSerializedAs("TemplateSource")]
        [PSerializable]
        public TE_TemplateSource _TemplateSource
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_TE_TemplateSource()
            : base()
        {
            _Value = TE_TemplateSource.Inspection;
        }
        public PAR_TE_TemplateSource(PAR_TE_TemplateSource src)
            : base(src)
        { }

        static PAR_TE_TemplateSource()
        {
            PARLibraryElement.initStatic(typeof(PAR_TE_TemplateSource));
        }

    }

    #endregion

    #region Property_TemplateDeviationType
    
    /// <summary>
    /// ContainmentInheritableAttribute and ContainmentInheritable name the same attribute, because
    /// C# lets the Attribute suffix be dropped.
    /// </summary>
    [ContainmentInheritableAttribute(typeof(PARGroup),
                                          new Type[] { typeof(InspectionBase) })]
    [PSerializableIfContainedBy(typeof(PARGroup),
                                new Type[] { typeof(InspectionBase) })]
    public class PAR_TE_DeviationType :
                    PARAtomSimpleValue<PARCOMPANION_TE_DeviationType, TE_DeviationType>
    {
        protected override bool ValueEquals(TE_DeviationType rhs)
        {
            return (_Value == rhs);
        }

        // Serialized as DeviationType; the constructor default is Nominal.
        [PSerializedAs("DeviationType")]
        [PSerializable]
        public TE_DeviationType _DeviationType
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_TE_DeviationType()
            : base()
        {
            _Value = TE_DeviationType.Nominal;
        }
        public PAR_TE_DeviationType(PAR_TE_DeviationType src)
            : base(src)
        { }

        static PAR_TE_DeviationType()
        {
            PARLibraryElement.initStatic(typeof(PAR_TE_DeviationType));
        }

    }

    #endregion

    #region Property_TemplateCorrectionMode

    /// <summary>
    /// Same containment and serialization attributes as the class above, with the suffix form of
    /// the first one.
    /// </summary>
    [ContainmentInheritableAttribute(typeof(PARGroup),
                                          new Type[] { typeof(InspectionBase) })]
    [PSerializableIfContainedBy(typeof(PARGroup),
                                new Type[] { typeof(InspectionBase) })]
    public class PAR_TE_CorrectionMode :
                    PARAtomSimpleValue<PARCOMPANION_TE_CorrectionMode, TE_CorrectionMode>
    {
        protected override bool ValueEquals(TE_CorrectionMode rhs)
        {
            return (_Value == rhs);
        }

        // Serialized as CorrectionMode; the constructor default is HighlightAll.
        [PSerializedAs("CorrectionMode")]
        [PSerializable]
        public TE_CorrectionMode _CorrectionMode
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_TE_CorrectionMode()
            : base()
        {
            _Value = TE_CorrectionMode.HighlightAll;
        }
        public PAR_TE_CorrectionMode(PAR_TE_CorrectionMode src)
            : base(src)
        { }

        static PAR_TE_CorrectionMode()
        {
            PARLibraryElement.initStatic(typeof(PAR_TE_CorrectionMode));
        }
    }

    #endregion

    #region PAR_FH_ShowMeasures

    /// <summary>
    /// Uses the FH prefix rather than TE but follows the same pattern: a bool serialized as
    /// ShowMeasures, defaulting to true.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup),
                                new Type[] { typeof(InspectionBase) })]
    [ContainmentInheritable(typeof(PARGroup),
                            new Type[] { typeof(InspectionBase) })]
    public class PAR_FH_ShowMeasures: PARAtomSimpleValue<PARCOMPANION_FH_ShowMeasures, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return (_Value == rhs);
        }

        // This is the only property in the file with a category attribute, so it alone carries
        // Setup category metadata.
        [Misc.Attributes.LocalizedCategoryAttribute(3789, 0, "@Setup", new object[] { })] 
        [PSerializedAs("ShowMeasures")]
        [PSerializable]
        public bool _ShowMeasures
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_FH_ShowMeasures()
            : base()
        {
            // Unlike PAR_TE_ColorEnabled, this class has no flag tracking whether the value was
            // assigned through the property.
            _Value = true;
        }
        public PAR_FH_ShowMeasures(PAR_FH_ShowMeasures src)
            : base(src)
        { }

        // Registration follows the same static constructor pattern as every class above it.
        static PAR_FH_ShowMeasures()
        {
            PARLibraryElement.initStatic(typeof(PAR_FH_ShowMeasures));
        }

    }

    #endregion
}
