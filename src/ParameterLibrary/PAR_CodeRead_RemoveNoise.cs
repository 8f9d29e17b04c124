/*
 * Defines an integer noise-removal parameter stored as a bounded number in a LimitedNumber2 field.
 * The statics for minimum, maximum and start value seed that field with equal absolute and
 * application ranges. They also feed the min and max overrides and the limits file name that the
 * PARAtom_LimitedNumber base reads. _InternalValue and the serialized _RemoveNoise property share
 * the one field. Notify_EnhancementEnabled shows the parameter only while enhancement is on.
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
    public class PAR_CodeRead_RemoveNoise : PARAtom_LimitedNumber<PARCOMPANION_CodeRead_RemoveNoise, int>
    {
        /// <summary>
        /// Noise removal runs from 20 to 300 and starts at 150. The same statics feed the overrides
        /// and the initializer, which keeps the base's range equal to the number's range.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 20;
        private static readonly decimal m_defaultAbsoluteMax = 300;
        private static readonly decimal m_defaultAbsoluteDefault = 150;
        private static readonly FileName s_limitsFileName = "CR_RemoveNoise";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// The defaults start from MakeGarbage() and are then overwritten with absolute range 20 to
        /// 300, application range 20 to 300 and value 150. typeof(int) matches the class's int type
        /// argument.
        /// </summary>
        private Limits.LimitedNumber2 m_removeNoise =
            Init.Type<Limits.LimitedNumber2>(() => new Limits.LimitedNumber2(new Limits.ParameterScalarDefaults(Limits.ParameterScalarDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Value = m_defaultAbsoluteDefault
            } ,
            typeof(int)));

        [PSerializable]
        [PSerializedAs("RemoveNoise")]
        public Limits.LimitedNumber2 _RemoveNoise
        {
            get { return m_removeNoise; }
            set { m_removeNoise = value; }
        }

        /// <summary>
        /// The base reaches the number through this property. It returns the same field as
        /// _RemoveNoise, so edits and saved data never diverge.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get
            {
                return _RemoveNoise;
            }
            set
            {
                _RemoveNoise = value;
            }
        }

        public void Notify_EnhancementEnabled(bool isEnabled)
        {
            // Enabled (true) shows the parameter and disabled (false) hides it, the same as
            // setting _HideInstance to !isEnabled.
            _PropertyDescriptionCompanion._HideInstance = isEnabled == true ? false : true;
        }

        public PAR_CodeRead_RemoveNoise()
            : base()
        {
        }

        public PAR_CodeRead_RemoveNoise(PAR_CodeRead_RemoveNoise src)
            : base( src )
        {
        }

        static PAR_CodeRead_RemoveNoise()
        {
            // Registers the type with PARLibraryElement on first use.
            PARLibraryElement.initStatic(typeof(PAR_CodeRead_RemoveNoise));
        }
    }
}
