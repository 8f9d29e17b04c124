/*
 * Wraps one boolean edge-enhancement flag as a simple-value parameter, shown in the property grid
 * under the edge location setup category and serialized as EnhanceVector when held by a PARGroup
 * or an InspectionBase.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;

using InspectionManagerLib;
namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_EnhanceVector : PARAtomSimpleValue<PARCOMPANION_EnhanceVector, bool>
    {
        #region details
        [PSerializable]
        [Category("@Edge Location Setup")]
        [PSerializedAs("EnhanceVector")]
        [OptionalViewRoot("@Edge Location Setup")]
        public bool _EnhanceVector
        {
            get { return _Value; }
            set { _Value = value;  }
        }

        #endregion

        #region details
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
        #endregion
        #region constructors
        public PAR_EnhanceVector()
        {
            // A new parameter starts with the flag switched on.
            _EnhanceVector = true;
        }
        public PAR_EnhanceVector(PAR_EnhanceVector src)
            : base(src)
        { }
        #endregion

        /// <summary>
        /// Runs initStatic for this type once, before the type is first used.
        /// </summary>
        static PAR_EnhanceVector() { initStatic(typeof(PAR_EnhanceVector)); }
    }
}
