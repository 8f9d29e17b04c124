/*
 * Holds a signed integer setting as a LimitedNumber2 that is serialized under the name
 * RegionOffset. The base class gets the fallback bounds and the limits file name from the
 * overrides, and it reaches the value through _InternalValue. SetDisplayName lets an owner relabel
 * the setting through the instance's property description companion.
 */
using System;
using Misc.Delegates;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using Misc.Reflection;
using Limits = InspectionManagerLib.Limits;
using Misc.File;

namespace ParameterLibrary
{
    /// <summary>
    /// Fallback range -500 to 500 with default 0; a limits file named RegionOffset can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_AR_RegionOffset : PARAtom_LimitedNumber<PARCOMPANION_AR_RegionOffset, int>
    {
        /// <summary>
        /// The range is symmetric around zero, and the start value 0 lies in the middle of -500 to
        /// 500; these statics exist before any instance, so the field initializer below can read
        /// them.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = -500;
        private static readonly decimal m_defaultAbsoluteMax = 500;
        private static readonly decimal m_defaultAbsoluteDefault = 0;
        private static readonly FileName s_limitsFileName = "RegionOffset";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// Each instance gets its own LimitedNumber2 with absolute and apps bounds both -500 to 500
        /// and value 0; typeof(int) matches the base class's int type argument.
        /// </summary>
        private Limits.LimitedNumber2 m_value =
            Init.Type<Limits.LimitedNumber2>(() => new Limits.LimitedNumber2(new Limits.ParameterScalarDefaults(Limits.ParameterScalarDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Value = m_defaultAbsoluteDefault
            },
            typeof(int)));

        [PSerializable]
        [PSerializedAs("RegionOffset")]
        public Limits.LimitedNumber2 _RegionOffset
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Base-class reads and writes go through _RegionOffset to m_value, the same object that is
        /// serialized.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _RegionOffset; }
            set { _RegionOffset = value; }
        }

        public PAR_AR_RegionOffset()
            : base()
        {
        }

        public PAR_AR_RegionOffset(PAR_AR_RegionOffset src)
            : base(src)
        {
        }

        /// <summary>
        /// Runs once per type before first use and passes the type to PARLibraryElement.initStatic.
        /// </summary>
        static PAR_AR_RegionOffset()
        {
            PARLibraryElement.initStatic(typeof(PAR_AR_RegionOffset));
        }

        /// <summary>
        /// Lets an owner show this setting under a different label without changing its serialized name.
        /// </summary>
        public void SetDisplayName(Selmerix.Localization.Msg msgDisplayName)
        {
            // Works through the companion held by this instance, and it leaves the value, its
            // limits and the RegionOffset serialized name untouched.
            _PropertyDescriptionCompanion.SetOverrideDefaultDisplayName(msgDisplayName);
        }
    }
}
