/*
 * Vertical counterpart of the horizontal move-lock parameter. It uses the same containment rules,
 * the same storage in _Value and the same Disabled default, and it differs only in its enum type
 * and serialized name.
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
    public class PAR_DR_MoveLockModeVertical : PARAtomSimpleValue<PARCOMPANION_DR_MoveLockModeVertical, DR_MoveLockModeVertical>
    {
        #region MoveLockMode

        /// <summary>
        /// Stored under "DR_MoveLockModeVertical", which keeps saved data apart from the horizontal
        /// setting.
        /// </summary>
        [PSerializableAttribute]
        [PSerializedAs("DR_MoveLockModeVertical")]
        [Misc.Attributes.LocalizedCategory(3253, 1, "@Settings", new object[] { })]
        [VisibilityRefreshOnModified]        
        public DR_MoveLockModeVertical _MoveLockMode
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion

        /// <summary>
        /// Plain enum equality, which the base class can use to tell whether a new value differs.
        /// </summary>
        protected override bool ValueEquals(DR_MoveLockModeVertical rhs) { return _Value == rhs; }
        public PAR_DR_MoveLockModeVertical() : base()
        {
            // A new instance starts Disabled, while a copied instance keeps the source's value.
            _Value = DR_MoveLockModeVertical.Disabled;
        }
        public PAR_DR_MoveLockModeVertical(PAR_DR_MoveLockModeVertical src) : base(src)
        {
        }

        static PAR_DR_MoveLockModeVertical()
        {
            // Runs once per type to register its static metadata.
            initStatic(typeof(PAR_DR_MoveLockModeVertical));
        }
    }
}
