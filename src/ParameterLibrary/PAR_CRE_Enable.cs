/*
 * Holds the boolean color-replacement enable flag as a simple-valued parameter. It defaults to
 * true and is serialized under the attribute name rather than the property name.
 */
using System;

using PSerialization;
using PSerialization.Attributes;

using static RemoteClassLib.InspectionUpdateCommands;

using InspectionManagerLib.Enhancements;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(EnhancementsBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(EnhancementsBase))]
    public class PAR_CRE_Enable : PARAtomSimpleValue<PARCOMPANION_CRE_Enable,bool>
    {

        ////////////////////////////////////
        #region Attribute Accessors

        [PSerializable]
        [PSerializedAs("ColorReplaceEnable")]
        public bool _ColorReplaceEnable { get { return _Value; } set { _Value = value; } }

        #endregion

        ////////////////////////////////////
        #region Constructors

        public PAR_CRE_Enable() { _Value = true; }
        /// <summary>
        /// Copy constructor, which leaves all copying to the base class.
        /// </summary>
        public PAR_CRE_Enable(PAR_CRE_Enable src) : base(src) { }

        /// <summary>
        /// Runs once per type before its first use and passes this concrete type to the shared
        /// static setup.
        /// </summary>
        static PAR_CRE_Enable() { initStatic(typeof(PAR_CRE_Enable)); }

        /// <summary>
        /// Compares the stored flag with the given value by plain equality.
        /// </summary>
        protected override bool ValueEquals(bool rhs) {
            return _Value == rhs;
        }
        #endregion
    }
}
