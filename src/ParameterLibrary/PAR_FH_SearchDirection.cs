/*
 * Holds the search direction for the fill hole (FH) region search as a parameter atom whose enum
 * value lives in the base field _Value. _FillSearchDirection exposes that field under the
 * serialized name "FillSearchDirection" in the "@Setup" category. The default constructor starts
 * it at Inward, and the static constructor registers the type with PARLibraryElement.initStatic.
 * ValueEquals compares a candidate direction with the stored one.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    /// <summary>
    /// Fill hole (FH) search direction
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FH_SearchDirection : PARAtomSimpleValue<PARCOMPANION_FH_SearchDirection, RemoteClassLib.InspectionUpdateCommands.RegionSearchDirection>
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public PAR_FH_SearchDirection()
        {
            // Inward is the starting direction for every instance made with this constructor. The
            // copy constructor below assigns nothing itself and leaves the value to base(src).
            _Value = RegionSearchDirection.Inward;
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        public PAR_FH_SearchDirection(PAR_FH_SearchDirection src)
            : base(src)
        {
        }
        

        #region Parameters

        /// <summary>
        /// Fill search direction
        /// </summary>
        [PSerializableAttribute][PSerializedAsAttribute("FillSearchDirection")]
        [LocalizedCategory(3789, 0, "@Setup"), ]
        public RemoteClassLib.InspectionUpdateCommands.RegionSearchDirection _FillSearchDirection
        {
            get
            {
                return _Value;
            }
            set
            {
                // The setter stores the value without validation, so any RegionSearchDirection
                // value is kept, including a number cast to the enum that names no member.
                _Value = value;
            }
        }
        #endregion

        static PAR_FH_SearchDirection()
        {
            // C# runs this once per type, before the first instance is made or a static member is
            // used.
            PARLibraryElement.initStatic(typeof(PAR_FH_SearchDirection));
        }

        /// <summary>
        /// Value compare method that are overridden in derived classes
        /// </summary>
        protected override bool ValueEquals(RegionSearchDirection rhs)
        {
            // Enum equality compares the underlying numbers, so Inward matches only Inward.
            return ((_Value == rhs));
        }
    }
}
