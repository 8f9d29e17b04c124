/*
 * Defines an integer grid spacing parameter for the LightMeter algorithm, stored as a
 * LimitedNumber2. Its absolute and application limits are both 1 to 20. The base
 * PARAtom_LimitedNumber obtains the limits file name and bounds from the overrides. It reads and
 * writes the value through _InternalValue, which forwards to the serialized _IValue property. A
 * static counter gives each instance its own sequential id.
 */
using System;
using System.ComponentModel;
using System.Threading;

using Misc.Copying;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Delegates;
using Misc.Attributes;
using Misc.File;

using PSerialization.Attributes;
using PSerialization;

using SmartPropertyGridExtendedLib.Attributes;

using ParameterLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.LightMeter))]
    [ContainmentInheritable(typeof(InspectionManagerLib.Algorithms.LightMeter))]
    public class PAR_LM_GridSpacing : PARAtom_LimitedNumber<PARCOMPANION_LM_GridSpacing, int>
    {
        #region Defaults and Limits

        protected override FileName _LimitsFileName
        {
            get { return PAR_LM_GridSpacing.s_limitsFileName; }
        }
        /// <summary>
        /// Supplied to the base class through _LimitsFileName.
        /// </summary>
        private static readonly FileName s_limitsFileName = (FileName)"LMGridSpacing";

        protected override decimal _DefaultAbsoluteMin
        {
            get { return PAR_LM_GridSpacing.m_defaultAbsoluteMin; }
        }
        /// <summary>
        /// Serves as the absolute minimum, the application minimum and the starting value.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 1M;

        protected override decimal _DefaultAbsoluteMax
        {
            get { return PAR_LM_GridSpacing.m_defaultAbsoluteMax; }
        }
        /// <summary>
        /// Used as both the absolute and the application maximum.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMax = 20M;

        /// <summary>
        /// Begins at -1 so the first id handed out is 0.
        /// </summary>
        private static int prevInstanceID = -1;

        #endregion

        #region Properties for Group

        /// <summary>
        /// Serialized under the name "GridSpacing".
        /// </summary>
        [Category("@Inspection Setup")]
        [PSerializable]
        [PSerializedAs("GridSpacing")]
        public LimitedNumber2 _IValue
        {
            get { return this.m_value; }
            set { this.m_value = value; }
        }
        /// <summary>
        /// The starting value reuses the minimum, so a new instance holds 1, the bottom of the 1 to
        /// 20 range. The value is declared with typeof(int), matching the atom's type argument.
        /// </summary>
        private LimitedNumber2 m_value =
            Init.Type<LimitedNumber2>(() => new LimitedNumber2(new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
                {
                    _AbsoluteMin = m_defaultAbsoluteMin, _AbsoluteMax = m_defaultAbsoluteMax, 
                    _AppsMin = m_defaultAbsoluteMin, _AppsMax = m_defaultAbsoluteMax,
                    _Value = m_defaultAbsoluteMin
                }, typeof(int)));

        /// <summary>
        /// Forwards the base class's value access to the serialized property, so both share one
        /// object.
        /// </summary>
        protected override LimitedNumber2 _InternalValue
        {
            get { return this._IValue; }
            set { this._IValue = value; }
        }

        #endregion

        /// <summary>
        /// Assigned by a field initializer, so every constructor, including the copy constructor,
        /// draws a new id.
        /// </summary>
        private readonly int InstanceID = getNextInstanceID();


        #region Construction

        public PAR_LM_GridSpacing()
            : base() { }

        public PAR_LM_GridSpacing(PAR_LM_GridSpacing src)
            : base(src) { }

        static PAR_LM_GridSpacing()
        {
            // Static setup for the type, run once before its first use.
            PARLibraryElement.initStatic(typeof(PAR_LM_GridSpacing));
        }

        private static int getNextInstanceID()
        {
            // The atomic increment keeps ids unique under concurrent construction. For example,
            // three instances get 0, 1 and 2.
            return Interlocked.Increment(ref PAR_LM_GridSpacing.prevInstanceID);
        }

        #endregion
    }
}
