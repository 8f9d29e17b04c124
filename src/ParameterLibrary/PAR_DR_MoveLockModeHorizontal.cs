/*
 * Parameter holding the horizontal move-lock mode of a dual-rectangles region. It is serialized
 * only when contained by a group or a DualRectanglesRegion. The value lives in the base class's
 * _Value and is exposed as a grid property, and a new instance starts out Disabled.
 */
using ParameterLibrary;
using static RemoteClassLib.InspectionUpdateCommands;
using PSerialization.Attributes;
using System.Drawing.Design;
using SmartPropertyGridExtendedLib.Attributes;


namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup),
        typeof(InspectionManagerLib.Regions.DualRectanglesRegion))]
    [ContainmentInheritable(typeof(PARGroup), 
        typeof(InspectionManagerLib.Regions.DualRectanglesRegion))]
    public class PAR_DR_MoveLockModeHorizontal : PARAtomSimpleValue<PARCOMPANION_DR_MoveLockModeHorizontal, DR_MoveLockModeHorizontal>
    {        
        #region MoveLockMode

        /// <summary>
        /// Stored under "DR_MoveLockModeHorizontal" rather than under the property name, so
        /// renaming _MoveLockMode does not change saved data.
        /// </summary>
        [PSerializableAttribute]
        [PSerializedAs("DR_MoveLockModeHorizontal")]
        [Misc.Attributes.LocalizedCategory(3253, 1, "@Settings", new object[] { })]
        [VisibilityRefreshOnModified]
        public DR_MoveLockModeHorizontal _MoveLockMode
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion

        protected override bool ValueEquals(DR_MoveLockModeHorizontal rhs) { return _Value == rhs; }

        public PAR_DR_MoveLockModeHorizontal() : base()
        {
            // Sets the default for fresh instances. The copy constructor does not do this and
            // relies on base(src).
            _Value = DR_MoveLockModeHorizontal.Disabled;
        }
        public PAR_DR_MoveLockModeHorizontal(PAR_DR_MoveLockModeHorizontal src) : base(src)
        {
        }

        static PAR_DR_MoveLockModeHorizontal()
        {
            // Registers this type's static metadata before any instance is created.
            initStatic(typeof(PAR_DR_MoveLockModeHorizontal));
        }
    }
}
