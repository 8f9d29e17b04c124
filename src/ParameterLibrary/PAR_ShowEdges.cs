/*
 * A serializable boolean parameter for showing edges, listed under the localized Diagnostics
 * category. It can be inherited into, and serialized within, parameter groups and inspections, and
 * its value is the base class's _Value, exposed through _ShowEdges.
 */
using InspectionManagerLib;
using Misc.Attributes;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
namespace ParameterLibrary {
    [ContainmentInheritable (typeof (PARGroup)
 ,typeof (InspectionBase)
 )]
    [PSerializableIfContainedByAttribute (typeof (PARGroup)
 ,typeof (InspectionBase)
 )]
    public class PAR_ShowEdges : PARAtomSimpleValue<PARCOMPANION_ShowEdges, bool>
    {
        protected override bool ValueEquals (bool rhs) {
            return _Value == rhs;
        }

        #region ours
        [LocalizedCategory (1501, 0, "@Diagnostics")]
        [PSerializedAs ("ShowEdges")]
        [PSerializable]
        public bool _ShowEdges {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion ours

        #region construction
        /// <summary>
        /// Defaults to true, so edges are shown until the user turns them off.
        /// </summary>
        public PAR_ShowEdges () {
            _Value = true;
        }

        public PAR_ShowEdges (PAR_ShowEdges src)
            : base(src) {
        }
        static PAR_ShowEdges() {
            PARLibraryElement.initStatic(typeof (PAR_ShowEdges));
        }
        #endregion
    }

}
