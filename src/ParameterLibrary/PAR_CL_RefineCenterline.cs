/*
 * Defines a serialized bool parameter, off by default, that exposes the base class's _Value under
 * the name RefineCenterline in the Centerline Settings category and compares values with plain
 * equality.
 */
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using InspectionManagerLib;
using ParameterLib;
using Misc;


namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_CL_RefineCenterline : PARAtomSimpleValue
        <PARCOMPANION_CL_RefineCenterline, bool>
    {
        #region Value Equals
        /// <summary>
        /// Compares the held value with rhs directly, since a bool has no tolerance or limits to
        /// take into account.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
        #endregion // Value Equals

        #region Serialized Property

        [Category("@Centerline Settings")]
        [PSerializable]
        [PSerializedAs("RefineCenterline")]
        public bool _RefineCenterline
        {
            get { return _Value; }
            set { _Value = value; }
        }

        #endregion // Serialized Properties

        #region Constructors

        /// <summary>
        /// Sets the starting value to false; the copy constructor below leaves the value to the
        /// base constructor instead.
        /// </summary>
        public PAR_CL_RefineCenterline()
        {
            _Value = false;
        }
        public PAR_CL_RefineCenterline(PAR_CL_RefineCenterline src)
            : base(src) { }

        #endregion //  Constructors

        #region static Constructor

        static PAR_CL_RefineCenterline()
        { PARLibraryElement.initStatic(typeof(PAR_CL_RefineCenterline)); }

        #endregion // Static Constructor

    }
}
