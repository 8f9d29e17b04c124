/*
 * Declares three boolean parameter atoms for the translation, rotation and scale strength-check
 * switches, each paired with its companion through the first generic argument. Attributes limit
 * where each can be contained and serialized. The translation and rotation switches may sit under
 * PARGroup, TemplateMatchRegistration or BMIDCorrelation, and the scale switch only under the
 * first two. Each starts as false, exposes its value under a serialized name through a property
 * that forwards to _Value, and calls PARLibraryElement.initStatic with its own type on first use.
 */
using System.ComponentModel;
using ParameterLib;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Registrations;
using ParameterLibrary;


namespace ParameterLibrary
{
    [ContainmentInheritableAttribute(typeof(PARGroup),
        typeof(TemplateMatchRegistration),
        typeof(BMIDCorrelation))]
    [PSerialization.Attributes.PSerializableIfContainedByAttribute(typeof(PARGroup),
        typeof(TemplateMatchRegistration),
        typeof(BMIDCorrelation))]
    public class PAR_TranslationStoNEnabled : PARAtomSimpleValue<PARCOMPANION_TranslationStoNEnabled, bool>
    {
        /// <summary>
        /// Plain value comparison of the stored flag with the given one.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        /// <summary>
        /// The category and view-root text use a literal string, and the value is written under the
        /// name TranslationStoNEnabled.
        /// </summary>
        [Category("`Check Registration Offsets")]
        [PSerializedAs("TranslationStoNEnabled")]
        [OptionalViewRoot("`Check Registration Offsets")]
        [PSerializable()]
        public bool _TranslationStoNEnabled
        {
            // The getter and setter both go straight to _Value, so the grid and the serializer see
            // the same storage.
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_TranslationStoNEnabled()
        {
            // New instances start with the check turned off.
            _Value = false;
        }

        public PAR_TranslationStoNEnabled(PAR_TranslationStoNEnabled src)
            : base(src)
        { }

        /// <summary>
        /// Per-type static setup, run once on first use of this class.
        /// </summary>
        static PAR_TranslationStoNEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_TranslationStoNEnabled));
        }
    }
}

namespace ParameterLibrary
{
    [ContainmentInheritableAttribute(typeof(PARGroup),
        typeof(TemplateMatchRegistration),
        typeof(BMIDCorrelation))]
    [PSerialization.Attributes.PSerializableIfContainedByAttribute(typeof(PARGroup),
        typeof(TemplateMatchRegistration),
        typeof(BMIDCorrelation))]
    public class PAR_RotationStoNEnabled : PARAtomSimpleValue<PARCOMPANION_RotationStoNEnabled, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        /// <summary>
        /// Unlike the translation switch, this one has no OptionalViewRoot attribute.
        /// </summary>
        [Category("`Perform Orientation")]
        [PSerializable()]
        [PSerializedAs("RotationStoNEnabled")]
        public bool _RotationStoNEnabled
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_RotationStoNEnabled()
        {
            _Value = false;
        }

        public PAR_RotationStoNEnabled(PAR_RotationStoNEnabled src)
            : base(src)
        { }

        static PAR_RotationStoNEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_RotationStoNEnabled));
        }
    }
}

namespace ParameterLibrary
{
    /// <summary>
    /// BMIDCorrelation is absent here, so this switch is neither inherited by nor serialized under
    /// that container.
    /// </summary>
    [ContainmentInheritableAttribute(
        typeof(PARGroup),
        typeof(TemplateMatchRegistration))]
    [PSerialization.Attributes.PSerializableIfContainedByAttribute
        (typeof(PARGroup),
        typeof(TemplateMatchRegistration))]
    public class PAR_ScaleStoNEnabled : PARAtomSimpleValue<PARCOMPANION_ScaleStoNEnabled, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        [PSerializedAs("ScaleStoNEnabled")]
        [PSerializable()]
        [Misc.Attributes.LocalizedCategoryAttribute(3647, 0, "@Check Scale")]
        public bool _ScaleStoNEnabled
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_ScaleStoNEnabled()
        {
            _Value = false;
        }

        public PAR_ScaleStoNEnabled(PAR_ScaleStoNEnabled src)
            : base(src)
        { }

        static PAR_ScaleStoNEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_ScaleStoNEnabled));
        }
    }
}
