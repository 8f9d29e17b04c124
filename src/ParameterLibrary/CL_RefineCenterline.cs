/*
 * Holds one boolean flag, off by default, which is serialized under the name "RefineCenterline"
 * when the object is contained by a PARGroup or InspectionBase. The copy constructor copies that
 * flag.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class CL_RefineCenterline
    {
        [PSerializable]
        [PSerializedAs("RefineCenterline")]
        public bool _RefineCenterline
        {
            get;          
            set;
        }

        public CL_RefineCenterline()
        {
            _RefineCenterline = false;
        }

        /// <summary>
        /// Reads src directly, so a null src throws NullReferenceException.
        /// </summary>
        public CL_RefineCenterline(CL_RefineCenterline src)
        {
            _RefineCenterline = src._RefineCenterline;
        }
    }
}
