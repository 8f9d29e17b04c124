/*
 * Defines a parameter type that holds a CL_VectorDirection in the inherited _Value field, starts
 * at VECD_Left, and exposes it through _VectorDirection, which is serialized as VectorDirection
 * under the Centerline Settings category.
 */
using PSerialization.Attributes;
using System.ComponentModel;
using Misc.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_VectorDirection : PARAtomSimpleValue<PARCOMPANION_VectorDirection, CL_VectorDirection>
    {
        /// <summary>
        /// Equality uses the == operator on CL_VectorDirection against the stored value.
        /// </summary>
        protected override bool ValueEquals(CL_VectorDirection rhs)
        {
            return this._Value == rhs;
        }

        [PSerializedAs("VectorDirection")]
        [PSerializable]
        [Category("@Centerline Settings")]
        public CL_VectorDirection _VectorDirection
        {
            get { return _Value; }
            set { _Value = value; }
        }

        #region Standard Method Implementations
        public PAR_VectorDirection()
        {
            _Value = CL_VectorDirection.VECD_Left;
        }

        /// <summary>
        /// Adds nothing of its own, so all copying of the value is left to the base constructor.
        /// </summary>
        public PAR_VectorDirection(PAR_VectorDirection src)
            : base(src)
        {
        }

        static PAR_VectorDirection()
        {
            PARLibraryElement.initStatic(typeof(PAR_VectorDirection));
        }
        #endregion
    }
}
