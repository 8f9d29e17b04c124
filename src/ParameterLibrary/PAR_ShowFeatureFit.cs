/*
 * Defines a boolean parameter type that stores its value in the inherited _Value field, starts at
 * false, and exposes it through _ShowFeatureFit, which is serialized under the name
 * ShowFeatureFit.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_ShowFeatureFit : PARAtomSimpleValue<PARCOMPANION_ShowFeatureFit, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        [PSerializedAs("ShowFeatureFit")]
        [PSerializable]
        [LocalizedCategory(3747, 0, "@Reject Limits")]
        public bool _ShowFeatureFit
        {
            get { return _Value; }
            set { _Value = value; }
        }

        #region Standard Method Implementations
        public PAR_ShowFeatureFit()
        {
            _Value = false;
        }

        public PAR_ShowFeatureFit(PAR_ShowFeatureFit src)
            : base(src)
        {
        }

        /// <summary>
        /// The static constructor runs once, before the first instance is created or a static
        /// member is used, and passes this type to PARLibraryElement.initStatic.
        /// </summary>
        static PAR_ShowFeatureFit()
        {
            PARLibraryElement.initStatic(typeof(PAR_ShowFeatureFit));
        }
        #endregion
    }
}
