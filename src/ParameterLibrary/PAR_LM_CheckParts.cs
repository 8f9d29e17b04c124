/*
 * Defines an integer parameter for the LightMeter algorithm, stored as a LimitedNumber2. Its
 * absolute and application limits are both 1 to 100, and it starts at 3. The base
 * PARAtom_LimitedNumber reads the limits file name and default bounds through the overridden
 * properties. It reaches the stored value through _InternalValue, which forwards to the serialized
 * _IValue property. Each instance also takes a sequential id from a static counter.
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
    public class PAR_LM_CheckParts : PARAtom_LimitedNumber<PARCOMPANION_LM_CheckParts, int>
    {
        #region Defaults and Limits

        protected override FileName _LimitsFileName
        {
            get { return PAR_LM_CheckParts.s_limitsFileName; }
        }
        /// <summary>
        /// The name the base class obtains through _LimitsFileName.
        /// </summary>
        private static readonly FileName s_limitsFileName = (FileName)"LMCheckParts";

        protected override decimal _DefaultAbsoluteMin
        {
            get { return PAR_LM_CheckParts.m_defaultAbsoluteMin; }
        }
        /// <summary>
        /// Also used as the application minimum in m_value, so the two lower bounds start equal.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 1M;

        protected override decimal _DefaultAbsoluteMax
        {
            get { return PAR_LM_CheckParts.m_defaultAbsoluteMax; }
        }
        /// <summary>
        /// Also seeds the application maximum, so both ranges start as 1 to 100.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMax = 100M;

        /// <summary>
        /// Starts at -1 so the first Interlocked.Increment returns 0. Ids then run 0, 1, 2 in
        /// creation order.
        /// </summary>
        private static int prevInstanceID = -1;

        #endregion

        #region Properties for Group

        /// <summary>
        /// Stored under the serialized name "CheckParts", not the property name.
        /// </summary>
        [Category("@Inspection Setup")]
        [PSerializable]
        [PSerializedAs("CheckParts")]
        public LimitedNumber2 _IValue
        {
            get { return this.m_value; }
            set { this.m_value = value; }
        }
        /// <summary>
        /// The initial value is 3, inside the 1 to 100 range. The value is declared with
        /// typeof(int), matching the atom's type argument.
        /// </summary>
        private LimitedNumber2 m_value =
            Init.Type<LimitedNumber2>(() => new LimitedNumber2(new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
                {
                    _AbsoluteMin = m_defaultAbsoluteMin, _AbsoluteMax = m_defaultAbsoluteMax, 
                    _AppsMin = m_defaultAbsoluteMin, _AppsMax = m_defaultAbsoluteMax,
                    _Value = 3
                }, typeof(int)));

        /// <summary>
        /// Points the base class at the same field the serializer reads and writes, so both see one
        /// object.
        /// </summary>
        protected override LimitedNumber2 _InternalValue
        {
            get { return this._IValue; }
            set { this._IValue = value; }
        }

        #endregion

        /// <summary>
        /// Because this is a field initializer it runs for every constructor, the copy constructor
        /// included, so a copy gets a fresh id rather than its source's id.
        /// </summary>
        private readonly int InstanceID = getNextInstanceID();

        #region Construction

        public PAR_LM_CheckParts()
            : base() { }

        public PAR_LM_CheckParts(PAR_LM_CheckParts src)
            : base(src) { }

        static PAR_LM_CheckParts()
        {
            // Runs once for the type, before its first use, and hands the type to the library's
            // static setup.
            PARLibraryElement.initStatic(typeof(PAR_LM_CheckParts));
        }

        private static int getNextInstanceID()
        {
            // Interlocked keeps ids distinct even when instances are created on several threads at
            // the same time.
            return Interlocked.Increment(ref PAR_LM_CheckParts.prevInstanceID);
        }

        #endregion
    }
}
