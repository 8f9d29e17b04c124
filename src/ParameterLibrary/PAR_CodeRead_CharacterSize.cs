/*
 * Defines two integer code-reading parameters, each stored as a bounded number in a LimitedNumber2
 * field. Each class keeps its minimum, maximum and start value in statics. Those statics seed the
 * field, with the absolute and application ranges set equal, and they also feed the min and max
 * overrides and the limits file name that the PARAtom_LimitedNumber base asks for. _InternalValue
 * is the base's route to the number and the serialized property is the persistence route, and both
 * read and write the same field. Notify_EnhancementEnabled hides the parameter whenever
 * enhancement is off.
 */
using System;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using Misc.Reflection;
using Limits = InspectionManagerLib.Limits;
using Misc.Delegates;
using Misc.File;
using Misc.PropertyDescriptionCompanion;
using Misc.Serialization;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CodeRead_CharacterSize : PARAtom_LimitedNumber<PARCOMPANION_CodeRead_CharacterSize,int>
    {
        /// <summary>
        /// Character size runs from 10 to 200 and starts at 60. The same statics feed both the
        /// overrides below and the field initializer, so the base's range and the stored number's
        /// range stay in step.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 10;
        private static readonly decimal m_defaultAbsoluteMax = 200;
        private static readonly decimal m_defaultAbsoluteDefault = 60;
        private static readonly FileName s_limitsFileName = "CR_CharacterSize";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// The defaults object starts from MakeGarbage() and then gets its absolute range,
        /// application range and value from the statics. For example, it gets min 10, max 200 and
        /// value 60. typeof(int) matches the class's int type argument.
        /// </summary>
        private Limits.LimitedNumber2 m_characterSize =
            Init.Type<Limits.LimitedNumber2>(() => new Limits.LimitedNumber2(new Limits.ParameterScalarDefaults(Limits.ParameterScalarDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Value = m_defaultAbsoluteDefault
            } ,
            typeof(int)));

        [PSerializable]
        [PSerializedAs("CharacterSize")]
        public Limits.LimitedNumber2 _CharacterSize
        {
            get { return m_characterSize; }
            set { m_characterSize = value; }
        }

        /// <summary>
        /// The base reads and writes the number through this property. It must map to the same
        /// field as _CharacterSize, so that edits and serialization see one value.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get
            {
                return _CharacterSize;
            }
            set
            {
                _CharacterSize = value;
            }
        }

        public void Notify_EnhancementEnabled(bool isEnabled)
        {
            // Enabled (true) sets _HideInstance to false, which shows the parameter; disabled
            // hides it. This is the same as !isEnabled.
            _PropertyDescriptionCompanion._HideInstance = isEnabled == true ? false : true;
        }

        public PAR_CodeRead_CharacterSize()
            : base()
        {
        }

        public PAR_CodeRead_CharacterSize(PAR_CodeRead_CharacterSize src)
            : base( src )
        {
        }

        /// <summary>
        /// Registers the type with PARLibraryElement on first use.
        /// </summary>
        static PAR_CodeRead_CharacterSize()
        {
            PARLibraryElement.initStatic(typeof(PAR_CodeRead_CharacterSize));
        }
    }

    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CodeRead_DifferenceThreshold : PARAtom_LimitedNumber<PARCOMPANION_CodeRead_DifferenceThreshold, int>
    {
        /// <summary>
        /// The difference threshold runs from 2 to 50 and starts at 5. These statics feed both the
        /// overrides and the field initializer below.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 2;
        private static readonly decimal m_defaultAbsoluteMax = 50;
        private static readonly decimal m_defaultAbsoluteDefault = 5;
        private static readonly FileName s_limitsFileName = "CR_DifferenceThreshold";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// Built the same way as the character size field, giving min 2, max 50 and value 5.
        /// </summary>
        private Limits.LimitedNumber2 m_differenceThreshold =
            Init.Type<Limits.LimitedNumber2>(() => new Limits.LimitedNumber2(new Limits.ParameterScalarDefaults(Limits.ParameterScalarDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Value = m_defaultAbsoluteDefault
            } ,
            typeof(int)));

        [PSerializable]
        [PSerializedAs("DifferenceThreshold")]
        public Limits.LimitedNumber2 _DifferenceThreshold
        {
            get { return m_differenceThreshold; }
            set { m_differenceThreshold = value; }
        }

        /// <summary>
        /// Maps to the same field as _DifferenceThreshold, so the base and the serializer share one
        /// value.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get
            {
                return _DifferenceThreshold;
            }
            set
            {
                _DifferenceThreshold = value;
            }
        }

        /// <summary>
        /// The same rule as for character size: the parameter is shown only while enhancement is
        /// enabled.
        /// </summary>
        public void Notify_EnhancementEnabled(bool isEnabled)
        {
            _PropertyDescriptionCompanion._HideInstance = isEnabled == true ? false : true;
        }

        public PAR_CodeRead_DifferenceThreshold()
            : base()
        {
        }

        public PAR_CodeRead_DifferenceThreshold(PAR_CodeRead_DifferenceThreshold src)
            : base( src )
        {
        }

        static PAR_CodeRead_DifferenceThreshold()
        {
            PARLibraryElement.initStatic(typeof(PAR_CodeRead_DifferenceThreshold));
        }
    }
}
