/*
 * Wraps a DR_SizeLockMode enum value as a parameter atom, and new instances start as Free. The
 * _SizeLockMode property reads and writes the base _Value. It is serialized under the name
 * DR_SizeLockMode and is marked VisibilityRefreshOnModified.
 */
using static RemoteClassLib.InspectionUpdateCommands;

using PSerialization.Attributes;

using Selmerix.Localization;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
	/// <summary>
	/// PAR_DR_SizeLockMode
	/// </summary>
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Regions.DualRectanglesRegion))]
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Regions.DualRectanglesRegion))]
	public class PAR_DR_SizeLockMode : PARAtomSimpleValue<PARCOMPANION_DR_SizeLockMode, DR_SizeLockMode>
	{
        protected override bool ValueEquals(DR_SizeLockMode rhs)
        {
            // Enum == compares the underlying numbers, so two modes are equal only when they hold
            // the same member value.
            return _Value == rhs;
        }
        // public properties
        [VisibilityRefreshOnModified]
        [PSerialization.Attributes.PSerializedAsAttribute("DR_SizeLockMode")]
        [PSerializable]
        [LocalizedCategory(3253, 1, "@Settings")]
        public DR_SizeLockMode _SizeLockMode
        {
            get
            {
                return base._Value;
            }
            set
            {
                base._Value = value;
            }
        }

        // constructors
        public PAR_DR_SizeLockMode()
        {
            _Value = DR_SizeLockMode.Free;
        }
        /// <summary>
        /// The class declares no fields of its own, so passing src to the base is the whole copy.
        /// </summary>
        public PAR_DR_SizeLockMode(PAR_DR_SizeLockMode src)	//NEEDED	//copy constructor to support copy
            : base(src)
        {
        }

        // static constructor
        static PAR_DR_SizeLockMode()
        {
			PARLibraryElement.initStatic(typeof(PAR_DR_SizeLockMode));
		}
    }
}
