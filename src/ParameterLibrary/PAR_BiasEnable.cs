using System;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// This parameter is used to determine if bias error subtraction is enabled.  If not then
    /// no bias error subtraction is performed on a cell by cell basis.
    /// </summary>
    [Serializable, PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.SubtractBias))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.SubtractBias))]
    public class PAR_BiasEnable : PARAtomSimpleValue<PARCOMPANION_BiasEnable, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
        /// <summary>
        /// Saved under "EnableBias", not the property name; changing this string breaks reading
        /// existing saved groups.
        /// </summary>
        [PSerializable, PSerializedAs("EnableBias")]
        public bool _BiasEnable
        {
            get { return _Value; }
            set {_Value = value; }
        }

        /// <summary>
        /// Bias subtraction defaults to on, so a missing saved value still subtracts bias cell by
        /// cell.
        /// </summary>
        public PAR_BiasEnable() 
            : base()
        {
            _Value = true;
        }
 
        public PAR_BiasEnable(PAR_BiasEnable src) 
            : base(src)
        {
        }

        /// <summary>
        /// Registers this type with the parameter library on first use of the class.
        /// </summary>
        static PAR_BiasEnable() { PARLibraryElement.initStatic(typeof(PAR_BiasEnable)); }
    }
}
