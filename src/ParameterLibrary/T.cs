/*
 * Defines two parameter atoms, each holding one value in the base class's _Value field: a bool for
 * subpixel edge location and a clipping mode. Each exposes that value through a serializable
 * property, compares values with plain equality, sets a default in its parameterless constructor
 * and registers its type with PARLibraryElement from a static constructor.
 */
using System.ComponentModel;

using Logging;
using PSerialization;
using PSerialization.Attributes;
using PopupDialogLib;
using RemoteClassLib;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_Edge_UseSubpixel : PARAtomSimpleValue<PARCOMPANION_Edge_UseSubpixel, bool>
    {
        #region Operational Properties
        protected override bool ValueEquals(bool rhs) { return _Value == rhs; }
        #endregion //Operational Properties

        #region Public Properities
        /// <summary>
        /// Serialized under the name UseEdgeSubpixel, not the property name, so that string is the
        /// one stored data depends on.
        /// </summary>
        [PSerializable, PSerializedAs("UseEdgeSubpixel"), Category("@Edge Location Setup"), OptionalViewRoot("@Edge Location Setup")]
        public bool _Edge_UseSubpixel { get { return _Value; } set { _Value = value; } }
        #endregion //Public Properities

        #region Constructor
        /// <summary>
        /// New instances start with subpixel location off.
        /// </summary>
        public PAR_Edge_UseSubpixel() { _Value = false; }
        /// <summary>
        /// Copying is left wholly to the base constructor, since this class keeps no state of its
        /// own.
        /// </summary>
        public PAR_Edge_UseSubpixel(PAR_Edge_UseSubpixel src) : base(src) { }
        /// <summary>
        /// C# runs this once per type, before the first instance is made or any static member is
        /// used.
        /// </summary>
        static PAR_Edge_UseSubpixel()
        {
            PARLibraryElement.initStatic(typeof(PAR_Edge_UseSubpixel));
        }
        #endregion //Constructor
    }
}

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.ClippingEnhancement))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.ClippingEnhancement))]
    public class PAR_ClippingMode : PARAtomSimpleValue<PARCOMPANION_ClippingMode, InspectionUpdateCommands.ClippingModes>
    {
        #region Operational Properties
        protected override bool ValueEquals(InspectionUpdateCommands.ClippingModes rhs) { return _Value == rhs; }
        #endregion //Operational Properties

        #region Public Properties
        [PSerializable, PSerializedAs("ClippingMode")]
        public InspectionUpdateCommands.ClippingModes _ClippingMode { get { return _Value; } set { _Value = value; } }
        #endregion //Public Properties

        #region Constructor
        /// <summary>
        /// New instances default to clipping OUTSIDE.
        /// </summary>
        public PAR_ClippingMode() { _Value = InspectionUpdateCommands.ClippingModes.OUTSIDE; }
        public PAR_ClippingMode(PAR_ClippingMode src) : base(src) { }
        static PAR_ClippingMode()
        {
            PARLibraryElement.initStatic(typeof(PAR_ClippingMode));
        }
        #endregion //Constructor
    }
}
